/*
 * Computes AISC-style compressive, flexural and shear strengths for a round hollow section, with
 * both bending axes and both shear directions treated alike. The constructor stores the section
 * and sets a single diameter-to-thickness ratio as both RatioHT and RatioBT, plus half the area as
 * the shear area in each direction. Compression and flexure classify wall ratios against limits
 * that scale with E/fy itself rather than its square root, and flexure returns the same moment for
 * y and z.
 */
using System;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.Results;
using Quadaria.Loads;

namespace Quadaria.CroSecChecker
{
    [Serializable()]
    public class AISC_Circle : AiscElement1DCheck
    {
        protected CroSec_Circle croSec_;
        protected override CroSec_Beam CroSec { get => croSec_; }
        public AISC_Circle(AISC_Beam_CheckerBuilder builder, CroSec_Circle croSec) : base(builder, croSec)
        {
            croSec_ = croSec;
            calculateProperties();
        }
        protected void calculateProperties()
        {
            AWz = croSec_.A * 0.5;
            AWy = croSec_.A * 0.5;
            RatioHT = croSec_.getHeight() / croSec_.thick;
            RatioBT = RatioHT;
            // Kv is set to zero; shear is computed in NominalVz here, which does not read it.
            Kv = 0;
        }

        /// <summary>
        /// Checks if compression force is in a nonslender CroSec
        /// </summary>
        /// <returns>isNonslender, FL, QsCrit</returns>
        protected override (bool, double, double) nonslenderCroSec_Compression()
        {
            // Slenderness limit is a ratio of the diameter-to-thickness to E/fy. Example: E/fy =
            // 571 gives 0.11*571, about 63.
            var limit = 0.11 * (material.Es / material.fy);
            return (RatioHT < limit, limit, limit);
        }

        protected override double NominalCompressiveStrength(bool _nonslender, double _lkZ, double _lkLT, Vector3 _FeXYZ)
        {
            double fCr;
            var spacedim = material.Es / material.fy;
            double Fel_y = _FeXYZ.Y;
            double Fel_z = _FeXYZ.Z;
            if (_nonslender)
            {
                double fCr_y = GetFcr(Fel_y);
                double fCr_z = GetFcr(Fel_z);
                fCr = Math.Min(fCr_y, fCr_z);
            }
            else
            {
                double Qs = 1;
                // Qs bands use 0.11 and 0.45 times E/fy directly, as does the limit in
                // nonslender classification.
                if (RatioHT <= 0.11 * spacedim)
                {
                    Qs = 1;
                }
                else if (RatioHT > 0.45 * spacedim)
                {
                    // Beyond 0.45*E/fy (about 257 at E/fy 571), Qs drops to 0.001, leaving almost
                    // no compressive strength.
                    Qs = 0.001;
                }
                else
                {
                    // Example: E/fy 571 and D/t 100 give 0.038*571/100 + 2/3, about 0.884; at the
                    // 0.11 bound the formula gives about 1.01, so the bands nearly meet.
                    Qs = 0.038 * spacedim / (RatioHT) + 2.0 / 3.0;
                }
                double fCr_slender = GetFcrSlender(Fel_y, Qs);
                double fCr_slenderZ = GetFcrSlender(Fel_z, Qs);
                fCr = Math.Min(fCr_slender, fCr_slenderZ);
            }

            return (croSec_.A * fCr);
        }


        /// <summary>
        /// use the limits in symmetric cross section for both branches
        /// </summary>
        /// <returns></returns>
        protected override (bool, double) compactFlange_Flexure()
        {
            // Compact limit, about 40 at E/fy 571; it serves for both flange and web because the
            // tube has one wall ratio.
            double _lim = 0.07 * (material.Es / material.fy);
            return (RatioHT < _lim, _lim);
        }

        protected override (bool, double) compactWeb_Flexure(Force1D force1D) => compactFlange_Flexure();


        protected override (bool, double) slenderFlange_Flexure(Force1D force1D)
        {
            double _lim = 0.31 * (material.Es / material.fy);
            // Uses maxWidth over thickness; the limit is about 177 at E/fy 571.
            return (croSec_.maxWidth() / croSec_.thick > _lim, _lim);
        }
        protected override (bool, double) slenderWeb_Flexure(Force1D force1D) => slenderFlange_Flexure(force1D);

        /// <summary>
        /// MyMz are the same for CHS
        /// </summary>
        /// <param name="_LkZ"></param>
        /// <param name="_LkLT"></param>
        /// <param name="_Cb"></param>
        /// <param name="force1D"></param>
        /// <returns></returns>
        protected override AISCFlexuralStrengthYZ NominalMyMz(double _LkZ, double _LkLT, double _Cb, Force1D force1D)
        {
            double m_LTB;
            double B = croSec_.maxWidth();

            // Beyond 0.45*E/fy both axes return a near-zero strength of 1e-8 flagged with a
            // warning limit state, without running the bending formulas.
            if (B / croSec_.thick > 0.45 * material.Es / material.fy)
                return new AISCFlexuralStrengthYZ(
                    new AISCFlexuralStrength(1e-8, FlexuralStrengthLimitState.WarningGeometryOrLoadingLimits, FlexuralDesignCodeSection.F8),
                    new AISCFlexuralStrength(1e-8, FlexuralStrengthLimitState.WarningGeometryOrLoadingLimits, FlexuralDesignCodeSection.F8));

            var flange_compact = compactFlange_Flexure();
            var flange_slender = slenderFlange_Flexure(force1D);

            if (flange_compact.Item1)
            {
                m_LTB = material.fy * croSec_.Wply;
            }
            else if (flange_slender.Item1)
            {
                // 42: F8.3-2, for slender case
                m_LTB = 0.33 * material.Es / (B / croSec_.thick) * croSec_.Wely_z_pos;
            }
            else
            {
                // 41: F8.3-1, for non-slender case
                m_LTB = (0.021 * material.Es / (B / croSec_.thick) + material.fy) * croSec_.Wely_z_pos;
            }
            // Material yield is labelled when the buckling moment reaches or exceeds fy*Wply.
            // Example: E 200000, fy 350 and D/t 100 in the middle band give (42+350)*S = 392*S,
            // which is below 350*Z whenever Z/S exceeds 1.12, so the buckling label applies.
            FlexuralStrengthLimitState LB_31_type = (material.fy * croSec_.Wply <= m_LTB) ? FlexuralStrengthLimitState.formaterialyield : FlexuralStrengthLimitState.lateralTorsionalBuckling;
            double LB_31 = Math.Min(material.fy * croSec_.Wply, m_LTB);
            return new AISCFlexuralStrengthYZ(
                new AISCFlexuralStrength(LB_31, LB_31_type,
                FlexuralDesignCodeSection.F8),
                new AISCFlexuralStrength(LB_31, LB_31_type,
                FlexuralDesignCodeSection.F8));
        }

        protected override double NominalVz(double lv)
        {
            var e0 = material.E(0);
            // Cv is a critical shear stress: the larger of the length-dependent and minimum
            // formulas, capped at 0.6*fy. Example: E(0) 200000, lv/D 10 and D/t 50 give about 761
            // and 441, so 761 is kept and then capped at 210 for fy 350.
            double Cv = 1.6 * e0 / (Math.Sqrt(lv / croSec_.getHeight()) * Math.Pow(RatioHT, 1.25));
            double Cv_min_formula = 0.78 * e0 / Math.Pow(RatioHT, 1.5);
            double Cv_use = Math.Min(Math.Max(Cv, Cv_min_formula), 0.6 * material.fy);
            // Half the area resists shear, matching AWz and AWy.
            return Cv_use * croSec_.A * 0.5;
        }
        /// <summary>
        /// The tube is symmetric, so y shear equals z shear.
        /// </summary>
        protected override double NominalVy(double lv) => NominalVz(lv);
    }
}
