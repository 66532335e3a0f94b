using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.Results;
using Quadaria.Results;
using Quadaria.Results.ShellSection;
using Xunit;

namespace Quadaria.Tests
{
  // The line results components (iso lines, stream lines, force flow) take points as sources as
  // well as lines: behind their licence check a point becomes the line that VicinityMesh lays
  // across the model's shells where they come nearest to it, and the solver starts from there.
  public class ResultLinesTests
  {
    public ResultLinesTests() => PluginAssembly.Resolve();

    // A point above the pulled plate gives the iso line of the displacement through its foot on
    // the plate, the same as a line through the plate there; a model without shells gives none.
    [Fact]
    public void APointSourceGivesTheIsoLineThroughItsFootOnThePlate()
    {
      var model = EngineGeometryTests.PulledPlate();
      var lc = model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { "LC0" }).First().LoadCases.First();
      double c = Math.Cos(Math.PI / 6), s = Math.Sin(Math.PI / 6);
      var foot = new Point3(1.3 * c - 0.7 * s, 1.3 * s + 0.7 * c, 0);
      Func<Line3, double> isoValue = source =>
      {
        IsoLines.Solve(model, 0, new List<feb.SurfaceResultTag> { feb.SurfaceResultTag.displacement_abs },
          new List<Line3> { source }, new List<double>(), 0.1, false, lc, _ => { }, CancellationToken.None,
          out var lines, out var values);
        return values[0][0].Single();
      };

      Assert.True(new VicinityMesh(model).IntersectionLine(foot + new Vector3(0.1, 0, 0.5), out Line3 fromPoint));
      Assert.Equal(foot.X + 0.1, 0.5 * (fromPoint.PointAtStart.X + fromPoint.PointAtEnd.X), 9);
      Assert.Equal(isoValue(new Line3(foot + new Vector3(0.1, 0, 1), foot + new Vector3(0.1, 0, -1))), isoValue(fromPoint), 9);

      var beams = CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), new Point3(4, 0, 0), 2),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new Quadaria.Loads.Load[0]);
      Assert.False(new VicinityMesh(beams).IntersectionLine(foot, out _));
    }

    // The shell section components cut the model's shells with a mesh (a meshed surface): the cut
    // of the pulled plate by an upright plane across it is one polyline from edge to edge at the
    // plane, run through once, with the plate's faces it crosses and their normals.
    [Fact]
    public void AnUprightPlaneCutsThePlateAcrossInOnePolyline()
    {
      var model = EngineGeometryTests.PulledPlate();
      double c = Math.Cos(Math.PI / 6), s = Math.Sin(Math.PI / 6);
      Func<double, double, double, Rhino.Geometry.Point3d> at = (u, v, z) => new Rhino.Geometry.Point3d(u * c - v * s, u * s + v * c, z);
      var cut = new Rhino.Geometry.Mesh();
      foreach (var p in new[] { at(1.3, -1, -1), at(1.3, 3, -1), at(1.3, 3, 1), at(1.3, -1, 1) }) cut.Vertices.Add(p);
      cut.Faces.AddFace(0, 1, 2, 3);
      var geometry = new RhinoShellSectionGeometry(new ShellSectionGeometry(model, model.elems.OfType<ModelMembrane>()));
      new MeshMeshIntersectionRetriever(new MeshMeshIntersectionInfo(geometry, geometry.RhinoMesh(), cut, 1e-12))
        .FindSection(out var polylines, out var faces, out var normals);

      var polyline = Assert.Single(polylines);
      Assert.All(polyline.Points, p => Assert.Equal(1.3, p.X * c + p.Y * s, 6));
      Assert.Equal(2, polyline.Length, 6);
      Assert.Equal(polyline.SegmentCount, faces[0].Count);
      Assert.All(normals[0], n => Assert.Equal(1, Math.Abs(n.Z), 9));
    }
  }
}
