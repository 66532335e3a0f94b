using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Drucker-Prager strength criterion for frictional materials.
    /// </summary>
    public class StrengthCriterion_DruckerPrager : StrengthCriterion_TsaiWu
    {
        /// <summary>
        /// Initialize a new strength criterioan instance with reference to given material.
        /// </summary>
        public StrengthCriterion_DruckerPrager(FemMaterial material) : base(material) { }

        /// <summary>
        /// The dimensionless utilization with respect to other failure criteria like Von Mises etc.
        /// </summary>
        public override double Utilization(Vector3 sig)
        {
            // http://de.wikipedia.org/wiki/Drucker-Prager-Kriterium
            IFrictionalMaterial fricMat = (IFrictionalMaterial)material_;
            double phi = fricMat.Phi(), c = fricMat.C();
            // k1 and k2 follow the plane-strain fit (√(9+3sin²φ)). With phi = 0, k2 = 0 and the
            // result is √J2 / c.
            double
            kDenominator = Math.Sqrt(9.0 + 3.0 * Math.Pow(Math.Sin(phi), 2.0)),
            k1 = 3.0 * c * Math.Cos(phi) / kDenominator,
            k2 = Math.Sin(phi) / kDenominator;
            Vector3 sigPrinc = PrincipalStresses(sig);
            // Ratio of √J2 to the allowed value. The denominator can reach zero or change sign
            // under strong tension, giving infinite or negative results.
            return Math.Sqrt((Math.Pow(sigPrinc.X - sigPrinc.Y, 2.0) +
            sigPrinc.X * sigPrinc.X + sigPrinc.Y * sigPrinc.Y) / 6.0) /
            (k1 + k2 * (sigPrinc.X + sigPrinc.Y));
        }
    }
}
