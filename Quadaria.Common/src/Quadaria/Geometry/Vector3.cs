using System.Collections.Generic;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     3d vector of doubles: directions, forces, moments and other triples.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct Vector3 : IEquatable<Vector3>
    {
        [DataMember]
        public double X;

        [DataMember]
        public double Y;

        [DataMember]
        public double Z;

        [JitIntrinsic]
        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3(Vector3 other) : this(other.X, other.Y, other.Z) { }

        public Vector3(Point3 point) : this(point.X, point.Y, point.Z) { }

        public Vector3(feb.Vec3d v) : this(v.x(), v.y(), v.z()) { }

        public static Vector3 Zero => new Vector3(0.0, 0.0, 0.0);
        public static Vector3 UnitX => new Vector3(1.0, 0.0, 0.0);
        public static Vector3 UnitY => new Vector3(0.0, 1.0, 0.0);
        public static Vector3 UnitZ => new Vector3(0.0, 0.0, 1.0);
        public static Vector3 XAxis => UnitX;
        public static Vector3 YAxis => UnitY;
        public static Vector3 ZAxis => UnitZ;
        public static Vector3 WorldX => UnitX;
        public static Vector3 WorldY => UnitY;
        public static Vector3 WorldZ => UnitZ;
        public static Vector3 Unset => new Vector3(double.NaN, double.NaN, double.NaN);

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
        /// A strain state of a beam cross-section is stored as (axial strain, curvature about y, curvature about z).
        /// </summary>
        public double croSecEpsX => X;
        public double croSecKapaY => Y;
        public double croSecKapaZ => Z;

        public double Length => Math.Sqrt(SquaredLength);

        public double SquaredLength => X * X + Y * Y + Z * Z;

        /// <summary>
        /// Sum of the component magnitudes.
        /// </summary>
        public double OneNorm => Math.Abs(X) + Math.Abs(Y) + Math.Abs(Z);

        public bool IsZero => X == 0.0 && Y == 0.0 && Z == 0.0;

        public bool IsValid => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z);

        public bool IsTiny(double tolerance)
        {
            return Math.Abs(X) <= tolerance && Math.Abs(Y) <= tolerance && Math.Abs(Z) <= tolerance;
        }

        /// <summary>
        /// A unit copy; a zero vector stays zero.
        /// </summary>
        public Vector3 Unitized
        {
            get
            {
                var v = this;
                v.Unitize();
                return v;
            }
        }

        /// <summary>
        /// Scales this vector to length 1. Returns false and leaves it unchanged when its length is zero.
        /// </summary>
        public bool Unitize()
        {
            var length = Length;
            if (length == 0.0 || double.IsNaN(length))
                return false;
            X /= length;
            Y /= length;
            Z /= length;
            return true;
        }

        public void Reverse()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        public void Add(Vector3 other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
        }

        public void DivideBy(double divisor)
        {
            X /= divisor;
            Y /= divisor;
            Z /= divisor;
        }

        /// <summary>
        /// Removes the component along <paramref name="other"/>. Returns false when nothing is left.
        /// </summary>
        public bool MakePerpendicularTo(Vector3 other)
        {
            var squaredLength = other.SquaredLength;
            if (squaredLength == 0.0)
                return false;
            this -= DotProduct(this, other) / squaredLength * other;
            return !IsTiny(1e-12);
        }

        /// <summary>
        /// True when both point the same way, within <paramref name="angleTolerance"/> (radians).
        /// </summary>
        public bool IsParallelTo(Vector3 other, double angleTolerance = 1e-10)
        {
            var lengths = Length * other.Length;
            if (lengths == 0.0)
                return false;
            return DotProduct(this, other) > 0.0
                   && CrossProduct(this, other).Length <= Math.Sin(angleTolerance) * lengths;
        }

        /// <summary>
        /// Rotates this vector about <paramref name="axis"/> by <paramref name="angle"/> (radians, right hand).
        /// </summary>
        public bool Rotate(double angle, Vector3 axis)
        {
            if (!axis.Unitize())
                return false;
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            this = cos * this + sin * CrossProduct(axis, this) + (1.0 - cos) * DotProduct(axis, this) * axis;
            return true;
        }

        /// <summary>
        /// A copy rotated about <paramref name="axis"/> by <paramref name="angle"/> (radians, right hand).
        /// </summary>
        public Vector3 Rotated(double angle, Vector3 axis)
        {
            var v = this;
            v.Rotate(angle, axis);
            return v;
        }

        public IEnumerable<double> Components()
        {
            yield return X;
            yield return Y;
            yield return Z;
        }

        /// <summary>
        /// A copy rotated about the x axis by <paramref name="angle"/> (radians): Y turns toward Z.
        /// </summary>
        public Vector3 RotatedAboutX(double angle)
        {
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            return new Vector3(X, cos * Y - sin * Z, sin * Y + cos * Z);
        }

        /// <summary>
        /// Applies the rotation and scaling part of <paramref name="xform"/> to this vector (a
        /// change of basis for a transform built by <see cref="Transform3.PlaneToPlane"/>) and
        /// returns the result.
        /// </summary>
        public Vector3 GlobalToLocal(Transform3 xform)
        {
            this = Transform3.MultiplyVector(xform, this);
            return this;
        }

        [JitIntrinsic]
        public static double DotProduct(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static double Dot(Vector3 a, Vector3 b) => DotProduct(a, b);

        public static double Multiply(Vector3 a, Vector3 b) => DotProduct(a, b);

        public static Vector3 CrossProduct(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3 Cross(Vector3 a, Vector3 b) => CrossProduct(a, b);

        public static Vector3 Normalize(Vector3 v) => v.Unitized;

        /// <summary>
        /// Angle between the two vectors in radians, 0 to pi.
        /// </summary>
        public static double VectorAngle(Vector3 a, Vector3 b)
        {
            var lengths = a.Length * b.Length;
            if (lengths == 0.0)
                return 0.0;
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, DotProduct(a, b) / lengths)));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.X, -a.Y, -a.Z);

        public static Vector3 operator *(Vector3 a, double c) => new Vector3(a.X * c, a.Y * c, a.Z * c);

        public static Vector3 operator *(double c, Vector3 a) => new Vector3(a.X * c, a.Y * c, a.Z * c);

        /// <summary>
        /// The dot product.
        /// </summary>
        public static double operator *(Vector3 a, Vector3 b) => DotProduct(a, b);

        /// <summary>
        /// The cross product.
        /// </summary>
        public static Vector3 operator ^(Vector3 a, Vector3 b) => CrossProduct(a, b);

        public static Vector3 operator /(Vector3 a, double c) => new Vector3(a.X / c, a.Y / c, a.Z / c);

        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public bool Equals(Vector3 other) => this == other;

        public override bool Equals(object obj) => obj is Vector3 other && Equals(other);

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(X.GetHashCode(), Y.GetHashCode()), Z.GetHashCode());
        }

        public override string ToString()
        {
            return "{" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) +
                   ", " + Z.ToString(CultureInfo.InvariantCulture) + "}";
        }
    }
}
