/*
 * Runs Eurocode 3 style checks for trapezoidal solid sections. The whole area serves as the shear
 * area in both directions, the imperfection factors are fixed, and the cross-section class is
 * always 1. Shear resistances, the torsion utilisation and kzz use formulas of their own rather
 * than the I-profile ones, and they pass gammaM0 explicitly to fyd.
 */
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class EC3_Trapezoid : Ec3Element1DCheck
    {
        protected CroSec_Trapezoid croSec_;
        protected override CroSec_Beam CroSec => croSec_;

        public EC3_Trapezoid(EC3_Beam_CheckerBuilder builder, CroSec_Trapezoid croSec) :
            base(builder, croSec)
        {
            croSec_ = croSec;
            calculateProperties();
        }

        /// <summary>
        /// A solid section has no separate web or flange, so Avy and Avz both take the gross area
        /// A.
        /// </summary>
        protected override void calculateProperties()
        {
            AlphaY = 0.49;
            AlphaZ = 0.49;
            AlphaLt = 0.76;
            Avy = croSec_.A;
            Avz = croSec_.A;
        }

        /// <summary>
        /// Every trapezoid is reported as class 1, so the shear methods follow their plastic branch
        /// whenever this value is passed in.
        /// </summary>
        protected override int GetCsClass(Force1D force1D, EC3_2014_Steel material)
        {
            return 1;
        }

        protected override double GetVZrd(Force1D force1D, int csClass, EC3_2014_Steel material)
        {
            if (croSec_ == null)
                throw new InvalidOperationException("No valid CroSec.");
            double utilT = UtilTorsion(force1D, material);

            switch (csClass)
            {
                case 1:
                case 2:
                    double vrd = Avz * material.fyd(gammaM0) / Math.Sqrt(3);
                    if (utilT < 1)
                        vrd *= Math.Sqrt(1 - utilT);
                    return vrd;

                case 3:
                case 4:
                    // The width at the centroid depth is interpolated linearly between the two
                    // flange widths. Example: uf_width 0.1, lf_width 0.3 and zs/height 0.5 give
                    // teff = 0.2.
                    double teff = croSec_.uf_width + (croSec_.lf_width - croSec_.uf_width) * (croSec_.zs / croSec_._height);
                    return material.fyd(gammaM0) / Math.Sqrt(3) * croSec_.Iyy * teff / croSec_.Sy;

                default:
                    throw new InvalidOperationException("No valid cross-section class.");
            }
        }

        protected override double GetVYrd(Force1D force1D, int csClass, EC3_2014_Steel material)
        {
            if (croSec_ == null)
                throw new InvalidOperationException("No valid CroSec.");
            double utilT = UtilTorsion(force1D, material);

            switch (csClass)
            {
                case 1:
                case 2:
                    double vrd = Avy * material.fyd(gammaM0) / Math.Sqrt(3);
                    if (utilT < 1)
                        vrd *= Math.Sqrt(1 - utilT);
                    return vrd;
                case 3:
                case 4:
                    // The full height is used as the shear width for lateral shear.
                    return material.fyd(gammaM0) / Math.Sqrt(3) * croSec_.Izz * croSec_._height / croSec_.Sz;

                default:
                    throw new InvalidOperationException("No valid cross-section class.");
            }
        }

        protected override double UtilTorsion(Force1D force1D, EC3_2014_Steel material)
        {
            if (material.fyk == 0)
                return double.MaxValue;
            double tauTEd = GetTauTEd(force1D);
            return tauTEd / (material.fyk / (Math.Sqrt(3) * material.gammaM0));
        }

        /// <summary>
        /// Both limits use n = NxMod/NbZrd, and they cross at λ = 1.0, where λ − 0.2 = 0.8.
        /// Example: λ = 0.6 gives Cmz·(1 + 0.4·n).
        /// </summary>
        protected override double Getkzz(Force1D force1D, double Cmz, double NbZrd, double lamZBar, int csClass)
        {
            if (NbZrd == 0)
                return 1;

            double kzz = 1.0;
            double kzzlim1 = Cmz * (1 + (lamZBar - 0.2) * force1D.NxMod / NbZrd);
            double kzzlim2 = Cmz * (1 + 0.8 * force1D.NxMod / NbZrd);
            kzz = Math.Min(kzzlim1, kzzlim2);
            return kzz;
        }
    }
}
