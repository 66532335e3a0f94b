// Stand-in of the CAD program's RhinoCommon: an oriented plane with real math.
using System;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Plane : IEquatable<Plane>
  {
    public Point3d Origin;
    public Vector3d XAxis, YAxis, ZAxis;

    public Plane(Point3d origin, Vector3d normal)
    {
      Origin = origin;
      ZAxis = normal; ZAxis.Unitize();
      XAxis = new Vector3d(); XAxis.PerpendicularTo(ZAxis); XAxis.Unitize();
      YAxis = Vector3d.CrossProduct(ZAxis, XAxis); YAxis.Unitize();
    }
    public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
    {
      Origin = origin;
      XAxis = xDirection; XAxis.Unitize();
      ZAxis = Vector3d.CrossProduct(xDirection, yDirection); ZAxis.Unitize();
      YAxis = Vector3d.CrossProduct(ZAxis, XAxis); YAxis.Unitize();
    }
    public Plane(Point3d origin, Point3d xPoint, Point3d yPoint) : this(origin, xPoint - origin, yPoint - origin) { }
    public Plane(Plane other) { this = other; }

    public static Plane WorldXY => new Plane { Origin = Point3d.Origin, XAxis = Vector3d.XAxis, YAxis = Vector3d.YAxis, ZAxis = Vector3d.ZAxis };
    public static Plane WorldYZ => new Plane { Origin = Point3d.Origin, XAxis = Vector3d.YAxis, YAxis = Vector3d.ZAxis, ZAxis = Vector3d.XAxis };
    public static Plane Unset => new Plane { Origin = Point3d.Unset, XAxis = Vector3d.Unset, YAxis = Vector3d.Unset, ZAxis = Vector3d.Unset };

    public Vector3d Normal => ZAxis;
    public bool IsValid => Origin.IsValid && ZAxis.IsValid && !ZAxis.IsZero;

    public Point3d PointAt(double u, double v) => Origin + XAxis * u + YAxis * v;
    public Point3d PointAt(double u, double v, double w) => Origin + XAxis * u + YAxis * v + ZAxis * w;
    public bool ClosestParameter(Point3d p, out double s, out double t)
    {
      var d = p - Origin;
      s = d * XAxis; t = d * YAxis;
      return true;
    }
    public Point3d ClosestPoint(Point3d p) { ClosestParameter(p, out double s, out double t); return PointAt(s, t); }
    public double DistanceTo(Point3d p) => (p - Origin) * ZAxis;
    public bool Flip() { var x = XAxis; XAxis = YAxis; YAxis = x; ZAxis = -ZAxis; return true; }
    public bool Rotate(double angle, Vector3d axis) => Transform(Geometry.Transform.Rotation(angle, axis, Origin));
    public bool Rotate(double angle, Vector3d axis, Point3d center) => Transform(Geometry.Transform.Rotation(angle, axis, center));
    public bool Translate(Vector3d delta) { Origin += delta; return true; }
    public bool Transform(Transform xf)
    {
      var o = xf * Origin;
      var x = xf * (Origin + XAxis) - o;
      var y = xf * (Origin + YAxis) - o;
      this = new Plane(o, x, y);
      return true;
    }
    /// <summary>
    /// This stub returns a bool and takes the normal from the points as an ordered loop (Newell's
    /// method through their average). For points that are not coplanar, the same points in another
    /// order can give another normal, or false when the cross products cancel. RhinoCommon fits a
    /// least-squares plane and returns a PlaneFitResult instead.
    /// </summary>
    public static bool FitPlaneToPoints(System.Collections.Generic.IEnumerable<Point3d> points, out Plane plane)
    {
      var pts = new System.Collections.Generic.List<Point3d>(points);
      plane = Unset;
      if (pts.Count < 3) return false;
      var c = new Point3d();
      foreach (var p in pts) c += p;
      c /= pts.Count;
      // Newell normal of the point loop
      var n = new Vector3d();
      for (int i = 0; i < pts.Count; i++)
      {
        var a = pts[i] - c; var b = pts[(i + 1) % pts.Count] - c;
        n += Vector3d.CrossProduct(a, b);
      }
      if (n.IsTiny()) return false;
      plane = new Plane(c, n);
      return true;
    }

    public static bool operator ==(Plane a, Plane b) => a.Origin == b.Origin && a.XAxis == b.XAxis && a.YAxis == b.YAxis && a.ZAxis == b.ZAxis;
    public static bool operator !=(Plane a, Plane b) => !(a == b);
    public bool Equals(Plane o) => this == o;
    public bool EpsilonEquals(Plane o, double eps) => Origin.EpsilonEquals(o.Origin, eps) && XAxis.EpsilonEquals(o.XAxis, eps) && YAxis.EpsilonEquals(o.YAxis, eps) && ZAxis.EpsilonEquals(o.ZAxis, eps);
    public override bool Equals(object obj) => obj is Plane p && this == p;
    public override int GetHashCode() => Origin.GetHashCode() ^ ZAxis.GetHashCode();
    public override string ToString() => $"Origin={Origin} XAxis={XAxis}, YAxis={YAxis}, ZAxis={ZAxis}";
  }
}
