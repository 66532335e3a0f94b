using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class EC3_IProfile : Ec3Element1DCheck
    {
        protected CroSec_I aiw;
        protected override CroSec_Beam CroSec => aiw;

        public EC3_IProfile(EC3_Beam_CheckerBuilder builder, CroSec_I croSec) :
            base(builder, croSec)
        {
            aiw = croSec;
            // Runs after aiw is assigned because calculateProperties reads every dimension through
            // it.
            calculateProperties();
        }

        /// <summary>
        /// A flange counts only when its area is above zero, so a missing flange neither shortens
        /// the web height hw nor adds to Avy. The production type is settled before Avz and the
        /// alpha factors are chosen, since each of them branches on it.
        /// </summary>
        protected override void calculateProperties()
        {
            double A1 = aiw.lf_thick * aiw.lf_width;
            double A2 = aiw.uf_thick * aiw.uf_width;
            bool hasLower = A1 > 0;
            bool hasUpper = A2 > 0;
            double hw = aiw._height;
            if (hasLower) hw -= aiw.lf_thick;
            if (hasUpper) hw -= aiw.uf_thick;
            double Aw_sym = hw * aiw.w_thick;

            Avy = A1 + A2;
            // Unless the user fixed the production type, a fillet radius above zero marks the
            // section as rolled and none marks it welded.
            if (!aiw.productUserDefined)
            {
                if (aiw.fillet_r > 0)
                    CroSec.product = CroSec_Beam.Production.rolled;
                else
                    CroSec.product = CroSec_Beam.Production.welded;
            }
            // Rolled sections take the gross area minus both flanges, plus a strip of width
            // 2·fillet_r + w_thick and depth equal to the mean flange thickness; welded sections
            // use only the clear web hw·w_thick.
            if (CroSec.product == CroSec_Beam.Production.rolled)
                Avz = aiw.A - A1 - A2 + (2 * aiw.fillet_r + aiw.w_thick) * 0.5 * (aiw.uf_thick + aiw.lf_thick);
            else
                Avz = Aw_sym;

            double lLT_0_rolled = 0.21;
            double lLT_0_welded = 0.34;

            if (CroSec.product == CroSec_Beam.Production.rolled)
            {
                lLT_0_rolled = 0.21;
                lLT_0_welded = 0.34;
            }
            else
            {
                lLT_0_rolled = 0.49;
                lLT_0_welded = 0.76;
            }

            // hP is the distance between flange mid-planes, and b is the narrower flange. Example
            // for a rolled section: hP = 0.3 and b = 0.2 give 1.5 ≤ 2, so AlphaLt = 0.21. A b of 0
            // skips the division and takes the second value.
            double hP = aiw._height - 0.5 * (aiw.lf_thick + aiw.uf_thick);
            double b = Math.Min(aiw.uf_width, aiw.lf_width);
            if (b != 0 && hP / b <= 2)
                AlphaLt = lLT_0_rolled;
            else
                AlphaLt = lLT_0_welded;

            // The floor on bmax keeps the height-to-width ratio finite when both flange widths are
            // zero.
            double bmax = Math.Max(Math.Max(aiw.uf_width, aiw.lf_width), 0.00001);
            double tfmax = Math.Max(aiw.uf_thick, aiw.lf_thick);

            // Rolled sections branch first on the ratio of height to the wider flange and then on
            // the thicker flange. Example: height 0.5, bmax 0.2 gives 2.5 > 1.2, and tfmax 0.02 ≤
            // 0.04 then gives AlphaY 0.21 and AlphaZ 0.34. Welded sections branch only on tfmax.
            if (aiw.product == CroSec_Beam.Production.rolled)
            {
                if (aiw._height / bmax > 1.2)
                {
                    if (tfmax <= 0.04)
                    {
                        AlphaY = 0.21;
                        AlphaZ = 0.34;
                    }
                    else
                    {
                        AlphaY = 0.34;
                        AlphaZ = 0.49;
                    }
                }
                else
                {
                    if (tfmax <= 0.1)
                    {
                        AlphaY = 0.34;
                        AlphaZ = 0.49;
                    }
                    else
                    {
                        AlphaY = 0.76;
                        AlphaZ = 0.76;
                    }
                }
            }
            else
            {
                if (tfmax <= 0.04)
                {
                    AlphaY = 0.34;
                    AlphaZ = 0.49;
                }
                else
                {
                    AlphaY = 0.49;
                    AlphaZ = 0.76;
                }
            }
        }

        /// <summary>
        /// Both moments are computed only when the flanges share a thickness or a width; otherwise
        /// the pair returned is (0, 0). McrPos uses deltaZi from (If − Ii)/(If + Ii). McrNeg swaps
        /// the flanges, which flips the sign of that ratio, and positive ratios are scaled by 0.8.
        /// Example: If = 3·Ii gives a ratio of 0.5, so deltaZi = 0.2·hp. The swapped ratio of −0.5
        /// gives deltaZs = −0.25·hp.
        /// </summary>
        protected override (double McrPos, double McrNeg) GetMcr(EC3_2014_Steel material, double lkz, double lkLT)
        {
            double mcr = 0;
            double mcrSoft = 0;
            if (aiw.lf_thick - aiw.uf_thick == 0 || aiw.lf_width - aiw.uf_width == 0)
            {
                double C1 = 1.00;
                double C2 = 1.6;
                double C3 = 1.0;
                double hp = aiw._height - 0.5 * (aiw.uf_thick + aiw.lf_thick);
                double If = aiw.uf_thick * Math.Pow(aiw.uf_width, 3) / 12;
                double Ii = aiw.lf_thick * Math.Pow(aiw.lf_width, 3) / 12;
                double Order = (If - Ii) / (If + Ii);
                double deltaZi = 0;

                if (Order >= 0)
                    deltaZi = 0.8 * Order * 0.5 * hp;
                else
                    deltaZi = Order * 0.5 * hp;

                mcr = C1 * Math.PI * Math.PI * material.Es * aiw.Izz / (lkz * lkz) * (
                        Math.Sqrt((Math.Pow(lkz / lkLT, 2) * aiw.Cw / aiw.Izz)
                        + (Math.Pow(lkz, 2) * material.G12() * aiw.Ipp / (Math.PI * Math.PI * material.Es * aiw.Izz))
                        + Math.Pow(C2 * aiw.zg - C3 * deltaZi, 2)) - (C2 * aiw.zg - C3 * deltaZi));

                double deltaZs = 0;
                Order = (Ii - If) / (If + Ii);

                if (Order >= 0)
                    deltaZs = 0.8 * Order * 0.5 * hp;
                else
                    deltaZs = Order * 0.5 * hp;
                mcrSoft = C1 * Math.PI * Math.PI * material.Es * aiw.Izz / (lkz * lkz) * (
                        Math.Sqrt((Math.Pow(lkz / lkLT, 2) * aiw.Cw / aiw.Izz)
                        + (Math.Pow(lkz, 2) * material.G12() * aiw.Ipp / (Math.PI * Math.PI * material.Es * aiw.Izz))
                        + (Math.Pow(C2 * aiw.zg - C3 * deltaZs, 2))) - (C2 * aiw.zg - C3 * deltaZs));
            }
            return (mcr, mcrSoft);
        }

        /// <summary>
        /// Same as GetMcr except that the G12·Ipp term is left out of the square root. Only the Cw
        /// term and the load-height term remain, so both moments come out lower than GetMcr's for
        /// the same inputs.
        /// </summary>
        protected override (double McrPos, double McrNeg) GetMcrTorsionalSoft(EC3_2014_Steel material, double lkz, double lkLT)
        {
            double mcr = 0;
            double mcrSoft = 0;
            if (aiw.lf_thick - aiw.uf_thick == 0 || aiw.lf_width - aiw.uf_width == 0)
            {
                double C1 = 1.00;
                double C2 = 1.6;
                double C3 = 1.0;
                double hp = aiw._height - 0.5 * (aiw.uf_thick + aiw.lf_thick);
                double If = aiw.uf_thick * Math.Pow(aiw.uf_width, 3) / 12;
                double Ii = aiw.lf_thick * Math.Pow(aiw.lf_width, 3) / 12;
                double Order = (If - Ii) / (If + Ii);
                double deltaZi = 0;

                if (Order >= 0)
                    deltaZi = 0.8 * Order * 0.5 * hp;
                else
                    deltaZi = Order * 0.5 * hp;

                mcr = C1 * Math.PI * Math.PI * material.Es * aiw.Izz / (lkz * lkz) * (
                        Math.Sqrt((Math.Pow(lkz / lkLT, 2) * aiw.Cw / aiw.Izz)
                        + Math.Pow(C2 * aiw.zg - C3 * deltaZi, 2)) - (C2 * aiw.zg - C3 * deltaZi));
                double deltaZs = 0;
                Order = (Ii - If) / (If + Ii);

                if (Order >= 0)
                    deltaZs = 0.8 * Order * 0.5 * hp;
                else
                    deltaZs = Order * 0.5 * hp;

                mcrSoft = C1 * Math.PI * Math.PI * material.Es * aiw.Izz / (lkz * lkz) * (
                        Math.Sqrt((Math.Pow(lkz / lkLT, 2) * aiw.Cw / aiw.Izz)
                        + Math.Pow(C2 * aiw.zg - C3 * deltaZs, 2)) - (C2 * aiw.zg - C3 * deltaZs));
            }
            return (mcr, mcrSoft);
        }

        /// <summary>
        /// Each element is classed from the normal stresses at its two ends, using Nx/A plus the
        /// bending terms. The two web lever arms sum to the clear web depth between the fillets:
        /// (zs − uf_thick − fillet_r) + (height − lf_thick − fillet_r − zs). The flange stresses
        /// add |Mz| at the flange tip and at the web root. An element of zero thickness stays at
        /// class 0, so the maximum ignores it.
        /// </summary>
        protected override int GetCsClass(Force1D force1D, EC3_2014_Steel material)
        {
            double Nx = force1D.Nx;
            double My = force1D.My;
            double Mz = force1D.Mz;
            double SigmaShearZx = Nx / aiw.A + My / aiw.Iyy * (aiw.zs - aiw.uf_thick - aiw.fillet_r);
            double SigmaShearZxs = Nx / aiw.A - My / aiw.Iyy * (aiw._height - aiw.lf_thick - aiw.fillet_r - aiw.zs);

            int CsClassWeb = 0;
            if (aiw.w_thick > 0)
            {
                double csOutstelement = (aiw._height - (2 * aiw.fillet_r + aiw.uf_thick + aiw.lf_thick)) / aiw.w_thick;
                CsClassWeb = CroSecClassDoubleSupport(SigmaShearZx, SigmaShearZxs, csOutstelement, material);
            }

            SigmaShearZx = Nx / aiw.A + My / aiw.Iyy * (aiw.zs - 0.5 * aiw.uf_thick) + Math.Abs(Mz) / aiw.Izz * (0.5 * aiw.uf_width);
            SigmaShearZxs = Nx / aiw.A + My / aiw.Iyy * (aiw.zs - 0.5 * aiw.uf_thick) + Math.Abs(Mz) / aiw.Izz * (0.5 * aiw.w_thick + aiw.fillet_r);
            int CsClassUpperSide = 0;
            if (aiw.uf_thick > 0)
            {
                double csOutstelementUpperSide = (0.5 * aiw.uf_width - 0.5 * aiw.w_thick - aiw.fillet_r) / aiw.uf_thick;
                CsClassUpperSide = CroSecClassSingleSupport(SigmaShearZx, SigmaShearZxs, csOutstelementUpperSide, material);
            }

            SigmaShearZx = Nx / aiw.A - My / aiw.Iyy * (aiw._height - aiw.zs - 0.5 * aiw.lf_thick) + Math.Abs(Mz) / aiw.Izz * (0.5 * aiw.lf_width);
            SigmaShearZxs = Nx / aiw.A - My / aiw.Iyy * (aiw._height - aiw.zs - 0.5 * aiw.lf_thick) + Math.Abs(Mz) / aiw.Izz * (0.5 * aiw.w_thick + aiw.fillet_r);
            int CsClassLowerSide = 0;
            if (aiw.lf_thick > 0)
            {
                double csOutstelementLowerSide = (0.5 * aiw.lf_width - 0.5 * aiw.w_thick - aiw.fillet_r) / aiw.lf_thick;
                CsClassLowerSide = CroSecClassSingleSupport(SigmaShearZx, SigmaShearZxs, csOutstelementLowerSide, material);
            }
            return Math.Max(CsClassWeb, Math.Max(CsClassLowerSide, CsClassUpperSide));
        }

        protected override double GetVZrd(Force1D force1D, int csClass, EC3_2014_Steel material)
        {
            if (aiw == null)
                throw new InvalidOperationException("No valid CroSec class.");
            double utilT = UtilTorsion(force1D, material);

            // For classes 1 and 2 the plastic resistance is Avz·fyd/√3, scaled by √(1 − utilT)
            // only while utilT < 1. Example: Avz 2000, fyd 235 and utilT 0.36 give 271 362 × 0.8 ≈
            // 217 090. Classes 3 and 4 use the clear web area between the flanges.
            double VZrd = 0;
            switch (csClass)
            {
                case 1:
                case 2:
                    VZrd = Avz * material.fyd() / Math.Sqrt(3);
                    if (utilT < 1)
                        VZrd = Math.Sqrt(1 - utilT) * VZrd;
                    break;
                case 3:
                case 4:
                    VZrd = aiw.w_thick * (aiw._height - aiw.uf_thick - aiw.lf_thick) * material.fyd() / Math.Sqrt(3);
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return VZrd;
        }

        protected override double GetVYrd(Force1D force1D, int csClass, EC3_2014_Steel material)
        {
            if (aiw == null)
                throw new InvalidOperationException("No valid CroSec class.");
            double utilT = UtilTorsion(force1D, material);

            double VYrd = 0;
            switch (csClass)
            {
                case 1:
                case 2:
                    VYrd = Avy * material.fyd() / Math.Sqrt(3);
                    if (utilT < 1)
                        VYrd = Math.Sqrt(1 - utilT) * VYrd;
                    break;
                case 3:
                case 4:
                    // Inverts τ = V·Sz/(Izz·t) from GetTauVyEd at τ = fyd/√3, taking the summed
                    // flange thicknesses as the shear width.
                    VYrd = material.fyd() / Math.Sqrt(3) * aiw.Izz * (aiw.uf_thick + aiw.lf_thick) / aiw.Sz;
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return VYrd;
        }

        protected double GetTauVzEd(Force1D force1D)
        {
            return force1D.VzAbs * aiw.Sy / (aiw.Iyy * aiw.w_thick);
        }

        protected double GetTauVyEd(Force1D force1D, CroSec_Beam croSec)
        {
            return force1D.VyAbs * aiw.Sz / (aiw.Izz * (aiw.uf_thick + aiw.lf_thick));
        }

        /// <summary>
        /// Divides the torsional shear stress by 1.25·fyk/(√3·γM0). A zero fyk gives
        /// double.MaxValue, which fails every utilT &lt; 1 test, so the shear resistances then stay
        /// unreduced.
        /// </summary>
        protected override double UtilTorsion(Force1D force1D, EC3_2014_Steel material)
        {
            double tauTEd = GetTauTEd(force1D);
            double utilT = 0;
            if (material.fyk == 0)
                utilT = double.MaxValue;
            else
                utilT = tauTEd / (1.25 * (material.fyk / Math.Sqrt(3)) / material.gammaM0);
            return utilT;
        }

        /// <summary>
        /// Unlike the reduction inside GetVZrd and GetVYrd, this returns 0 once utilT reaches 1.
        /// </summary>
        protected double GetVplTrd(Force1D force1D, double Vrd, EC3_2014_Steel material)
        {
            double utilT = UtilTorsion(force1D, material);
            double vplTrd = 0;
            if (utilT < 1)
                vplTrd = Math.Sqrt(1 - utilT) * Vrd;
            return vplTrd;
        }

        /// <summary>
        /// The axial ratio n = NxMod/NbZrd is used throughout, and a zero NbZrd gives kzz = 1. For
        /// classes 1 and 2 the first limit (2λ − 0.6) governs below λ = 1.0, where it equals 1.4.
        /// Example: λ = 0.5 gives Cmz·(1 + 0.4·n). For classes 3 and 4 the two limits also cross at
        /// λ = 1.0.
        /// </summary>
        protected override double Getkzz(Force1D force1D, double Cmz, double NbZrd, double lamZBar, int csClass)
        {
            double kzz = 1.0;
            if (NbZrd == 0)
                return kzz;

            if (CroSec == null)
                throw new InvalidOperationException("CroSec is not initialized in the derived class.");
            switch (csClass)
            {
                case 1:
                case 2:
                    double kzzlim1 = Cmz * (1 + (2 * lamZBar - 0.6) * force1D.NxMod / NbZrd);
                    double kzzlim2 = Cmz * (1 + 1.4 * force1D.NxMod / NbZrd);
                    kzz = Math.Min(kzzlim1, kzzlim2);
                    break;

                case 3:
                case 4:
                    if (NbZrd == 0)
                        return 1;
                    double kzzlim3 = Cmz * (1 + 0.6 * lamZBar * force1D.NxMod / NbZrd);
                    double kzzlim4 = Cmz * (1 + 0.6 * force1D.NxMod / NbZrd);
                    kzz = Math.Min(kzzlim3, kzzlim4);
                    break;

                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return kzz;
        }
    }
}
