using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Mohr-Coulomb strength criterion for frictional materials.
    /// </summary>
    public class StrengthCriterion_MohrCoulomb : StrengthCriterion_TsaiWu
    {
        /// <summary>
        /// Initialize a new strength criterioan instance with reference to given material.
        /// </summary>
        public StrengthCriterion_MohrCoulomb(FemMaterial material) : base(material) { }

        /// <summary>
        /// The dimensionless utilization with respect to other failure criteria like Von Mises etc.
        /// </summary>
        public override double Utilization(Vector3 sig)
        {
            // http://de.wikipedia.org/wiki/Mohr-Coulomb-Kriterium
            IFrictionalMaterial fricMat = (IFrictionalMaterial)material_;
            double phi = fricMat.Phi(), c = fricMat.C();
            Vector3 sigPrinc = PrincipalStresses(sig);

            // Radius of the Mohr circle between S1 and S2.
            double tauMax = (sigPrinc.X - sigPrinc.Y) / 2.0;
            // Shear capacity at the circle centre; with φ = 0 it reduces to c.
            double tauMaxMax = (sigPrinc.X + sigPrinc.Y) / 2.0 *
            Math.Sin(phi) + c * Math.Cos(phi);
            double compRate = Math.Abs(tauMax / tauMaxMax);

            // Circles between each principal stress and the zero third stress must be checked too.
            double tauXMax = sigPrinc.X / 2.0;
            double tauXMaxMax = tauXMax * Math.Sin(phi) + c * Math.Cos(phi);
            double compRateX = Math.Abs(tauXMax / tauXMaxMax);

            double tauYMax = sigPrinc.Y / 2.0;
            double tauYMaxMax = tauYMax * Math.Sin(phi) + c * Math.Cos(phi);
            double compRateY = Math.Abs(tauYMax / tauYMaxMax);

            double tauMaxTimbered = compRate > compRateX ? compRate : compRateX;
            // The utilization is the largest of the three circle ratios.
            return tauMaxTimbered > compRateY ? tauMaxTimbered : compRateY;
        }
    }
}
