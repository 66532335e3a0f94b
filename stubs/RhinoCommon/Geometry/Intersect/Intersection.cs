// Stand-in of the CAD program's RhinoCommon: intersections of lines, curves, surfaces, breps and meshes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Ray3d
  {
    public Ray3d(Point3d position, Vector3d direction) { Position = position; Direction = direction; }
    public Point3d Position { get; }
    public Vector3d Direction { get; }
    public Point3d PointAt(double t) => Position + Direction * t;
  }
}

namespace Rhino.Geometry.Intersect
{
  public enum IntersectionEventType { Point, Overlap }

  public class IntersectionEvent
  {
    public bool IsPoint => !IsOverlap;
    public bool IsOverlap { get; internal set; }
    public Point3d PointA { get; internal set; }
    public Point3d PointA2 { get; internal set; }
    public Point3d PointB { get; internal set; }
    public Point3d PointB2 { get; internal set; }
    public double ParameterA { get; internal set; }
    public double ParameterB { get; internal set; }
    public Interval OverlapA { get; internal set; }
    public Interval OverlapB { get; internal set; }
    internal double surfaceU, surfaceV;
  }

  public class CurveIntersections : IEnumerable<IntersectionEvent>
  {
    readonly List<IntersectionEvent> events;
    internal CurveIntersections(List<IntersectionEvent> events) { this.events = events; }
    public int Count => events.Count;
    public IntersectionEvent this[int index] => events[index];
    public IEnumerator<IntersectionEvent> GetEnumerator() => events.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    public void Dispose() { }
  }

  public static class Intersection
  {
    /// <summary>Closest parameters of two infinite lines (or segments when finiteSegments).</summary>
    public static bool LineLine(Line lineA, Line lineB, out double a, out double b) => LineLine(lineA, lineB, out a, out b, 0, false);
    public static bool LineLine(Line lineA, Line lineB, out double a, out double b, double tolerance, bool finiteSegments)
    {
      var d1 = lineA.Direction; var d2 = lineB.Direction; var r = lineA.From - lineB.From;
      double aa = d1 * d1, e = d2 * d2, f = d2 * r, c = d1 * r, bb = d1 * d2, den = aa * e - bb * bb;
      if (aa <= 0 || e <= 0) { a = b = 0; return false; }
      if (Math.Abs(den) < 1e-14 * aa * e)
      {
        a = 0; b = f / e;
        if (finiteSegments) b = Math.Max(0, Math.Min(1, b));
        return false;
      }
      a = (bb * f - c * e) / den; b = (aa * f - bb * c) / den;
      if (finiteSegments)
      {
        a = Math.Max(0, Math.Min(1, a));
        b = Math.Max(0, Math.Min(1, (bb * a + f) / e));
        if (b <= 0 || b >= 1) { b = Math.Max(0, Math.Min(1, b)); a = Math.Max(0, Math.Min(1, (bb * b - c) / aa)); }
      }
      return tolerance <= 0 || lineA.PointAt(a).DistanceTo(lineB.PointAt(b)) <= tolerance;
    }

    public static bool LinePlane(Line line, Plane plane, out double lineParameter)
    {
      double den = line.Direction * plane.ZAxis;
      lineParameter = 0;
      if (Math.Abs(den) < 1e-14) return false;
      lineParameter = (plane.Origin - line.From) * plane.ZAxis / den;
      return true;
    }

    // curves as chains of straight pieces with the curve parameters at their ends
    static List<(Line l, double t0, double t1)> Pieces(Curve c)
    {
      var (ts, _) = c.LengthTable();
      var r = new List<(Line, double, double)>();
      for (int i = 1; i < ts.Length; i++) r.Add((new Line(c.PointAt(ts[i - 1]), c.PointAt(ts[i])), ts[i - 1], ts[i]));
      return r;
    }

    /// <summary>
    /// Both curves are cut into straight pieces at their length-table parameters, so hits on curved
    /// stretches are only approximate, unlike RhinoCommon's exact curve-curve intersection.
    /// </summary>
    public static CurveIntersections CurveCurve(Curve curveA, Curve curveB, double tolerance, double overlapTolerance)
    {
      var events = new List<IntersectionEvent>();
      var pa = Pieces(curveA); var pb = Pieces(curveB);
      foreach (var (la, a0, a1) in pa)
        foreach (var (lb, b0, b1) in pb)
        {
          if (la.Length <= 0 || lb.Length <= 0) continue;
          // overlap: parallel pieces lying on each other
          if (Math.Abs(Vector3d.CrossProduct(la.UnitTangent, lb.UnitTangent).Length) < 1e-9 && la.DistanceTo(lb.From, false) <= tolerance)
          {
            double s0 = Math.Max(0, Math.Min(1, la.ClosestParameter(lb.From))), s1 = Math.Max(0, Math.Min(1, la.ClosestParameter(lb.To)));
            if (Math.Abs(s1 - s0) * la.Length > overlapTolerance)
            {
              double lo = Math.Min(s0, s1), hi = Math.Max(s0, s1);
              var pA = la.PointAt(lo); var pA2 = la.PointAt(hi);
              curveB.ClosestPoint(pA, out double ub0); curveB.ClosestPoint(pA2, out double ub1);
              // PointB and PointB2 reuse the points found on curve A rather than points evaluated
              // on curve B, as RhinoCommon gives.
              events.Add(new IntersectionEvent { IsOverlap = true, PointA = pA, PointA2 = pA2, PointB = pA, PointB2 = pA2, ParameterA = a0 + lo * (a1 - a0), ParameterB = ub0,
                OverlapA = new Interval(a0 + lo * (a1 - a0), a0 + hi * (a1 - a0)), OverlapB = new Interval(ub0, ub1) });
              continue;
            }
          }
          if (!LineLine(la, lb, out double sa, out double sb, tolerance, true)) continue;
          double ta = a0 + sa * (a1 - a0), tb = b0 + sb * (b1 - b0);
          var p = curveA.PointAt(ta); var q = curveB.PointAt(tb);
          if (events.Any(ev => ev.PointA.DistanceTo(p) <= tolerance)) continue;
          events.Add(new IntersectionEvent { PointA = p, PointB = q, ParameterA = ta, ParameterB = tb, OverlapA = new Interval(ta, ta), OverlapB = new Interval(tb, tb) });
        }
      return new CurveIntersections(events.OrderBy(e => e.ParameterA).ToList());
    }


    /// <summary>Points where the curve crosses the surface (against the surface's mesh, refined by closest point).</summary>
    public static CurveIntersections CurveSurface(Curve curve, Surface surface, double tolerance, double overlapTolerance)
    {
      // Crossings are found against a mesh of the surface and no overlap event is ever produced,
      // whereas RhinoCommon intersects the surface itself and reports overlaps.
      var mesh = surface.CreateMesh(MeshingParameters.Default);
      var events = new List<IntersectionEvent>();
      foreach (var (l, t0, t1) in Pieces(curve))
        foreach (var s in MeshLineParameters(mesh, l))
        {
          double t = t0 + s * (t1 - t0);
          var p = curve.PointAt(t);
          surface.ClosestPoint(p, out double u, out double v);
          var q = surface.PointAt(u, v);
          if (events.Any(e => e.PointA.DistanceTo(p) <= Math.Max(tolerance, 1e-9))) continue;
          events.Add(new IntersectionEvent { PointA = p, PointB = q, ParameterA = t, surfaceU = u, surfaceV = v, OverlapA = new Interval(t, t) });
        }
      return new CurveIntersections(events.OrderBy(e => e.ParameterA).ToList());
    }

    public static bool CurveBrep(Curve curve, Brep brep, double tolerance, out Curve[] overlapCurves, out Point3d[] intersectionPoints)
    {
      bool ok = CurveBrep(curve, brep, tolerance, 0, out double[] t);
      // overlapCurves is always empty here, while RhinoCommon returns the stretches where the
      // curve lies on the brep.
      overlapCurves = new Curve[0];
      intersectionPoints = t.Select(curve.PointAt).ToArray();
      return ok;
    }
    public static bool CurveBrep(Curve curve, Brep brep, double tolerance, double angleTolerance, out double[] t)
    {
      // angleTolerance is ignored and the result is always true in this stub.
      var list = new List<double>();
      foreach (var f in brep.Faces)
      {
        var mesh = f.CreateMesh(MeshingParameters.Default);
        foreach (var (l, t0, t1) in Pieces(curve))
          foreach (var s in MeshLineParameters(mesh, l))
          {
            double ti = t0 + s * (t1 - t0);
            if (!list.Any(x => curve.PointAt(x).DistanceTo(curve.PointAt(ti)) <= Math.Max(tolerance, 1e-9))) list.Add(ti);
          }
      }
      t = list.OrderBy(x => x).ToArray();
      return true;
    }

    /// <summary>Segment parameters (0..1) where a line crosses a mesh's triangles.</summary>
    static IEnumerable<double> MeshLineParameters(Mesh mesh, Line line)
    {
      var d = line.Direction;
      for (int i = 0; i < mesh.faces.Count; i++)
        foreach (var (a, b, c, _) in mesh.Triangles(i))
        {
          var t = RayTriangle(line.From, d, a, b, c);
          if (t.HasValue && t.Value >= -1e-12 && t.Value <= 1 + 1e-12) yield return Math.Max(0, Math.Min(1, t.Value));
        }
    }
    static double? RayTriangle(Point3d o, Vector3d d, Point3d a, Point3d b, Point3d c)
    {
      var e1 = b - a; var e2 = c - a;
      var p = Vector3d.CrossProduct(d, e2);
      double det = e1 * p;
      if (Math.Abs(det) < 1e-16) return null;
      var s = o - a;
      double u = s * p / det;
      if (u < -1e-12 || u > 1 + 1e-12) return null;
      var q = Vector3d.CrossProduct(s, e1);
      double v = d * q / det;
      if (v < -1e-12 || u + v > 1 + 1e-12) return null;
      return e2 * q / det;
    }

    internal static IEnumerable<double> MeshRayAll(Mesh mesh, Ray3d ray)
    {
      for (int i = 0; i < mesh.faces.Count; i++)
        foreach (var (a, b, c, _) in mesh.Triangles(i))
        {
          var t = RayTriangle(ray.Position, ray.Direction, a, b, c);
          if (t.HasValue && t.Value > 1e-12) yield return t.Value;
        }
    }

    /// <summary>Polylines where the meshes cut each other (triangle against triangle, segments joined).</summary>
    public static bool MeshMesh(IEnumerable<Mesh> meshes, double tolerance, out Polyline[] intersections, bool overlapsPolylines, out Polyline[] overlapsPolylinesResult,
      bool overlapsMesh, out Mesh overlapsMeshResult, Rhino.FileIO.TextLog textLog, CancellationToken cancel, IProgress<double> progress)
    {
      var list = meshes.ToList();
      var segments = new List<Line>();
      for (int i = 0; i < list.Count; i++)
        for (int j = i + 1; j < list.Count; j++) segments.AddRange(MeshMeshSegments(list[i], list[j]));
      intersections = JoinSegments(segments, Math.Max(tolerance, 1e-9));
      // The overlapsPolylines and overlapsMesh flags, textLog, cancel and progress are ignored
      // here, so the overlap outputs are always empty or null, unlike RhinoCommon, which fills
      // them when asked.
      overlapsPolylinesResult = new Polyline[0];
      overlapsMeshResult = null;
      return true;
    }

    static IEnumerable<Line> MeshMeshSegments(Mesh ma, Mesh mb)
    {
      for (int i = 0; i < ma.faces.Count; i++)
        foreach (var ta in ma.Triangles(i))
          for (int j = 0; j < mb.faces.Count; j++)
            foreach (var tb in mb.Triangles(j))
            {
              var pts = new List<Point3d>();
              AddEdgeHits(pts, ta, tb); AddEdgeHits(pts, tb, ta);
              var distinct = new List<Point3d>();
              foreach (var p in pts) if (!distinct.Any(q => q.DistanceTo(p) < 1e-10)) distinct.Add(p);
              if (distinct.Count >= 2) yield return new Line(distinct[0], distinct[1]);
            }
    }
    static void AddEdgeHits(List<Point3d> pts, (Point3d, Point3d, Point3d, int) edgesOf, (Point3d, Point3d, Point3d, int) tri)
    {
      var v = new[] { edgesOf.Item1, edgesOf.Item2, edgesOf.Item3 };
      for (int k = 0; k < 3; k++)
      {
        var a = v[k]; var b = v[(k + 1) % 3];
        var t = RayTriangle(a, b - a, tri.Item1, tri.Item2, tri.Item3);
        if (t.HasValue && t.Value >= 0 && t.Value <= 1) pts.Add(a + (b - a) * t.Value);
      }
    }
    static Polyline[] JoinSegments(List<Line> segments, double tol)
    {
      // a piece that two pairs of triangles share (the cut runs along an edge of one mesh) is kept once
      var distinct = new List<Line>();
      foreach (var s in segments.Where(s => s.Length > tol))
        if (!distinct.Any(d => (d.From.DistanceTo(s.From) <= tol && d.To.DistanceTo(s.To) <= tol) || (d.From.DistanceTo(s.To) <= tol && d.To.DistanceTo(s.From) <= tol)))
          distinct.Add(s);
      var curves = Curve.JoinCurves(distinct.Select(s => (Curve)new LineCurve(s)), tol);
      return curves.Select(c => c.TryGetPolyline(out Polyline p) ? p : null).Where(p => p != null).ToArray();
    }

    public static bool BrepBrep(Brep brepA, Brep brepB, double tolerance, out Curve[] intersectionCurves, out Point3d[] intersectionPoints)
    {
      var ma = new Mesh(); foreach (var m in Mesh.CreateFromBrep(brepA, MeshingParameters.Default)) ma.Append(m);
      var mb = new Mesh(); foreach (var m in Mesh.CreateFromBrep(brepB, MeshingParameters.Default)) mb.Append(m);
      // The intersection curves here are polylines cut from meshes of both breps, not exact curves
      // as in RhinoCommon, and intersectionPoints is always empty.
      var polylines = JoinSegments(MeshMeshSegments(ma, mb).ToList(), Math.Max(tolerance, 1e-9));
      intersectionCurves = polylines.Select(p => p.Count == 2 ? (Curve)new LineCurve(p[0], p[1]) : new PolylineCurve(p)).ToArray();
      intersectionPoints = new Point3d[0];
      return true;
    }

    /// <summary>Projects points along a direction onto breps, keeping the hits.</summary>
    public static Point3d[] ProjectPointsToBreps(IEnumerable<Brep> breps, IEnumerable<Point3d> points, Vector3d direction, double tolerance)
    {
      var meshes = breps.SelectMany(b => Mesh.CreateFromBrep(b, MeshingParameters.Default)).ToList();
      var r = new List<Point3d>();
      foreach (var p in points)
        foreach (var m in meshes)
        {
          var back = new Ray3d(p - direction * 1e6, direction);
          foreach (var t in MeshRayAll(m, back))
          {
            var hit = back.PointAt(t);
            if (!r.Any(q => q.DistanceTo(hit) <= tolerance)) r.Add(hit);
          }
        }
      return r.ToArray();
    }
  }
}

namespace Rhino.FileIO
{
  /// <summary>A text log some geometry functions write to.</summary>
  public class TextLog
  {
    readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
    public void Print(string text) => sb.Append(text);
    public override string ToString() => sb.ToString();
  }
}
