using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Exporters;
using Quadaria.Exporters.Ifc;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xunit;

namespace Quadaria.Tests
{
  // The IFC exchange as Component_ExportIfc and Component_ImportIfc run it: IfcFileWriter writes a
  // model into an IFC file (with physical twins of the members or without), IfcFileReader builds a
  // model from the analytical members of that file again.
  public class IfcRoundTripTests
  {
    [Theory]
    [InlineData(IfcSchemaVersion.Ifc4, false)]
    [InlineData(IfcSchemaVersion.Ifc2x3, false)]
    [InlineData(IfcSchemaVersion.Ifc4, true)]
    public void ExportThenImportGivesTheModelBack(IfcSchemaVersion schema, bool physical)
    {
      var model = SpeckleConnectorTests.SmallModel();
      var path = Path.Combine(Path.GetTempPath(), "quadaria-roundtrip-" + schema + ".ifc");
      var logger = new MessageLogger();
      new IfcFileWriter { Settings = new IfcExportSettings { Schema = schema, PhysicalRepresentation = physical } }.WriteToFile(model, path, logger);
      Assert.StartsWith("ISO-10303-21;", File.ReadAllText(path));

      var read = new IfcFileReader().Read(path, logger);

      Assert.Equal(model.nodes.Count, read.nodes.Count);
      foreach (var node in model.nodes)
        Assert.Contains(read.nodes, n => n.pos.DistanceTo(node.pos) < 1e-6);
      Assert.Equal(model.elems.Count, read.elems.Count);
      Assert.Equal(model.supports.Count, read.supports.Count);
      Assert.Equal(model.ploads.Select(l => (l.LcName, l.force.Z, model.nodes[l.node_ind].pos.Y)),
        read.ploads.Select(l => (l.LcName, l.force.Z, read.nodes[l.node_ind].pos.Y)));
      Assert.Equal(model.elems.Select(e => e.Elem_loads.Count), read.elems.Select(e => e.Elem_loads.Count));
      Assert.Equal(new[] { ("LC1", 1.35), ("LC2", 1.5) }, SpeckleConnectorTests.Combination(read, "CO1"));
      Assert.Equal(model.elems.Select(e => e.GetType().Name + " " + e.crosec.name + " " + e.crosec.material.name),
        read.elems.Select(e => e.GetType().Name + " " + e.crosec.name + " " + e.crosec.material.name));
    }

    // With results asked for, each analysed load case gets a result group that holds the support
    // reactions (which balance the loads: 10 at a node, 2 along 4 m) and the nodal displacements.
    [Fact]
    public void ResultsAreWrittenAsTheReactionsOfEachLoadCase()
    {
      var model = CoreModel.Analyse(SpeckleConnectorTests.SmallModel(), "LC1");
      var path = Path.Combine(Path.GetTempPath(), "quadaria-results.ifc");
      new IfcFileWriter { Settings = new IfcExportSettings { IncludeResults = true } }.WriteToFile(model, path);

      using (var store = IfcStore.Open(path))
      {
        var group = Assert.Single(store.Instances.OfType<IIfcStructuralResultGroup>());
        Assert.Equal("LC1", group.ResultForLoadGroup.Name.ToString());
        var loads = store.Instances.OfType<IIfcRelAssignsToGroup>().Single(r => r.RelatingGroup == group).RelatedObjects
          .OfType<IIfcStructuralPointReaction>().Select(r => r.AppliedLoad).ToList();
        Assert.Equal(model.nodes.Count, loads.OfType<IIfcStructuralLoadSingleDisplacement>().Count());
        Assert.Equal(18, loads.OfType<IIfcStructuralLoadSingleForce>().Sum(f => (double)f.ForceZ.Value.Value), 6);
      }
    }

    // The plane of a face member lies in the face: for a wall in the x-z plane its axis is y.
    [Fact]
    public void FacePlanesOfAWallLieInTheWall()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 0, 3), new Point3(0, 0, 3) };
      var fixedAll = new[] { true, true, true, true, true, true };
      Models.AssembleModel.solve(p, new List<BuilderElement> { new BuilderShell(new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) })) },
        new List<Support> { new Support(p[0], fixedAll, Plane3.WorldXY), new Support(p[1], fixedAll, Plane3.WorldXY) }, new List<Load>(),
        new List<CrossSections.CroSec>(), new List<Materials.FemMaterial>(), new List<ElemSet>(), new List<Joints.Joint>(), 0.005,
        out Models.Model model, out string info, out double mass, out Point3 cog, out string msg, out bool warning);
      var path = Path.Combine(Path.GetTempPath(), "quadaria-wall.ifc");
      new IfcFileWriter().WriteToFile(model, path);

      using (var store = IfcStore.Open(path))
      {
        var planes = store.Instances.OfType<IIfcFaceSurface>().Select(f => ((IIfcPlane)f.FaceSurface).Position).ToList();
        Assert.Equal(2, planes.Count);
        Assert.All(planes, a => Assert.Equal((0.0, 1.0, 0.0), (Math.Abs(a.Axis.X), Math.Abs(a.Axis.Y), Math.Abs(a.Axis.Z))));
      }
    }
  }
}
