/*
 * Stores a point as three public, mutable doubles that serialize as data members, and converts it
 * to and from Vector3 and the engine's Vec3d. The difference of two points is a Vector3, while
 * sums, scalings and offsets by a vector stay points. NaN in any coordinate marks a point as
 * unset. The == operator compares coordinates exactly, and the tolerance overload of Equals checks
 * each axis separately. As a curve cutter the point reports a zero-size bounding box at itself,
 * and static helpers flatten points into a coordinate array and rebuild them from one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     3d point of doubles.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct Point3 : IEquatable<Point3>, ICurveCutter
    {
        [DataMember]
        public double X;

        [DataMember]
        public double Y;

        [DataMember]
        public double Z;

        [JitIntrinsic]
        public Point3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3(Point3 other) : this(other.X, other.Y, other.Z) { }

        public Point3(Vector3 vector) : this(vector.X, vector.Y, vector.Z) { }

        public Point3(feb.Vec3d v) : this(v.x(), v.y(), v.z()) { }

        /// <summary>
        /// Builds a new engine vector from the three values on each call, so changing that vector
        /// does not move this point.
        /// </summary>
        public feb.Vec3d vec3d => new feb.Vec3d(X, Y, Z);

        /// <summary>
        /// Moves this point by <paramref name="v"/>.
        /// </summary>
        public void Add(Vector3 v)
        {
            // Mutates in place, so calling it on a copy, such as a point read through a list
            // indexer, leaves the stored point where it was.
            X += v.X;
            Y += v.Y;
            Z += v.Z;
        }

        public static Point3 Origin => new Point3(0.0, 0.0, 0.0);
        public static Point3 Zero => Origin;
        /// <summary>
        /// Because NaN never equals itself, Unset == Unset is false; use IsNaN or IsValid to detect
        /// it.
        /// </summary>
        public static Point3 Unset => new Point3(double.NaN, double.NaN, double.NaN);

        public bool IsNaN => double.IsNaN(X) || double.IsNaN(Y) || double.IsNaN(Z);

        public bool IsValid => !IsNaN;

        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                }
                // Any index outside 0 to 2 throws, for reading and writing alike.
                throw new IndexOutOfRangeException();
            }
            set
            {
                switch (index)
                {
                    case 0: X = value; return;
                    case 1: Y = value; return;
                    case 2: Z = value; return;
                }
                throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Moves this point by <paramref name="xform"/>.
        /// </summary>
        public void Transform(Transform3 xform)
        {
            // Replaces the whole struct with the transformed point that xform * this returns.
            this = xform * this;
        }

        public double DistanceTo(Point3 other) => (other - this).Length;

        public double DistanceToSquared(Point3 other) => (other - this).SquaredLength;

        /// <summary>
        /// Equal within <paramref name="tolerance"/> in every coordinate.
        /// </summary>
        public bool Equals(Point3 other, double tolerance)
        {
            // This is a box test per axis, not a Euclidean distance: (0,0,0) and (1,1,1) count as
            // equal with tolerance 1, though they are about 1.73 apart.
            return Math.Abs(X - other.X) <= tolerance && Math.Abs(Y - other.Y) <= tolerance &&
                   Math.Abs(Z - other.Z) <= tolerance;
        }

        public BoundingBox3 GetBoundingBox() => new BoundingBox3(X, Y, Z, X, Y, Z);

        /// <summary>
        /// The coordinates of all points, three doubles a point.
        /// </summary>
        public static double[] PointsToArray(IReadOnlyList<Point3> points)
        {
            var result = new double[points.Count * 3];
            for (int i = 0; i < points.Count; i++)
            {
                result[3 * i] = points[i].X;
                result[3 * i + 1] = points[i].Y;
                result[3 * i + 2] = points[i].Z;
            }
            return result;
        }

        public static List<Point3> PointsFromArray(double[] coordinates)
        {
            // Integer division drops a trailing one or two coordinates, so an array of 7 values
            // gives 2 points.
            var result = new List<Point3>(coordinates.Length / 3);
            for (int i = 0; i + 2 < coordinates.Length; i += 3)
                result.Add(new Point3(coordinates[i], coordinates[i + 1], coordinates[i + 2]));
            return result;
        }

        public static Point3 operator +(Point3 p, Vector3 v) => new Point3(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        /// <summary>
        /// Adding two points allows averages such as 0.5 * (p + q).
        /// </summary>
        public static Point3 operator +(Point3 p, Point3 q) => new Point3(p.X + q.X, p.Y + q.Y, p.Z + q.Z);

        public static Point3 operator -(Point3 p, Vector3 v) => new Point3(p.X - v.X, p.Y - v.Y, p.Z - v.Z);

        public static Vector3 operator -(Point3 p, Point3 q) => new Vector3(p.X - q.X, p.Y - q.Y, p.Z - q.Z);

        public static Point3 operator -(Point3 p) => new Point3(-p.X, -p.Y, -p.Z);

        public static Point3 operator *(Point3 p, double c) => new Point3(p.X * c, p.Y * c, p.Z * c);

        public static Point3 operator *(double c, Point3 p) => new Point3(p.X * c, p.Y * c, p.Z * c);

        public static Point3 operator /(Point3 p, double c) => new Point3(p.X / c, p.Y / c, p.Z / c);

        public static bool operator ==(Point3 a, Point3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;

        public static bool operator !=(Point3 a, Point3 b) => !(a == b);

        public bool Equals(Point3 other) => this == other;

        public override bool Equals(object obj) => obj is Point3 other && Equals(other);

        public override int GetHashCode()
        {
            // Combines X with Y first and then the result with Z, so points with permuted
            // coordinates usually hash differently.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(X.GetHashCode(), Y.GetHashCode()), Z.GetHashCode());
        }

        public override string ToString()
        {
            // Uses the invariant culture, so the decimal separator is always a period whatever the
            // machine's settings.
            return "{" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) +
                   ", " + Z.ToString(CultureInfo.InvariantCulture) + "}";
        }
    }
}
