using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Von Mises strength criterion with separate tensile and compressive strengths.
    /// </summary>
    public class StrengthCriterion_VonMises : StrengthCriterion
    {
        /// <summary>
        /// reference to the material
        /// </summary>
        protected FemMaterial material_;

        /// <summary>
        /// Reciprocal of tensile strength
        /// </summary>
        protected double invft_;

        /// <summary>
        /// Reciprocal of compressive strength.
        /// </summary>
        protected double invfc_;

        /// <summary>
        /// Instanciate strength criterion with reference to given material.
        /// </summary>
        /// <param name="material"></param>
        public StrengthCriterion_VonMises(FemMaterial material)
        {
            // Zero strengths are replaced by fallbacks so the reciprocals never divide by zero: ft
            // = 0 becomes 1e100, and fc = 0 becomes -ft.
            material_ = material;
            double ft = material.ft(0) != 0.0 ? material.ft(0) : 1e+100;
            double fc = material.fc(0) != 0.0 ? material.fc(0) : -ft;
            invft_ = 1.0 / ft;
            // fc is normally negative, so invfc_ is negative. The scaling below, -sig·invfc_,
            // keeps compressive values negative.
            invfc_ = 1.0 / fc;
        }

        /// <summary>
        /// The dimensionless comparative stress.
        /// </summary>
        public override double ComparativeStress(Vector3 sig)
        {
            Vector3 sigPrinc = PrincipalStresses(sig);
            return ComparativeStressPrinc(sigPrinc);
        }

        /// <summary>
        /// The dimensionless comparative stress with sign.
        /// </summary>
        public override double ComparativeStressSigned(Vector3 sig)
        {
            Vector3 sigPrinc = PrincipalStresses(sig);
            double comSig = ComparativeStressPrinc(sigPrinc);
            // The sign is that of the principal stress with the larger magnitude; on a tie the
            // sign of S2 is used.
            return Math.Abs(sigPrinc.X) > Math.Abs(sigPrinc.Y) ?
            sigPrinc.X > 0 ? comSig : -comSig :
            sigPrinc.Y > 0 ? comSig : -comSig;
        }

        /// <summary>
        /// The dimensionless utilization with respect to other failure criteria like Von Mises etc.
        /// </summary>
        public override double Utilization(Vector3 sig)
        {
            Vector3 invSigPrinc = ScaledStressPrinc(sig);
            return ComparativeStressPrinc(invSigPrinc);
        }

        /// <summary>
        /// The dimensionless utilization with respect to other failure criteria like Von Mises
        /// etc., with sign.
        /// </summary>
        public override double UtilizationSigned(Vector3 sig)
        {
            // Vector of the scaled principal stresses.
            // calculate principal stresses

            double sigMean = (sig.X + sig.Y) * 0.5; 
            double sigHalfDiff = (sig.X - sig.Y) * 0.5;
            double mohrRadius = Math.Sqrt(sigHalfDiff * sigHalfDiff + sig.Z * sig.Z);
            double sig1 = sigMean + mohrRadius; 
            double sig2 = sigMean - mohrRadius;

            // scale principal stresses according to the diverse tensile 
            // and compressive strengths.
            sig1 = sig1 > 0.0 ? sig1 * invft_  : -sig1 * invfc_ ;
            // A positive stress is scaled by 1/ft, a compressive one by 1/|fc|; the sign is kept.
            sig2 = sig2 > 0.0 ? sig2 * invft_ : -sig2 * invfc_;

            // Plane-stress Mises value of the scaled stresses; 1.0 means the limit is reached.
            double comVal =
            Math.Sqrt((Math.Pow(sig1 - sig2, 2.0) + sig1 * sig1 + sig2 * sig2) * 0.5);

              return Math.Abs(sig1) > Math.Abs(sig2) ?
                (sig1 > 0.0 ? comVal : -comVal) :
                (sig2 > 0.0 ? comVal : -comVal);
          }

        /// <summary>
        /// The allowable principle stress vector of the Von Mises comparative stress.
        /// </summary>
        protected virtual Vector3 ScaledStressPrinc(Vector3 sig)
        {
            // calculate principal stresses
            double sigMean = (sig.X + sig.Y) * 0.5;
            double sigHalfDiff = (sig.X - sig.Y) * 0.5;
            double mohrRadius = Math.Sqrt(sigHalfDiff * sigHalfDiff + sig.Z * sig.Z);
            double sig1 = sigMean + mohrRadius, sig2 = sigMean - mohrRadius;

            // scale principal stresses according to the diverse tensile 
            // and compressive strengths.
            sig1 = sig1 > 0.0 ? sig1 * invft_ : -sig1 * invfc_;
            sig2 = sig2 > 0.0 ? sig2 * invft_ : -sig2 * invfc_;
            // e.g. for ft = 10 and fc = -20, stresses (10, -20) become (1, -1).
            return new Vector3(sig1, sig2, 0);
        }

        /// <summary>
        /// Von Mises comparative stress of three principal stresses.
        /// The yield stress is not included in the formula.
        /// </summary>
        protected virtual double ComparativeStressPrinc(Vector3 sigPrinc)
        {
            double S1 = sigPrinc.X, S2 = sigPrinc.Y;
            // √((S1−S2)²+S1²+S2²)/2) equals √(S1²−S1·S2+S2²); uniaxial S gives |S|.
            return Math.Sqrt((Math.Pow(S1 - S2, 2.0) + S1 * S1 + S2 * S2 ) * 0.5);
        }
    }
}
