// Stand-in of the CAD program's RhinoCommon: a 4x4 transformation matrix with real math.
using System;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Transform : IEquatable<Transform>
  {
    public double M00, M01, M02, M03, M10, M11, M12, M13, M20, M21, M22, M23, M30, M31, M32, M33;

    public Transform(double diagonal) : this()
    {
      M00 = M11 = M22 = M33 = diagonal;
    }

    public static Transform Identity => new Transform(1);
    public static Transform ZeroTransformation => new Transform(0);
    /// <summary>
    /// Only the diagonal holds the unset value and the other twelve entries are zero, where in
    /// RhinoCommon every entry of Transform.Unset is the unset value.
    /// </summary>
    public static Transform Unset { get { var t = new Transform(RhinoMath.UnsetValue); return t; } }
    /// <summary>
    /// Only M00 and M33 are checked, where RhinoCommon calls a transform invalid if any of its
    /// sixteen entries is not a valid number.
    /// </summary>
    public bool IsValid => RhinoMath.IsValidDouble(M00) && RhinoMath.IsValidDouble(M33);
    public bool IsIdentity => this == Identity;

    /// <summary>
    /// An index outside 0 to 3 is not rejected, unlike RhinoCommon, which throws
    /// IndexOutOfRangeException. The combined index picks another entry instead: row 0, column 5
    /// gives 5 and so M11, and anything from 15 upward gives M33.
    /// </summary>
    public double this[int row, int column]
    {
      get
      {
        switch (row * 4 + column)
        {
          case 0: return M00; case 1: return M01; case 2: return M02; case 3: return M03;
          case 4: return M10; case 5: return M11; case 6: return M12; case 7: return M13;
          case 8: return M20; case 9: return M21; case 10: return M22; case 11: return M23;
          case 12: return M30; case 13: return M31; case 14: return M32; default: return M33;
        }
      }
      set
      {
        switch (row * 4 + column)
        {
          case 0: M00 = value; break; case 1: M01 = value; break; case 2: M02 = value; break; case 3: M03 = value; break;
          case 4: M10 = value; break; case 5: M11 = value; break; case 6: M12 = value; break; case 7: M13 = value; break;
          case 8: M20 = value; break; case 9: M21 = value; break; case 10: M22 = value; break; case 11: M23 = value; break;
          case 12: M30 = value; break; case 13: M31 = value; break; case 14: M32 = value; break; default: M33 = value; break;
        }
      }
    }

    public static Transform Translation(Vector3d v) { var t = Identity; t.M03 = v.X; t.M13 = v.Y; t.M23 = v.Z; return t; }
    public static Transform Translation(double x, double y, double z) => Translation(new Vector3d(x, y, z));
    public static Transform Scale(Point3d anchor, double factor) => Scale(new Plane(anchor, Vector3d.ZAxis), factor, factor, factor);
    public static Transform Scale(Plane plane, double x, double y, double z)
    {
      var s = Identity; s.M00 = x; s.M11 = y; s.M22 = z;
      return ChangeBasis(plane, Plane.WorldXY) * s * ChangeBasis(Plane.WorldXY, plane);
    }
    public static Transform Rotation(double angle, Point3d center) => Rotation(angle, Vector3d.ZAxis, center);
    public static Transform Rotation(double angle, Vector3d axis, Point3d center)
    {
      axis.Unitize();
      double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
      double x = axis.X, y = axis.Y, z = axis.Z;
      var r = Identity;
      r.M00 = t * x * x + c; r.M01 = t * x * y - s * z; r.M02 = t * x * z + s * y;
      r.M10 = t * x * y + s * z; r.M11 = t * y * y + c; r.M12 = t * y * z - s * x;
      r.M20 = t * x * z - s * y; r.M21 = t * y * z + s * x; r.M22 = t * z * z + c;
      var cv = new Vector3d(center.X, center.Y, center.Z);
      return Translation(cv) * r * Translation(-cv);
    }
    public static Transform Rotation(Vector3d startDirection, Vector3d endDirection, Point3d center)
    {
      var a = startDirection; a.Unitize();
      var b = endDirection; b.Unitize();
      var axis = Vector3d.CrossProduct(a, b);
      double angle = Vector3d.VectorAngle(a, b);
      if (axis.IsTiny())
      {
        if (a * b > 0) return Identity;
        axis.PerpendicularTo(a);
      }
      return Rotation(angle, axis, center);
    }
    /// <summary>Projects points onto the plane along its normal.</summary>
    public static Transform PlanarProjection(Plane plane)
    {
      var n = plane.ZAxis; n.Unitize();
      var r = Identity;
      r.M00 = 1 - n.X * n.X; r.M01 = -n.X * n.Y; r.M02 = -n.X * n.Z;
      r.M10 = -n.Y * n.X; r.M11 = 1 - n.Y * n.Y; r.M12 = -n.Y * n.Z;
      r.M20 = -n.Z * n.X; r.M21 = -n.Z * n.Y; r.M22 = 1 - n.Z * n.Z;
      var o = new Vector3d(plane.Origin);
      return Translation(o) * r * Translation(-o);
    }
    public static Transform Mirror(Plane plane)
    {
      var n = plane.ZAxis; n.Unitize();
      var r = Identity;
      r.M00 = 1 - 2 * n.X * n.X; r.M01 = -2 * n.X * n.Y; r.M02 = -2 * n.X * n.Z;
      r.M10 = -2 * n.Y * n.X; r.M11 = 1 - 2 * n.Y * n.Y; r.M12 = -2 * n.Y * n.Z;
      r.M20 = -2 * n.Z * n.X; r.M21 = -2 * n.Z * n.Y; r.M22 = 1 - 2 * n.Z * n.Z;
      var o = new Vector3d(plane.Origin);
      return Translation(o) * r * Translation(-o);
    }
    /// <summary>Maps coordinates relative to plane0 into coordinates relative to plane1.</summary>
    public static Transform ChangeBasis(Plane plane0, Plane plane1)
    {
      // world from plane0, then plane1 from world
      var toWorld = Identity;
      toWorld.M00 = plane0.XAxis.X; toWorld.M01 = plane0.YAxis.X; toWorld.M02 = plane0.ZAxis.X; toWorld.M03 = plane0.Origin.X;
      toWorld.M10 = plane0.XAxis.Y; toWorld.M11 = plane0.YAxis.Y; toWorld.M12 = plane0.ZAxis.Y; toWorld.M13 = plane0.Origin.Y;
      toWorld.M20 = plane0.XAxis.Z; toWorld.M21 = plane0.YAxis.Z; toWorld.M22 = plane0.ZAxis.Z; toWorld.M23 = plane0.Origin.Z;
      var fromWorld = Identity;
      var o = plane1.Origin;
      fromWorld.M00 = plane1.XAxis.X; fromWorld.M01 = plane1.XAxis.Y; fromWorld.M02 = plane1.XAxis.Z; fromWorld.M03 = -(plane1.XAxis * new Vector3d(o));
      fromWorld.M10 = plane1.YAxis.X; fromWorld.M11 = plane1.YAxis.Y; fromWorld.M12 = plane1.YAxis.Z; fromWorld.M13 = -(plane1.YAxis * new Vector3d(o));
      fromWorld.M20 = plane1.ZAxis.X; fromWorld.M21 = plane1.ZAxis.Y; fromWorld.M22 = plane1.ZAxis.Z; fromWorld.M23 = -(plane1.ZAxis * new Vector3d(o));
      return fromWorld * toWorld;
    }
    public static Transform PlaneToPlane(Plane plane0, Plane plane1) => ChangeBasis(plane1, Plane.WorldXY) * ChangeBasis(Plane.WorldXY, plane0);

    public bool TryGetInverse(out Transform inverse)
    {
      var m = new double[4, 8];
      for (int i = 0; i < 4; i++) { for (int j = 0; j < 4; j++) m[i, j] = this[i, j]; m[i, i + 4] = 1; }
      inverse = ZeroTransformation;
      for (int c = 0; c < 4; c++)
      {
        int p = c;
        for (int r = c + 1; r < 4; r++) if (Math.Abs(m[r, c]) > Math.Abs(m[p, c])) p = r;
        if (Math.Abs(m[p, c]) < 1e-14) return false;
        for (int j = 0; j < 8; j++) { var t = m[c, j]; m[c, j] = m[p, j]; m[p, j] = t; }
        double d = m[c, c];
        for (int j = 0; j < 8; j++) m[c, j] /= d;
        for (int r = 0; r < 4; r++)
        {
          if (r == c) continue;
          double f = m[r, c];
          for (int j = 0; j < 8; j++) m[r, j] -= f * m[c, j];
        }
      }
      for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) inverse[i, j] = m[i, j + 4];
      return true;
    }
    public Transform Transpose() { var t = new Transform(); for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) t[i, j] = this[j, i]; return t; }
    public float[] ToFloatArray(bool rowDominant) => Array.ConvertAll(ToDoubleArray(rowDominant), d => (float)d);
    public double[] ToDoubleArray(bool rowDominant)
    {
      var a = new double[16];
      for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) a[rowDominant ? i * 4 + j : j * 4 + i] = this[i, j];
      return a;
    }

    public static Transform operator *(Transform a, Transform b)
    {
      var r = new Transform();
      for (int i = 0; i < 4; i++)
        for (int j = 0; j < 4; j++)
        {
          double s = 0;
          for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
          r[i, j] = s;
        }
      return r;
    }
    public static Point3d operator *(Transform m, Point3d p)
    {
      double w = m.M30 * p.X + m.M31 * p.Y + m.M32 * p.Z + m.M33;
      if (w == 0) w = 1;
      return new Point3d((m.M00 * p.X + m.M01 * p.Y + m.M02 * p.Z + m.M03) / w,
                         (m.M10 * p.X + m.M11 * p.Y + m.M12 * p.Z + m.M13) / w,
                         (m.M20 * p.X + m.M21 * p.Y + m.M22 * p.Z + m.M23) / w);
    }
    public static Vector3d operator *(Transform m, Vector3d v) =>
      new Vector3d(m.M00 * v.X + m.M01 * v.Y + m.M02 * v.Z, m.M10 * v.X + m.M11 * v.Y + m.M12 * v.Z, m.M20 * v.X + m.M21 * v.Y + m.M22 * v.Z);
    public static bool operator ==(Transform a, Transform b) { for (int i = 0; i < 16; i++) if (a[i / 4, i % 4] != b[i / 4, i % 4]) return false; return true; }
    public static bool operator !=(Transform a, Transform b) => !(a == b);
    public bool Equals(Transform o) => this == o;
    public override bool Equals(object obj) => obj is Transform t && this == t;
    public override int GetHashCode() => M00.GetHashCode() ^ M03.GetHashCode() ^ M13.GetHashCode() ^ M23.GetHashCode();
  }
}
