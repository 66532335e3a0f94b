/*
 * Checks a solid trapezoidal section under AISC-style rules by overriding the AiscElement1DCheck
 * hooks. The classification overrides return fixed values, so every section is treated as compact
 * and nonslender, and no local buckling branch is taken. Compression uses only the two flexural
 * critical stresses. Strong-axis flexure is reduced by comparing the governing length with limits
 * built from the section's width and height. Shear uses widths taken from the two flange edges.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class AISC_Trapezoid : AiscElement1DCheck
    {
        protected CroSec_Trapezoid croSec_;
        protected override CroSec_Beam CroSec => croSec_;

        public AISC_Trapezoid(AISC_Beam_CheckerBuilder builder, CroSec_Trapezoid croSec) : base(builder, croSec)
        {
            croSec_ = croSec;
            calculateProperties();
        }

        protected void calculateProperties()
        {
            // The whole area serves as shear area in both directions, and both width-to-thickness
            // ratios are zero, since there are no separate plates.
            AWz = croSec_.A;
            AWy = croSec_.A;
            RatioHT = 0;
            RatioBT = 0;
            Kv = 1.2;
        }

        protected override (bool, double, double) nonslenderCroSec_Compression()
        {
            // Fixed as nonslender with zero limits, so the base class never takes a
            // slender-section path for this shape.
            return (true, 0, 0);
        }
        protected override (bool, double) compactFlange_Flexure()
        {
            return (true, 0);
        }

        protected override (bool, double) compactWeb_Flexure(Force1D force1D)
        {
            return (true, 0);
        }
        protected override (bool, double) slenderFlange_Flexure(Force1D force1D)
        {
            return (false, 0);
        }
        protected override (bool, double) slenderWeb_Flexure(Force1D force1D)
        {
            return (false, 0);
        }
        /// <summary>
        /// The nonslender flag and buckling lengths are ignored; strength is the area times the
        /// smaller of the y and z critical stresses.
        /// </summary>
        protected override double NominalCompressiveStrength(bool nonslender, double lkZ, double lkLT, Vector3 FeXYZ)
        {
            //(F15, except correction thickness in FeZ)
            double _FeY = FeXYZ.Y;
            double _FeZ = FeXYZ.Z;

            double F_crY = GetFcr(_FeY);
            double F_crZ = GetFcr(_FeZ);

            double _FcrT = Math.Min(F_crY, F_crZ);
            return croSec_.A * _FcrT;
        }
        protected override AISCFlexuralStrengthYZ NominalMyMz(double lkZ, double lkLT, double Cb, Force1D force1D)
        {
            double LkZLT = Math.Max(lkZ, lkLT);
            double h = croSec_._height;
            // d is the wider of the two edges. The limits compare the length itself, not a
            // slenderness ratio: with Es = 210000, fy = 355, d = 100 and h = 200, lambda_p ≈ 2366
            // and lambda_r ≈ 56197.
            double d = Math.Max(croSec_.uf_width, croSec_.lf_width);
            double M_nUpper = material.fy * croSec_.Wply;
            double M_nLTB = material.fy * croSec_.Wely_z_pos;
            double M_nLower;
            FlexuralStrengthLimitState ynuLimitState;

            double lambda_p = 0.08 * material.Es * d * d / (h * material.fy);

            double lambda_r = 1.9 * material.Es * d * d / (h * material.fy);

            // Three ranges: up to lambda_p plain yielding (capped at 1.6 times the elastic
            // moment), up to lambda_r a Cb-scaled interpolation, beyond it an elastic formula,
            // each capped at M_nUpper.
            if (LkZLT <= lambda_p)
            {
                M_nLower = Math.Min(M_nUpper, 1.6 * M_nLTB);
                ynuLimitState = FlexuralStrengthLimitState.yielding;
            }
            else if (LkZLT <= lambda_r)
            {
                M_nLower = Math.Min(Cb * (M_nUpper - (M_nUpper - 0.7 * material.fy * M_nLTB / material.fy) * ((LkZLT - lambda_p) / (lambda_r - lambda_p))), M_nUpper);
                ynuLimitState = FlexuralStrengthLimitState.lateralTorsionalBuckling;
            }
            else
            {
                M_nLower = Math.Min(1.9 * material.Es / (LkZLT * h / (d * d)) * Cb * croSec_.Wely_z_pos, M_nUpper);
                ynuLimitState = FlexuralStrengthLimitState.lateralTorsionalBuckling;
            }

            // Weak-axis strength is plastic, capped at 1.6 times the elastic moment, and is always
            // reported as yielding.
            var M_nCompressionFlange = Math.Min(material.fy * croSec_.Wplz, 1.6 * croSec_.Welz_y_pos * material.fy);

            AISCFlexuralStrength yNominalStrength = new AISCFlexuralStrength(M_nLower, ynuLimitState, AiscElement1DCheck.FlexuralDesignCodeSection.F7);//Table 5.7.3, Unsymmetric Section DG 


            AISCFlexuralStrength zNominalStrength = new AISCFlexuralStrength(M_nCompressionFlange, FlexuralStrengthLimitState.yielding, AiscElement1DCheck.FlexuralDesignCodeSection.F7);
            return new AISCFlexuralStrengthYZ(yNominalStrength, zNominalStrength);
        }
        protected override double NominalVz(double lv)
        {
            // Width at the centroid height, linearly interpolated between the two edges: upper
            // width 100, lower width 200, zs = 80 and height 200 give 140.
            double _Kbz = (croSec_.uf_width + (croSec_.lf_width - croSec_.uf_width) * (croSec_.zs / croSec_._height));
            double webShearCoefficeint = GetCv(Kv, RatioHT);
            double Vnz = 0.6 * material.fy * _Kbz * croSec_._height * webShearCoefficeint;
            return Vnz;
        }

        protected override double NominalVy(double lv)
        {

            // For y shear the mean of the two edge widths is used, and the shear coefficient is
            // taken from RatioBT instead of RatioHT.
            double _Kbz = (croSec_.uf_width + croSec_.lf_width) * 0.5;
            double webShearCoefficeint = GetCv(Kv, RatioBT);
            double Vny = 0.6 * material.fy * _Kbz * croSec_._height * webShearCoefficeint;
            return Vny;

        }
    }
}
