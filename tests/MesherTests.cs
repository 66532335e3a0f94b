using System;
using System.Collections.Generic;
using System.Linq;
using Mmg;
using Xunit;

namespace Quadaria.Tests
{
  // The mesh components hand outlines to the native meshers through the Mmg wrappers
  // (SurfaceMesher2D, SurfaceMesher3D) and TriangulationFCsharp.
  public class MesherTests
  {
    // A 10 x 6 outline with a 2 x 2 hole: the mesh must cover 60 - 4.
    static readonly double[] Outline = { 0, 0, 10, 0, 10, 6, 0, 6 };
    static readonly double[] Hole = { 3, 2, 5, 2, 5, 4, 3, 4 };
    const double Covered = 56;

    // Sum of the triangle areas and the lengths of all triangle sides; stride 2 or 3 per vertex,
    // faces 1-based as mmg numbers them.
    static double Area(IList<double> v, IList<int> f, int stride, out List<double> lengths)
    {
      double area = 0;
      lengths = new List<double>();
      for (int i = 0; i < f.Count; i += 3)
      {
        int a = (f[i] - 1) * stride, b = (f[i + 1] - 1) * stride, c = (f[i + 2] - 1) * stride;
        area += 0.5 * ((v[b] - v[a]) * (v[c + 1] - v[a + 1]) - (v[c] - v[a]) * (v[b + 1] - v[a + 1]));
        foreach (var (p, q) in new[] { (a, b), (b, c), (c, a) })
          lengths.Add(Math.Sqrt(Math.Pow(v[p] - v[q], 2) + Math.Pow(v[p + 1] - v[q + 1], 2)));
      }
      return area;
    }

    static void AssertNear(double target, List<double> lengths, double longest)
    {
      Assert.True(lengths.Max() <= longest * target + 1e-9, $"longest edge {lengths.Max()}");
      Assert.InRange(lengths.Average(), 0.5 * target, target);
    }

    [Fact]
    public void InitialMeshThenTensorRemeshCoverTheOutlineLessTheHole()
    {
      var mesher = new SurfaceMesher2D();
      var vertices = new VectDouble(Outline.Concat(Hole));
      var edges = new VectInt(new[] { 1, 2, 2, 3, 3, 4, 4, 1, 5, 6, 6, 7, 7, 8, 8, 5 });
      Assert.Equal(0, mesher.InitialMesh2D(vertices, edges, 1.0));
      Assert.Equal(Covered, Area(mesher.GetVertices().ToList(), mesher.GetFaces().ToList(), 2, out var lengths), 6);
      AssertNear(1.0, lengths, 1.0);
      Assert.Equal(8, mesher.GetVerticesRequired().Count);

      // An isotropic metric of 4 asks for edges of 1/2.
      int n = mesher.GetVertices().Count / 2;
      var tensors = new VectDouble(Enumerable.Repeat(new double[] { 4, 0, 4 }, n).SelectMany(t => t));
      var remesher = new SurfaceMesher2D();
      Assert.Equal(0, remesher.ConstrainedTensorRemesh2D(new VectDouble(mesher.GetVertices()), tensors,
        new VectInt(mesher.GetEdges()), new VectInt(mesher.GetFaces()),
        new VectInt(mesher.GetVerticesRequired()), new VectInt(mesher.GetEdgesRequired())));
      Assert.Equal(Covered, Area(remesher.GetVertices().ToList(), remesher.GetFaces().ToList(), 2, out lengths), 6);
      AssertNear(0.5, lengths, 1.0);
    }

    [Fact]
    public void Remesh3DKeepsTheSurfaceAndItsHole()
    {
      // The outline with its hole as eight triangles in the plane z = 1.
      var vertices = new VectDouble(new double[] { 0, 0, 1, 10, 0, 1, 10, 6, 1, 0, 6, 1, 3, 2, 1, 5, 2, 1, 5, 4, 1, 3, 4, 1 });
      var faces = new VectInt(new[] { 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 4, 8, 3, 8, 7, 4, 1, 5, 4, 5, 8 });
      var mesher = new SurfaceMesher3D();
      Assert.Equal(0, mesher.Remesh3D(vertices, faces, 1.0));
      Assert.Equal(Covered, Area(mesher.GetVertices().ToList(), mesher.GetFaces().ToList(), 3, out var lengths), 6);
      AssertNear(1.0, lengths, 4.0 / 3.0);
    }

    [Fact]
    public void NativeIndexErrorsSurfaceAsManagedExceptions()
    {
      var edges = new VectInt(new[] { 1, 2 });
      Assert.Throws<ArgumentOutOfRangeException>(() => edges[2]);
      Assert.Throws<ArgumentNullException>(() => new SurfaceMesher2D().InitialMesh2D(null, edges, 1.0));
    }
  }
}
