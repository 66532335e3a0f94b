using System.IO;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Utilities;
using Xunit;

namespace Quadaria.Tests
{
  // Jobs of the plug-in's exporters and utilities: a model exported to JSON (or BSON) and imported
  // again; lines split where they cross and user iso lines, by the components solved in a host
  // document.
  public class PluginExchangeTests
  {
    public PluginExchangeTests() => PluginAssembly.Resolve();

    static GH_Document Document(params GH_Component[] components)
    {
      var doc = new GH_Document();
      foreach (var c in components) doc.AddObject(c, false);
      return doc;
    }

    // The export and import components run behind the licence check; past it they hand the model
    // to ModelSerializer, as here.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AModelExportedAndImportedKeepsItsNodesElementsAndLoads(bool bson)
    {
      var a = new Point3(0, 0, 0);
      var b = new Point3(4, 0, 0);
      var model = CoreModel.Assemble(CoreModel.Beams(a, b, 2), new[] { CoreModel.Support(a, CoreModel.Fixed) },
        new Load[] { CoreModel.Load(b, new Vector3(0, 0, -10)) });

      var read = bson
        ? ModelSerializer.FromBson(new MemoryStream(ModelSerializer.ToBson(model).ToArray()))
        : ModelSerializer.FromJson(ModelSerializer.ToJson(model));

      Assert.Equal(model.nodes.Select(n => n.pos), read.nodes.Select(n => n.pos));
      Assert.Equal(model.elems.Count, read.elems.Count);
      Assert.Equal(model.elems.Select(e => e.crosec.name), read.elems.Select(e => e.crosec.name));
      Assert.Equal(model.ploads.Select(l => l.force), read.ploads.Select(l => l.force));
      Assert.Equal(model.supports.Select(s => s.node_ind), read.supports.Select(s => s.node_ind));
    }

    // A beam of a composite of two tubes, the second embedded in the first, exported to JSON and
    // imported: the embedded tube still adds nothing to the exterior perimeter.
    [Fact]
    public void AnEmbeddedPartOfACompositeStaysEmbeddedThroughJson()
    {
      var tube = new CrossSections.CroSec_Circle("T", "T10", "", null, Materials.FemMaterial.defaultSteel(), 10, 0.5);
      var composite = new CrossSections.CroSec_Composite("C", null, "", new System.Collections.Generic.List<CrossSections.CroSec_Element> {
        new CrossSections.CroSec_Element(new Point2YZ(0, 0), tube), new CrossSections.CroSec_Element(new Point2YZ(0, 0), tube, 0, true) });
      var a = new Point3(0, 0, 0);
      var model = CoreModel.Assemble(new[] { new Elements.BuilderBeam(a, new Point3(2, 0, 0)) { crosec = composite } },
        new[] { CoreModel.Support(a, CoreModel.Fixed) }, new Load[0]);

      var read = ModelSerializer.FromJson(ModelSerializer.ToJson(model));
      Assert.Equal(tube.exteriorPerimeter, ((CrossSections.CroSec_Beam)read.elems[0].crosec).exteriorPerimeter, 12);
    }

    [Fact]
    public void CrossingLinesAreSplitAtTheirMeetingPoint()
    {
      var intersect = new GHopper.Utilities.Deprecated.Component_LineLineIntersection_0_OBSOLETE();
      var doc = Document(intersect);
      ((GH_PersistentParam<GH_Line>)intersect.Params.Input[0]).SetPersistentData(
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0, 0, 0), new Rhino.Geometry.Point3d(4, 0, 0))),
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(1, -1, 0), new Rhino.Geometry.Point3d(1, 3, 0))),
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0, 5, 0), new Rhino.Geometry.Point3d(4, 5, 0))));
      doc.NewSolution(true);

      var pieces = intersect.Params.Output[1].VolatileData.AllData(true).Cast<GH_Line>().Select(l => System.Math.Round(l.Value.Length, 9)).ToList();
      Assert.Equal(new[] { 1.0, 3.0, 1.0, 3.0, 4.0 }, pieces);
      var points = intersect.Params.Output[0].VolatileData.AllData(true).Cast<GH_Point>().Select(p => p.Value).ToList();
      Assert.Equal(2, points.Count);
      Assert.All(points, p => Assert.True(p.DistanceTo(new Rhino.Geometry.Point3d(1, 0, 0)) < 1e-9));
    }

    // Two lines of 2 cm crossing at right angles, LDist 1 mm: each is split at their meeting point.
    [Fact]
    public void ShortCrossingLinesAreSplitAtTheirMeetingPoint()
    {
      var intersect = new GHopper.Utilities.Deprecated.Component_LineLineIntersection_0_OBSOLETE();
      var doc = Document(intersect);
      ((GH_PersistentParam<GH_Line>)intersect.Params.Input[0]).SetPersistentData(
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0, 0, 0), new Rhino.Geometry.Point3d(0.02, 0, 0))),
        new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(0.01, -0.01, 0), new Rhino.Geometry.Point3d(0.01, 0.01, 0))));
      ((GH_PersistentParam<GH_Number>)intersect.Params.Input[1]).SetPersistentData(new GH_Number(0.001));
      doc.NewSolution(true);

      var pieces = intersect.Params.Output[1].VolatileData.AllData(true).Cast<GH_Line>().Select(l => System.Math.Round(l.Value.Length, 9)).ToList();
      Assert.Equal(new[] { 0.01, 0.01, 0.01, 0.01 }, pieces);
    }

    // A point source on the pulled plate: the user iso line of a field that grows along the plate
    // runs across it through that point.
    [Fact]
    public void AUserIsoLineFromAPointSourceCrossesThePlate()
    {
      var model = EngineGeometryTests.PulledPlate();
      var along = new Vector3(System.Math.Cos(System.Math.PI / 6), System.Math.Sin(System.Math.PI / 6), 0);
      var source = new Point3(0, 0, 0) + along * 2.5 + new Vector3(-along.Y, along.X, 0) * 1.0;

      var isoLines = new GHopper.Utilities.Component_UserIsoLines();
      var doc = Document(isoLines);
      ((GH_PersistentParam<GHopper.Models.GH_Model>)isoLines.Params.Input[0]).SetPersistentData(new GHopper.Models.GH_Model(model));
      ((GH_PersistentParam<GH_Number>)isoLines.Params.Input[1]).SetPersistentData(
        model.nodes.Select(n => new GH_Number((n.pos - new Point3(0, 0, 0)) * along)));
      ((GH_PersistentParam<IGH_Goo>)isoLines.Params.Input[2]).SetPersistentData(new GH_Point(new Rhino.Geometry.Point3d(source.X, source.Y, 0.3)));
      doc.NewSolution(true);

      Assert.Empty(isoLines.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      var curves = isoLines.Params.Output[1].VolatileData.AllData(true).Cast<GH_Curve>().Select(c => c.Value).ToList();
      Assert.NotEmpty(curves);
      Assert.Equal(2.0, curves.Sum(c => c.GetLength()), 2);
      foreach (var c in curves)
        foreach (var p in new[] { c.PointAtStart, c.PointAtEnd })
          Assert.Equal(2.5, p.X * along.X + p.Y * along.Y, 2);
    }
  
    // A 4 x 2 planar surface meshed at a target edge length of 0.5: triangles over the whole
    // surface, none with a side much longer than the target.
    [Fact]
    public void MeshBrepsCoversASurfaceWithTrianglesOfTheTargetSize()
    {
      var meshBreps = new GHopper.Utilities.Component_MeshBreps();
      var doc = Document(meshBreps);
      var brep = Rhino.Geometry.Brep.CreateFromCornerPoints(new Rhino.Geometry.Point3d(0, 0, 0), new Rhino.Geometry.Point3d(4, 0, 0),
        new Rhino.Geometry.Point3d(4, 2, 0), new Rhino.Geometry.Point3d(0, 2, 0), 0.001);
      ((GH_PersistentParam<GH_Brep>)meshBreps.Params.Input[0]).SetPersistentData(new GH_Brep(brep));
      ((GH_PersistentParam<GH_Number>)meshBreps.Params.Input[3]).SetPersistentData(new GH_Number(0.5));
      doc.NewSolution(true);

      Assert.Empty(meshBreps.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
      var mesh = ((GH_Mesh)meshBreps.Params.Output[0].VolatileData.AllData(true).Single()).Value;
      var sides = mesh.Faces.SelectMany(f => new[] { (f.A, f.B), (f.B, f.C), (f.C, f.A) })
        .Select(s => mesh.Vertices[s.Item1].DistanceTo(mesh.Vertices[s.Item2])).ToList();
      double area = mesh.Faces.Sum(f => Rhino.Geometry.Vector3d.CrossProduct(mesh.Vertices[f.B] - mesh.Vertices[f.A],
        mesh.Vertices[f.C] - mesh.Vertices[f.A]).Length / 2);
      Assert.Equal(8.0, area, 3);
      Assert.True(sides.Max() < 1.0, $"longest side {sides.Max()}");
    }
  
    // The reaction view placed on a canvas with its default selection (all six components): the
    // legend of a cantilever loaded by 10 at 4 m spans its fixed-end moment of 40.
    [Fact]
    public void ReactionViewShowsTheFixedEndMomentOfACantilever()
    {
      var a = new Point3(0, 0, 0);
      var b = new Point3(4, 0, 0);
      var model = CoreModel.Analyse(CoreModel.Assemble(CoreModel.Beams(a, b, 2), new[] { CoreModel.Support(a, CoreModel.Fixed) },
        new Load[] { CoreModel.Load(b, new Vector3(0, 0, -10)) }));

      var view = new GHopper.Models.ComponentReactionView();
      var doc = Document(view);
      ((GH_PersistentParam<GHopper.Models.GH_Model>)view.Params.Input[0]).SetPersistentData(new GHopper.Models.GH_Model(model));
      doc.NewSolution(true);

      Assert.Empty(view.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      var values = view.Params.Output[2].VolatileData.AllData(true)
        .Select(s => double.TryParse(s.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : double.NaN)
        .Where(v => !double.IsNaN(v)).ToList();
      Assert.Equal(40.0, values.Max(v => System.Math.Abs(v)), 6);
    }
  }
}
