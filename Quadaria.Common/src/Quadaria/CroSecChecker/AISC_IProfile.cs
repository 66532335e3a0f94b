/*
 * Checks an I-shaped beam cross-section for compression, strong-axis and weak-axis bending, and
 * shear, following the base checker's AISC-style pattern. The constructor runs
 * calculateProperties, which stores the web and flange ratios, shear areas and Kc that later
 * checks read, so those values must be set before any check runs. Compression first classifies the
 * section with nonslenderCroSec_Compression and then NominalCompressiveStrength applies Q factors
 * when it is slender. For bending, NominalMyMz classifies flanges and web, picks one of the F2–F5
 * strong-axis routines and pairs it with the F6 weak-axis result. Helper methods use the sign of
 * My to decide which flange is in compression.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using System;
using System.Linq;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class AISC_IProfile : AiscElement1DCheck
    {
        /// <summary>
        /// Typed I-section kept alongside the base class's view of it, so flange and web dimensions
        /// can be read without casting; CroSec hands the same object to the base as a CroSec_Beam.
        /// </summary>
        protected CroSec_I croSec_;
        protected override CroSec_Beam CroSec => croSec_;

        /// <summary>
        /// Coefficient from calculateProperties, clamped to the range 0.35–0.76; it only enters the
        /// non-rolled flange limits, the non-rolled Q branch and the slender-flange formulas of F3,
        /// F4 and F5.
        /// </summary>
        private double Kc { get; set; }

        /// <summary>
        /// croSec_ is assigned after the base constructor returns and before calculateProperties,
        /// which reads it; swapping these two lines would make calculateProperties dereference a
        /// null field.
        /// </summary>
        public AISC_IProfile(AISC_Beam_CheckerBuilder builder, CroSec_I croSec) : base(builder, croSec)
        {
            this.croSec_ = croSec;
            calculateProperties();
        }

        protected void calculateProperties()
        {
            // Clear web depth with both flanges and both root fillets removed; for example height
            // 300, flanges 10 and 10 and fillet_r1 15 give 300 − 20 − 30 = 250.
            double hw = croSec_._height - croSec_.lf_thick - croSec_.uf_thick - 2 * croSec_.fillet_r1;
            // Sum of the two flange areas, used as the shear area for the y direction.
            AWy = croSec_.uf_width * croSec_.uf_thick + croSec_.lf_width * croSec_.lf_thick;
            // Full section height times web thickness, the shear area that NominalVz uses.
            AWz = croSec_._height * croSec_.w_thick;
            // With hw 250 and w_thick 7 this is about 35.7; RatioHT then drives Kc, the web
            // slenderness tests and the shear coefficient.
            RatioHT = hw / croSec_.w_thick;
            // Only the upper flange is used here; the other checks test each flange separately.
            RatioBT = (croSec_.uf_width * 0.5) / croSec_.uf_thick;
            Kv = 5.0;
            // For RatioHT 50 the value is 4/√50 ≈ 0.566 and stays unclamped; for RatioHT 16 it is
            // 1.0 and is clamped down to 0.76.
            Kc = Math.Min(Math.Max(4.0 / Math.Sqrt(RatioHT), 0.35), 0.76);
        }
        #region  C: COMPRESSION
        protected override (bool, double, double) nonslenderCroSec_Compression()
        {
            // With Es 210000 and fy 355, √(Es/fy) ≈ 24.32, so the web limit is about 36.2.
            double limitWeb = 1.49 * Math.Sqrt(material.Es / material.fy);
            bool webNonslender = RatioHT < limitWeb;
            // Rolled sections use 0.56√(Es/fy), about 13.6 in the example above; any other
            // production type uses the Kc-dependent formula.
            double limitFlange = croSec_.product == CroSec_Beam.Production.rolled ? 0.56 * Math.Sqrt(material.Es / material.fy) : 0.64 * Math.Sqrt(Kc * material.Es / material.fy);
            // Each flange is tested with its own half-width over thickness, so an asymmetric
            // section is judged by its weaker flange.
            bool flangeULnonslender = croSec_.uf_width / 2.0 / croSec_.uf_thick < limitFlange;
            bool flangeLLnonslender = croSec_.lf_width / 2.0 / croSec_.lf_thick < limitFlange;

            // The comparisons are strict, so a ratio equal to its limit makes the section count as
            // slender; all three elements must pass.
            bool nonslender = webNonslender && flangeLLnonslender && flangeULnonslender;
            // The flange and web limits are returned with the verdict so callers can report them
            // next to the ratios.
            return (nonslender, limitFlange, limitWeb);
        }
        #endregion
        #region F: FLEXURAL STRENGTH

        #region flexural yielding
        protected override (bool, double) compactFlange_Flexure()
        {
            // About 9.24 for Es 210000 and fy 355; both flanges must stay strictly below it to
            // count as compact.
            double flangeLimit = 0.38 * Math.Sqrt(material.Es / material.fy);
            double ratioFt = croSec_.uf_width / 2.0 / croSec_.uf_thick;
            double ratioFl = croSec_.lf_width / 2.0 / croSec_.lf_thick;
            bool flangeULFcompact = ratioFt < flangeLimit;
            return (ratioFl < flangeLimit && flangeULFcompact, flangeLimit);
        }

        protected override (bool, double) compactWeb_Flexure(Force1D force1D)
        {
            // The section counts as symmetric about its mid-height when zs lies within TOLERANCE
            // of half the height; that choice selects the simpler web limit below.
            bool centralAxisYZ = Math.Abs(croSec_.zs - croSec_._height / 2.0) < TOLERANCE;
            (double b, double tf, double hc, double hp) = getCompFlangeTupleBTHcHp(force1D);

            // Limit for the symmetric case, about 91.4 with the example material.
            double webCompactLimitNO = 3.76 * Math.Sqrt(material.Es / material.fy);
            if (centralAxisYZ)
            {
                // In the symmetric case the clear-web ratio RatioHT is compared, not hc.
                return (RatioHT < webCompactLimitNO, webCompactLimitNO);
            }
            else
            {
                (double Wyt, double Wyc) WyTenWyComp = GetWyTenWyComp(force1D);
                // The moment is capped at 1.6 times the compression-side elastic moment, so a
                // large plastic modulus cannot push Mp/Myc above 1.6.
                double Mp = Math.Min(material.fy * croSec_.Wply, 1.6 * material.fy * Math.Abs(WyTenWyComp.Wyc));
                double Myc = material.fy * Math.Abs(WyTenWyComp.Wyc);
                // The limit is scaled by hc/hp and divided by the square of (0.54·Mp/Myc − 0.09),
                // so a larger Mp/Myc lowers it.
                double webCompactLimit = centralAxisYZ ? 3.76 * Math.Sqrt(material.Es / material.fy) : (hc / hp) * Math.Sqrt(material.Es / material.fy) / (Math.Pow((0.54 * Mp / Myc - 0.09), 2));
                // hc comes from the compression-flange helper and depends on the sign of My, so
                // the same beam can classify differently under opposite moments.
                double ratioWl = hc / croSec_.w_thick;
                return (ratioWl < webCompactLimit, webCompactLimit);
            }
        }
        /// <summary>
        /// Unlike compactFlange_Flexure, this uses || below: one flange beyond the limit is enough
        /// for the section to be flagged slender.
        /// </summary>
        protected override (bool, double) slenderFlange_Flexure(Force1D force1D)
        {

            double Fl = GetFL(force1D);
            // The non-rolled limit uses FL from GetFL instead of material.fy, so it depends on the
            // ratio of the tension and compression moduli as well as on Kc.
            double flangeLimit = croSec_.product == CroSec_Beam.Production.rolled ? 1.0 * Math.Sqrt(material.Es / material.fy) : 0.95 * Math.Sqrt(Kc * material.Es / Fl);
            double ratioFt = croSec_.uf_width / 2.0 / croSec_.uf_thick;
            double ratioFl = croSec_.lf_width / 2.0 / croSec_.lf_thick;
            bool flangeULFnonCompact = ratioFt > flangeLimit;
            return (ratioFl > flangeLimit || flangeULFnonCompact, flangeLimit);
        }
        protected override (bool, double) slenderWeb_Flexure(Force1D force1D)
        {
            bool centralAxisYZ = Math.Abs(croSec_.zs - croSec_._height / 2.0) < TOLERANCE;
            // The same 5.7√(Es/fy) limit serves both branches; only the ratio compared against it
            // changes.
            double webNonCompactLimitNO = 5.7 * Math.Sqrt(material.Es / material.fy);
            (double b, double tf, double hc, double hp) = getCompFlangeTupleBTHcHp(force1D);
            if (centralAxisYZ)
            {
                return (RatioHT > webNonCompactLimitNO, webNonCompactLimitNO);
            }
            else
            {
                // For a section that is not symmetric, the ratio uses hc, which is twice the web
                // depth on the compression side.
                return (hc / croSec_.w_thick > webNonCompactLimitNO, webNonCompactLimitNO);
            }
        }
        #endregion flexural yielding

        #region LATERAL TORSIONAL BUCKLING
        /// <summary>
        /// _FeXYZ carries three elastic buckling values: X enters the torsional combination, Y and
        /// Z are the flexural values. The final capacity is A times the lower critical stress of
        /// the two axes.
        /// </summary>
        protected override double NominalCompressiveStrength(bool nonslender, double _lkZ, double _lkLT, Quadaria.Geometry.Vector3 _FeXYZ)
        {
            double fcr = 0.0;
            bool centralAxisYZ = Math.Abs(croSec_.zs - croSec_._height / 2.0) < TOLERANCE;
            double Fey = _FeXYZ.Y;
            double Fez = _FeXYZ.Z;
            double Fex = 0.0;
            if (centralAxisYZ)
            {
                // For a symmetric section the X value is taken into account only when the
                // lateral-torsional length exceeds _lkZ; otherwise Fex stays 0.
                Fex = _lkLT > _lkZ ? _FeXYZ.X : 0.0;
            }
            else
            {
                double Fezt = _FeXYZ.X;
                // Combines Fez and Fezt; Fez 100 and Fezt 300 give 200·(1 − √(1 − 120000/160000))
                // = 200·0.5 = 100, and equal values of 100 also give 100.
                Fex = (Fez + Fezt) / 2.0 * (1 - Math.Sqrt(1 - 4 * Fez * Fezt * 1 / Math.Pow(Fez + Fezt, 2)));
            }
            // A non-zero Fex caps both flexural values, so the torsional result can govern on
            // either axis; Fex of 0 leaves them unchanged.
            Fey = Fex != 0.0 ? Math.Min(Fex, Fey) : Fey;
            Fez = Fex != 0.0 ? Math.Min(Fex, Fez) : Fez;
            if (nonslender)
            {
                double fcry = GetFcr(Fey);
                double fcrz = GetFcr(Fez);
                // A stocky section takes the lower of the two axis stresses computed without any
                // reduction.
                fcr = Math.Min(fcry, fcrz);
            }
            else
            {
                // The flange with the larger half-width over thickness sets lambdaR for the
                // reduction factor.
                double lambdaR = Math.Max(croSec_.uf_width * 0.5 / croSec_.uf_thick, croSec_.lf_width * 0.5 / croSec_.lf_thick);
                double Q = 0;
                if (croSec_.product == CroSec_Beam.Production.rolled)
                {
                    // Rolled example with √(Es/fy) ≈ 24.32: Q is 1 up to lambdaR 13.6 and follows
                    // the elastic formula from 25.0; lambdaR 20 falls between and gives 1.415 −
                    // 0.74·20/24.32 ≈ 0.806.
                    if (lambdaR <= 0.56 * Math.Sqrt(material.Es / material.fy))
                    {
                        Q = 1.0;
                    }
                    else if (lambdaR >= 1.03 * Math.Sqrt(material.Es / material.fy))
                    {
                        Q = 0.69 * material.Es / (material.fy * Math.Pow(lambdaR, 2.0));
                    }
                    else
                    {
                        Q = 1.415 - 0.74 * lambdaR * Math.Sqrt(material.fy / material.Es);
                    }
                }
                else
                {
                    // The non-rolled branch has the same three zones, but with Kc inside the
                    // bounds and different constants.
                    if (lambdaR <= 0.64 * Math.Sqrt(Kc * material.Es / material.fy))
                    {
                        Q = 1.0;
                    }
                    else if (lambdaR >= 1.17 * Math.Sqrt(Kc * material.Es / material.fy))
                    {
                        Q = 0.9 * material.Es * Kc / (material.fy * Math.Pow(lambdaR, 2.0));
                    }
                    else
                    {
                        Q = 1.415 - 0.65 * lambdaR * Math.Sqrt(material.fy / (material.Es * Kc));
                    }
                }
                double Qs;
                // Web reduction: a web below the 1.49√(Es/fy) limit is fully effective.
                if (RatioHT < 1.49 * Math.Sqrt(material.Es / material.fy))
                {
                    Qs = 1.0;
                }
                else
                {
                    // The effective web width is capped at the clear web height, so the
                    // area removed below is never negative.
                    double bWeb = Math.Min(1.92 * croSec_.w_thick * Math.Sqrt(material.Es / material.fy) * (1 - Math.Sqrt(material.Es / material.fy) * (0.34 / RatioHT)), RatioHT * croSec_.w_thick);
                    // Qs is the fraction of the gross area left after removing the part of the
                    // clear web, RatioHT·w_thick tall, that lies beyond the effective width bWeb.
                    Qs = (croSec_.A - croSec_.w_thick * (RatioHT * croSec_.w_thick - bWeb)) / croSec_.A;
                }
                // The flange and web reductions multiply, so each slender element lowers the
                // capacity on its own.
                double Qa = Q * Qs;
                double fcrynonmin = GetFcrSlender(Fey, Qa);
                double fcrznonmin = GetFcrSlender(Fez, Qa);
                fcr = Math.Min(fcrynonmin, fcrznonmin);
            }
            // Capacity is the gross area times the governing stress; the reduction enters only
            // through fcr.
            return CroSec.A * fcr;
        }

        /// <summary>
        /// The four classifications run first and are shared by every branch; the first branch
        /// whose conditions hold is used, and each branch returns the same weak-axis result resZ.
        /// </summary>
        protected override AISCFlexuralStrengthYZ NominalMyMz(double _lbFlex, double _LkLT, double _Cb, Force1D force1D)
        {
            (bool flangeCompact, double flangeCompactValue) = compactFlange_Flexure();
            (bool compactWb, double compactWbValue) = compactWeb_Flexure(force1D);
            (bool flangeSlender, double flangeSlenderValue) = slenderFlange_Flexure(force1D);
            (bool slenderWb, double slenderWbValue) = slenderWeb_Flexure(force1D);

            bool centralAxisYZ = Math.Abs(croSec_.zs - croSec_._height / 2.0) < TOLERANCE;
            // Absolute value, so the branches below receive a positive compression-side modulus
            // whatever the sign of My.
            double Wyc = Math.Abs(GetWyTenWyComp(force1D).Wyc);
            (double b, double tf, double hc, double hp) = getCompFlangeTupleBTHcHp(force1D);
            // Ratio of web area on the compression side to compression-flange area; it feeds r2
            // and thus rt.
            double aw = (hc * croSec_.w_thick) / (b * tf);
            // Distance between the mid-planes of the two flanges.
            double hc2 = croSec_._height - croSec_.uf_thick * 0.5 - croSec_.lf_thick * 0.5;
            double hp2 = croSec_._height - croSec_.lf_thick - croSec_.uf_thick - 2 * croSec_.fillet_r1;
            double I = hc2 / croSec_._height;
            double r2 = 1 / 6.0 * aw * (hp2 * hp2 / (hc2 * croSec_._height));
            // rt is the radius that F4 and F5 use for their unbraced-length limits; it grows with
            // flange width b and drops as aw increases.
            double rt = b / Math.Sqrt(12.0 * (I + r2));
            // The weak-axis result does not depend on the branch chosen below, so it is computed
            // once.
            AISCFlexuralStrength resZ = NominalFlexuralStrengthF6(_lbFlex, _LkLT, _Cb, force1D, flangeSlender, flangeSlenderValue, flangeCompact, flangeCompactValue);
            // Compact flanges, a compact web and a symmetric section lead to the F2 path, where
            // only lateral-torsional buckling can reduce the plastic moment.
            if (flangeCompact && compactWb && centralAxisYZ)
            {
                (double MpZ, FlexuralStrengthLimitState limitY) = LateralTorsionalBucklingStrength(_lbFlex, _LkLT, _Cb, Wyc);
                return new AISCFlexuralStrengthYZ(
                    new AISCFlexuralStrength(MpZ, limitY, FlexuralDesignCodeSection.F2),
                    resZ);
            }
            // Compact web and symmetric section but non-compact or slender flanges: F3 adds a
            // flange local buckling check.
            if (compactWb && centralAxisYZ)
            {
                return new AISCFlexuralStrengthYZ(
                    NominalFlexuralStrengthF3(_lbFlex, _LkLT, _Cb, Wyc, flangeSlender, flangeSlenderValue, flangeCompactValue),
                    resZ);
            }
            // Any web that is not slender, including every case that is not symmetric, reaches F4.
            if (!slenderWb)
            {
                return new AISCFlexuralStrengthYZ(
                    NominalFlexuralStrengthF4(_lbFlex, _LkLT, _Cb, force1D, flangeSlender, flangeSlenderValue, flangeCompact, flangeCompactValue, compactWb, compactWbValue, slenderWb, slenderWbValue, rt),
                    resZ);
            }
            // Slender webs fall through to F5.
            return new AISCFlexuralStrengthYZ(
                NominalFlexuralStrengthF5(_lbFlex, _LkLT, _Cb, force1D, flangeSlender, flangeSlenderValue, flangeCompact, flangeCompactValue, rt),
                resZ);
        }

        /// <summary>
        /// Takes the lower of lateral-torsional buckling and flange local buckling; Sxc is the
        /// compression-side modulus passed on to LateralTorsionalBucklingStrength.
        /// </summary>
        protected AISCFlexuralStrength NominalFlexuralStrengthF3(double _lbFlex, double _LkLT, double _Cb, double Sxc, bool _flangeSlender, double _flangeSlenderValue, double _flangeCompactValue)
        {
            (double MpLateralTorsionalBuckling, FlexuralStrengthLimitState flexuralStrengthLimitState) = LateralTorsionalBucklingStrength(_lbFlex, _LkLT, _Cb, Sxc);
            double ratioT = croSec_.uf_width / (2.0 * croSec_.uf_thick);
            double ReSyt = material.fy * croSec_.Wply;
            // A slender flange uses the elastic formula; otherwise the moment falls linearly from
            // fy·Wply at the compact limit to 0.7·fy·Wely_z_pos at the slender limit.
            double Mnc = _flangeSlender ? 0.9 * material.Es * Kc * croSec_.Wely_z_pos / Math.Pow(ratioT, 2) : ReSyt - (ReSyt - 0.7 * material.fy * croSec_.Wely_z_pos) * ((ratioT - _flangeCompactValue) / (_flangeSlenderValue - _flangeCompactValue));
            // On a tie the flange local buckling state is reported, since lateral-torsional
            // buckling keeps its state only when strictly smaller.
            FlexuralStrengthLimitState limitFlangeLocalBuckling = (MpLateralTorsionalBuckling < Mnc) ? flexuralStrengthLimitState : FlexuralStrengthLimitState.compFlangeLocalBuckling;
            return new AISCFlexuralStrength(Math.Min(MpLateralTorsionalBuckling, Mnc), limitFlangeLocalBuckling, FlexuralDesignCodeSection.F3);
        }

        /// <summary>
        /// Internal wrapper so other classes in the assembly can reach the protected F3 routine.
        /// </summary>
        internal AISCFlexuralStrength NominalStrengthF3(double _lbFlex, double _LkLT, double _Cb, double Sxc, bool _flangeSlender, double _flangeSlenderValue, double _flangeCompactValue)
        {
            return NominalFlexuralStrengthF3(_lbFlex, _LkLT, _Cb, Sxc, _flangeSlender, _flangeSlenderValue, _flangeCompactValue);
        }

        /// <summary>
        /// Strength is the least of three results: lateral-torsional buckling, compression-flange
        /// local buckling and tension-flange yielding. limitState is overwritten only when a later
        /// result is strictly lower.
        /// </summary>
        protected AISCFlexuralStrength NominalFlexuralStrengthF4(double _lbFlex, double _LkLT, double _Cb, Force1D _force1D, bool _flangeSlender, double _flangeSlenderValue, bool _flangeCompact, double _flangeCompactValue, bool _webCompact, double _webCompactValue, bool _webSlender, double _webSlenderValue, double rt)
        {
            (double b, double t, double hc, double hp) = getCompFlangeTupleBTHcHp(_force1D);
            double bf = b; double tf = t;
            double rT = rt;//_rt
            double Lb = _LkLT; //Lb parametr _Lb
            double Lp = 1.1 * rT * Math.Sqrt(material.Es / material.fy);
            double Fl = GetFL(_force1D);//0.7fy lub
            double Wyc = Math.Abs(GetWyTenWyComp(_force1D).Wyc);
            double Wyt = Math.Abs(GetWyTenWyComp(_force1D).Wyt);
            // Same 1.6 cap as in compactWeb_Flexure, so the ratio ReSyt/Myc used in rpc never
            // exceeds 1.6.
            double ReSyt = Math.Min(material.fy * croSec_.Wply, 1.6 * material.fy * Wyc);
            double Myc = material.fy * Wyc;
            double hc2 = croSec_._height - croSec_.uf_thick * 0.5 - croSec_.lf_thick * 0.5;
            double Lr = 1.95 * rT * material.Es / Fl * Math.Sqrt(croSec_.Ipp / (Wyc * hc2) + Math.Sqrt(Math.Pow(croSec_.Ipp / (Wyc * hc2), 2) + 6.76 * Math.Pow(Fl / material.Es, 2)));
            double rpc = 1;
            double Ipp = 0.0;
            // When the compression flange's own inertia, plus its parallel-axis term, exceeds 0.23
            // of Iyy, the plasticity factor rpc and the Ipp term are used; below that rpc stays 1
            // and Ipp 0, which removes the Ipp term from the elastic formula.
            if ((bf * tf * tf * tf / 12.0 + bf * tf * Math.Pow(hc / 2.0 - croSec_.fillet_r + tf * 0.5, 2)) / croSec_.Iyy > 0.23)
            {
                // Above the compact web limit rpc falls linearly from ReSyt/Myc toward 1 at the
                // slender limit; otherwise it keeps the full ratio.
                rpc = hc / croSec_.w_thick > _webCompactValue ? Math.Min(ReSyt / Myc, ReSyt / Myc - (ReSyt / Myc - 1) * ((hc / croSec_.w_thick - _webCompactValue) / (_webSlenderValue - _webCompactValue))) : ReSyt / Myc;
                Ipp = croSec_.Ipp;
            }
            else
            {
                rpc = 1;
                Ipp = 0;
            }
            double My = rpc * Myc;
            double MpCmpFlngLocBkl;
            double MnLT;
            // Three length zones: up to Lp the full My, beyond Lr the elastic formula, and in
            // between a linear drop to Fl·Wyc scaled by _Cb. The elastic and linear branches are
            // capped at My.
            if (Lb <= Lp)
            {
                MnLT = My;
            }
            else if (Lb > Lr)
            {
                MnLT = Math.Min(_Cb * Math.PI * Math.PI * material.Es / Math.Pow(Lb / rT, 2) * Math.Sqrt(1 + 0.078 * Ipp / (Wyc * hc2) * Math.Pow(Lb / rT, 2)) * Wyc, My);

            }
            else
            {
                MnLT = Math.Min(_Cb * (My - (My - Fl * Wyc) * ((Lb - Lp) / (Lr - Lp))), My);
            }
            // Reported as lateral-torsional buckling only when the result falls strictly below My.
            FlexuralStrengthLimitState limitState = MnLT < My ? FlexuralStrengthLimitState.lateralTorsionalBuckling : FlexuralStrengthLimitState.yielding;
            MpCmpFlngLocBkl = Math.Min(MnLT, My);

            double MnFlngLocalBuckling;
            double ratioFLocalBucklingT = bf / (2 * tf);
            if (_flangeCompact)
            {
                MnFlngLocalBuckling = My;
            }
            else
            {
                if (_flangeSlender)//Slender flange
                {
                    MnFlngLocalBuckling = (0.9 * material.Es * Kc) * Wyc / Math.Pow(ratioFLocalBucklingT, 2);
                }
                else// Noncompact flange
                {
                    // Non-compact flange: linear interpolation from rpc·Myc at the compact limit
                    // to Fl·Wyc at the slender limit.
                    MnFlngLocalBuckling = rpc * Myc - (rpc * Myc - Fl * Wyc) * ((ratioFLocalBucklingT - _flangeCompactValue) / (_flangeSlenderValue - _flangeCompactValue));
                }
            }
            limitState = MnFlngLocalBuckling < MpCmpFlngLocBkl ? FlexuralStrengthLimitState.compFlangeLocalBuckling : limitState;
            MpCmpFlngLocBkl = Math.Min(MpCmpFlngLocBkl, MnFlngLocalBuckling);

            double ratioWebLocalBucklingT = hc / croSec_.w_thick;
            double MnTenFlngYld;
            double Wyt2 = Math.Abs(GetWyTenWyComp(_force1D).Wyt);
            double ReSyt2 = material.fy * Wyt2;
            // Rpt uses the tension-side moment fy·Wyt2 in place of Myc, with the same web
            // interpolation as rpc.
            double Rpt = hc / croSec_.w_thick > _webCompactValue ? Math.Min(ReSyt / ReSyt2 - (ReSyt / ReSyt2 - 1) * ((ratioWebLocalBucklingT - _webCompactValue) / (_webSlenderValue - _webCompactValue)), ReSyt / ReSyt2) : ReSyt / ReSyt2;
            // When the tension modulus is not smaller, the result equals My, so this step cannot
            // lower the strength; tension-flange yielding can govern only when Wyt is smaller than
            // Wyc.
            if (Wyt >= Wyc)
            {
                MnTenFlngYld = rpc * Myc;
            }
            else if (Wyt < Wyc)
            {
                MnTenFlngYld = Rpt * material.fy * Wyt;
            }
            else
            {
                MnTenFlngYld = My;
            }
            limitState = MnTenFlngYld < MpCmpFlngLocBkl ? FlexuralStrengthLimitState.tensionFlangeYielding : limitState;
            MpCmpFlngLocBkl = Math.Min(MpCmpFlngLocBkl, MnTenFlngYld);
            return new AISCFlexuralStrength(MpCmpFlngLocBkl, limitState, FlexuralDesignCodeSection.F4);
        }

        /// <summary>
        /// F4 takes its unbraced length from _LkLT, so the first argument passed through here does
        /// not change the result.
        /// </summary>
        internal AISCFlexuralStrength NominalFStrengthF4(double _LkZ, double _LkLT, double _Cb, Force1D _force1D, bool _flangeSlender, double _flangeSlenderValue, bool _flangeCompact, double _flangeCompactValue, bool _webCompact, double _webCompactValue, bool _webSlender, double _webSlenderValue, double rt)
        {
            return NominalFlexuralStrengthF4(_LkZ, _LkLT, _Cb, _force1D, _flangeSlender, _flangeSlenderValue, _flangeCompact, _flangeCompactValue, _webCompact, _webCompactValue, _webSlender, _webSlenderValue, rt);
        }

        protected AISCFlexuralStrength NominalFlexuralStrengthF5(double _LkZ, double _LkLT, double _Cb, Force1D _force1D, bool _flangeSlender, double _flangeSlenderValue, bool _flangeCompact, double _flangeCompactValue, double rt)
        {
            (double b, double t, double hc, double hp) = getCompFlangeTupleBTHcHp(_force1D);
            double bf = b; double tf = t;
            double rT = rt;
            // The larger of the two lengths is used, so either length can control.
            double Lb = Math.Max(_LkZ, _LkLT); //Lb parametr _Lb
            double Lp = 1.1 * rT * Math.Sqrt(material.Es / material.fy);
            double Wyc = Math.Abs(GetWyTenWyComp(_force1D).Wyc);
            double Wyt = Math.Abs(GetWyTenWyComp(_force1D).Wyt);
            double aw = hc * croSec_.w_thick / (b * tf);
            // Reduction for a slender web; it drops below 1 as hc/w_thick exceeds 5.7√(Es/fy), and
            // faster for a larger aw.
            double Rpc = 1 - (aw / (1200 + 300 * aw)) * (hc / croSec_.w_thick - 5.7 * Math.Sqrt(material.Es / material.fy));
            double Myc = Rpc * Wyc * material.fy;
            double Lr = Math.PI * rT * Math.Sqrt(material.Es / (0.7 * material.fy));
            double MnLT;
            // MnLT is a stress here in every branch; it becomes a moment only when multiplied by
            // Wyc and Rpc below.
            if (Lb <= Lp)
            {
                MnLT = material.fy;
            }
            else if (Lb > Lr)
            {
                MnLT = Math.Min((_Cb * Math.PI * Math.PI * material.Es / Math.Pow(Lb / rT, 2)), material.fy);
            }
            else
            {
                // Linear drop of 0.3·fy across the Lp–Lr range, scaled by _Cb.
                MnLT = _Cb * (material.fy - 0.3 * material.fy * ((Lb - Lp) / (Lr - Lp)));
            }
            double MpLTB = MnLT * Wyc * Rpc;
            FlexuralStrengthLimitState limitState = (MpLTB < Myc) ? FlexuralStrengthLimitState.lateralTorsionalBuckling : FlexuralStrengthLimitState.yielding;
            double MpCmpFlngLocBkl = Math.Min(MpLTB, Myc);
            double MnFlngLocalBuckling;
            double ratioT = bf / (2 * tf);
            if (_flangeCompact)
            {
                MnFlngLocalBuckling = material.fy;
            }
            else
            {
                if (_flangeSlender)//Slender
                {
                    MnFlngLocalBuckling = 0.9 * material.Es * Kc / Math.Pow(ratioT, 2);
                }
                else // Noncompact
                {
                    MnFlngLocalBuckling = material.fy - 0.3 * material.fy * ((ratioT - _flangeCompactValue) / (_flangeSlenderValue - _flangeCompactValue));
                }

            }
            // Converts the flange buckling stress to a moment with the same Wyc·Rpc factor as the
            // lateral-torsional result, so the two can be compared directly.
            MnFlngLocalBuckling = MnFlngLocalBuckling * Wyc * Rpc;
            limitState = MnFlngLocalBuckling < MpCmpFlngLocBkl ? FlexuralStrengthLimitState.compFlangeLocalBuckling : limitState;
            MpCmpFlngLocBkl = Math.Min(MpCmpFlngLocBkl, MnFlngLocalBuckling);
            // A smaller tension modulus makes tension-flange yielding fy·Wyt; otherwise the value
            // equals Myc and cannot lower the minimum.
            double MpTenFlngYld = Wyt < Wyc ? material.fy * Wyt : Rpc * Wyc * material.fy;
            limitState = MpTenFlngYld < MpCmpFlngLocBkl ? FlexuralStrengthLimitState.tensionFlangeYielding : limitState;
            MpCmpFlngLocBkl = Math.Min(MpCmpFlngLocBkl, MpTenFlngYld);
            return new AISCFlexuralStrength(MpCmpFlngLocBkl, limitState, FlexuralDesignCodeSection.F5);
        }

        /// <summary>
        /// Shared by F2 and F3: returns the plastic moment and the yielding state for short
        /// lengths, and otherwise a buckling moment capped at that plastic moment.
        /// </summary>
        protected (double Mp, FlexuralStrengthLimitState) LateralTorsionalBucklingStrength(double _lbFlex, double _LkLT, double _Cb, double Sxc)
        {
            double ReSyc = material.fy * croSec_.Wply;
            double Lb = _LkLT; //Lb parametr _Lb
            // Short lengths up to Lp return fy·Wply with the yielding state.
            double Lp = 1.76 * croSec_.iz * Math.Sqrt(material.Es / material.fy);
            if (Lb <= Lp)
            {
                return (ReSyc, FlexuralStrengthLimitState.yielding);
            }
            double rT = Math.Sqrt(croSec_.Izz * croSec_.Cw) / croSec_.Wely_z_pos;
            double ho = croSec_._height - croSec_.uf_thick * 0.5 - croSec_.lf_thick * 0.5;
            double Lr = 1.95 * Math.Sqrt(rT) * material.Es / (0.7 * material.fy) * Math.Sqrt(croSec_.Ipp / (croSec_.Wely_z_pos * ho) + Math.Sqrt(Math.Pow(croSec_.Ipp / (croSec_.Wely_z_pos * ho), 2) + 6.76 * Math.Pow(0.7 * material.fy / material.Es, 2)));
            double Mn;
            if (Lb <= Lr)
            {
                // Between Lp and Lr the moment falls linearly toward 0.7·fy·Wely_z_pos, is scaled
                // by _Cb and is capped at the plastic moment.
                Mn = _Cb * (ReSyc - (ReSyc - 0.7 * material.fy * croSec_.Wely_z_pos) * ((Lb - Lp) / (Lr - Lp)));
                return (Math.Min(Mn, ReSyc), FlexuralStrengthLimitState.lateralTorsionalBuckling);
            }
            double SqrtRpp2 = Math.Sqrt(1 + 0.078 * croSec_.Ipp / (croSec_.Wely_z_pos * ho) * ((Lb * Lb) / rT));
            double Mp1 = _Cb * Math.PI * Math.PI * material.Es / ((Lb * Lb) / rT) * SqrtRpp2 * CroSec.Wely_z_pos;
            double Mp2 = (_Cb * (Math.PI / Lb)) * Math.Sqrt(material.Es * croSec_.Izz * material.G12() * croSec_.Ipp + Math.Pow(Math.PI * material.Es / Lb, 2) * croSec_.Izz * croSec_.Cw);
            // Beyond Lr the smaller of the two elastic expressions is used, again capped at the
            // plastic moment.
            Mn = Math.Min(Math.Min(Mp1, Mp2), ReSyc);
            return (Mn, FlexuralStrengthLimitState.lateralTorsionalBuckling);
        }
        #endregion
        /// <summary>
        /// Returns the tension modulus first; when My/Wely_z_pos is not negative (including My of
        /// 0) that is Wely_z_pos. For example My −50 with a positive Wely_z_pos returns
        /// (Wely_z_neg, Wely_z_pos).
        /// </summary>
        protected (double Wyt, double Wyc) GetWyTenWyComp(Force1D force1D)
        {
            return !(force1D.My / croSec_.Wely_z_pos < 0) ? (croSec_.Wely_z_pos, croSec_.Wely_z_neg) : (croSec_.Wely_z_neg, croSec_.Wely_z_pos);
        }
        /// <summary>
        /// Uses the same sign test as GetWyTenWyComp, so the flange returned here is on the side
        /// paired with Wyc; callers rely on the two methods agreeing.
        /// </summary>
        protected (double b, double tf, double hc, double hp) getCompFlangeTupleBTHcHp(Force1D force1D)
        {
            if (!(force1D.My / croSec_.Wely_z_pos < 0))
            {
                // The lower flange is in compression: hc and hp are twice the web depth from zs
                // and za down to the fillet toe.
                return (croSec_.lf_width, croSec_.lf_thick, (croSec_._height - croSec_.zs - croSec_.lf_thick - croSec_.fillet_r) * 2, (croSec_._height - croSec_.za - croSec_.lf_thick - croSec_.fillet_r) * 2);
            }
            else
            {
                // The upper flange is in compression: the depths are measured from zs and za up to
                // the fillet toe.
                return (croSec_.uf_width, croSec_.uf_thick, (croSec_.zs - croSec_.uf_thick - croSec_.fillet_r) * 2, (croSec_.za - croSec_.uf_thick - croSec_.fillet_r) * 2);
            }
        }

        /// <summary>
        /// Inertia of the compression flange about the zs level: its own b·t³/12 plus area times
        /// the squared distance from zs to its mid-plane, with the flange chosen by the same sign
        /// test.
        /// </summary>
        protected double getIyc(Force1D force1D)
        {
            return !(force1D.My / croSec_.Wely_z_pos < 0) ? croSec_.lf_width * croSec_.lf_thick * Math.Pow(croSec_._height - croSec_.zs - croSec_.lf_thick * 0.5, 2) + croSec_.lf_width * Math.Pow(croSec_.lf_thick, 3) * 1.0 / 12.0 : croSec_.uf_width * croSec_.uf_thick * Math.Pow(croSec_.zs - croSec_.uf_thick * 0.5, 2) + croSec_.uf_width * Math.Pow(croSec_.uf_thick, 3) * 1.0 / 12.0;
        }

        /// <summary>
        /// Ratio 0.6 gives 0.6·fy, ratio 0.4 gives the 0.5·fy floor, and any ratio of 0.7 or more
        /// gives 0.7·fy.
        /// </summary>
        protected double GetFL(Force1D force1D)
        {
            var wyts = GetWyTenWyComp(force1D);
            return Math.Abs(wyts.Wyt / wyts.Wyc) < 0.7 ? Math.Max(material.fy * Math.Abs(wyts.Wyt / wyts.Wyc), 0.5 * material.fy) : 0.7 * material.fy;
        }

        /// <summary>
        /// Weak-axis bending: the plastic moment about z, reduced by local buckling of whichever
        /// flange is more slender; the length and Cb arguments do not enter the result.
        /// </summary>
        protected AISCFlexuralStrength NominalFlexuralStrengthF6(double _LkZ, double _LkLT, double _Cb, Force1D _force1D, bool _flangeSlender, double _flangeSlenderValue, bool _flangeCompact, double _flangeCompactValue)
        {
            #region Local buckling calculation
            double ratioFlangeUF = croSec_.uf_width / (2 * croSec_.uf_thick);
            double ratioFlangeLF;

            double Mp, MnFlngLocalBuckling;
            ratioFlangeLF = croSec_.lf_width / (2 * croSec_.lf_thick);
            double ratioFlangeMAX = Math.Max(ratioFlangeUF, ratioFlangeLF);
            Mp = material.fy * croSec_.Wplz;

            if (_flangeCompact)
            {
                MnFlngLocalBuckling = Mp;
            }
            else
            {
                if (_flangeSlender)
                {
                    // Elastic flange buckling based on the worse flange ratio and the elastic
                    // modulus Welz_y_pos.
                    MnFlngLocalBuckling = 0.69 * material.Es / Math.Pow(ratioFlangeMAX, 2) * croSec_.Welz_y_pos;
                }
                else
                {
                    MnFlngLocalBuckling = Mp - (Mp - 0.7 * material.fy * croSec_.Welz_y_pos) * ((ratioFlangeMAX - _flangeCompactValue) / (_flangeSlenderValue - _flangeCompactValue));
                }
            }
            // When Mp equals the buckling value, flange local buckling is reported.
            FlexuralStrengthLimitState flexuralStrengthLimitStateZ = (Mp < MnFlngLocalBuckling) ? FlexuralStrengthLimitState.plasticMoment : FlexuralStrengthLimitState.flangeLocalBuckling;

            return new AISCFlexuralStrength(Math.Min(Mp, MnFlngLocalBuckling), flexuralStrengthLimitStateZ, FlexuralDesignCodeSection.F6);
            #endregion
        }

        protected override double NominalVz(double lv)
        {
            // A rolled section with RatioHT at or below 2.24√(Es/fy) uses a shear coefficient of
            // 1; every other section uses GetCv(Kv, RatioHT).
            return RatioHT > 2.24 * Math.Sqrt(material.Es / material.fy) || croSec_.product != CroSec_Beam.Production.rolled ? AWz * material.fy * 0.6 * GetCv(Kv, RatioHT) : AWz * material.fy * 0.6 * 1.0;
        }

        protected override double AllowableVz(double NominalVz)
        {
            // Uses the same condition as NominalVz to choose between OmegaV_ and OmegaVred_; the
            // two conditions must stay identical so the factor matches the strength formula that
            // was applied.
            return RatioHT > 2.24 * Math.Sqrt(material.Es / material.fy) || croSec_.product != CroSec_Beam.Production.rolled ? NominalVz / OmegaV_ : NominalVz / OmegaVred_;
        }
        #endregion F
    }
}
