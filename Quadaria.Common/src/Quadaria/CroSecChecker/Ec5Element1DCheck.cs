/*
 * Performs the EN 1995-1-1 timber checks for one element under one load case. Check first builds a
 * single EC5CalcDetailsElement1D holding kmod, design strengths, kc and kcrit. It then runs
 * CheckSection on every force sample from the iterator and keeps the result with the highest util.
 * CheckSection gets stresses and pure cross-section utilizations from CroSecCheck and adds
 * combined axial-bending. When the builder allows buckling it also adds flexural and
 * lateral-torsional buckling, and the largest value becomes the overall util. Derived classes
 * supply CroSec, may override the stress getters and KShape, and call calculateProperties in their
 * constructor, as the box and circle checkers do, so that Kcr and Km are set.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Results;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public abstract class Ec5Element1DCheck : CheckElement1D
    {
        /// <summary>
        /// gammaM, serviceClass and canBuckle read the builder at each access, so they always
        /// follow its current settings.
        /// </summary>
        private readonly EC5_Beam_CheckerBuilder builder_;
        protected EC5_2019_Timber material_;
        protected EC5_2019_Timber material => material_;

        protected double Kcr;
        protected double Km;
        protected double gammaM => builder_.GammaM;
        protected int serviceClass => builder_.ServiceClass;

        /// <summary>
        /// Forces and moments at or below this size count as zero in the moment-dependent checks.
        /// </summary>
        protected static double TOLERANCEFORCE = 0.001;//[kN, kNm]

        protected bool canBuckle => builder_.CanBuckle;

        protected Ec5Element1DCheck(EC5_Beam_CheckerBuilder builder, CroSec croSec) : base(builder)
        {
            builder_ = builder;
            material_ = new EC5_2019_Timber(croSec.material);
        }

        public override UtilizationResults_Item Check(StructureElement1D structureElement, Force1DIterator force1DIterator, bool withDetails)
        {
            // Element details are computed once per call and shared by every section, because they
            // depend only on the element, the load case and the material.
            var details = GetCalcDetailsElement(force1DIterator, structureElement);
            // Aggregate without a seed throws InvalidOperationException if the iterator yields no
            // forces. On ties the earlier item is kept, since only a strictly larger util replaces
            // the current maximum.
            var res = force1DIterator
                .Select(force => CheckSection(force, force1DIterator.LoadCase, details, structureElement.idx, withDetails))
                .Aggregate((max, current) => current.util > max.util ? current : max);

            return res;
        }

        protected virtual void calculateProperties()
        {
            // Kcr scales Fvd down in the shear checks, and Km weights the secondary bending term;
            // overrides change these per shape.
            Kcr = 0.67;
            Km = 1;
        }

        protected EC5CalcDetailsElement1D GetCalcDetailsElement(Force1DIterator force1DIterator, StructureElement1D element)
        {
            // The load duration of the case, together with the service class, selects kmod.
            LoadDuration loadDuration = force1DIterator.LoadCase.Properties.LoadDuration;

            var calcDetailsElement = new EC5CalcDetailsElement1D()
            {
                ServiceClass = serviceClass,
                LoadDuration = loadDuration,
                Kmod = Kmod(serviceClass, loadDuration),
                GammaM = gammaM,
                lkY = element.LkY,
                lkZ = element.LkZ,
                lkLT = element.LkLT,
            };

            // All four design strengths depend on kmod and gammaM, so they are set after the
            // initializer has filled both.
            calcDetailsElement.Fmd = material.fmd(calcDetailsElement.Kmod, calcDetailsElement.GammaM);
            calcDetailsElement.Ft0d = material.ft0d(calcDetailsElement.Kmod, calcDetailsElement.GammaM);
            calcDetailsElement.Fc0d = material.fc0d(calcDetailsElement.Kmod, calcDetailsElement.GammaM);
            calcDetailsElement.Fvd = material.fvd(calcDetailsElement.Kmod, calcDetailsElement.GammaM);
            // This is an exact, case-sensitive family match: only "GlulamTimber" gets 0.1, and
            // every other family gets 0.2.
            calcDetailsElement.BetaC = material_.family == ("GlulamTimber") ? 0.1 : 0.2;
            calcDetailsElement.Kcy = GetKc(element.LkY, CroSec.iy, calcDetailsElement.BetaC);//buchling along local y-axis, so use lk_y and iy
            calcDetailsElement.Kcz = GetKc(element.LkZ, CroSec.iz, calcDetailsElement.BetaC);//buchling along local z-axis, so use lk_z and iz
            // Uses the lateral-torsional buckling length; GetKcrit returns 1 when that length or
            // the section data is not positive.
            calcDetailsElement.Kcrit = GetKcrit(element.LkLT);


            return calcDetailsElement;
        }

        protected virtual UtilizationResults_Item CheckSection(Force1D force1D, LoadCase loadCase, EC5CalcDetailsElement1D calcDetails, int elemInd, bool withDetails)
        {
            //Cross section checks (should be element checks)
            EC5CalcDetailsElement1DSection s = CroSecCheck(force1D, calcDetails, elemInd, withDetails);

            //combined axial and bending via uls..
            s.UtilAxialBending = GetUtilAxialBending(force1D, s);

            // When buckling is off, the three stability utilizations stay 0 and do not affect the
            // maxima below.
            if (canBuckle)
            {
                //buckling
                s.UtilBuckling = GetUtilBuckling(force1D, s);
                (double phiLTMax, double phiLTNM) = GetUtilLateralTorsional(force1D, s);
                s.UtilLateralTorsionalM = phiLTMax;
                s.UtilLateralTorsionalNM = phiLTNM;
            }

            //result (combining cross-section and element checks)
            var res = new UtilizationResults_Item(elemInd, withDetails, loadCase)
            {
                util_N = s.UtilAxial,
                util_My = Math.Max(force1D.MyAbs > TOLERANCEFORCE ? s.SigMyd / s.Fmd : 0, s.UtilLateralTorsionalM),
                util_Mz = force1D.MzAbs > TOLERANCEFORCE ? s.SigMzd / s.Fmd : 0,
                util_Vy = s.UtilShearY,
                util_Vz = s.UtilShearZ,
                util_Mt = s.UtilTorsion,
            };
            // The overall utilization is the largest of the seven measures. For example, axial
            // 0.4, bending 0.7 and axial-bending 0.9 give 0.9 when the other four are smaller.
            res.util = new[] { s.UtilAxial,
                s.UtilBending,
                s.UtilTorsion,
                Math.Max(s.UtilShearY, s.UtilShearZ),
                s.UtilAxialBending,
                s.UtilBuckling,
                Math.Max(s.UtilLateralTorsionalM, s.UtilLateralTorsionalNM)}.Max();

            // Stresses for display come from the cross-section itself, not from the EC5 stress
            // getters.
            res.SetStresses(CroSec.Stresses(force1D.N, force1D.M));

            if (withDetails)
                res.details = s.GetDetailsAsString(elemInd);

            return res;
        }

        protected EC5CalcDetailsElement1DSection CroSecCheck(Force1D force1D, EC5CalcDetailsElement1D calcDetails, int elemInd, bool withDetails)
        {
            //EC5 1995-1-1 cross-section checks

            //element details contains with Fmd, Fvd and Fc0d - only determined once per element
            var s = new EC5CalcDetailsElement1DSection(calcDetails);

            //EN 1995-1-1 standard checks
            s.SigT0d = GetSigT0d(force1D);
            s.SigC0d = GetSigC0d(force1D);
            s.SigMydzTuple = GetSigMyd(force1D);
            s.SigMzdyTuple = GetSigMzd(force1D);

            s.TauYd = GetTauYd(force1D);
            s.TauZd = GetTauZd(force1D);
            s.TauTord = GetTauTord(force1D);

            //pure cross checks
            s.UtilAxial = force1D.Nx >= 0 ? s.SigT0d / s.Ft0d : s.SigC0d / s.Fc0d;
            s.UtilBending = GetUtilBending(s);
            // The design shear strength is reduced by Kcr: with Kcr 0.67, tau 1.0 and Fvd 2.0, the
            // utilization is 1.0 / 1.34 ≈ 0.75.
            s.UtilShearY = (s.TauYd) / (Kcr * s.Fvd);
            s.UtilShearZ = (s.TauZd) / (Kcr * s.Fvd);
            s.UtilTorsion = GetUtilTorsion(s);


            return s;
        }

        /// <summary>
        /// Size factor for bending. For coniferoustimber and hardwood below h 150 it is
        /// (150/h)^0.2, capped at 1.3. For glulamtimber below h 600 it is (600/h)^0.1, capped at
        /// 1.1. Other families keep 1. With h = 100 the solid families get 1.5^0.2 ≈ 1.08. The
        /// family name is matched case-insensitively.
        /// </summary>
        public static double Kh_Bending(string materialFamily, double h)
        {
            double kh = 1;
            switch (materialFamily.ToLower())
            {
                case "coniferoustimber":
                    if (h < 150)
                        kh = Math.Min(Math.Pow(150 / h, 0.2), 1.3);
                    break;

                case "hardwood":
                    if (h < 150)
                        kh = Math.Min(Math.Pow(150 / h, 0.2), 1.3);
                    break;

                case "glulamtimber":
                    if (h < 600)
                        kh = Math.Min(Math.Pow(600 / h, 0.1), 1.1);
                    break;
            }

            return kh;
        }

        /// <summary>
        /// Applies the bending size factor to the larger of b and h for the three known families;
        /// other families keep 1.
        /// </summary>
        public static double Kh_Tension(string materialFamily, double b, double h)
        {
            double kh = 1;
            switch (materialFamily.ToLower())
            {
                case "coniferoustimber":
                    kh = Kh_Bending(materialFamily, Math.Max(b, h));
                    break;

                case "hardwood":
                    kh = Kh_Bending(materialFamily, Math.Max(b, h));
                    break;

                case "glulamtimber":
                    kh = Kh_Bending(materialFamily, Math.Max(b, h));
                    break;
            }

            return kh;
        }

        /// <summary>
        /// Only a positive axial force with a positive area gives a tension stress; every other
        /// case gives 0.
        /// </summary>
        protected virtual double GetSigT0d(Force1D force1D)
        {
            if (CroSec.A > 0 && force1D.Nx > 0)
                return force1D.Nx / CroSec.A;

            return 0;
        }

        protected virtual double GetSigC0d(Force1D force1D)
        {
            // Uses NxMod rather than Nx and does not test the sign, so callers decide when this
            // compressive stress applies.
            if (CroSec.A > 0)
                return force1D.NxMod / CroSec.A;

            return 0;
        }

        protected virtual (double, double) GetSigMyd(Force1D force1D)
        {
            // Returns the signed stresses at the positive and negative z fibres. Both section
            // moduli must be non-zero, otherwise the result is (0, 0).
            if (Math.Abs(CroSec.Wely_z_pos) > 0 && Math.Abs(CroSec.Wely_z_neg) > 0)
                return (force1D.My / CroSec.Wely_z_pos, force1D.My / CroSec.Wely_z_neg);

            return (0, 0);
        }

        protected virtual (double, double) GetSigMzd(Force1D force1D)
        {
            if (Math.Abs(CroSec.Welz_y_pos) > 0 && Math.Abs(CroSec.Welz_y_neg) > 0)
                return (force1D.Mz / CroSec.Welz_y_pos, force1D.Mz / CroSec.Welz_y_neg);

            return (0, 0);
        }

        protected virtual double GetTauYd(Force1D force1D)
        {
            // The default shear stress is 1.5·V/A, the peak value for a rectangular section; box
            // sections override it.
            if (CroSec.A > 0)
                return 1.5 * force1D.VyAbs / CroSec.A;

            return 0;
        }

        protected virtual double GetTauZd(Force1D force1D)
        {
            if (CroSec.A > 0)
                return 1.5 * force1D.VzAbs / CroSec.A;

            return 0;
        }

        protected virtual double GetTauTord(Force1D force1D)
        {
            // Torsion moment magnitude over Wt; a non-positive Wt yields 0.
            if (CroSec.Wt > 0)
                return force1D.MxAbs / CroSec.Wt;

            return 0;
        }

        protected double GetUtilBending(EC5CalcDetailsElement1DSection s)
        {
            // A zero or negative bending strength turns the check off and returns 0, so it never
            // divides by that strength.
            if (s.Fmd <= 0)
                return 0;

            var utilityMyd = s.SigMyd / s.Fmd;//SigmaY
            var utilityMzd = s.SigMzd / s.Fmd;//SigmaZ

            //final check Lecture MA304
            var util0 = utilityMyd + Km * utilityMzd;
            var util1 = Km * utilityMyd + utilityMzd;

            return Math.Max(util0, util1);
        }

        protected double GetUtilTorsion(EC5CalcDetailsElement1DSection s)
        {
            if (s.Fvd <= 0)
                return 0;

            // Shear utilizations are squared and added to the torsion term. With a torsion term of
            // 0.3, UtilShearY 0.4 and UtilShearZ 0.2, the result is 0.3 + 0.16 + 0.04 = 0.5.
            double w = Math.Pow(s.UtilShearY, 2) + Math.Pow(s.UtilShearZ, 2);

            return s.TauTord / (KShape * s.Fvd) + w;
        }

        protected double GetUtilAxialBending(Force1D force1D, EC5CalcDetailsElement1DSection s)
        {
            //lecture RIBS MA274 Folie 22 (page 7 below)
            //https://www.uio.no/studier/emner/matnat/math/MEK4310/v19/undervisningsmateriale/master-lecture_2019-ch6.pdf

            if (s.Fmd <= 0)
                return 0;

            double utilityMyd = s.SigMyd / s.Fmd;
            double utilityMzd = s.SigMzd / s.Fmd;

            // Tension adds its ratio linearly and compression adds its ratio squared, so a
            // compression ratio of 0.5 contributes 0.25.
            if (force1D.Nx >= 0)
            {
                var utilityAxial = s.Ft0d > 0 ? (s.SigT0d / s.Ft0d) : 0;
                var util0 = utilityAxial + utilityMyd + Km * utilityMzd;
                var util1 = utilityAxial + Km * utilityMyd + utilityMzd;
                return Math.Max(util0, util1);
            }
            else
            {
                var utilityAxial = s.Fc0d > 0 ? Math.Pow(s.SigC0d / s.Fc0d, 2) : 0;
                var util0 = utilityAxial + utilityMyd + Km * utilityMzd;
                var util1 = utilityAxial + Km * utilityMyd + utilityMzd;
                return Math.Max(util0, util1);
            }
        }

        protected double GetUtilBuckling(Force1D force1D, EC5CalcDetailsElement1DSection s)
        {
            // check experimental for now

            if (force1D.Nx >= 0)
                return 0;
            if (s.Fmd <= 0 || s.Fc0d <= 0)
                return 0;

            //Zweiachsige Biegung und Drucknormalkraft
            var utilityC0d = s.SigC0d / s.Fc0d;
            // Takes the smaller signed fibre stress and then its magnitude. For (-3, 5) this uses
            // 3, while SigMyd reports 5.
            var minSigMyd = Math.Min(s.SigMydzTuple.Item1, s.SigMydzTuple.Item2);
            var minSigMzd = Math.Min(s.SigMzdyTuple.Item1, s.SigMzdyTuple.Item2);
            var utilityMyd = Math.Abs(minSigMyd) / s.Fmd;
            var utilityMzd = Math.Abs(minSigMzd) / s.Fmd;
            // The compression ratio is divided by kc for each axis, and a non-positive kc drops
            // that term. For example, ratio 0.4 with Kcy 0.8, y bending 0.3, z bending 0.1 and Km
            // 1 gives 0.5 + 0.3 + 0.1 = 0.9.
            var util0 = (s.Kcy > 0 ? utilityC0d / s.Kcy : 0) + utilityMyd + Km * utilityMzd;
            var util1 = (s.Kcz > 0 ? utilityC0d / s.Kcz : 0) + Km * utilityMyd + utilityMzd;
            return Math.Max(util0, util1);
        }

        protected (double, double) GetUtilLateralTorsional(Force1D force1D, EC5CalcDetailsElement1DSection s)
        {
            // An invalid strength or kcrit gives (0, 0), and so does a negligible My in the next
            // test.
            if (s.Fmd <= 0 || s.Kcrit <= 0)
                return (0, 0);

            if (force1D.MyAbs <= TOLERANCEFORCE) // LT buckling occurs only if we have a major-axis bending moment (My)
                return (0, 0);

            var minSigMyd = Math.Min(s.SigMydzTuple.Item1, s.SigMydzTuple.Item2);
            // The bending ratio is taken against the strength reduced by kcrit: stress 6 with Fmd
            // 20 and Kcrit 0.5 gives 0.6.
            var utilityMyd = Math.Abs(minSigMyd) / (s.Kcrit * s.Fmd);

            var util0 = utilityMyd;
            var util = util0;

            // MyEd = Moment about the major(e.g.y) axis
            if (force1D.Nx < 0 && s.Fc0d > 0 && s.Kcz > 0)
            {
                var util1 = Math.Pow(utilityMyd, 2) + (s.SigC0d / (s.Kcz * s.Fc0d));

                util = util1;
            }

            // Excerpt from EC 5
            // The additional check is for glued-laminated timber with rectangular cross-sections only.
            // However, it can be applied for rectangular hollow cross sections
            // It is also quite conservative, because the condition is checked for the maximum factors/stresses,
            // not for the actual location in the profile that is checked against buckling.
            return (util0, util);
        }
        
        protected double GetKc(double lk, double i, double betaC)
        {
            if (i <= 0 || material.E0_005 <= 0)
                return 1;

            // Relative slenderness λ = lk / (i·π) · √(fc0k / E0_005).
            var lambdaRelY = lk / i / Math.PI * Math.Sqrt(material.fc0k / material.E0_005);

            var ky = 0.5 * (1 + betaC * (lambdaRelY - 0.3) + lambdaRelY * lambdaRelY);
            var under = ky * ky - lambdaRelY * lambdaRelY;
            if (under < 0)
                return 1;

            // For λ = 1.0 and betaC 0.2: k = 0.5·(1 + 0.14 + 1) = 1.07, k² − λ² ≈ 0.145, and kc =
            // 1 / (1.07 + 0.381) ≈ 0.69. The result is capped at 1, and 1 is also returned for
            // invalid input or a negative radicand.
            var res = 1 / (ky + Math.Sqrt(under));

            return Math.Min(res, 1);
        }

        protected double GetKcrit(double lef)
        {
            // EN 1995-1-1 cl. 6.3.2 (7.5)
            var heightSec = CroSec.getHeight();
            // A non-positive length, height, stiffness or strength means no reduction, so the
            // result is 1.
            if (lef <= 0 || heightSec <= 0 || material.E0_005 <= 0 || material.Fmk <= 0)
                return 1;

            double sigmCrit = GetSigmaMCrit(lef);
            if (sigmCrit <= 0)
                return 1;

            // The result is piecewise over the relative bending slenderness λ. Up to 0.75 it is 1,
            // up to 1.4 it is 1.56 − 0.75·λ (λ = 1.0 gives 0.81), and above that it is 1/λ².
            var lamRelm = Math.Sqrt(material.Fmk / sigmCrit);

            if (lamRelm <= 0.75)
                return 1;

            if (lamRelm <= 1.4)
                return 1.56 - 0.75 * lamRelm;

            return 1 / (lamRelm * lamRelm);
        }

        protected virtual double GetSigmaMCrit(double lef)
        {
            // Returns 0 for invalid input, and GetKcrit turns that into a kcrit of 1.
            if (lef <= 0 || CroSec.Wely_z_pos <= 0 || material.E0_005 <= 0)
                return 0;

            return (Math.PI * Math.Sqrt(material.E0_005 * CroSec.Izz * material.G0_005 * CroSec.Ipp)) / (CroSec.Wely_z_pos * lef);
        }

        protected virtual double KShape
        {
            get
            {
                // Factor on the torsional shear strength, min(1 + 0.05·h/b, 1.3): height 400 and
                // width 100 give 1.2, and a non-positive width gives 1.
                var maxWidth = CroSec.maxWidth();
                var height = CroSec.getHeight();
                if (maxWidth <= 0)
                    return 1;

                return Math.Min(1 + 0.05 * height / maxWidth, 1.3);
            }
        }

        protected static double Kmod(int serviceClass, LoadDuration loadDuration)
        {
            // EC5-1-1 2.3.1.3 Table 2.4
            var kMods = new[]
            {
                new []{ 0.6, 0.7, 0.8, 0.9, 1.1},
                new []{ 0.6, 0.7, 0.8, 0.9, 1.1},
                new []{ 0.5, 0.55, 0.65, 0.7, 0.9}
            };

            // The service class is clamped to 1..3 before indexing, so 0 acts as 1 and 5 acts as
            // 3. Rows are service classes, and columns run from permanent to instantaneous
            // duration.
            int serviceClassIndex = Math.Min(Math.Max(serviceClass, 1), 3) - 1;
            int loadDurationIndex;
            switch (loadDuration)
            {
                case LoadDuration.Permanent:
                    loadDurationIndex = 0;
                    break;

                case LoadDuration.Long:
                    loadDurationIndex = 1;
                    break;

                case LoadDuration.Medium:
                    loadDurationIndex = 2;
                    break;

                case LoadDuration.Short:
                    loadDurationIndex = 3;
                    break;

                case LoadDuration.Instantaneous:
                    loadDurationIndex = 4;
                    break;

                // An unlisted duration uses the permanent column, which holds the lowest kmod of
                // each row.
                default:
                    loadDurationIndex = 0;
                    break;
            }

            // Example: service class 3 with Medium duration reads row index 2 and column index 2,
            // giving 0.65.
            return kMods[serviceClassIndex][loadDurationIndex];
        }
    }
}
