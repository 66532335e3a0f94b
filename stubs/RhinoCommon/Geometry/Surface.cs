// Stand-in of the CAD program's RhinoCommon: surfaces evaluated by (u, v), with closest point and meshing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public enum IsoStatus { None = 0, X = 1, Y = 2, West = 3, South = 4, East = 5, North = 6 }

  [Serializable]
  public abstract class Surface : GeometryBase
  {
    public override ObjectType ObjectType => ObjectType.Surface;
    public abstract Interval Domain(int direction);
    public abstract Point3d PointAt(double u, double v);
    public virtual bool SetDomain(int direction, Interval domain) => false;
    /// <summary>
    /// A surface that does not override this reports open in both directions, where RhinoCommon
    /// reports whether its opposite edges actually meet.
    /// </summary>
    public virtual bool IsClosed(int direction) => false;
    /// <summary>
    /// A surface that does not override this reports degree 3 whatever its shape, where RhinoCommon
    /// gives the surface's actual degree.
    /// </summary>
    public virtual int Degree(int direction) => 3;

    public virtual Vector3d NormalAt(double u, double v)
    {
      Evaluate(u, v, out _, out Vector3d du, out Vector3d dv);
      var n = Vector3d.CrossProduct(du, dv);
      n.Unitize();
      return n;
    }
    /// <summary>Point and first derivatives by central differences.</summary>
    public bool Evaluate(double u, double v, out Point3d point, out Vector3d du, out Vector3d dv)
    {
      // These derivatives are finite differences over steps of about a millionth of the domain
      // length, taken one-sided where the step meets an edge, so they only approximate the exact
      // values RhinoCommon evaluates.
      var U = Domain(0); var V = Domain(1);
      double hu = Math.Max(1e-9, Math.Abs(U.Length) * 1e-6), hv = Math.Max(1e-9, Math.Abs(V.Length) * 1e-6);
      double u0 = Math.Max(U.Min, u - hu), u1 = Math.Min(U.Max, u + hu), v0 = Math.Max(V.Min, v - hv), v1 = Math.Min(V.Max, v + hv);
      point = PointAt(u, v);
      du = (PointAt(u1, v) - PointAt(u0, v)) / (u1 - u0);
      dv = (PointAt(u, v1) - PointAt(u, v0)) / (v1 - v0);
      return true;
    }
    /// <summary>Point and derivatives (du, dv; then duu, duv, dvv when two are asked for).</summary>
    public bool Evaluate(double u, double v, int numberDerivatives, out Point3d point, out Vector3d[] derivatives)
    {
      Evaluate(u, v, out point, out Vector3d du, out Vector3d dv);
      if (numberDerivatives <= 0) { derivatives = new Vector3d[0]; return true; }
      if (numberDerivatives == 1) { derivatives = new[] { du, dv }; return true; }
      // The second derivatives come from differencing the approximate first derivatives, not from
      // the exact evaluation RhinoCommon does, though they keep its du, dv, duu, duv, dvv order.
      var U = Domain(0); var V = Domain(1);
      double hu = Math.Max(1e-6, Math.Abs(U.Length) * 1e-4), hv = Math.Max(1e-6, Math.Abs(V.Length) * 1e-4);
      Evaluate(Math.Min(U.Max, u + hu), v, out _, out Vector3d du1, out Vector3d dv1);
      Evaluate(Math.Max(U.Min, u - hu), v, out _, out Vector3d du0, out _);
      Evaluate(u, Math.Min(V.Max, v + hv), out _, out _, out Vector3d dvb);
      Evaluate(u, Math.Max(V.Min, v - hv), out _, out _, out Vector3d dva);
      derivatives = new[] { du, dv, (du1 - du0) / (2 * hu), (dv1 - dv) / hu, (dvb - dva) / (2 * hv) };
      return true;
    }
    /// <summary>Approximate lengths of the surface along u and v (through the middle of the domain).</summary>
    public bool GetSurfaceSize(out double width, out double height)
    {
      width = IsoCurve(0, Domain(1).Mid).GetLength();
      height = IsoCurve(1, Domain(0).Mid).GetLength();
      return true;
    }
    /// <summary>Whether all sample points lie at the same distance from one centre.</summary>
    public bool TryGetSphere(out Sphere sphere) => TryGetSphere(out sphere, 1e-6);
    public bool TryGetSphere(out Sphere sphere, double tolerance)
    {
      sphere = new Sphere();
      var pts = Samples(6);
      // centre from four non-coplanar points: solve |p_i - c|^2 = r^2 differences
      var a = new double[3, 3]; var b = new double[3];
      var p0 = pts[0];
      var chosen = new List<Point3d> { pts[pts.Count / 3], pts[2 * pts.Count / 3], pts[pts.Count - 1] };
      for (int i = 0; i < 3; i++)
      {
        var d = chosen[i] - p0;
        a[i, 0] = 2 * d.X; a[i, 1] = 2 * d.Y; a[i, 2] = 2 * d.Z;
        b[i] = new Vector3d(chosen[i]).SquareLength - new Vector3d(p0).SquareLength;
      }
      double det = a[0, 0] * (a[1, 1] * a[2, 2] - a[1, 2] * a[2, 1]) - a[0, 1] * (a[1, 0] * a[2, 2] - a[1, 2] * a[2, 0]) + a[0, 2] * (a[1, 0] * a[2, 1] - a[1, 1] * a[2, 0]);
      if (Math.Abs(det) < 1e-14) return false;
      double Det(int col) { var m = (double[,])a.Clone(); for (int i = 0; i < 3; i++) m[i, col] = b[i]; return m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]); }
      var c = new Point3d(Det(0) / det, Det(1) / det, Det(2) / det);
      double r = c.DistanceTo(p0);
      if (!pts.All(p => Math.Abs(p.DistanceTo(c) - r) <= tolerance)) return false;
      sphere = new Sphere(c, r);
      return true;
    }
    /// <summary>Whether the surface is a cylinder: straight in one direction, a circle in the other.</summary>
    public bool TryGetCylinder(out Cylinder cylinder) => TryGetCylinder(out cylinder, 1e-6);
    public bool TryGetCylinder(out Cylinder cylinder, double tolerance)
    {
      cylinder = new Cylinder();
      for (int dir = 0; dir < 2; dir++)
      {
        var along = IsoCurve(dir, Domain(1 - dir).T0);
        if (!along.IsLinear(tolerance)) continue;
        var across = IsoCurve(1 - dir, Domain(dir).T0);
        var a = across.PointAtStart; var b = across.PointAt(across.Domain.ParameterAt(1.0 / 3)); var c = across.PointAt(across.Domain.ParameterAt(2.0 / 3));
        var circle = new Circle(a, b, c);
        if (!circle.IsValid) continue;
        var (ts, _) = across.LengthTable();
        if (!ts.All(t => Math.Abs(across.PointAt(t).DistanceTo(circle.Center) - circle.Radius) <= tolerance)) continue;
        var axis = along.PointAtEnd - along.PointAtStart;
        var pl = new Plane(circle.Center, axis);
        cylinder = new Cylinder(new Circle(pl, circle.Radius), axis.Length);
        return true;
      }
      return false;
    }
    List<Point3d> Samples(int n)
    {
      var U = Domain(0); var V = Domain(1);
      var pts = new List<Point3d>();
      for (int i = 0; i <= n; i++) for (int j = 0; j <= n; j++) pts.Add(PointAt(U.ParameterAt((double)i / n), V.ParameterAt((double)j / n)));
      return pts;
    }
    public bool FrameAt(double u, double v, out Plane frame)
    {
      Evaluate(u, v, out Point3d p, out Vector3d du, out Vector3d dv);
      frame = new Plane(p, du, dv);
      return true;
    }

    public virtual bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      var U = Domain(0); var V = Domain(1);
      // The search starts from the nearest of 25 by 25 grid samples and takes at most 30
      // Gauss-Newton steps. It can settle on a local nearest point and always returns true, where
      // RhinoCommon returns false on failure.
      const int n = 24;
      double bu = U.T0, bv = V.T0, bd = double.MaxValue;
      for (int i = 0; i <= n; i++)
        for (int j = 0; j <= n; j++)
        {
          double su = U.ParameterAt((double)i / n), sv = V.ParameterAt((double)j / n);
          double d = PointAt(su, sv).DistanceToSquared(testPoint);
          if (d < bd) { bd = d; bu = su; bv = sv; }
        }
      // Gauss-Newton refinement, clamped to the domain
      for (int k = 0; k < 30; k++)
      {
        Evaluate(bu, bv, out Point3d p, out Vector3d du, out Vector3d dv);
        var r = testPoint - p;
        double a = du * du, b = du * dv, c = dv * dv, e = du * r, f = dv * r, det = a * c - b * b;
        if (Math.Abs(det) < 1e-20) break;
        double stepU = (c * e - b * f) / det, stepV = (a * f - b * e) / det;
        bu = Math.Max(U.Min, Math.Min(U.Max, bu + stepU));
        bv = Math.Max(V.Min, Math.Min(V.Max, bv + stepV));
        if (Math.Abs(stepU) < 1e-12 && Math.Abs(stepV) < 1e-12) break;
      }
      u = bu; v = bv;
      return true;
    }
    public Point3d ClosestPoint(Point3d testPoint) { ClosestPoint(testPoint, out double u, out double v); return PointAt(u, v); }

    public Curve IsoCurve(int direction, double constantParameter)
    {
      var d = Domain(direction == 0 ? 0 : 1);
      // The result is a 33-point polyline through samples of the surface rather than the exact iso
      // curve RhinoCommon extracts, so its points between samples and its length are approximate.
      var pts = Enumerable.Range(0, 33).Select(i => direction == 0 ? PointAt(d.ParameterAt(i / 32.0), constantParameter) : PointAt(constantParameter, d.ParameterAt(i / 32.0))).ToList();
      return NurbsCurve.CreatePolyline(pts, Enumerable.Range(0, 33).Select(i => d.ParameterAt(i / 32.0)).ToList());
    }
    /// <summary>The four sides of the parameter rectangle, in loop order.</summary>
    internal Curve[] BoundaryCurves()
    {
      var U = Domain(0); var V = Domain(1);
      Curve Side(Func<double, Point3d> f) { var ts = Enumerable.Range(0, 17).Select(i => i / 16.0).ToList(); var pts = ts.Select(f).ToList(); return IsFlatSide(pts) ? (Curve)new LineCurve(pts[0], pts[pts.Count - 1]) : NurbsCurve.CreatePolyline(pts, ts); }
      var sides = new[]
      {
        Side(t => PointAt(U.ParameterAt(t), V.T0)), Side(t => PointAt(U.T1, V.ParameterAt(t))),
        Side(t => PointAt(U.ParameterAt(1 - t), V.T1)), Side(t => PointAt(U.T0, V.ParameterAt(1 - t)))
      };
      return sides.Where(c => c.PointAtStart.DistanceTo(c.PointAtEnd) > 1e-12 || c.GetLength() > 1e-12).ToArray();
    }
    static bool IsFlatSide(List<Point3d> pts) { var l = new Line(pts[0], pts[pts.Count - 1]); return pts.All(p => l.DistanceTo(p, true) < 1e-9); }

    public bool IsPlanar() => IsPlanar(1e-6);
    public bool IsPlanar(double tolerance) => TryGetPlane(out _, tolerance);
    public bool TryGetPlane(out Plane plane) => TryGetPlane(out plane, 1e-6);
    public virtual bool TryGetPlane(out Plane plane, double tolerance)
    {
      var U = Domain(0); var V = Domain(1);
      var pts = new List<Point3d>();
      for (int i = 0; i <= 4; i++) for (int j = 0; j <= 4; j++) pts.Add(PointAt(U.ParameterAt(i / 4.0), V.ParameterAt(j / 4.0)));
      FrameAt(U.Mid, V.Mid, out plane);
      var pl = plane;
      return pts.All(p => Math.Abs(pl.DistanceTo(p)) <= tolerance);
    }
    public virtual Brep ToBrep() => Brep.CreateFromSurface(this);
    public virtual NurbsSurface ToNurbsSurface()
    {
      // The result is a degree-1 surface whose 9 by 9 control points are samples of this surface,
      // an approximation, where RhinoCommon gives an exact NURBS form.
      var U = Domain(0); var V = Domain(1);
      const int n = 8;
      var pts = new List<Point3d>();
      for (int i = 0; i <= n; i++) for (int j = 0; j <= n; j++) pts.Add(PointAt(U.ParameterAt((double)i / n), V.ParameterAt((double)j / n)));
      return NurbsSurface.CreateFromPoints(pts, n + 1, n + 1, 1, 1);
    }

    /// <summary>A grid mesh over the parameter rectangle (one quad when the surface is bilinear and flat).</summary>
    internal virtual Mesh CreateMesh(MeshingParameters mp)
    {
      int count = TryGetPlane(out _, 1e-9) && this is PlaneSurface ? 1 : Math.Max(mp?.GridMinCount ?? 0, 10);
      if (mp != null && mp.GridMaxCount > 0) count = Math.Min(count, mp.GridMaxCount);
      var U = Domain(0); var V = Domain(1);
      return Mesh.CreateFromSurfaceGrid((a, b) => PointAt(U.ParameterAt(a), V.ParameterAt(b)), count, count);
    }
    public override BoundingBox GetBoundingBox(bool accurate)
    {
      // The accurate flag is ignored, and the box holds only a 9 by 9 grid of samples, so parts of
      // the surface between samples can fall outside it. RhinoCommon's box always encloses the
      // surface.
      var U = Domain(0); var V = Domain(1);
      var bb = BoundingBox.Empty;
      for (int i = 0; i <= 8; i++) for (int j = 0; j <= 8; j++) bb.Union(PointAt(U.ParameterAt(i / 8.0), V.ParameterAt(j / 8.0)));
      return bb;
    }
  }

  /// <summary>A plane over a rectangle of its (x, y) coordinates.</summary>
  [Serializable]
  public class PlaneSurface : Surface
  {
    Plane plane; Interval x, y;
    Interval du, dv; // the domain, mapped linearly onto the extents
    public PlaneSurface(Plane plane, Interval xExtents, Interval yExtents) { this.plane = plane; x = du = xExtents; y = dv = yExtents; }
    public Plane Plane => plane;
    public override Interval Domain(int direction) => direction == 0 ? du : dv;
    public override bool SetDomain(int direction, Interval domain)
    {
      if (!domain.IsIncreasing) return false;
      if (direction == 0) du = domain; else dv = domain;
      return true;
    }
    public override Point3d PointAt(double u, double v) => plane.PointAt(x.ParameterAt(du.NormalizedParameterAt(u)), y.ParameterAt(dv.NormalizedParameterAt(v)));
    public override Vector3d NormalAt(double u, double v) => plane.ZAxis;
    public override int Degree(int direction) => 1;
    public override bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      plane.ClosestParameter(testPoint, out u, out v);
      u = Math.Max(x.Min, Math.Min(x.Max, u)); v = Math.Max(y.Min, Math.Min(y.Max, v));
      u = du.ParameterAt(x.NormalizedParameterAt(u)); v = dv.ParameterAt(y.NormalizedParameterAt(v));
      return true;
    }
    public override bool TryGetPlane(out Plane p, double tolerance) { p = plane; return true; }
    public override GeometryBase Duplicate() => new PlaneSurface(plane, x, y) { du = du, dv = dv };
    public override bool Transform(Transform xform) { plane.Transform(xform); return true; }
  }

  [Serializable]
  public class NurbsSurface : Surface
  {
    readonly NurbsCurve[] rows;   // one curve (along v) per u-row of control points
    readonly NurbsCurve uShape;    // knots and order in u
    NurbsSurface(NurbsCurve[] rows, NurbsCurve uShape) { this.rows = rows; this.uShape = uShape; }

    public int OrderU => uShape.Order;
    public int OrderV => rows[0].Order;
    public override int Degree(int direction) => direction == 0 ? OrderU - 1 : OrderV - 1;
    public override Interval Domain(int direction) => direction == 0 ? uShape.Domain : rows[0].Domain;
    public override bool SetDomain(int direction, Interval domain)
    {
      if (!domain.IsIncreasing) return false;
      if (direction == 0) uShape.Domain = domain; else foreach (var r in rows) r.Domain = domain;
      return true;
    }
    public override Point3d PointAt(double u, double v)
    {
      var c = new NurbsCurve(uShape);
      for (int i = 0; i < rows.Length; i++) c.Points.SetPoint(i, rows[i].PointAt(v));
      return c.PointAt(u);
    }
    public Point3d GetControlPoint(int u, int v) => rows[u].Points[v].Location;
    public bool IsRational => rows.Any(r => r.IsRational);
    public Collections.NurbsSurfacePointList Points => new Collections.NurbsSurfacePointList(rows);
    public Collections.NurbsCurveKnotList KnotsU => uShape.Knots;
    public Collections.NurbsCurveKnotList KnotsV => rows[0].Knots;
    public int CountU => rows.Length;
    public int CountV => rows[0].Points.Count;

    /// <summary>A surface with the points (u-major, vCount per row) as control points.</summary>
    public static NurbsSurface CreateFromPoints(IEnumerable<Point3d> points, int uCount, int vCount, int uDegree, int vDegree)
    {
      var pts = points.ToList();
      if (pts.Count != uCount * vCount) return null;
      var rows = new NurbsCurve[uCount];
      for (int i = 0; i < uCount; i++) rows[i] = NurbsCurve.CreateControlPointCurve(pts.Skip(i * vCount).Take(vCount), vDegree);
      return new NurbsSurface(rows, NurbsCurve.CreateControlPointCurve(Enumerable.Range(0, uCount).Select(i => new Point3d(i, 0, 0)), uDegree));
    }
    /// <summary>
    /// The closed flags are ignored, and the points become control points rather than points the
    /// surface is fitted through, as RhinoCommon does.
    /// </summary>
    public static NurbsSurface CreateThroughPoints(IEnumerable<Point3d> points, int uCount, int vCount, int uDegree, int vDegree, bool uClosed, bool vClosed)
      => CreateFromPoints(points, uCount, vCount, uDegree, vDegree);
    public static NurbsSurface CreateFromCorners(Point3d a, Point3d b, Point3d c, Point3d d) => CreateFromPoints(new[] { a, d, b, c }, 2, 2, 1, 1);
    public static NurbsSurface CreateFromCorners(Point3d a, Point3d b, Point3d c) => CreateFromPoints(new[] { a, c, b, c }, 2, 2, 1, 1);
    public override GeometryBase Duplicate() => new NurbsSurface(rows.Select(r => new NurbsCurve(r)).ToArray(), new NurbsCurve(uShape));
    public override bool Transform(Transform xform) { foreach (var r in rows) r.Transform(xform); return true; }
    public override NurbsSurface ToNurbsSurface() => (NurbsSurface)Duplicate();
  }
}

namespace Rhino.Geometry.Collections
{
  public class NurbsSurfacePointList : IEnumerable<ControlPoint>
  {
    readonly NurbsCurve[] rows;
    internal NurbsSurfacePointList(NurbsCurve[] rows) { this.rows = rows; }
    public int CountU => rows.Length;
    public int CountV => rows[0].Points.Count;
    public int Count => CountU * CountV;
    public ControlPoint GetControlPoint(int u, int v) => rows[u].Points[v];
    public bool SetPoint(int u, int v, Point3d p) => rows[u].Points.SetPoint(v, p);
    public IEnumerator<ControlPoint> GetEnumerator() => rows.SelectMany(r => r.Points).GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
