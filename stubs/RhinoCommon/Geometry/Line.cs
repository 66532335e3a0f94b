// Stand-in of the CAD program's RhinoCommon: a straight segment with real math.
using System;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Line : IEquatable<Line>
  {
    public Point3d From, To;
    public Line(Point3d from, Point3d to) { From = from; To = to; }
    public Line(double x0, double y0, double z0, double x1, double y1, double z1) : this(new Point3d(x0, y0, z0), new Point3d(x1, y1, z1)) { }
    public Line(Point3d start, Vector3d span) : this(start, start + span) { }
    public Line(Point3d start, Vector3d direction, double length) : this(start, start + Unit(direction) * length) { }

    static Vector3d Unit(Vector3d v) { v.Unitize(); return v; }

    public static Line Unset => new Line(Point3d.Unset, Point3d.Unset);
    public double Length => From.DistanceTo(To);
    public Vector3d Direction => To - From;
    public Vector3d UnitTangent => Unit(To - From);
    public bool IsValid => From.IsValid && To.IsValid && From != To;
    public double FromX { get => From.X; set => From.X = value; }
    public double FromY { get => From.Y; set => From.Y = value; }
    public double FromZ { get => From.Z; set => From.Z = value; }
    public double ToX { get => To.X; set => To.X = value; }
    public double ToY { get => To.Y; set => To.Y = value; }
    public double ToZ { get => To.Z; set => To.Z = value; }
    public BoundingBox BoundingBox => new BoundingBox(new[] { From, To });

    public Point3d PointAt(double t) => From + (To - From) * t;
    public Point3d PointAtLength(double l) => From + UnitTangent * l;
    public double ClosestParameter(Point3d p)
    {
      var d = To - From;
      double l2 = d.SquareLength;
      return l2 <= 0 ? 0 : (p - From) * d / l2;
    }
    public Point3d ClosestPoint(Point3d p, bool limitToFiniteSegment)
    {
      double t = ClosestParameter(p);
      if (limitToFiniteSegment) t = Math.Max(0, Math.Min(1, t));
      return PointAt(t);
    }
    public double DistanceTo(Point3d p, bool limitToFiniteSegment) => p.DistanceTo(ClosestPoint(p, limitToFiniteSegment));
    public double MinimumDistanceTo(Point3d p) => DistanceTo(p, true);
    public double MinimumDistanceTo(Line other)
    {
      Intersect.Intersection.LineLine(this, other, out double a, out double b, 0, true);
      return PointAt(a).DistanceTo(other.PointAt(b));
    }
    public void Flip() { var t = From; From = To; To = t; }
    /// <summary>
    /// This stub always returns true, even for a zero-length line whose tangent cannot be unitized;
    /// RhinoCommon returns false for an invalid or zero-length line.
    /// </summary>
    public bool Extend(double startLength, double endLength)
    {
      var u = UnitTangent;
      From -= u * startLength; To += u * endLength;
      return true;
    }
    public bool Transform(Transform xf) { From = xf * From; To = xf * To; return true; }
    public NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromLine(this);
    public bool EpsilonEquals(Line o, double eps) => From.EpsilonEquals(o.From, eps) && To.EpsilonEquals(o.To, eps);

    public static bool operator ==(Line a, Line b) => a.From == b.From && a.To == b.To;
    public static bool operator !=(Line a, Line b) => !(a == b);
    public bool Equals(Line o) => this == o;
    public override bool Equals(object obj) => obj is Line l && this == l;
    public override int GetHashCode() => From.GetHashCode() ^ (To.GetHashCode() * 31);
    public override string ToString() => $"{From},{To}";
  }
}
