/*
 * Provides the trapezoidal-section parts of an EC5 beam check. Rectangles reuse the base critical
 * stress and set Km to 0.7. Other trapezoids use a buckling formula whose asymmetry term is
 * integrated numerically over the height.
 */
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using System;
using System.Runtime.Serialization;
using ngeom = Quadaria.Geometry;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public class EC5_Trapezoid : Ec5Element1DCheck
    {
        [DataMember] private readonly CroSec_Trapezoid croSec_;
        [DataMember] private readonly bool isRectangle_;

        protected override CroSec_Beam CroSec => croSec_;

        public EC5_Trapezoid(EC5_Beam_CheckerBuilder builder, CroSec_Trapezoid croSec)
            : base(builder, croSec)
        {
            croSec_ = croSec;
            // Counts as a rectangle only when the flange widths agree within 1000·double.Epsilon,
            // about 5e-321, so in practice only exactly equal widths.
            isRectangle_ = Math.Abs(croSec_.lf_width - croSec_.uf_width) < double.Epsilon * 1000;
            calculateProperties();
        }

        protected override void calculateProperties()
        {
            // Km is set after the base calculation, so it overrides whatever value the base
            // assigned.
            base.calculateProperties();
            if (isRectangle_) Km = 0.7;
        }

        protected override double GetSigmaMCrit(double lef)
        {
            if (isRectangle_) return base.GetSigmaMCrit(lef);

            double E005 = material.E0_005;
            double G005 = material.G0_005;
            double Iy = croSec_.Izz;
            double It = croSec_.Ipp;

            if (lef <= 0 || E005 <= 0 || Iy <= 0) return 0;

            // The absolute value of this term takes the place of the asymmetry shift in the same
            // critical-stress form used for I-sections.
            double A = Math.Abs(WagnerZj());
            double B = Math.PI * Math.PI * E005 * Iy;
            double C = lef * lef * G005 * It / B;
            double sqrtArg = C + A * A;
            double sigmaM = B / (lef * lef) * (Math.Sqrt(sqrtArg) - A);
            if (sigmaM <= 0) return 0;

            double wMin = Math.Min(Math.Abs(croSec_.Wely_z_pos), Math.Abs(croSec_.Wely_z_neg));
            if (!(wMin > 0)) return 0;

            return sigmaM / wMin;
        }

        /// <summary>
        /// Wagner coefficient for the trapezoid, integrated numerically over the
        /// height with a linearly varying width.
        /// </summary>
        private double WagnerZj()
        {
            double height = croSec_._height;
            double zs = croSec_.zs;
            double bTop = croSec_.uf_width;
            double bBot = croSec_.lf_width;
            double Iy = croSec_.Iyy;
            if (height <= 0 || Iy <= 0) return 0;

            // Midpoint rule over 400 strips measured from the top, where the width is bTop; e.g. a
            // height of 0.4 gives strips of 0.001, with the first sample at z 0.0005.
            const int segments = 400;
            double Hc = height / segments;
            double wagnerIntegral = 0.0;
            for (int i = 0; i < segments; i++)
            {
                double z = (i + 0.5) * Hc;
                double MZ = z - zs;
                double w1 = bTop + (bBot - bTop) * (z / height);
                // Each strip adds (z − zs)·(w³/12 + (z − zs)²·w)·dz, and the total is divided by
                // −2·Iy on return.
                wagnerIntegral += MZ * (w1 * w1 * w1 / 12.0 + MZ * MZ * w1) * Hc;
            }
            return -wagnerIntegral / (2 * Iy);
        }
    }
}
