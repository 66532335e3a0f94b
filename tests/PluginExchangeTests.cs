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
  // A model exported to JSON (or BSON) and imported again; lines split where they cross, by the
  // component solved in a host document.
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
  }
}
