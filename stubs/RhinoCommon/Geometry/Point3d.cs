// Stand-in of the CAD program's RhinoCommon: 3-d points and vectors with real math.
using System;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Point3d : IEquatable<Point3d>, IComparable<Point3d>
  {
    public double X, Y, Z;
    public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public Point3d(Point3d p) : this(p.X, p.Y, p.Z) { }
    public Point3d(Vector3d v) : this(v.X, v.Y, v.Z) { }
    public Point3d(Point3f p) : this(p.X, p.Y, p.Z) { }

    public static Point3d Origin => new Point3d(0, 0, 0);
    public static Point3d Unset => new Point3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue);
    public bool IsValid => RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z);

    public double this[int i]
    {
      // Any index other than 0 or 1 reads or writes Z in this stub, so 3 or -1 give Z.
      // RhinoCommon's Point3d indexer throws IndexOutOfRangeException for indices outside 0 to 2.
      get => i == 0 ? X : i == 1 ? Y : Z;
      set { if (i == 0) X = value; else if (i == 1) Y = value; else Z = value; }
    }

    public double DistanceTo(Point3d p) => (this - p).Length;
    public double DistanceToSquared(Point3d p) => (this - p).SquareLength;
    public void Transform(Transform xf) => this = xf * this;
    public bool EpsilonEquals(Point3d o, double eps) => Math.Abs(X - o.X) <= eps && Math.Abs(Y - o.Y) <= eps && Math.Abs(Z - o.Z) <= eps;
    public static Point3d Add(Point3d p, Vector3d v) => p + v;
    public static Point3d Add(Point3d p, Point3d q) => p + q;
    public static Vector3d Subtract(Point3d p, Point3d q) => p - q;
    public static Point3d Subtract(Point3d p, Vector3d v) => p - v;
    public static Point3d Multiply(Point3d p, double t) => p * t;
    public static Point3d Divide(Point3d p, double t) => p / t;

    public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
    public static Point3d operator +(Vector3d v, Point3d p) => p + v;
    public static Point3d operator +(Point3d p, Point3d q) => new Point3d(p.X + q.X, p.Y + q.Y, p.Z + q.Z);
    public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
    public static Vector3d operator -(Point3d p, Point3d q) => new Vector3d(p.X - q.X, p.Y - q.Y, p.Z - q.Z);
    public static Point3d operator -(Point3d p) => new Point3d(-p.X, -p.Y, -p.Z);
    public static Point3d operator *(Point3d p, double t) => new Point3d(p.X * t, p.Y * t, p.Z * t);
    public static Point3d operator *(double t, Point3d p) => p * t;
    public static Point3d operator /(Point3d p, double t) => new Point3d(p.X / t, p.Y / t, p.Z / t);
    public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
    public static bool operator !=(Point3d a, Point3d b) => !(a == b);
    public static implicit operator Point3d(Point3f p) => new Point3d(p.X, p.Y, p.Z);
    public static explicit operator Vector3d(Point3d p) => new Vector3d(p.X, p.Y, p.Z);
    public static implicit operator Point3d(Point2d p) => new Point3d(p.X, p.Y, 0);

    public bool Equals(Point3d o) => this == o;
    public override bool Equals(object obj) => obj is Point3d p && this == p;
    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
    public int CompareTo(Point3d o) => X != o.X ? X.CompareTo(o.X) : Y != o.Y ? Y.CompareTo(o.Y) : Z.CompareTo(o.Z);
    public override string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
  }

  [Serializable]
  public struct Vector3d : IEquatable<Vector3d>, IComparable<Vector3d>
  {
    public double X, Y, Z;
    public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public Vector3d(Point3d p) : this(p.X, p.Y, p.Z) { }
    public Vector3d(Vector3d v) : this(v.X, v.Y, v.Z) { }
    public Vector3d(Vector3f v) : this(v.X, v.Y, v.Z) { }

    public static Vector3d Zero => new Vector3d(0, 0, 0);
    public static Vector3d XAxis => new Vector3d(1, 0, 0);
    public static Vector3d YAxis => new Vector3d(0, 1, 0);
    public static Vector3d ZAxis => new Vector3d(0, 0, 1);
    public static Vector3d Unset => new Vector3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue);

    public double this[int i]
    {
      // As with Point3d here, any index other than 0 or 1 maps to Z in this stub. RhinoCommon's
      // Vector3d indexer throws IndexOutOfRangeException for indices outside 0 to 2.
      get => i == 0 ? X : i == 1 ? Y : Z;
      set { if (i == 0) X = value; else if (i == 1) Y = value; else Z = value; }
    }

    public double Length => Math.Sqrt(SquareLength);
    public double SquareLength => X * X + Y * Y + Z * Z;
    public bool IsValid => RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z);
    public bool IsZero => X == 0 && Y == 0 && Z == 0;
    public bool IsTiny(double tol = RhinoMath.ZeroTolerance) => Math.Abs(X) <= tol && Math.Abs(Y) <= tol && Math.Abs(Z) <= tol;

    public bool Unitize()
    {
      double l = Length;
      if (l <= 0 || !IsValid) return false;
      X /= l; Y /= l; Z /= l;
      return true;
    }
    public bool Reverse() { X = -X; Y = -Y; Z = -Z; return true; }
    public void Transform(Transform xf) => this = xf * this;
    public bool Rotate(double angle, Vector3d axis)
    {
      var xf = Geometry.Transform.Rotation(angle, axis, Point3d.Origin);
      Transform(xf);
      return true;
    }
    public bool PerpendicularTo(Vector3d v)
    {
      // a vector perpendicular to v: crossed with the axis v is least aligned with
      Vector3d a = Math.Abs(v.X) <= Math.Abs(v.Y) && Math.Abs(v.X) <= Math.Abs(v.Z) ? XAxis : Math.Abs(v.Y) <= Math.Abs(v.Z) ? YAxis : ZAxis;
      var p = CrossProduct(v, a);
      if (p.IsZero) return false;
      this = p;
      return true;
    }
    public int IsParallelTo(Vector3d other) => IsParallelTo(other, RhinoMath.DefaultAngleTolerance);
    public int IsParallelTo(Vector3d other, double angleTolerance)
    {
      double l = Length * other.Length;
      if (l <= 0) return 0;
      double c = this * other / l;
      double ct = Math.Cos(angleTolerance);
      return c >= ct ? 1 : c <= -ct ? -1 : 0;
    }
    public bool IsPerpendicularTo(Vector3d other) => IsPerpendicularTo(other, RhinoMath.DefaultAngleTolerance);
    public bool IsPerpendicularTo(Vector3d other, double angleTolerance)
    {
      double l = Length * other.Length;
      return l > 0 && Math.Abs(this * other / l) <= Math.Sin(angleTolerance);
    }
    public bool EpsilonEquals(Vector3d o, double eps) => Math.Abs(X - o.X) <= eps && Math.Abs(Y - o.Y) <= eps && Math.Abs(Z - o.Z) <= eps;

    public static Vector3d CrossProduct(Vector3d a, Vector3d b) => new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    public static double VectorAngle(Vector3d a, Vector3d b)
    {
      double l = a.Length * b.Length;
      if (l <= 0) return RhinoMath.UnsetValue;
      return Math.Acos(Math.Max(-1, Math.Min(1, a * b / l)));
    }
    public static double VectorAngle(Vector3d a, Vector3d b, Plane plane)
    {
      Vector3d pa = new Vector3d(a * plane.XAxis, a * plane.YAxis, 0);
      Vector3d pb = new Vector3d(b * plane.XAxis, b * plane.YAxis, 0);
      double angle = Math.Atan2(pb.Y, pb.X) - Math.Atan2(pa.Y, pa.X);
      if (angle < 0) angle += 2 * Math.PI;
      return angle;
    }
    public static double VectorAngle(Vector3d a, Vector3d b, Vector3d normal)
    {
      double angle = VectorAngle(a, b);
      return CrossProduct(a, b) * normal < 0 ? 2 * Math.PI - angle : angle;
    }
    public static Vector3d Multiply(Vector3d v, double t) => v * t;
    public static double Multiply(Vector3d a, Vector3d b) => a * b;
    public static Vector3d Add(Vector3d a, Vector3d b) => a + b;
    public static Vector3d Subtract(Vector3d a, Vector3d b) => a - b;
    public static Vector3d Divide(Vector3d v, double t) => v / t;

    public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
    public static double operator *(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
    public static Vector3d operator *(Vector3d v, double t) => new Vector3d(v.X * t, v.Y * t, v.Z * t);
    public static Vector3d operator *(double t, Vector3d v) => v * t;
    public static Vector3d operator /(Vector3d v, double t) => new Vector3d(v.X / t, v.Y / t, v.Z / t);
    public static bool operator ==(Vector3d a, Vector3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
    public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);
    public static explicit operator Point3d(Vector3d v) => new Point3d(v.X, v.Y, v.Z);
    public static implicit operator Vector3d(Vector3f v) => new Vector3d(v.X, v.Y, v.Z);

    public bool Equals(Vector3d o) => this == o;
    public override bool Equals(object obj) => obj is Vector3d v && this == v;
    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
    public int CompareTo(Vector3d o) => X != o.X ? X.CompareTo(o.X) : Y != o.Y ? Y.CompareTo(o.Y) : Z.CompareTo(o.Z);
    public override string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
  }

  [Serializable]
  public struct Point3f
  {
    public float X, Y, Z;
    public Point3f(float x, float y, float z) { X = x; Y = y; Z = z; }
    public static Point3f Origin => new Point3f(0, 0, 0);
    public double DistanceTo(Point3f p) => ((Point3d)this).DistanceTo(p);
    public static Vector3f operator -(Point3f a, Point3f b) => new Vector3f(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static explicit operator Point3f(Point3d p) => new Point3f((float)p.X, (float)p.Y, (float)p.Z);
    public override string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
  }

  [Serializable]
  public struct Vector3f
  {
    public float X, Y, Z;
    public Vector3f(float x, float y, float z) { X = x; Y = y; Z = z; }
    public static explicit operator Vector3f(Vector3d v) => new Vector3f((float)v.X, (float)v.Y, (float)v.Z);
    public bool Unitize() { var v = (Vector3d)this; bool ok = v.Unitize(); this = (Vector3f)v; return ok; }
    public double Length => ((Vector3d)this).Length;
    public override string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
  }

  [Serializable]
  public struct Point2d
  {
    public double X, Y;
    public Point2d(double x, double y) { X = x; Y = y; }
    public static Point2d Unset => new Point2d(RhinoMath.UnsetValue, RhinoMath.UnsetValue);
    public double DistanceTo(Point2d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
    public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
    public static Vector2d operator -(Point2d p, Point2d q) => new Vector2d(p.X - q.X, p.Y - q.Y);
    public override string ToString() => FormattableString.Invariant($"{X},{Y}");
  }

  [Serializable]
  public struct Vector2d
  {
    public double X, Y;
    public Vector2d(double x, double y) { X = x; Y = y; }
    public double Length => Math.Sqrt(X * X + Y * Y);
    public override string ToString() => FormattableString.Invariant($"{X},{Y}");
  }

  [Serializable]
  public struct Point2f
  {
    public float X, Y;
    public Point2f(float x, float y) { X = x; Y = y; }
    public Point2f(double x, double y) { X = (float)x; Y = (float)y; }
  }
}
