/*
 * Provides two value types for 2D points: Point2 in the XY plane and Point2YZ in the YZ plane,
 * each with the same set of members. Each type has arithmetic operators, distance helpers,
 * per-axis min/max helpers, serialization by field name, and a convex hull built on a sorted list
 * and a CircularList used as a double-ended queue. Subtracting two points gives a Vector2 or
 * Vector2YZ, and the distance and hull code rely on that vector's Length, SquaredLength and Cross.
 * Point2YZ also parses and formats "{y, z}" strings and has rotation and bounds helpers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.Geometry
{
  /// <summary>
  /// Mutable struct, so copies taken from lists or arrays must be written back for a change to
  /// persist; the Transform methods avoid this by editing through Span references.
  /// </summary>
  public struct Point2 : IComparable<Point2>, ISerializable
  {
    private static double TOLERANCE = 4.94e-321;

    public Point2(double x = 0.0, double y = 0.0)
    {
      X = x;
      Y = y;
    }

    /// <summary>
    /// Reads the same "X" and "Y" names that GetObjectData writes, so the two must change together.
    /// </summary>
    public Point2(SerializationInfo info, StreamingContext context)
    {
      X = info.GetDouble("X");
      Y = info.GetDouble("Y");
    }

    public static Point2 Default { get { return new Point2(0, 0); } }
    /// <summary>
    /// Both coordinates are NaN, so Unset == Unset is false, while Unset.Equals(Unset) is true
    /// because double.Equals treats NaN as equal to NaN.
    /// </summary>
    public static Point2 Unset { get { return new Point2(double.NaN, double.NaN); } }

    public double X { get; set; }
    public double Y { get; set; }

    public double DistanceTo(Point2 p)
    {
      return (p - this).Length();
    }

    /// <summary>
    /// Skips the square root, so it is cheaper when only comparing distances, e.g. (0,0) to (3,4)
    /// gives 25 instead of 5.
    /// </summary>
    public double DistanceToSquared(Point2 other)
    {
      return (other - this).SquaredLength();
    }

    public static bool operator ==(Point2 a, Point2 b)
    {
      return a.X == b.X && a.Y == b.Y;
    }

    public static bool operator !=(Point2 a, Point2 b)
    {
      return a.X != b.X || a.Y != b.Y;
    }

    public static Vector2 operator -(Point2 v, Point2 w)
    {
      return new Vector2(v.X - w.X, v.Y - w.Y);
    }

    public static Point2 operator -(Point2 v, Vector2 w)
    {
        return new Point2(v.X - w.X, v.Y - w.Y);
    }

    public static Point2 operator +(Point2 v, Vector2 w)
    {
      return new Point2(v.X + w.X, v.Y + w.Y);
    }

    /// <summary>
    /// Adds coordinates component-wise; combined with the division operator, (a + b) / 2 gives the
    /// midpoint.
    /// </summary>
    public static Point2 operator +(Point2 v, Point2 w)
    {
      return new Point2(v.X + w.X, v.Y + w.Y);
    }

    public static Point2 operator *(Point2 a, double c)
    {
      return new Point2(a.X * c, a.Y * c);
    }

    public static Point2 operator /(Point2 v, double div)
    {
      return new Point2(v.X / div, v.Y / div);
    }

    /// <summary>
    /// An empty sequence returns double.MinValue instead of letting Max throw; the sequence is
    /// enumerated twice, once by Any and once by Max.
    /// </summary>
    public static double GetMaxX(IEnumerable<Point2> points)
    {
      if (!points.Any())
        return double.MinValue;
      return points.Select(i => i.X).Max();
    }

    public static double GetMinX(IEnumerable<Point2> points)
    {
      if (!points.Any())
        return double.MaxValue;
      return points.Select(i => i.X).Min();
    }

    public static double GetMaxY(IEnumerable<Point2> points)
    {
      if (!points.Any())
        return double.MinValue;
      return points.Select(i => i.Y).Max();
    }

    public static double GetMinY(IEnumerable<Point2> points)
    {
      if (!points.Any())
        return double.MaxValue;
      return points.Select(i => i.Y).Min();
    }

    public static IList<Point2> ConvexHull(IEnumerable<Point2> points)
    {
      // ToList makes a new list, so sorting in place only reorders that copy and never the
      // caller's sequence.
      return ConvexHull(points.ToList(), true);
    }

    public double Length
    {
      get
      {
        return Math.Sqrt(X * X + Y * Y);
      }
    }

    public double SquaredLength
    {
      get
      {
        return (X * X + Y * Y);
      }
    }

    public override bool Equals(object obj)
    {
      if (!(obj is Point2))
        return false;
      Point2 other = (Point2)obj;
      // Equals compares the exact values, matching GetHashCode, which hashes the exact bits.
      return X.Equals(other.X) && Y.Equals(other.Y);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 17;
        hash = hash * 23 + X.GetHashCode();
        hash = hash * 23 + Y.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Orders by comparing GetHashCode values, so equal points compare as 0, and distinct points
    /// whose hashes collide do too.
    /// </summary>
    public int CompareTo(Point2 other)
    {
      return (this.GetHashCode()).CompareTo(other.GetHashCode());
    }

    /// <summary>
    /// With sortInPlace true, the caller's list itself is sorted; with false, a copy is sorted
    /// instead.
    /// </summary>
    public static IList<Point2> ConvexHull(List<Point2> points, bool sortInPlace)
    {
      if (!sortInPlace)
        points = new List<Point2>(points);

      // Three or fewer points are returned as is, without sorting or removing collinear or
      // duplicate points.
      if (points.Count <= 3)
        return points;

      // Sorts by ascending X and breaks ties by ascending Y.
      points.Sort((a, b) =>
      {
        if (a.X != b.X)
          return a.X > b.X ? 1 : -1;
        return a.Y.CompareTo(b.Y);
      });

      // H holds the hull as a double-ended queue: the back grows as one chain and the front as the
      // other.
      var H = new CircularList<Point2>();

      // k counts points in the back chain and t counts points in the front chain; each guards its
      // pop loop so H[H.Count - 2] and H[1] exist.
      int k = 0;
      int t = 0;

      // Walks from the largest X down to the smallest, adding each point to both chains.
      for (int i = points.Count - 1; i >= 0; --i)
      {
        var p = points[i];
        // Drops back points while the last two and p make a turn with cross product of zero or
        // more, so collinear points are dropped too.
        while (k >= 2 && (H.Last - H[H.Count - 2]).Cross(p - H.Last) >= 0)
        {
          H.PopLast();
          k--;
        }
        H.PushLast(p);
        k++;

        // Mirror test for the front chain with the opposite sign, keeping the two chains turning
        // the same way around the hull.
        while (t >= 2 && (H.First - H[1]).Cross(p - H.First) <= 0)
        {
          H.PopFirst();
          t--;
        }

        // The first point processed goes only to the back, but t still rises to 1, so the two
        // chains share that point.
        if (t != 0) H.PushFirst(p);
        t++;
      }

      // The last point processed (smallest X) was pushed onto both ends, so one copy is removed
      // before returning.
      H.PopLast();
      return H;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("X", X);
      info.AddValue("Y", Y);
    }

    public override string ToString()
    {
      return "{" + string.Format("{0}, {1}", X, Y) + "}";
    }

    /// <summary>
    /// Rotates each point about the origin by rotation radians and then translates it; e.g. (1,0)
    /// with π/2 and translation (2,0) becomes about (2,1).
    /// </summary>
    public static void Transform(Span<Point2> points, Vector2 translation, double rotation)
    {
      var c = Math.Cos(rotation);
      var s = Math.Sin(rotation);
      foreach (ref var p in points)
      {
        // Both new coordinates are computed before either is written, because y needs the old p.X.
        var x = p.X * c - p.Y * s;
        var y = p.X * s + p.Y * c;
        p.X = x + translation.X;
        p.Y = y + translation.Y;
      }
    }

    public static void Transform(Span<Point2> points, Vector2 translation)
    {
      foreach (ref var p in points)
      {
        p.X += translation.X;
        p.Y += translation.Y;
      }
    }
  }

  /// <summary>
  /// A structure representing a 2d point in the YZ plane.
  /// </summary>
  [Serializable]
  public struct Point2YZ : IComparable<Point2YZ>, ISerializable
  {
    private static double TOLERANCE = 4.94e-321;

    /// <summary>
    /// Initialize the point with given y,z coordinates.
    /// </summary>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public Point2YZ(double y = 0.0, double z = 0.0)
    {
      Y = y;
      Z = z;
    }

    /// <summary>
    /// Reads the "Y" and "Z" names written by GetObjectData.
    /// </summary>
    public Point2YZ(SerializationInfo info, StreamingContext context)
    {
      Y = info.GetDouble("Y");
      Z = info.GetDouble("Z");
    }

    public static Point2YZ Default { get { return new Point2YZ(0, 0); } }
    public static Point2YZ Unset { get { return new Point2YZ(double.NaN, double.NaN); } }

    public double Y { get; set; }
    public double Z { get; set; }

    public double DistanceTo(Point2YZ p)
    {
      return (p - this).Length();
    }

    public double DistanceToSquared(Point2YZ other)
    {
      return (other - this).SquaredLength();
    }

    /// <summary>
    /// The difference is a Vector2YZ, which supplies Length and Cross to DistanceTo and the hull
    /// code.
    /// </summary>
    public static Vector2YZ operator -(Point2YZ v, Point2YZ w)
    {
      return new Vector2YZ(v.Y - w.Y, v.Z - w.Z);
    }

    /// <summary>
    /// Moves the point by the vector.
    /// </summary>
    /// <param name="v"></param>
    /// <param name="w"></param>
    /// <returns></returns>
    public static Point2YZ operator +(Point2YZ v, Vector2YZ w)
    {
      return new Point2YZ(v.Y + w.Y, v.Z + w.Z);
    }

    public static Point2YZ operator -(Point2YZ v, Vector2YZ w)
    {
      return new Point2YZ(v.Y - w.Y, v.Z - w.Z);
    }

    public static Point2YZ operator +(Point2YZ v, Point2YZ w)
    {
      return new Point2YZ(v.Y + w.Y, v.Z + w.Z);
    }

    public static Point2YZ operator *(Point2YZ a, double c)
    {
      return new Point2YZ(a.Y * c, a.Z * c);
    }

    public static Point2YZ operator /(Point2YZ v, double div)
    {
      return new Point2YZ(v.Y / div, v.Z / div);
    }

    /// <summary>
    /// Empty input returns double.MinValue (or double.MaxValue for the Min helpers).
    /// </summary>
    public static double GetMaxZ(IEnumerable<Point2YZ> points)
    {
      if (!points.Any())
        return double.MinValue;
      return points.Select(i => i.Z).Max();
    }

    public static double GetMinZ(IEnumerable<Point2YZ> points)
    {
      if (!points.Any())
        return double.MaxValue;
      return points.Select(i => i.Z).Min();
    }

    public static double GetMaxY(IEnumerable<Point2YZ> points)
    {
      if (!points.Any())
        return double.MinValue;
      return points.Select(i => i.Y).Max();
    }

    public static double GetMinY(IEnumerable<Point2YZ> points)
    {
      if (!points.Any())
        return double.MaxValue;
      return points.Select(i => i.Y).Min();
    }

    public static IEnumerable<Point2YZ> ConvexHull(IEnumerable<Point2YZ> points)
    {
      return ConvexHull(points.ToList(), true);
    }

    public double Length
    {
      get
      {
        return Math.Sqrt(Y * Y + Z * Z);
      }
    }

    public double SquaredLength
    {
      get
      {
        return (Y * Y + Z * Z);
      }
    }

    /// <summary>
    /// Exact comparison that matches GetHashCode; NaN equals NaN here, unlike with the == operator
    /// on Point2.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is Point2YZ))
        return false;
      Point2YZ other = (Point2YZ)obj;
      return Y.Equals(other.Y) && Z.Equals(other.Z);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 17;
        hash = hash * 23 + Y.GetHashCode();
        hash = hash * 23 + Z.GetHashCode();
        return hash;
      }
    }

    public int CompareTo(Point2YZ other)
    {
      return (this.GetHashCode()).CompareTo(other.GetHashCode());
    }

    /// <summary>
    /// Same deque hull as Point2.ConvexHull, with Y as the sort key and Z as the tie-breaker.
    /// </summary>
    public static IList<Point2YZ> ConvexHull(List<Point2YZ> points, bool sortInPlace)
    {
      if (!sortInPlace)
        points = new List<Point2YZ>(points);

      if (points.Count <= 3)
        return points;

      points.Sort((a, b) =>
      {
        if (a.Y != b.Y)
          return a.Y > b.Y ? 1 : -1;
        return a.Z.CompareTo(b.Z);
      });

      var H = new CircularList<Point2YZ>();

      int k = 0;
      int t = 0;

      for (int i = points.Count - 1; i >= 0; --i)
      {
        var p = points[i];
        while (k >= 2 && (H.Last - H[H.Count - 2]).Cross(p - H.Last) >= 0)
        {
          H.PopLast();
          k--;
        }
        H.PushLast(p);
        k++;

        while (t >= 2 && (H.First - H[1]).Cross(p - H.First) <= 0)
        {
          H.PopFirst();
          t--;
        }

        if (t != 0) H.PushFirst(p);
        t++;
      }

      H.PopLast();
      return H;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Y", Y);
      info.AddValue("Z", Z);
    }

    /// <summary>
    /// Parse the given string for a Point2YZ object.
    /// The String MUST be trimmed to contain ONLY the Point2YZ object!
    /// </summary>
    public static Point2YZ FromString(string input)
    {
      // Trims whitespace, then braces, then whitespace, and splits on commas; exactly two
      // invariant-culture numbers are required, e.g. "{1.5, -2}" gives Y=1.5, Z=-2, while "{1,5,
      // 2}" has three parts and throws.
      var str = input.Trim().Trim('{', '}').Trim().Split(',');
      if (str.Length == 2 && double.TryParse(str[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var y) &&
          double.TryParse(str[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var z))
        return new Point2YZ(y, z);
      else
        throw new Exception("Could not read Point2YZ from given string " + input);
    }

    public override string ToString()
    {
      // Invariant formatting keeps the decimal point as '.', so the output parses back through
      // FromString.
      return "{" + Y.ToString(CultureInfo.InvariantCulture) + ", " + Z.ToString(CultureInfo.InvariantCulture) + "}";
    }
    public string ToStringWithInvariantUnit()
    {
      // Converts each coordinate through u.toUnit before formatting, so the numbers printed are in
      // the unit that conversion yields.
      UnitConversion u = UnitsConversionFactory.Conv().InOutConversion.m;
      return "{" + string.Format("{0}, {1}", u.toUnit(Y), u.toUnit(Z)) + "}";
    }

    /// <summary>
    /// Get Bounds for a given point array,
    /// gives out two points, first ist left lower corner, second is right upper corner,
    /// axises are Y Z
    /// </summary>
    /// <returns>value tuple of two points</returns>
    public static (Point2YZ min, Point2YZ max) Bounds(IEnumerable<Point2YZ> points)
    {
      // Starts each bound at its opposite extreme, and the tests are independent ifs, so the first
      // point sets both min and max; empty input returns min (MaxValue, MaxValue) and max
      // (MinValue, MinValue).
      double pz_max = double.MinValue, pz_min = double.MaxValue, py_max = double.MinValue, py_min = double.MaxValue;
      foreach (Point2YZ p in points)
      {
        if (p.Y > py_max)
          py_max = p.Y;
        if (p.Y < py_min)
          py_min = p.Y;
        if (p.Z > pz_max)
          pz_max = p.Z;
        if (p.Z < pz_min)
          pz_min = p.Z;
      }
      // e.g. points (1,5) and (3,2) give min (1,2) and max (3,5).
      return (new Point2YZ(py_min, pz_min), new Point2YZ(py_max, pz_max));
    }

    /// <summary>
    /// Rotates the point with a given angle counterclockwise around the origin.
    /// </summary>
    public Point2YZ rotate(double angle)
    {
      double angleCos = Math.Cos(angle);
      double angleSin = Math.Sin(angle);

      // angle is in radians, as Math.Cos and Math.Sin expect.
      return rotate(angleSin, angleCos);
    }

    /// <summary>
    /// Ratates the point counterclockwise around the origin with angle sin and angle cosinus.
    /// </summary>
    public Point2YZ rotate(double angleSin, double angleCos)
    {
      // Standard 2D rotation with Y as the first axis: rotating (1,0) by π/2 gives about (0,1).
      double rotatedY = Y * angleCos - Z * angleSin;
      double rotatedZ = Y * angleSin + Z * angleCos;
      return new Point2YZ(rotatedY, rotatedZ);
    }
  }
}
