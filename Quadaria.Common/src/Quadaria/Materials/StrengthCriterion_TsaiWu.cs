using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Tsai-Wu strength criterion for orthotropic materials.
    /// </summary>
    public class StrengthCriterion_TsaiWu : StrengthCriterion_VonMises
    {
        /// <summary>
        /// Initialize a new strength criterioan instance with reference to given material.
        /// </summary>
        public StrengthCriterion_TsaiWu(FemMaterial material) : base(material) { }

        /// <summary>
        /// The dimensionless comparative stress.
        /// </summary>
        public override double ComparativeStress(Vector3 sig)
        {
            // Comparative stress and utilization coincide for Tsai-Wu, and the signed variant
            // returns no sign.
            return Utilization(sig);
        }

        /// <summary>
        /// The dimensionless comparative stress with sign.
        /// </summary>
        public override double ComparativeStressSigned(Vector3 sig)
        {
            return Utilization(sig);
        }

        /// <summary>
        /// The dimensionless utilization with respect to other failure criteria like Von Mises etc.
        /// </summary>
        public override double Utilization(Vector3 sig)
        {
            // get the orthotropic material type.
            FemMaterial_Orthotropic material =
            (FemMaterial_Orthotropic)material_;

            // http://en.wikipedia.org/wiki/Tsai-Wu_failure_criterion
            double
              Ft = material_.ft(0), Fc = material_.ft(1),
              Fct = material_.fc(0), Fcc = material_.fc(1),
              t1 = 1.0 / Ft - 1.0 / Fct, t2 = 1.0 / Fc - 1.0 / Fcc,
              t11 = 1.0 / (Ft * Fct), t22 = 1.0 / (Fc * Fcc),
              t66 = 1.0 / (4.0 * material.t12() * material.t12()),
              t12 = 2.0 * material.f12() / Math.Sqrt(Ft * Fct * Fc * Fcc);

            // The quadratic Tsai-Wu index; a result of 1 reaches failure. It is not a linear
            // stress ratio, so doubling the stress does not double the value.
            return t1 * sig.X + t2 * sig.Y +
            t11 * sig.X * sig.X + t22 * sig.Y * sig.Y +
            2.0 * t12 * sig.X * sig.Y + 4.0 * t66 * sig.Z * sig.Z;
        }

        /// <summary>
        /// The dimensionless utilization with respect to several criteria, with sign.
        /// </summary>
        public double UtilizationSigned(FemMaterial material,Vector3 sig)
        {
            // The sign comes from the dominant scaled principal stress, and the magnitude from
            // Tsai-Wu. The material parameter is not used.
            double intensity = Utilization(sig);
            Vector3 invPrincSig = ScaledStressPrinc(sig);
            return Math.Abs(invPrincSig.X) > Math.Abs(invPrincSig.Y) ?
              (invPrincSig.X > 0.0 ? intensity : -intensity) :
              (invPrincSig.Y > 0.0 ? intensity : -intensity);
        }
    }

}
