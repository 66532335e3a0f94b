using System;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using System.Runtime.InteropServices;

namespace Quadaria.Geometry
{
  /// <summary>
  /// Instances are reference types, so two variables can share one plane and a change to Origin
  /// through one is seen through the other.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Sequential, Pack = 8, Size = 128)]
  public class Plane3 : IEquatable<Plane3>, ICloneable, ISerializable
  {
    /// <summary>
    /// This is a mutable public static field, and Origin can be set through it, so any caller can
    /// change the shared default plane.
    /// </summary>
    public static Plane3 Default = new Plane3(new Point3(0.0, 0.0, 0.0), Vector3.UnitZ);

    private bool _isValid;

    /// <summary>
    /// Creates a plane at origin with specified normal.
    /// </summary>
    /// <param name="origin">The origin point.</param>
    /// <param name="normal">The normal associated to the zaxis.</param>
    public Plane3(Point3 origin, Vector3 normal)
    {
      Origin = origin;
      // A zero normal gives no usable frame, so the plane falls back to the world axes and is
      // flagged invalid instead of throwing.
      if (normal.SquaredLength == 0.0)
      {
        _isValid = false;
        XAxis = Vector3.UnitX;
        YAxis = Vector3.UnitY;
        ZAxis = Vector3.UnitZ;
      }
      else
      {
        _isValid = true;
        ZAxis = normal.Unitized;
        Vector3 xAxis = Vector3.UnitX;
        // Projecting UnitX onto the plane fails when the normal is parallel to X, e.g. normal
        // (5,0,0), and then UnitY is used as the seed.
        if (!xAxis.MakePerpendicularTo(ZAxis))
        {
          xAxis = Vector3.UnitY;
          xAxis.MakePerpendicularTo(ZAxis);
        }
        xAxis.Unitize();
        XAxis = xAxis;
        // ZAxis x XAxis gives a right-handed frame: for normal (0,0,1), XAxis is (1,0,0) and YAxis
        // is (0,1,0).
        YAxis = Vector3.CrossProduct(ZAxis, XAxis).Unitized;
      }
    }

    /// <summary>
    ///   <para>
    /// Create a plane with the world xy values:
    ///   </para>
    ///   <para>
    /// Point3.Origin, Vector3.WorldX, Vector3.WorldY
    ///   </para>
    /// </summary>
    public Plane3()
    {
      Origin = new Point3();
      XAxis = Vector3.UnitX;
      YAxis = Vector3.UnitY;
      ZAxis = Vector3.UnitZ;
      _isValid = true;
    }

    /// <summary>
    /// Create a new plane, with xDirection and yDirection normalized as xaxis and yaxis, 
    /// the origin point and the zaxis is the calculated by cross processing
    /// </summary>
    /// <param name="origin"></param>
    /// <param name="xDirection">Vector3, marked as xaxis</param>
    /// <param name="yDirection">Vector3, marked as yaxis</param>
    public Plane3(Point3 origin, Vector3 xDirection, Vector3 yDirection)
    {
      Origin = origin;
      XAxis = xDirection.Unitized;
      // Gram-Schmidt removes the part of yDirection along XAxis. For x=(1,0,0) and y=(1,1,0),
      // YAxis becomes (0,1,0).
      YAxis = (yDirection - Vector3.DotProduct(yDirection, XAxis) * XAxis).Unitized;
      var zAxis = Vector3.CrossProduct(XAxis, YAxis);
      // The unitize step fails when the two directions are parallel or either one is zero, and
      // then the frame reverts to the world axes.
      if (zAxis.Unitize())
      {
        ZAxis = zAxis;
        _isValid = true;
      }
      else
      {
        _isValid = false;
        XAxis = Vector3.UnitX;
        YAxis = Vector3.UnitY;
        ZAxis = Vector3.UnitZ;
      }
    }

    /// <summary>
    /// Get Identity Plane, all values are default.
    /// </summary>
    /// <returns></returns>
    public static Plane3 WorldXY
    {
      get
      {
        Plane3 xy = new Plane3();
        xy.Origin = new Point3(0, 0, 0);
        xy.XAxis = new Vector3(1, 0, 0);
        xy.YAxis = new Vector3(0, 1, 0);
        xy.ZAxis = new Vector3(0, 0, 1);
        xy._isValid = true;
        return xy;
      }
    }

    public Vector3 Normal
    {
      get { return this.ZAxis; }
    }

    public bool IsValid
    {
      get { return _isValid; }
    }

    /// <summary>
    /// Create the deep copy.
    /// </summary>
    /// <param name="other"></param>
    public Plane3(Plane3 other)
    {
      Origin = other.Origin;
      XAxis = other.XAxis;
      YAxis = other.YAxis;
      ZAxis = other.ZAxis;
      _isValid = other._isValid;
    }

    /// <summary>
    /// Create the origin at (0,0,0) with other's vector, 
    /// If the input is (1,0,0), (0,1,0), (0,0,1), then just the worldplane.
    /// </summary>
    /// <param name="coosys"></param>
    public Plane3(Vector3[] coosys)
    {
      // The three vectors are taken as given, with no normalizing or orthogonality check, and the
      // plane is always marked valid.
      Origin = new Point3();
      XAxis = coosys[0];
      YAxis = coosys[1];
      ZAxis = coosys[2];
      _isValid = true;
    }

    protected Plane3(SerializationInfo info, StreamingContext context)
    {
      Origin = (Point3)info.GetValue("Origin", typeof(Point3));
      XAxis = (Vector3)info.GetValue("XAxis", typeof(Vector3));
      YAxis = (Vector3)info.GetValue("YAxis", typeof(Vector3));
      ZAxis = (Vector3)info.GetValue("ZAxis", typeof(Vector3));
      // The key "isValid" must match the one written in GetObjectData, or existing serialized data
      // cannot be read back.
      _isValid = (bool)info.GetValue("isValid", typeof(bool));
    }

    public Vector3 this[int idx]
    {
      get
      {
        // The index wraps modulo 3, so 3 returns XAxis. A negative index not divisible by 3 leaves
        // a negative remainder and throws.
        switch (idx % 3)
        {
          case 0:
            return XAxis;
          case 1:
            return YAxis;
          case 2:
            return ZAxis;
        }
        throw new IndexOutOfRangeException();
      }
    }

    public Point3 Origin { get; set; }
    public Vector3 XAxis { get; private set; }
    public Vector3 YAxis { get; private set; }
    public Vector3 ZAxis { get; private set; }

    public static bool operator ==(Plane3 a, Plane3 b)
    {
      // The casts to object keep these null checks from calling the overloaded operator again and
      // recursing.
      if (((object)a == null) && ((object)b == null)) { return true; }
      if (((object)a == null) || ((object)b == null)) { return false; }
      return a.Equals(b);
    }

    public static bool operator !=(Plane3 a, Plane3 b)
    {
      if (((object)a == null) && ((object)b == null)) { return false; }
      if (((object)a == null) || ((object)b == null)) { return true; }
      // Tests the same four members that Equals compares, but _isValid is not part of equality.
      return (a.Origin != b.Origin) || (a.XAxis != b.XAxis) || ((a.YAxis != b.YAxis) || (a.ZAxis != b.ZAxis));
    }

    public bool Equals(Plane3 plane)
    {
      return Origin == plane.Origin &&
             XAxis == plane.XAxis &&
             YAxis == plane.YAxis &&
             ZAxis == plane.ZAxis;
    }

    public override bool Equals(object obj)
    {
      var plane = obj as Plane3;
      // Here `!=` is called with a null argument, which the overload handles, and `==` then goes
      // to Equals(Plane3).
      return plane != null && this == plane;
    }

    /// <summary>
    /// Euler rotation angles of this plane in degrees: 
    /// x is the rotation around the x axis, y the rotation around the y axis, 
    /// z the rotation around the z axis
    /// </summary>
    /// <returns>Vector3</returns>
    public Vector3 eulerRotationsDeg()
    {
      double a1 = this.XAxis.X;
      double a2 = this.XAxis.Y;
      double b1 = this.YAxis.X;
      double b2 = this.YAxis.Y;
      double c1 = this.ZAxis.X;
      double c2 = this.ZAxis.Y;
      double c3 = this.ZAxis.Z;
      double theta_X;
      double theta_Y;
      double theta_Z;

      // The asin branch is only valid while ZAxis.X lies strictly inside (-1,1). At exactly ±1 the
      // angles are gimbal-locked, so Z is set to 0 and X is derived from the XAxis and YAxis
      // components.
      if (c1 < 1)
      {
        if (c1 > -1)
        {
          // Worked example: ZAxis.X = 0.5 gives theta_Y = 30 degrees.
          theta_Y = (Math.Asin(c1)) * 180 / Math.PI;
          theta_X = (Utils.ToDeg(Math.Atan2(-1 * c2, c3)));
          theta_Z = (Utils.ToDeg(Math.Atan2(-1 * b1, a1)));
        }
        else
        {
          theta_Y = -90;
          theta_X = -1 * (Utils.ToDeg(Math.Atan2(a2, b2)));
          theta_Z = 0;
        }
      }
      else
      {
        theta_Y = 90;
        theta_X = (Utils.ToDeg(Math.Atan2(a2, b2)));
        theta_Z = 0;
      }
      return new Vector3(theta_X, theta_Y, theta_Z);
    }

    public override int GetHashCode()
    {
      return Origin.GetHashCode() ^ XAxis.GetHashCode() ^ YAxis.GetHashCode() ^ ZAxis.GetHashCode();
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Origin", Origin);
      info.AddValue("XAxis", XAxis);
      info.AddValue("YAxis", YAxis);
      info.AddValue("ZAxis", ZAxis);
      info.AddValue("isValid", _isValid);
    }

    public object Clone()
    {
      return new Plane3(this);
    }

    /// <summary>
    /// Gets the rotation of the normal vector around the global x axis (in degrees), 
    /// then the rotation of the projection of the normal vector to the global normal plane around the global y axis (in degrees), 
    /// then the rotation of the projection of the normal vector to the global xy plane around the global z axis (in degrees)
    /// </summary>
    /// <returns>Vector3, consists of 3 rotation angle in degrees</returns>
    public Vector3 globalRotationsDeg()
    {
      double a1 = this.XAxis.X;
      double a2 = this.XAxis.Y;
      double a3 = this.XAxis.Z;
      double b1 = this.YAxis.X;
      double b2 = this.YAxis.Y;
      double b3 = this.YAxis.Z;
      // The elevation of YAxis above the global XY plane gives theta_X. For YAxis (0, 0.707,
      // 0.707), theta_X is 45.
      double xy = Math.Sqrt(b1 * b1 + b2 * b2);
      double theta_X = Utils.ToDeg(Math.Atan2(b3, xy));
      // theta_Z is the heading of the projection of XAxis onto XY, so XAxis (0,1,0) gives 90.
      double theta_Z = Utils.ToDeg(Math.Atan2(a2, a1));
      double xyz = Math.Sqrt(a1 * a1 + a2 * a2);
      double theta_Y = Utils.ToDeg(Math.Atan2(a3, xyz));
      return new Vector3(theta_X, theta_Y, theta_Z);
    }

    /// <summary>
    /// Report the humen-read message of this plane
    /// </summary>
    /// <returns>string</returns>
    public override string ToString()
    {
      string s = "(Origin: {0}; XAxis: {1}; YAxis: {2}; ZAxis: {3})";
      // An empty culture name selects the invariant culture's number format. The axis strings are
      // already built by their own ToString.
      return string.Format(new System.Globalization.CultureInfo("").NumberFormat, s, Origin.ToString(), XAxis.ToString(), YAxis.ToString(), ZAxis.ToString());
    }

    public Vector3 transformToGlobal(Vector3 vecLoc)
    {
      // Maps local frame components to global coordinates. The result is a direction only, because
      // Origin is not added.
      return this.XAxis * vecLoc.X + this.YAxis * vecLoc.Y + this.ZAxis * vecLoc.Z;
    }

    /// <summary>
    /// Evaluates the point at (U,V)
    /// </summary>
    /// <param name="U"></param>
    /// <param name="V"></param>
    /// <returns></returns>
    public Point3 PointAt(double u, double v)
    {
      return Origin + u * XAxis + v * YAxis;
    }

    /// <summary>
    /// Evaluates the point at (U,V,W)
    /// </summary>
    /// <param name="U"></param>
    /// <param name="V"></param>
    /// <param name="W"></param>
    /// <returns></returns>
    public Point3 PointAt(double u, double v, double w)
    {
      return Origin + u * XAxis + v * YAxis + w * ZAxis;
    }

    /// <summary>
    /// Determine if all axes of two planes are parallel
    /// </summary>
    /// <param name="other"></param>
    /// <param name="angleTolerance">tolerance used when comparing the axes.</param>
    /// <returns></returns>
    public bool IsParallelTo(Plane3 other, double angleTolerance = 1e-10)
    {
      // The checks short-circuit and stop at the first axis pair that is not parallel.
      var xp = XAxis.IsParallelTo(other.XAxis, angleTolerance);
      if (!xp) return false;
      var yp = YAxis.IsParallelTo(other.YAxis, angleTolerance);
      if (!yp) return false;
      var zp = ZAxis.IsParallelTo(other.ZAxis, angleTolerance);
      return zp;
    }

    /// <summary>
    /// Tests whether the specified line is parallel to this plane, i.e. orthogonal to the plane’s normal.
    /// </summary>
    /// <param name="line"></param>
    /// <param name="tolerance"></param>
    /// <returns></returns>
    public bool IsParallelTo(Line3 line, double tolerance = 1e-10)
    {
      // A line counts as parallel when its direction has almost no component along the normal.
      // Whether that tolerance works as an angle depends on the scale of line.Direction.
      if (Math.Abs(Vector3.Dot(line.Direction, Normal)) < tolerance)
        return true;
      return false;
    }

    /// <summary>
    /// Moves the point / plane by the given vector
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    public Plane3 MovedBy(Vector3 v)
    {
      // Rebuilding through the axis constructor re-unitizes the axes and re-derives ZAxis. An
      // invalid plane therefore comes back marked valid with world axes.
      return new Plane3(Origin + v, XAxis, YAxis);
    }
  }
}
