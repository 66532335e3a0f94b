/*
 * Holds six doubles as a value type and combines them with element-wise sum, difference and
 * scaling, and with a product with a Vector3 that reads each stored off-diagonal entry at both of
 * its mirror positions. Regularize changes the instance in place, so calling it on a struct copy
 * leaves the original untouched.
 */
using System;
using System.Runtime.Serialization;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     Symmetric 3x3 matrix (e.g. a section stiffness relating (eps, kappaY, kappaZ) to (N, My, Mz));
    ///     only the upper triangle is stored.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct Matrix3x3sym
    {
        [DataMember] public double M00;
        [DataMember] public double M01;
        [DataMember] public double M02;
        [DataMember] public double M11;
        [DataMember] public double M12;
        [DataMember] public double M22;

        public Matrix3x3sym(double m00, double m01, double m02, double m11, double m12, double m22)
        {
            M00 = m00;
            M01 = m01;
            M02 = m02;
            M11 = m11;
            M12 = m12;
            M22 = m22;
        }

        /// <summary>
        /// The lower-triangle entries are read-only aliases of their mirrors, so nothing written
        /// through them can make the matrix unsymmetric.
        /// </summary>
        public double M10 => M01;
        public double M20 => M02;
        public double M21 => M12;

        /// <summary>
        /// Adds <paramref name="epsilon"/> to the diagonal so that a singular matrix can still be solved.
        /// </summary>
        public void Regularize(double epsilon)
        {
            M00 += epsilon;
            M11 += epsilon;
            M22 += epsilon;
        }

        public static Matrix3x3sym operator +(Matrix3x3sym a, Matrix3x3sym b) =>
            new Matrix3x3sym(a.M00 + b.M00, a.M01 + b.M01, a.M02 + b.M02, a.M11 + b.M11, a.M12 + b.M12, a.M22 + b.M22);

        public static Matrix3x3sym operator -(Matrix3x3sym a, Matrix3x3sym b) =>
            new Matrix3x3sym(a.M00 - b.M00, a.M01 - b.M01, a.M02 - b.M02, a.M11 - b.M11, a.M12 - b.M12, a.M22 - b.M22);

        public static Matrix3x3sym operator *(Matrix3x3sym a, double c) =>
            new Matrix3x3sym(a.M00 * c, a.M01 * c, a.M02 * c, a.M11 * c, a.M12 * c, a.M22 * c);

        public static Matrix3x3sym operator *(double c, Matrix3x3sym a) => a * c;

        /// <summary>
        /// Each row is dotted with v, using M01, M02 and M12 in both their row and column places;
        /// with M00 = 2, M01 = 1, M11 = 3 and the rest zero, (1, 1, 0) maps to (3, 4, 0).
        /// </summary>
        public static Vector3 operator *(Matrix3x3sym a, Vector3 v) =>
            new Vector3(a.M00 * v.X + a.M01 * v.Y + a.M02 * v.Z,
                        a.M01 * v.X + a.M11 * v.Y + a.M12 * v.Z,
                        a.M02 * v.X + a.M12 * v.Y + a.M22 * v.Z);

        public override string ToString()
        {
            // Prints all nine entries row by row, with semicolons between rows and numbers in the
            // current culture's format.
            return $"{{{M00}, {M01}, {M02}; {M01}, {M11}, {M12}; {M02}, {M12}, {M22}}}";
        }
    }
}
