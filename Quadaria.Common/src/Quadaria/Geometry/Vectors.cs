using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Quadaria.Geometry
{
  /// <summary>
  /// A 2d vector, the difference of two Point2.
  /// </summary>
  [Serializable]
  public struct Vector2 : IEquatable<Vector2>
  {
    public Vector2(double x, double y)
    {
      X = x;
      Y = y;
    }

    public double X { get; set; }
    public double Y { get; set; }

    public double Length() => Math.Sqrt(SquaredLength());

    public double SquaredLength() => X * X + Y * Y;

    /// <summary>
    /// The z component of the 3d cross product: positive when other turns counterclockwise from this.
    /// </summary>
    public double Cross(Vector2 other) => X * other.Y - Y * other.X;

    /// <summary>
    /// A unit copy; a zero vector stays zero.
    /// </summary>
    public Vector2 Unitize()
    {
      var length = Length();
      return length == 0.0 ? this : this / length;
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
    public static Vector2 operator -(Vector2 a) => new Vector2(-a.X, -a.Y);
    public static Vector2 operator *(Vector2 a, double c) => new Vector2(a.X * c, a.Y * c);
    public static Vector2 operator *(double c, Vector2 a) => new Vector2(a.X * c, a.Y * c);
    /// <summary>
    /// The dot product.
    /// </summary>
    public static double operator *(Vector2 a, Vector2 b) => a.X * b.X + a.Y * b.Y;
    public static Vector2 operator /(Vector2 a, double c) => new Vector2(a.X / c, a.Y / c);
    public static bool operator ==(Vector2 a, Vector2 b) => a.X == b.X && a.Y == b.Y;
    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

    public bool Equals(Vector2 other) => this == other;
    public override bool Equals(object obj) => obj is Vector2 other && Equals(other);
    public override int GetHashCode() => HashCodeHelper.CombineHashCodes(X.GetHashCode(), Y.GetHashCode());

    public override string ToString()
    {
      return "{" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) + "}";
    }
  }

  /// <summary>
  /// A 2d vector in the YZ plane, the difference of two Point2YZ.
  /// </summary>
  [Serializable]
  public struct Vector2YZ : IEquatable<Vector2YZ>
  {
    public Vector2YZ(double y, double z)
    {
      Y = y;
      Z = z;
    }

    public double Y { get; set; }
    public double Z { get; set; }

    public double Length() => Math.Sqrt(SquaredLength());

    public double SquaredLength() => Y * Y + Z * Z;

    /// <summary>
    /// The x component of the 3d cross product: positive when other turns from Y toward Z.
    /// </summary>
    public double Cross(Vector2YZ other) => Y * other.Z - Z * other.Y;

    /// <summary>
    /// A unit copy; a zero vector stays zero.
    /// </summary>
    public Vector2YZ Unitized
    {
      get
      {
        var length = Length();
        return length == 0.0 ? this : this / length;
      }
    }

    /// <summary>
    /// This vector turned by a right angle counterclockwise: from Y toward Z.
    /// </summary>
    public Vector2YZ Normal => new Vector2YZ(-Z, Y);

    public static Vector2YZ operator +(Vector2YZ a, Vector2YZ b) => new Vector2YZ(a.Y + b.Y, a.Z + b.Z);
    public static Vector2YZ operator -(Vector2YZ a, Vector2YZ b) => new Vector2YZ(a.Y - b.Y, a.Z - b.Z);
    public static Vector2YZ operator -(Vector2YZ a) => new Vector2YZ(-a.Y, -a.Z);
    public static Vector2YZ operator *(Vector2YZ a, double c) => new Vector2YZ(a.Y * c, a.Z * c);
    public static Vector2YZ operator *(double c, Vector2YZ a) => new Vector2YZ(a.Y * c, a.Z * c);
    /// <summary>
    /// The dot product.
    /// </summary>
    public static double operator *(Vector2YZ a, Vector2YZ b) => a.Y * b.Y + a.Z * b.Z;
    public static Vector2YZ operator /(Vector2YZ a, double c) => new Vector2YZ(a.Y / c, a.Z / c);
    public static bool operator ==(Vector2YZ a, Vector2YZ b) => a.Y == b.Y && a.Z == b.Z;
    public static bool operator !=(Vector2YZ a, Vector2YZ b) => !(a == b);

    public bool Equals(Vector2YZ other) => this == other;
    public override bool Equals(object obj) => obj is Vector2YZ other && Equals(other);
    public override int GetHashCode() => HashCodeHelper.CombineHashCodes(Y.GetHashCode(), Z.GetHashCode());

    public override string ToString()
    {
      return "{" + Y.ToString(CultureInfo.InvariantCulture) + ", " + Z.ToString(CultureInfo.InvariantCulture) + "}";
    }
  }
}
