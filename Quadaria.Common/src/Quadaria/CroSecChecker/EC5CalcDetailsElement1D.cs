/*
 * Holds the EN 1995-1-1 values that are fixed for one element and load case: kmod, gammaM,
 * buckling lengths, design strengths and buckling factors. A second class holds the stresses and
 * utilizations of one section and reads those shared values through a wrapped instance.
 * Ec5Element1DCheck fills one EC5CalcDetailsElement1D per Check call and builds a new section
 * object from it for each force sample, so all sections of that call see the same strengths. Both
 * classes can flatten themselves into a semicolon-separated detail string.
 */
using Quadaria.Loads;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace Quadaria.CroSecChecker
{
    /// <summary>
    /// Element details, computed once per element (pot. depending on load case)
    /// </summary>
    public class EC5CalcDetailsElement1D
    {
        public int ServiceClass { get; set; }
        public LoadDuration LoadDuration { get; set; }
        /// <summary>
        /// Taken from the EC5 table by service class and load duration; the design strengths below
        /// are derived from it together with GammaM.
        /// </summary>
        public double Kmod { get; set; }
        public double GammaM { get; set; }
        public double lkY { get; set; }
        public double lkZ { get; set; }
        public double lkLT { get; set; }
        public double Fmd { get; set; }
        public double Ft0d { get; set; }
        public double Fc0d { get; set; }
        public double Fvd { get; set; }

        public double Kcy { get; set; }
        public double Kcz { get; set; }
        public double Kcrit { get; set; }
        public double BetaC { get; set; }

        /// <summary>
        /// Lengths go through the m conversion and strengths through the MPa conversion, each shown
        /// with up to two decimals, while factors keep up to three. elemIndex is only printed.
        /// </summary>
        public string GetElementDetailsAsString(int elemIndex)
        {
            var conv = UnitsConversionFactory.Conv();
            var m = conv.m();
            var MPa = conv.kN_cm2();

            var details = new List<string>
            {
                $"EN 1995-1-1",
                $"elem:{elemIndex}",
                $"SC:{ServiceClass}",
                $"loadDuration:{LoadDuration}",
                $"kmod:{$"{Kmod:0.###}"}",
                $"gammaM:{$"{GammaM:0.##}"}",
                $"lk_y:{$"{m.toUnit(lkY):0.##}"}"+m.unitB,
                $"lk_z:{$"{m.toUnit(lkZ):0.##}"}"+m.unitB,
                $"lk_LT:{$"{m.toUnit(lkLT):0.##}"}"+m.unitB,
                $"fm_d:{$"{MPa.toUnit(Fmd):0.##}"}"+MPa.unitB,
                $"ft0_d:{$"{MPa.toUnit(Ft0d):0.##}"}"+MPa.unitB,
                $"fc0_d:{$"{MPa.toUnit(Fc0d):0.##}"}"+MPa.unitB,
                $"fv_d:{$"{MPa.toUnit(Fvd):0.##}"}"+MPa.unitB,
                $"kc_y:{$"{Kcy:0.###}"}",
                $"kc_z:{$"{Kcz:0.###}"}",

                $"kcrit:{$"{Kcrit:0.###}"}",
            };
            return string.Join(";", details);
        }
    }

    /// <summary>
    /// Per-section view of one element. Strengths and factors are expression properties that read
    /// the wrapped details at each access, so changing those details after construction changes
    /// what every section reports.
    /// </summary>
    public class EC5CalcDetailsElement1DSection
    {
        private readonly EC5CalcDetailsElement1D _calcDetailsElement1D;

        public EC5CalcDetailsElement1DSection(EC5CalcDetailsElement1D calcDetailsElement1D)
        {
            _calcDetailsElement1D = calcDetailsElement1D;
        }

        public double Fmd => _calcDetailsElement1D.Fmd;
        public double Ft0d => _calcDetailsElement1D.Ft0d;
        public double Fc0d => _calcDetailsElement1D.Fc0d;
        public double Fvd => _calcDetailsElement1D.Fvd;

        public double SigT0d { get; set; }
        public double SigC0d { get; set; }

        /// <summary>
        /// Maximal bending stresses from 2 different points in the cross section
        /// </summary>
        public (double, double) SigMydzTuple { get; set; }

        public (double, double) SigMzdyTuple { get; set; }

        /// <summary>
        /// Takes the larger magnitude of the two fibre stresses and drops the sign, so a tuple of
        /// (-3, 5) gives 5. The signed pair stays available for the buckling checks, which use the
        /// smaller signed value instead.
        /// </summary>
        public double SigMyd => Math.Max(Math.Abs(SigMydzTuple.Item1), Math.Abs(SigMydzTuple.Item2));
        public double SigMzd => Math.Max(Math.Abs(SigMzdyTuple.Item1), Math.Abs(SigMzdyTuple.Item2));
    
        public double TauYd { get; set; }
        public double TauZd { get; set; }
        public double TauTord { get; set; }

        public double UtilAxial { get; set; }
        public double UtilBending { get; set; }
        public double UtilShearY { get; set; }
        public double UtilShearZ { get; set; }
        public double UtilTorsion { get; set; }

        public double UtilAxialBending { get; set; }

        public double UtilBuckling { get; set; }

        public double UtilLateralTorsionalM { get; set; }

        public double UtilLateralTorsionalNM { get; set; }

        public double Kmod => _calcDetailsElement1D.Kmod;
        public double GammaM => _calcDetailsElement1D.GammaM;
        public int ServiceClass => _calcDetailsElement1D.ServiceClass;
        public LoadDuration LoadDuration => _calcDetailsElement1D.LoadDuration;

        public double Kcy => _calcDetailsElement1D.Kcy;
        public double Kcz => _calcDetailsElement1D.Kcz;

        public double Kcrit => _calcDetailsElement1D.Kcrit;
        
        public double BetaC => _calcDetailsElement1D.BetaC;


        /// <summary>
        /// Reports the combined axial-bending utilization and the three stability utilizations,
        /// each with four decimals.
        /// </summary>
        public string GetSectionDetailsAsString(int elemIndex)
        {
            var conv = UnitsConversionFactory.Conv();
            var MPa = conv.kN_cm2();

            var details = new List<string>
            {
                $"CroSecUtilAxial: {$"{UtilAxialBending:0.####}"}",
                $"UtilBuckling: {$"{UtilBuckling:0.####}"}",
                $"UtilLateralTorsionalBuckling_M: {$"{UtilLateralTorsionalM:0.####}"}",
                $"UtilLateralTorsionalBuckling_NM: {$"{UtilLateralTorsionalNM:0.####}"}",

            };
            return string.Join(";", details);
        }

        /// <summary>
        /// Puts the element part first, then the section part, joined by one extra ';' so the
        /// result remains a single flat semicolon list.
        /// </summary>
        public string GetDetailsAsString(int elemIndex)
        {

            return _calcDetailsElement1D.GetElementDetailsAsString(elemIndex) + ";" + GetSectionDetailsAsString(elemIndex);
        }

    }

}
