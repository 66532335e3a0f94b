/*
 * Holds a 4x4 homogeneous transform in sixteen named fields and builds, composes and applies it.
 * The constructors and the static builders fill the fields, Multiply composes two transforms by
 * reading through the indexer and writing through the private Set, and the point operator and
 * MultiplyVector apply the result. A point is treated as a column with w = 1, so the linear part
 * sits in the upper-left 3x3 and the translation in the last column. Equality and hashing both
 * walk all sixteen entries in row order.
 */
using System;
using System.Globalization;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     4x4 transformation matrix acting on homogeneous coordinates; Mrc is row r, column c.
    /// </summary>
    [Serializable]
    public struct Transform3 : IEquatable<Transform3>
    {
        public double M00, M01, M02, M03;
        public double M10, M11, M12, M13;
        public double M20, M21, M22, M23;
        public double M30, M31, M32, M33;

        /// <summary>
        /// The transform that takes the unit axes to <paramref name="x"/>, <paramref name="y"/> and
        /// <paramref name="z"/> and the world origin to <paramref name="origin"/>.
        /// </summary>
        public Transform3(Vector3 x, Vector3 y, Vector3 z, Point3 origin)
        {
            // The axes fill the columns, so the point (1, 0, 0) maps to origin + x and the point
            // (0, 0, 0) maps to origin.
            M00 = x.X; M01 = y.X; M02 = z.X; M03 = origin.X;
            M10 = x.Y; M11 = y.Y; M12 = z.Y; M13 = origin.Y;
            M20 = x.Z; M21 = y.Z; M22 = z.Z; M23 = origin.Z;
            M30 = 0.0; M31 = 0.0; M32 = 0.0; M33 = 1.0;
        }

        /// <summary>
        /// The 16 entries row after row.
        /// </summary>
        public Transform3(float[] rowMajor)
        {
            // The array must hold at least 16 entries. Each float is widened to a double.
            M00 = rowMajor[0]; M01 = rowMajor[1]; M02 = rowMajor[2]; M03 = rowMajor[3];
            M10 = rowMajor[4]; M11 = rowMajor[5]; M12 = rowMajor[6]; M13 = rowMajor[7];
            M20 = rowMajor[8]; M21 = rowMajor[9]; M22 = rowMajor[10]; M23 = rowMajor[11];
            M30 = rowMajor[12]; M31 = rowMajor[13]; M32 = rowMajor[14]; M33 = rowMajor[15];
        }

        public static Transform3 Identity =>
            new Transform3(Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ, Point3.Origin);

        public double this[int row, int column]
        {
            get
            {
                // This maps the pair to a row-order index. For example, (2, 3) gives 11, which
                // reads M23. An index outside 0 to 15 throws.
                switch (4 * row + column)
                {
                    case 0: return M00; case 1: return M01; case 2: return M02; case 3: return M03;
                    case 4: return M10; case 5: return M11; case 6: return M12; case 7: return M13;
                    case 8: return M20; case 9: return M21; case 10: return M22; case 11: return M23;
                    case 12: return M30; case 13: return M31; case 14: return M32; case 15: return M33;
                }
                throw new IndexOutOfRangeException();
            }
        }

        public static Transform3 Translation(Vector3 motion)
        {
            var result = Identity;
            // The motion goes into the last column because it only reaches points, whose w is 1.
            result.M03 = motion.X;
            result.M13 = motion.Y;
            result.M23 = motion.Z;
            return result;
        }

        /// <summary>
        /// Rotation by <paramref name="angle"/> (radians, right hand) about the axis through
        /// <paramref name="center"/>.
        /// </summary>
        public static Transform3 Rotation(double angle, Vector3 axis, Point3 center)
        {
            var x = Vector3.UnitX;
            var y = Vector3.UnitY;
            var z = Vector3.UnitZ;
            x.Rotate(angle, axis);
            y.Rotate(angle, axis);
            z.Rotate(angle, axis);
            // This is where the rotation alone would carry the center. Using center - rotated as
            // the origin makes the center a fixed point: R·c + (c - R·c) = c. A zero axis leaves
            // the unit axes unrotated, which gives the identity.
            var rotated = x * center.X + y * center.Y + z * center.Z;
            return new Transform3(x, y, z, center - rotated);
        }

        /// <summary>
        /// Takes coordinates in the frame of <paramref name="from"/> to coordinates in the frame of
        /// <paramref name="to"/>: for vectors, the components along the axes of from become the
        /// components along the axes of to.
        /// </summary>
        public static Transform3 PlaneToPlane(Plane3 from, Plane3 to)
        {
            // Entry (i, j) is to-axis i dotted with from-axis j. A vector with components c_j
            // along the from-axes therefore gets component Σ c_j (to_i · from_j) along to_i. This
            // reading holds only when the to-axes are unit vectors and mutually perpendicular.
            Vector3 Row(Vector3 axis) =>
                new Vector3(axis * from.XAxis, axis * from.YAxis, axis * from.ZAxis);
            var rx = Row(to.XAxis);
            var ry = Row(to.YAxis);
            var rz = Row(to.ZAxis);
            var offset = from.Origin - to.Origin;
            var result = Identity;
            // The last column is the from-origin measured from the to-origin along each to-axis.
            result.M00 = rx.X; result.M01 = rx.Y; result.M02 = rx.Z; result.M03 = to.XAxis * offset;
            result.M10 = ry.X; result.M11 = ry.Y; result.M12 = ry.Z; result.M13 = to.YAxis * offset;
            result.M20 = rz.X; result.M21 = rz.Y; result.M22 = rz.Z; result.M23 = to.ZAxis * offset;
            return result;
        }

        public static Transform3 Multiply(Transform3 a, Transform3 b)
        {
            // The start value does not matter, because every one of the 16 entries is written
            // below. With column vectors, a * b applies b first and then a.
            var result = new Transform3();
            for (int r = 0; r < 4; r++)
            for (int c = 0; c < 4; c++)
            {
                double sum = 0.0;
                for (int k = 0; k < 4; k++)
                    sum += a[r, k] * b[k, c];
                // Set is used here because the indexer has no setter.
                result.Set(r, c, sum);
            }
            return result;
        }

        /// <summary>
        /// The vector under the linear part (the translation does not act on vectors).
        /// </summary>
        public static Vector3 MultiplyVector(Transform3 t, Vector3 v)
        {
            // Only the upper-left 3x3 is used, so both the translation column and the bottom row
            // are ignored.
            return new Vector3(
                t.M00 * v.X + t.M01 * v.Y + t.M02 * v.Z,
                t.M10 * v.X + t.M11 * v.Y + t.M12 * v.Z,
                t.M20 * v.X + t.M21 * v.Y + t.M22 * v.Z);
        }

        public static Transform3 operator *(Transform3 a, Transform3 b) => Multiply(a, b);

        public static Point3 operator *(Transform3 t, Point3 p)
        {
            var x = t.M00 * p.X + t.M01 * p.Y + t.M02 * p.Z + t.M03;
            var y = t.M10 * p.X + t.M11 * p.Y + t.M12 * p.Z + t.M13;
            var z = t.M20 * p.X + t.M21 * p.Y + t.M22 * p.Z + t.M23;
            var w = t.M30 * p.X + t.M31 * p.Y + t.M32 * p.Z + t.M33;
            // An affine transform gives w = 1, so no division happens. If w is 0, x, y and z are
            // returned undivided rather than divided by zero. For example, a bottom row of (0, 0,
            // 0, 2) halves every coordinate.
            return w == 1.0 || w == 0.0 ? new Point3(x, y, z) : new Point3(x / w, y / w, z / w);
        }

        private void Set(int row, int column, double value)
        {
            switch (4 * row + column)
            {
                // An index outside 0 to 15 matches no case and changes nothing.
                case 0: M00 = value; return; case 1: M01 = value; return; case 2: M02 = value; return; case 3: M03 = value; return;
                case 4: M10 = value; return; case 5: M11 = value; return; case 6: M12 = value; return; case 7: M13 = value; return;
                case 8: M20 = value; return; case 9: M21 = value; return; case 10: M22 = value; return; case 11: M23 = value; return;
                case 12: M30 = value; return; case 13: M31 = value; return; case 14: M32 = value; return; case 15: M33 = value; return;
            }
        }

        public bool Equals(Transform3 other)
        {
            // The entries are compared exactly, with no tolerance.
            for (int i = 0; i < 16; i++)
                if (this[i / 4, i % 4] != other[i / 4, i % 4])
                    return false;
            return true;
        }

        public override bool Equals(object obj) => obj is Transform3 other && Equals(other);

        public override int GetHashCode()
        {
            int hash = 0;
            for (int i = 0; i < 16; i++)
                hash = HashCodeHelper.CombineHashCodes(hash, this[i / 4, i % 4].GetHashCode());
            return hash;
        }

        public override string ToString()
        {
            var rows = new string[4];
            // The invariant culture keeps the decimal point a period, giving output like "{1, 0,
            // 0, 0; 0, 1, 0, 0; …}".
            for (int r = 0; r < 4; r++)
                rows[r] = string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", this[r, 0], this[r, 1], this[r, 2], this[r, 3]);
            return "{" + string.Join("; ", rows) + "}";
        }
    }
}
