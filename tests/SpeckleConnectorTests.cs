using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Xunit;
using SpeckleModel = Objects.Structural.Analysis.Model;
using SpeckleNode = Objects.Structural.Geometry.Node;

namespace Quadaria.Tests
{
  // The Speckle connector (QuadariaSpeckle.gha) turns an assembled model into a Speckle structural
  // model. The components need plug-in classes that don't build yet (GHUtils, GH_Model, RhinoBrep),
  // so this goes through the connector's converter SpeckleExport, which the export job rests on.
  public class SpeckleConnectorTests
  {
    public SpeckleConnectorTests() => PluginAssembly.Resolve();

    internal static Models.Model SmallModel()
    {
      var p = new[] { new Point3(0, 0, 0), new Point3(4, 0, 0), new Point3(4, 3, 0), new Point3(0, 3, 0) };
      var elements = new List<BuilderElement>
      {
        new BuilderBeam(p[0], p[1]),
        new BuilderBeam(p[1], p[2]),
        new BuilderShell(new Mesh3(p, new List<Face3> { new Face3(0, 1, 2), new Face3(0, 2, 3) })),
      };
      var fixedAll = new[] { true, true, true, true, true, true };
      var supports = new List<Support> { new Support(p[0], fixedAll, Plane3.WorldXY), new Support(p[3], fixedAll, Plane3.WorldXY) };
      var loads = new List<Load> { new PointLoad(p[2], new Vector3(0, 0, -10), new Vector3(0, 0, 0), "LC1", false) };
      Models.AssembleModel.solve(p, elements, supports, loads, new List<CrossSections.CroSec>(), new List<Materials.FemMaterial>(),
        new List<ElemSet>(), new List<Joints.Joint>(), 0.005, out Models.Model model, out string info, out double mass, out Point3 cog,
        out string msg, out bool warning);
      return model;
    }

    [Fact]
    public void SentModelCarriesNodesElementsSupportsLoadsCrossSectionsAndMaterials()
    {
      var model = SmallModel();
      var export = new Exporters.SpeckleExport(model, null);
      export.Process();
      var transport = new Speckle.Core.Transports.DiskTransport(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quadaria-speckle"));
      string id = Speckle.Core.Api.Operations.Send(export.Model, transport);
      var speckle = (SpeckleModel)Speckle.Core.Api.Operations.Receive(id, transport);

      Assert.Equal(model.nodes.Count, speckle.nodes.Count);
      var coordinates = speckle.nodes.Cast<SpeckleNode>().Select(n => (n.basePoint.x, n.basePoint.y, n.basePoint.z)).ToList();
      foreach (var node in model.nodes)
        Assert.Contains((node.pos.X, node.pos.Y, node.pos.Z), coordinates);
      Assert.Equal(2, speckle.elements.OfType<Objects.Structural.Geometry.Element1D>().Count());
      Assert.NotEmpty(speckle.elements.OfType<Objects.Structural.Geometry.Element2D>());
      Assert.Equal(2, speckle.restraints.Count);
      Assert.Single(speckle.loads.OfType<Objects.Structural.Loading.LoadNode>().Where(l => l.direction == Objects.Structural.Loading.LoadDirection.Z));
      Assert.NotEmpty(speckle.properties);
      Assert.NotEmpty(speckle.materials);
    }
  }
}
