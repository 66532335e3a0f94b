using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Base class of strength criteria which evaluate plane stress states.
    /// </summary>
    public abstract class StrengthCriterion
    {
        /// <summary>
        /// Get the dimensionless comparative stress.
        /// </summary>
        public abstract double ComparativeStress(Vector3 sig);

        /// <summary>
        /// Get the dimensionless comparative stress with sign.
        /// </summary>
        public abstract double ComparativeStressSigned(Vector3 sig);

        /// <summary>
        /// Get the dimensionless utilization with respect to other failure criteria like Von Mises etc.
        /// </summary>
        public abstract double Utilization(Vector3 sig);

        /// <summary>
        /// Get the dimensionless utilization with respect to other failure criteria like Von Mises etc, plus sign.
        /// </summary>
        public abstract double UtilizationSigned(Vector3 sig);

        /// <summary>
        /// The principal stress vector S1,S2,0.
        /// </summary>
        protected static Vector3 PrincipalStresses(Vector3 sig)
        {
            // calculate principal stresses
            double sigMean = (sig.X + sig.Y) * 0.5;
            // Half the difference and the shear stress give the Mohr circle radius.
            double sigHalfDiff = (sig.X - sig.Y) * 0.5;
            double mohrRadius = Math.Sqrt(sigHalfDiff * sigHalfDiff + sig.Z * sig.Z);
            // Returns S1 ≥ S2 with the third component zero (plane stress). For example, (100, 0,
            // 50) gives about (120.7, -20.7, 0).
            return new Vector3(sigMean + mohrRadius, sigMean - mohrRadius, 0);
        }

        protected StrengthCriterion()
        { }
    }
}
