using System;
using System.Collections.Generic;
using System.Linq;
using Mmg;
using Quadaria.GHopper.Utilities.Mesher;
using Rhino.Geometry;
using Xunit;

namespace Quadaria.Tests
{
  // The mesh jobs reach the native meshers through MMG (2D brep mesh, mesh breps) and Remesh
  // (remesh), which call the Mmg wrappers SurfaceMesher2D and SurfaceMesher3D, and through the
  // core's Mesh2, which calls TriangulationFCsharp.
  public class MesherTests
  {
    public MesherTests() => PluginAssembly.Resolve();

    // A 10 x 6 outline with a 2 x 2 hole: the mesh must cover 60 - 4.
    static readonly Point3d[] Outline = { new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(10, 6, 0), new Point3d(0, 6, 0) };
    static readonly Point3d[] Hole = { new Point3d(3, 2, 0), new Point3d(5, 2, 0), new Point3d(5, 4, 0), new Point3d(3, 4, 0) };
    const double Covered = 56;

    static Polyline Loop(Point3d[] corners) => new Polyline(corners.Concat(new[] { corners[0] }));

    // Lengths of all triangle sides of a mesh.
    static List<double> SideLengths(List<Point3d> points, List<MeshFace> faces)
    {
      return faces
        .SelectMany(f => new[] { (f.A, f.B), (f.B, f.C), (f.C, f.A) })
        .Select(s => points[s.Item1].DistanceTo(points[s.Item2]))
        .ToList();
    }

    [Fact]
    public void PlanarMeshCoversTheOutlineLessTheHoleAndKeepsItsPoint()
    {
      var point = new Point3d(8, 3, 0);
      var mesh = MMG.MakePlanarMesh(new List<Polyline> { Loop(Outline), Loop(Hole) }, new List<Point3d> { point },
        1.0, true, out var errors, out _);
      Assert.Empty(errors);
      Assert.Equal(Covered, mesh.FacesAreas().Sum(), 6);
      var lengths = SideLengths(mesh.VerticesAsPoints(), mesh.FacesAsMeshFaces());
      Assert.True(lengths.Max() <= 1.0 + 1e-9, $"longest side {lengths.Max()}");
      Assert.InRange(lengths.Average(), 0.5, 1.0);
      Assert.Contains(mesh.VerticesAsPoints(), p => p.DistanceTo(point) < 1e-9);
    }

    [Fact]
    public void PlanarMeshOfPointsAloneCoversTheirHull()
    {
      var mesh = MMG.MakePlanarMesh(new List<Polyline> { Loop(Outline), Loop(Hole) }, new List<Point3d>(),
        1.0, false, out var errors, out _);
      Assert.Empty(errors);
      Assert.Equal(60, mesh.FacesAreas().Sum(), 6);
      Assert.True(SideLengths(mesh.VerticesAsPoints(), mesh.FacesAsMeshFaces()).Max() <= 1.0 + 1e-9);
    }

    [Fact]
    public void EvaluatedRefinementMeshIsFinerAtTheRefinementPoint()
    {
      var brep = Brep.CreatePlanarBreps(new Curve[] { new PolylineCurve(Loop(Outline)), new PolylineCurve(Loop(Hole)) }, 1e-6)[0];
      var refinement = new MeshRefinement { density = 1.0, iterations = 2 };
      var corner = new Point3d(9, 5, 0);
      refinement.points.Add(new MeshRefinementPoint { point = corner, density = 0.25, radius = 1.5, innerRadius = 0.5 });
      var mesh = MMG.MakePlanarMeshEvaluatedRefinement(brep, brep, new List<Polyline> { Loop(Outline), Loop(Hole) },
        new List<Point3d>(), refinement, true, out var errors, out _);
      Assert.Empty(errors);
      Assert.Equal(Covered, mesh.FacesAreas().Sum(), 6);
      // Sides starting within the inner radius aim at 0.25, those far off at 1.
      var points = mesh.VerticesAsPoints();
      double MeanSide(Func<double, bool> distance) => mesh.FacesAsMeshFaces()
        .Where(f => distance(points[f.A].DistanceTo(corner))).Average(f => points[f.A].DistanceTo(points[f.B]));
      Assert.InRange(MeanSide(d => d < 0.5), 0.1, 0.25);
      Assert.InRange(MeanSide(d => d > 3), 0.5, 1.0);
    }

    [Fact]
    public void RemeshKeepsTheSurfaceAndItsHole()
    {
      // The outline with its hole as eight triangles in the plane z = 1.
      var input = new Mesh();
      foreach (var p in Outline.Concat(Hole)) input.Vertices.Add(p.X, p.Y, 1.0);
      foreach (var f in new[] { 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 }.Select((v, i) => (v, i)).GroupBy(x => x.i / 3))
        input.Faces.AddFace(f.ElementAt(0).v, f.ElementAt(1).v, f.ElementAt(2).v);
      var result = Remesh.Solve(input, new MeshRefinement { density = 1.0 }, out string warning, out _);
      Assert.Equal(string.Empty, warning);
      var mesh = MMGMesh3D.FromRhinoMesh(result);
      Assert.Equal(Covered, mesh.FacesAreas().Sum(), 6);
      Assert.All(mesh.VerticesAsPoints(), p => Assert.Equal(1.0, p.Z, 9));
      Assert.InRange(SideLengths(mesh.VerticesAsPoints(), mesh.FacesAsMeshFaces()).Average(), 0.7, 4.0 / 3.0);
    }

    [Fact]
    public void TriangulationCoversTheOutlineLessTheHoleAndRefinesToTheMetric()
    {
      double[] Flat(Point3d[] corners) => corners.SelectMany(p => new[] { p.X, p.Y }).ToArray();
      var triangulation = new TriangulationFCsharp();
      triangulation.setBoundary(Flat(Outline), new[] { 0, 1, 2, 3 });
      triangulation.addHole(Flat(Hole), new[] { 4, 5, 6, 7 });
      triangulation.requireVertex(8, 3, 8);
      Assert.Equal(0, triangulation.Triangulate(1.0));
      AssertCovers(triangulation, 1.0);
      var vertices = triangulation.vertices();
      int required = Enumerable.Range(0, vertices.Length / 2).Single(i => vertices[2 * i] == 8 && vertices[2 * i + 1] == 3);
      Assert.Equal(8, triangulation.getVertexIds()[required]);

      // A first fundamental form of 4 (a surface stretched twice) asks for uv edges of 1/2.
      var metric = Enumerable.Repeat(new[] { 4.0, 0.0, 4.0 }, triangulation.nvertices()).SelectMany(m => m).ToArray();
      Assert.Equal(0, triangulation.refineWithMetric(metric, 3, 1.0));
      AssertCovers(triangulation, 0.5);
    }

    // The 2D triangles cover the outline less the hole with sides of at most the target length.
    static void AssertCovers(TriangulationFCsharp triangulation, double target)
    {
      var v = triangulation.vertices();
      var t = triangulation.triangles();
      double area = 0;
      var sides = new List<double>();
      for (int i = 0; i < t.Length; i += 3)
      {
        int a = 2 * t[i], b = 2 * t[i + 1], c = 2 * t[i + 2];
        area += 0.5 * ((v[b] - v[a]) * (v[c + 1] - v[a + 1]) - (v[c] - v[a]) * (v[b + 1] - v[a + 1]));
        foreach (var (p, q) in new[] { (a, b), (b, c), (c, a) })
          sides.Add(Math.Sqrt(Math.Pow(v[p] - v[q], 2) + Math.Pow(v[p + 1] - v[q + 1], 2)));
      }
      Assert.Equal(Covered, area, 6);
      Assert.True(sides.Max() <= target + 1e-9, $"longest side {sides.Max()}");
      Assert.InRange(sides.Average(), 0.5 * target, target);
    }

    [Fact]
    public void NativeErrorsSurfaceAsManagedExceptions()
    {
      var edges = new VectInt(new[] { 1, 2 });
      Assert.Throws<ArgumentOutOfRangeException>(() => edges[2]);
      Assert.Throws<ArgumentNullException>(() => new SurfaceMesher2D().InitialMesh2D(null, edges, 1.0));
    }
  }
}
