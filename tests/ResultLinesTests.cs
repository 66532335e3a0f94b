using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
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

    // The shell section components cut the model's shells with a mesh (a surface is meshed first)
    // and read the results along the cut: an upright plane across the pulled plate cuts it in one
    // polyline from edge to edge, run through once, with the faces it crosses and their normals,
    // and the displacement along it is the plate's stretch eps sqrt(s0^2 + nu^2 t^2).
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheShellSectionAcrossThePlateGivesTheDisplacementAlongTheCut(bool surface)
    {
      var model = EngineGeometryTests.PulledPlate();
      double c = Math.Cos(Math.PI / 6), s = Math.Sin(Math.PI / 6);
      Func<double, double, double, Rhino.Geometry.Point3d> at = (u, v, z) => new Rhino.Geometry.Point3d(u * c - v * s, u * s + v * c, z);
      var cut = new Rhino.Geometry.Mesh();
      foreach (var p in new[] { at(1.3, -1, -1), at(1.3, 3, -1), at(1.3, 3, 1), at(1.3, -1, 1) }) cut.Vertices.Add(p);
      cut.Faces.AddFace(0, 1, 2, 3);
      if (surface) cut = RhinoMeshWrapper.CreateFromBrep(Rhino.Geometry.Brep.CreateFromMesh(cut, true));
      var geometry = new RhinoShellSectionGeometry(new ShellSectionGeometry(model, model.elems.OfType<ModelMembrane>()));
      var selectors = Quadaria.Elements.States.Selectors.StateSelectorFactory.Instance().Selectors("LC0", model).StateSection2DSelector.SplitToMinMaxSelector();
      var state = new StateRetriever
      {
        IntersectionRetriever = new MeshMeshIntersectionRetriever(new MeshMeshIntersectionInfo(geometry, geometry.RhinoMesh(), cut, 1e-12)),
        ResultsRetriever = new DisplacementRetriever(new DisplacementsInfo(geometry.ShellSectionGeometry, selectors, 1e-12))
      }.ComputeState();

      var polyline = Assert.Single(state.Polylines);
      Assert.All(polyline.Points, p => Assert.Equal(1.3, p.X * c + p.Y * s, 6));
      Assert.Equal(2, polyline.Length, 6);
      Assert.Equal(polyline.SegmentCount, state.CrossedFacesIndexes[0].Count);
      Assert.All(state.Normals[0], n => Assert.Equal(1, Math.Abs(n.Z), 9));
      var layer = ((CroSec_Shell)model.elems[0].crosec).elem_crosecs.DefaultItem.Layers[0];
      double E = layer.material.E(0), nu = E / (2 * layer.material.G12()) - 1, eps = 1 / (E * layer.height * 2);
      var lengths = state.Results[ShellSecResult.DispLen][0].Select(v => v.Single()).ToList();
      Assert.Equal(polyline.PointCount, lengths.Count);
      for (int i = 0; i < lengths.Count; i++)
      {
        double t = -polyline[i].X * s + polyline[i].Y * c;
        Assert.InRange(lengths[i] / (eps * Math.Sqrt(1.3 * 1.3 + nu * nu * t * t)), 0.99, 1.01);
      }
      Assert.All(state.Results[ShellSecResult.Z][0], z => Assert.Equal(0, z.Single(), 12));
    }
  }
}
