// Stand-in of the CAD program's RhinoCommon: triangulation of planar polygons with holes (ear clipping), for meshing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  static class Triangulation
  {
    /// <summary>Triangles filling the outer polygon minus the holes (holes are bridged into the outline).</summary>
    internal static Mesh Polygon(List<Point3d> outer, List<List<Point3d>> holes)
    {
      var m = new Mesh();
      if (outer.Count < 3) return m;
      Plane.FitPlaneToPoints(outer, out Plane pl);
      Func<Point3d, (double x, double y)> uv = p => { pl.ClosestParameter(p, out double u, out double v); return (u, v); };
      double Area(List<Point3d> ring) { double a = 0; for (int i = 0; i < ring.Count; i++) { var p = uv(ring[i]); var q = uv(ring[(i + 1) % ring.Count]); a += p.x * q.y - q.x * p.y; } return a / 2; }

      var ring0 = new List<Point3d>(outer);
      if (Area(ring0) < 0) ring0.Reverse();
      foreach (var h0 in holes.OrderByDescending(h => h.Max(p => uv(p).x)))
      {
        var h = new List<Point3d>(h0);
        if (h.Count > 1 && h[0].DistanceTo(h[h.Count - 1]) < 1e-9) h.RemoveAt(h.Count - 1);
        if (h.Count < 3) continue;
        if (Area(h) > 0) h.Reverse();
        // bridge from the hole's rightmost vertex to the nearest outline vertex it can see (nearest, here)
        int hi = Enumerable.Range(0, h.Count).OrderByDescending(i => uv(h[i]).x).First();
        int oi = Enumerable.Range(0, ring0.Count).OrderBy(i => ring0[i].DistanceTo(h[hi])).First();
        var bridged = new List<Point3d>();
        bridged.AddRange(ring0.Take(oi + 1));
        for (int k = 0; k <= h.Count; k++) bridged.Add(h[(hi + k) % h.Count]);
        bridged.Add(ring0[oi]);
        bridged.AddRange(ring0.Skip(oi + 1));
        ring0 = bridged;
      }

      foreach (var p in ring0) m.Vertices.Add(p);
      var idx = Enumerable.Range(0, ring0.Count).ToList();
      int guard = 0;
      while (idx.Count > 3 && guard++ < 10000)
      {
        bool clipped = false;
        for (int i = 0; i < idx.Count; i++)
        {
          int a = idx[(i + idx.Count - 1) % idx.Count], b = idx[i], c = idx[(i + 1) % idx.Count];
          var A = uv(ring0[a]); var B = uv(ring0[b]); var C = uv(ring0[c]);
          double cross = (B.x - A.x) * (C.y - A.y) - (B.y - A.y) * (C.x - A.x);
          if (cross <= 1e-14) continue;
          bool inside = false;
          foreach (var j in idx)
          {
            if (j == a || j == b || j == c) continue;
            var P = uv(ring0[j]);
            if (ring0[j].DistanceTo(ring0[a]) < 1e-12 || ring0[j].DistanceTo(ring0[b]) < 1e-12 || ring0[j].DistanceTo(ring0[c]) < 1e-12) continue;
            double d1 = (B.x - A.x) * (P.y - A.y) - (B.y - A.y) * (P.x - A.x);
            double d2 = (C.x - B.x) * (P.y - B.y) - (C.y - B.y) * (P.x - B.x);
            double d3 = (A.x - C.x) * (P.y - C.y) - (A.y - C.y) * (P.x - C.x);
            if (d1 >= 0 && d2 >= 0 && d3 >= 0) { inside = true; break; }
          }
          if (inside) continue;
          m.Faces.AddFace(a, b, c);
          idx.RemoveAt(i);
          clipped = true;
          break;
        }
        if (!clipped) break;
      }
      if (idx.Count == 3) m.Faces.AddFace(idx[0], idx[1], idx[2]);
      m.Vertices.CombineIdentical(true, true);
      m.Faces.CullDegenerateFaces();
      m.Normals.ComputeNormals();
      return m;
    }
  }
}
