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
    // The hole as the CAD program's inner loops run, against the outline: the mesher cuts it out.
    static Polyline HoleLoop => Loop(Enumerable.Reverse(Hole).ToArray());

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
      var mesh = MMG.MakePlanarMesh(new List<Polyline> { Loop(Outline), HoleLoop }, new List<Point3d> { point },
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
      var mesh = MMG.MakePlanarMeshEvaluatedRefinement(brep, brep, new List<Polyline> { Loop(Outline), HoleLoop },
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
    public void SurfaceTriangulationCoversTheOutlineLessTheHoleAtTheTargetLength()
    {
      // The uv domain mapped twice enlarged onto the plane z = 2: first fundamental form 4, so
      // edges of length 1 on the surface are 1/2 long in uv.
      Func<double, double, Tuple<Quadaria.Geometry.Point3, Quadaria.Geometry.Vector3, double, double, double>> uvmap =
        (u, v) => Tuple.Create(new Quadaria.Geometry.Point3(2 * u, 2 * v, 2), new Quadaria.Geometry.Vector3(0, 0, 1), 4.0, 0.0, 4.0);
      IReadOnlyList<Tuple<Quadaria.Geometry.Point2, int>> Loop2D(Point3d[] corners, int firstId) =>
        corners.Select((p, i) => Tuple.Create(new Quadaria.Geometry.Point2(p.X, p.Y), firstId + i)).ToList();
      var required = new Quadaria.Geometry.Point2(8, 3);
      var result = new Quadaria.Geometry.Mesh2().generate(Loop2D(Outline, 0), out int error, 1.0,
        new List<IReadOnlyList<Tuple<Quadaria.Geometry.Point2, int>>> { Loop2D(Hole, 4) }, 11.7, 23.4, uvmap,
        new List<Tuple<Quadaria.Geometry.Point2, int>> { Tuple.Create(required, 8) });
      Assert.Equal(0, error);

      var surface = result.Item3;
      double area = 0;
      var sides = new List<double>();
      foreach (var f in surface.Faces)
      {
        var (a, b, c) = (surface.Vertices[f.A], surface.Vertices[f.B], surface.Vertices[f.C]);
        area += 0.5 * ((b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y));
        sides.AddRange(new[] { a.DistanceTo(b), b.DistanceTo(c), c.DistanceTo(a) });
      }
      Assert.Equal(4 * Covered, area, 6);
      Assert.True(sides.Max() <= 1.0 + 1e-9, $"longest side {sides.Max()}");
      Assert.InRange(sides.Average(), 0.5, 1.0);
      Assert.All(surface.Vertices, p => Assert.Equal(2.0, p.Z));
      // The required point keeps its id.
      int index = result.Item1.Vertices.ToList().FindIndex(p => p.X == required.X && p.Y == required.Y);
      Assert.Equal(8, result.Item5[index]);
    }

    // The corner (1,0) twice: merging the copy moves the last vertex, (0,1), down one place, and
    // its required mark goes with it, in both the flat and the point-list mesh.
    [Fact]
    public void MergingDuplicateVerticesKeepsRequiredVerticesOnTheirPoints()
    {
      var points = new[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(1, 1, 0), new Point3d(1, 0, 0), new Point3d(0, 1, 0) };
      var mesh = new MMGMesh3D { Vertices = new VectDouble(points.SelectMany(p => new[] { p.X, p.Y, p.Z })),
        Faces = new VectInt(new[] { 1, 2, 3, 4, 3, 5 }), RequiredVertices = new VectInt(new[] { 5 }) };
      MMG.RemoveDuplicateVertices(ref mesh, out _);
      Assert.Equal(points[4], mesh.VerticesAsPoints()[mesh.RequiredVertices.Single() - 1]);

      var vef = new VEFMesh { Vertices = points.ToList(), Edges = new List<int>(), Faces = new List<MeshFace> { new MeshFace(0, 1, 2) },
        RequiredVertices = new List<int> { 4 }, RequiredEdges = new List<int>() };
      MeshUtils.RemoveDuplicateVertices(ref vef, out _);
      Assert.Equal(points[4], vef.Vertices[vef.RequiredVertices.Single()]);
    }

    // A unit square of two triangles, its four sides required edges: without its corner (0,1)
    // one triangle and two sides are left, and the required marks follow them.
    [Fact]
    public void RemovingAVertexDropsItsEdgesAndRequiredMarks()
    {
      var mesh = new MMGMesh3D { Vertices = new VectDouble(new double[] { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0 }),
        Edges = new VectInt(new[] { 1, 2, 2, 3, 3, 4, 4, 1 }), Faces = new VectInt(new[] { 1, 2, 3, 1, 3, 4 }),
        RequiredVertices = new VectInt(new[] { 3, 4 }), RequiredEdges = new VectInt(new[] { 1, 2, 3, 4 }) };
      MMG.RemoveVerticesAndRebuildMesh(ref mesh, new List<bool> { true, true, true, false });
      Assert.Equal(new[] { 1, 2, 3 }, mesh.Faces);
      Assert.Equal(new[] { 1, 2, 2, 3 }, mesh.Edges);
      Assert.Equal(new[] { 3 }, mesh.RequiredVertices);
      Assert.Equal(new[] { 1, 2 }, mesh.RequiredEdges);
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
