// Stand-in of the visual-scripting host: 2-d nodes and a Delaunay triangulation (Bowyer-Watson).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Grasshopper.Kernel.Geometry
{
  public class Node2
  {
    public Node2() { }
    public Node2(double x, double y) { this.x = x; this.y = y; }
    public double x, y;
    public double X { get => x; set => x = value; }
    public double Y { get => y; set => y = value; }
  }

  public class Node2List : List<Node2>
  {
    public Node2List() { }
    public Node2List(IEnumerable<Node2> nodes) : base(nodes) { }
    public void Append(Node2 node) => Add(node);
  }
}

namespace Grasshopper.Kernel.Geometry.Delaunay
{
  public class Face
  {
    public Face(int a, int b, int c) { A = a; B = b; C = c; }
    public int A { get; }
    public int B { get; }
    public int C { get; }
  }

  public static class Solver
  {
    /// <summary>Delaunay triangles of the nodes, as counter-clockwise index triples; nodes closer than jitter merge.</summary>
    public static List<Face> Solve_Faces(Node2List nodes, double jitter)
    {
      int n = nodes.Count;
      var faces = new List<Face>();
      if (n < 3) return faces;
      double minX = nodes.Min(p => p.x), minY = nodes.Min(p => p.y), maxX = nodes.Max(p => p.x), maxY = nodes.Max(p => p.y);
      double d = Math.Max(maxX - minX, maxY - minY) * 20 + 1, mx = (minX + maxX) / 2, my = (minY + maxY) / 2;
      var px = nodes.Select(p => p.x).Concat(new[] { mx - d, mx, mx + d }).ToList();
      var py = nodes.Select(p => p.y).Concat(new[] { my - d, my + d, my - d }).ToList();
      var tris = new List<(int a, int b, int c)> { (n, n + 1, n + 2) };
      for (int i = 0; i < n; i++)
      {
        if (Enumerable.Range(0, i).Any(j => Math.Abs(px[j] - px[i]) <= jitter && Math.Abs(py[j] - py[i]) <= jitter)) continue;
        var bad = tris.Where(t => InCircle(px, py, t, px[i], py[i])).ToList();
        var edges = new List<(int, int)>();
        foreach (var t in bad)
          foreach (var e in new[] { (t.a, t.b), (t.b, t.c), (t.c, t.a) })
          {
            int k = edges.FindIndex(x => x.Item1 == e.Item2 && x.Item2 == e.Item1);
            if (k >= 0) edges.RemoveAt(k); else edges.Add(e);
          }
        tris.RemoveAll(bad.Contains);
        foreach (var (a, b) in edges) tris.Add((a, b, i));
      }
      foreach (var t in tris.Where(t => t.a < n && t.b < n && t.c < n))
      {
        double cross = (px[t.b] - px[t.a]) * (py[t.c] - py[t.a]) - (py[t.b] - py[t.a]) * (px[t.c] - px[t.a]);
        faces.Add(cross >= 0 ? new Face(t.a, t.b, t.c) : new Face(t.a, t.c, t.b));
      }
      return faces;
    }

    static bool InCircle(List<double> x, List<double> y, (int a, int b, int c) t, double qx, double qy)
    {
      double ax = x[t.a] - qx, ay = y[t.a] - qy, bx = x[t.b] - qx, by = y[t.b] - qy, cx = x[t.c] - qx, cy = y[t.c] - qy;
      double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
      double orient = (x[t.b] - x[t.a]) * (y[t.c] - y[t.a]) - (y[t.b] - y[t.a]) * (x[t.c] - x[t.a]);
      return orient > 0 ? det > 0 : det < 0;
    }
  }
}
