/*
 * Computes AISC-style compressive and flexural strengths for a rectangular hollow (box) section by
 * filling in the hooks of the shared 1D element check. The constructor stores the box section and
 * fills the shape ratios and shear areas that the later checks read: RatioHT for the webs, and
 * RatioBT for the worse of the two flanges. Compression uses a plain or a reduced critical stress,
 * chosen by the nonslender flag passed in. Flexure classifies each wall against limits scaled by
 * sqrt(E/fy) for each bending axis, then keeps the lowest of the plastic, flange and web buckling
 * moments per axis, with a matching limit state label.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable()]
    public class AISC_Box : AiscElement1DCheck
    {
        /// <summary>
        /// Typed copy of the section so box-specific dimensions can be read; the same object is
        /// also handed to the base constructor.
        /// </summary>
        protected CroSec_Box croSec_;
        protected override CroSec_Beam CroSec { get => croSec_; }
        /// <summary>
        /// The base constructor runs before croSec_ is assigned here, so the properties can only be
        /// computed after the field is set in this body.
        /// </summary>
        public AISC_Box(AISC_Beam_CheckerBuilder builder, CroSec_Box croSec) : base(builder, croSec) 
        { 
            croSec_ = croSec;
            calculateProperties();
        }
        protected void calculateProperties()
        {
            // Clear web height between the flanges and the corner radii. Example: height 300,
            // flange thicknesses 10 and radius 0 give hw = 280; with w_thick 8, RatioHT = 35 and
            // AWz = 280*8*2 = 4480.
            var hw = (croSec_._height - croSec_.lf_thick - croSec_.uf_thick - 2 * croSec_.fillet_r1);
            AWz = hw * croSec_.w_thick * 2;
            // The shear area for y is the two full flange plates.
            AWy = croSec_.uf_width * croSec_.uf_thick + croSec_.lf_width * croSec_.lf_thick;
            RatioHT = hw / croSec_.w_thick;
            // Flange clear width removes both webs and both radii, and the larger (more slender)
            // of the top and bottom ratios is kept. Example: uf_width 200, w_thick 8, radius 0 and
            // uf_thick 10 give 184/10 = 18.4.
            RatioBT = Math.Max(
                (croSec_.uf_width - 2 * croSec_.w_thick - 2 * croSec_.fillet_r1) / croSec_.uf_thick,
                (croSec_.lf_width - 2 * croSec_.w_thick - 2 * croSec_.fillet_r1) / croSec_.lf_thick);
            Kv = 5; // For either flat webs or flat flanges, the lower bound applies.
        }

        /// <summary>
        /// Checks if compression force is in a nonslender CroSec
        /// </summary>
        /// <returns>(isNonslender, flange_lim, web_lim)</returns>
        protected override (bool, double, double) nonslenderCroSec_Compression()
        {
            // Both walls use the same limit. Example: Es 200000 and fy 350 give sqrt about 23.9
            // and a limit of about 33.5; the section is nonslender only if both ratios are
            // strictly below it.
            var limit = 1.4 * Math.Sqrt(material.Es / material.fy);
            var webCheck = RatioHT < limit;
            var flangeCheck = RatioBT < limit;
            return (webCheck && flangeCheck, limit, limit);
        }
        protected override double NominalCompressiveStrength(bool _nonslender, double _lkZ, double _lkLT, Vector3 _FeXYZ)
        {
            double fCr;
            // The Y and Z components of _FeXYZ are handled per axis, and the lower resulting
            // critical stress governs.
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
                double Qs;
                // Flanges and webs both under the slender limit take no reduction.
                if (RatioBT < 1.4 * Math.Sqrt(material.Es / material.fy) && RatioHT < 1.4 * Math.Sqrt(material.Es / material.fy))
                {
                    Qs = 1;
                }
                else
                {
                    // Notations are from
                    // AISC 360-16 Eq.E7-6,E7.7,E7.8,E7.9
                    double bs = Math.Min(1.92 * croSec_.uf_thick * Math.Sqrt(material.Es / material.fy) * (1 - Math.Sqrt(material.Es / material.fy) * 0.38 / RatioBT), croSec_.uf_width);
                    // Effective web height has the same form as bs, using RatioHT and capped at
                    // the full height. Example: w_thick 8, sqrt(E/fy) 23.9 and RatioHT 40 give
                    // 1.92*8*23.9*(1-0.227), about 284.
                    double hs = Math.Min(1.92 * croSec_.w_thick * Math.Sqrt(material.Es / material.fy) * (1 - Math.Sqrt(material.Es / material.fy) * 0.38 / RatioHT), croSec_._height);
                    // Area rebuilt from the effective parts, with bs applied to both flanges and
                    // hs to both webs.
                    double AswithReducedFlange = croSec_.uf_thick * bs + croSec_.lf_thick * bs + 2 * hs * croSec_.w_thick;
                    // Qs never exceeds 1: when the effective area is not smaller than the gross
                    // area, no reduction applies.
                    if (AswithReducedFlange < croSec_.A)
                    {
                        Qs = AswithReducedFlange / croSec_.A;
                    }
                    else
                    {
                        Qs = 1;
                    }
                }
                double fCr_slender = GetFcrSlender(Fel_y, Qs);
                double fCr_slenderZ = GetFcrSlender(Fel_z, Qs);
                fCr = Math.Min(fCr_slender, fCr_slenderZ);
            }

            // fCr is a stress, so the strength is gross area times it; Qs enters only through
            // GetFcrSlender.
            return croSec_.A * fCr;
        }

        /// <returns>(bool isCompact, double limitState)</returns>
        protected override (bool, double) compactFlange_Flexure()
        {
            // Compact limit for flanges in y bending, about 1.12*23.9 = 26.8 in the example
            // material; both the top and bottom clear-width ratios must be below it.
            double _lim = 1.12 * Math.Sqrt(material.Es / material.fy);
            var webFlangeRatio = (croSec_.uf_width - 2 * (croSec_.w_thick + croSec_.fillet_r1)) / croSec_.uf_thick;
            var ufFlangeRatio = (croSec_.lf_width - 2 * (croSec_.w_thick + croSec_.fillet_r1)) / croSec_.lf_thick;
            return (ufFlangeRatio < _lim && webFlangeRatio < _lim, _lim);
        }
        protected (bool, double) compactFlange_FlexureZ()
        {
            // For z bending the flanges act as webs, so RatioBT is checked against the 2.42 limit
            // (about 57.8 at sqrt 23.9).
            double _lim = 2.42 * Math.Sqrt(material.Es / material.fy);
            return (RatioBT < _lim, _lim);
        }
        protected override (bool, double) compactWeb_Flexure(Force1D force1D)
        {
            double _lim = 2.42 * Math.Sqrt(material.Es / material.fy);
            return (RatioHT < _lim, _lim);
        }
        protected (bool, double) compactWeb_FlexureZ(Force1D force1D)
        {
            // For z bending the walls parallel to z act as flanges, so RatioHT takes the 1.12
            // flange limit.
            double _lim = 1.12 * Math.Sqrt(material.Es / material.fy);
            return (RatioHT < _lim, _lim);
        }
        protected override (bool, double) slenderFlange_Flexure(Force1D force1D)
        {
            // A flange is slender only when RatioBT strictly exceeds the limit; values between the
            // compact and slender limits fall into the interpolating branch of NominalMyMz.
            double _lim = 1.4 * Math.Sqrt(material.Es / material.fy);
            return (RatioBT > _lim, _lim);
        }
        protected (bool, double) slenderFlange_FlexureZ(Force1D force1D)
        {
            // The z-axis slender limits swap roles: here flanges take the 5.7 limit, while
            // slenderWeb_FlexureZ gives webs the 1.4 limit.
            double _lim = 5.7 * Math.Sqrt(material.Es / material.fy);
            return (RatioBT > _lim, _lim);
        }
        protected override (bool, double) slenderWeb_Flexure(Force1D force1D)
        {
            double _lim = 5.7 * Math.Sqrt(material.Es / material.fy);
            return (RatioHT > _lim, _lim);
        }
        protected (bool, double) slenderWeb_FlexureZ(Force1D force1D)
        {
            double _lim = 1.4 * Math.Sqrt(material.Es / material.fy);
            return (RatioHT > _lim, _lim);
        }
        protected override AISCFlexuralStrengthYZ NominalMyMz(double _LkZ, double _LkLT, double _Cb, Force1D force1D)
        {
            // Ry is the ratio of the expected yield strength to the minimum specified yield strength, Fy;
            // Ry is not considered in the current implementation.

            // ===============================================================
            // Mp stands for the theoretical maximum plastic strength of the
            // cross-section, without consideration of instability
            // ===============================================================
            double Mny_plastic, Mnz_plastic;
            // Plastic moments per axis, fy times plastic modulus; every buckling moment below is
            // clamped to them.
            Mny_plastic = material.fy * croSec_.Wply;
            Mnz_plastic = material.fy * croSec_.Wplz;

            double M_FLB_y, M_WLB_y, M_WLB_z, M_FLB_z;

            // Classifications are computed once up front; the branches below read only the first
            // tuple element.
            var flange_compact = compactFlange_Flexure();
            var web_compact = compactWeb_Flexure(force1D);
            var flange_slender = slenderFlange_Flexure(force1D);
            slenderWeb_Flexure(force1D);

            var flange_compactZ = compactFlange_FlexureZ();
            var web_compactZ = compactWeb_FlexureZ(force1D);
            slenderFlange_FlexureZ(force1D);
            var web_slenderZ = slenderWeb_FlexureZ(force1D);

            #region For Y - compression flange
            // Three bands: compact gives Mp, slender uses an effective flange width, and anything
            // in between interpolates linearly.
            if (flange_compact.Item1)
            {
                M_FLB_y = Mny_plastic;
            }
            else if (flange_slender.Item1)
            {
                // Top flange governs
                double bs = Math.Min(1.92 * croSec_.uf_thick * Math.Sqrt(material.Es / material.fy) * (1 - 0.38 / (croSec_.uf_width / croSec_.uf_thick) * Math.Sqrt(material.Es / material.fy)), croSec_.uf_width);
                // bs is the effective top-flange width from the full width-to-thickness ratio,
                // capped at uf_width; bx is the ineffective strip taken out of the top flange.
                double bx = croSec_.uf_width - bs;
                // x0 is the distance from the top face to the centroid once that strip is removed,
                // taking the full section centroid at mid-height: first moment A*h/2, less the
                // strip's moment about the top, over the remaining area.
                double x0 = (croSec_.A * croSec_._height * 0.5 - bx * croSec_.uf_thick * croSec_.uf_thick * 0.5) / (croSec_.A - bx * croSec_.uf_thick);
                // Iyy is reduced by the strip's own inertia and its parallel-axis term at x0 -
                // t/2, then divided by x0 to give a modulus to the compression face, times fy.
                M_FLB_y = (croSec_.Iyy - bx * Math.Pow(croSec_.uf_thick, 3) / 12 - bx * croSec_.uf_thick * Math.Pow(x0 - 0.5 * croSec_.uf_thick, 2)) / x0 * material.fy;
            }
            else
            {
                // Interpolates between Mp and fy times the elastic modulus using
                // uf_width/uf_thick. Example: ratio 30 and sqrt(fy/E) 0.0418 give 3.57*30*0.0418 -
                // 4, about 0.48, so M = Mp - 0.48*(Mp - fy*S). A ratio that makes the factor
                // negative would push M above Mp, which the next line clamps.
                M_FLB_y = Mny_plastic - (Mny_plastic - material.fy * croSec_.Wely_z_pos) * (3.57 * croSec_.uf_width / croSec_.uf_thick * Math.Sqrt(material.fy / material.Es) - 4);
                M_FLB_y = Math.Min(M_FLB_y, Mny_plastic);
            }
            #endregion

            #region For Z - webs
            // Z bending mirrors the y block, with the webs as the compression walls and uf_width
            // taking the place of the section depth.
            if (web_compactZ.Item1)
            {
                M_WLB_z = Mnz_plastic;
            }
            else if (web_slenderZ.Item1)
            {
                double hs = Math.Min(1.92 * croSec_.w_thick * Math.Sqrt(material.Es / material.fy) * (1 - 0.38 / RatioHT * Math.Sqrt(material.Es / material.fy)), croSec_._height);
                double hx = croSec_._height - hs;
                double x0 = (croSec_.A * croSec_.uf_width * 0.5 - hx * croSec_.w_thick * croSec_.w_thick * 0.5) / (croSec_.A - hx * croSec_.w_thick);
                M_WLB_z = (croSec_.Izz - hx * Math.Pow(croSec_.w_thick, 3) / 12 - hx * croSec_.w_thick * Math.Pow(x0 - 0.5 * croSec_.w_thick, 2)) / x0 * material.fy;
            }
            else
            {
                M_WLB_z = Mnz_plastic - (Mnz_plastic - material.fy * croSec_.Welz_y_pos) * (3.57 * (croSec_._height / croSec_.w_thick) * Math.Sqrt(material.fy / material.Es) - 4);
                M_WLB_z = Math.Min(M_WLB_z, Mnz_plastic);
            }
            #endregion

            double Mny = Math.Min(Mny_plastic, M_FLB_y);
            double Mnz = Math.Min(Mnz_plastic, M_WLB_z);
            // A label is recorded only when a buckling moment falls below Mp; otherwise the enum
            // default stays.
            FlexuralStrengthLimitState limitState_Y = (M_FLB_y < Mny_plastic) ? FlexuralStrengthLimitState.compressionflange_lateralTorsionalBuckling : default(FlexuralStrengthLimitState);
            FlexuralStrengthLimitState limitState_Z = (M_WLB_z < Mnz_plastic) ? FlexuralStrengthLimitState.webLocalBuckling : default(FlexuralStrengthLimitState);

            #region Web bending Y, flange bending Z
            // Web bending for y and flange bending for z have only compact and noncompact
            // branches, so larger ratios keep lowering the interpolated moment.
            if (web_compact.Item1)
            {
                M_WLB_y = Mny_plastic;
            }
            else
            {
                // Example: h/tw 60 with sqrt(fy/E) 0.0418 gives 0.305*60*0.0418 - 0.738, about
                // 0.027, a 2.7% step from Mp toward fy*S.
                M_WLB_y = Mny_plastic - (Mny_plastic - material.fy * croSec_.Wely_z_pos) * (0.305 * croSec_._height / croSec_.w_thick * Math.Sqrt(material.fy / material.Es) - 0.738);
                M_WLB_y = Math.Min(M_WLB_y, Mny_plastic);
            }

            if (flange_compactZ.Item1)
            {
                M_FLB_z = Mnz_plastic;
            }
            else
            {
                M_FLB_z = Mnz_plastic - (Mnz_plastic - material.fy * croSec_.Welz_y_pos) * (0.305 * croSec_.uf_width / croSec_.uf_thick * Math.Sqrt(material.fy / material.Es) - 0.738);
                M_FLB_z = Math.Min(M_FLB_z, Mnz_plastic);
            }
            #endregion

            #region limitstates
            // A later mode replaces the label only when it is strictly lower than the moment
            // governing so far, so ties keep the earlier label.
            limitState_Y = (M_WLB_y < Mny) ? FlexuralStrengthLimitState.webLocalBuckling : limitState_Y;
            limitState_Z = (M_FLB_z < Mnz) ? FlexuralStrengthLimitState.flangeLocalBuckling : limitState_Z;
            #endregion

            // The final moment per axis is the least of the plastic, flange and web values; both
            // results are tagged with section F7.
            Mny = Math.Min(Mny, M_WLB_y);
            Mnz = Math.Min(Mnz, M_FLB_z);

            AISCFlexuralStrength n = new AISCFlexuralStrength(
                Mny,
                limitState_Y,
                FlexuralDesignCodeSection.F7);
            AISCFlexuralStrength z = new AISCFlexuralStrength(Mnz, limitState_Z, FlexuralDesignCodeSection.F7);
            return new AISCFlexuralStrengthYZ(n, z);
        }
    }
}
