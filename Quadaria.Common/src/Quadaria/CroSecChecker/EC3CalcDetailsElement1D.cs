/*
 * Collects Eurocode 3 buckling values for one member in a serializable struct and wraps them with
 * resistances and utilizations for display. The struct writes its values under string keys and
 * reads them back from the same keys in its private constructor. The wrapper class keeps its own
 * copy of the struct, adds settable resistances, reduction and interaction factors, and forwards
 * the struct's values through read-only properties. Its two methods turn these numbers into
 * semicolon-separated text in kN and kNm units. GetDetailsAsString builds on
 * GetElementDetailsAsString by adding the buckling and interaction values.
 */
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker
{

    /// <summary>
    /// Both serialization paths must use the same key strings; a key written under one name and
    /// read under another makes deserialization fail.
    /// </summary>
    public struct EC3CalcDetailsElement1D : ISerializable
    {
        double _lky;
        double _lkz;
        double _lkLT;
        double _ncrY;
        double _ncrZ;
        /// <summary>
        /// Public fields rather than properties; they are copied field by field in both
        /// serialization methods.
        /// </summary>
        public double McrPos, McrNeg, lambdaYBar, lambdaZBar, lambdaLTBar, psiY, psiZ, psiLt, cmY, cmZ, cmLt;
        public bool PointLoadZ;
        public bool PointLoadY;


        public double lky { readonly get => _lky; set => _lky = value; }
        public double lkz { readonly get => _lkz; set => _lkz = value; }

        public double lkLT { readonly get => _lkLT; set => _lkLT = value; }
        public double NcrY { readonly get => _ncrY; set => _ncrY = value; }
        public double NcrZ { readonly get => _ncrZ; set => _ncrZ = value; }

        /// <summary>
        /// The point-load flags are not part of the serialized data and always come back false
        /// after deserialization.
        /// </summary>
        private EC3CalcDetailsElement1D(SerializationInfo info, StreamingContext context)
        {
            this.PointLoadZ = false;
            this.PointLoadY = false;
            lky = info.GetDouble("lky");
            lkz = info.GetDouble("lkz");
            lkLT = info.GetDouble("lkLT");
            NcrY = info.GetDouble("NcrY");
            NcrZ = info.GetDouble("NcrZ");
            McrPos = info.GetDouble("McrPos");
            McrNeg = info.GetDouble("McrNeg");
            lambdaYBar = info.GetDouble("lambdaYBar");
            lambdaZBar = info.GetDouble("lambdaZBar");
            lambdaLTBar = info.GetDouble("lambdaLTBar");
            psiY = info.GetDouble("psiY");
            psiZ = info.GetDouble("psiZ");
            psiLt = info.GetDouble("psiLt");
            cmY = info.GetDouble("cmY");
            cmZ = info.GetDouble("cmZ");
            cmLt = info.GetDouble("cmLt");
        }


        /// <summary>
        /// Writes 16 values; the point-load flags are left out, matching the constructor above.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }
            info.AddValue("lky", lky);
            info.AddValue("lkz", lkz);
            info.AddValue("lkLT", lkLT);
            info.AddValue("NcrY", NcrY);
            info.AddValue("NcrZ", NcrZ);
            info.AddValue("McrPos", McrPos);
            info.AddValue("McrNeg", McrNeg);
            info.AddValue("lambdaYBar", lambdaYBar);
            info.AddValue("lambdaZBar", lambdaZBar);
            info.AddValue("lambdaLTBar", lambdaLTBar);
            info.AddValue("psiY", psiY);
            info.AddValue("psiZ", psiZ);
            info.AddValue("psiLt", psiLt);
            info.AddValue("cmY", cmY);
            info.AddValue("cmZ", cmZ);
            info.AddValue("cmLt", cmLt);
        }
    }

    public class EC3CalcDetailsElement1DSection
    {
        /// <summary>
        /// Holds a copy of the struct, since it is a value type, so later changes to the caller's
        /// instance do not show up in the forwarded properties.
        /// </summary>
        [DataMember] EC3CalcDetailsElement1D _calcDetailsElement1D;

        public EC3CalcDetailsElement1DSection(EC3CalcDetailsElement1D calcDetailsElement1D)
        {
            this._calcDetailsElement1D = calcDetailsElement1D;
        }

        public int csClass { get; set; }
        public double NRd { get; set; }
        public double VyRd { get; set; }
        public double VzRd { get; set; }
        public double MtRd { get; set; }
        public double MyRd { get; set; }
        public double MzRd { get; set; }
        public double MyRedRd { get; set; }
        public double MzRedRd { get; set; }

        public double UtilMyLTB {get; set; }
        public Vector3 UtilizationBendingCroSec { get; set; }
        public Vector3 UtilizationShearCroSec { get; set; }
        public double ChiY { get; set; }
        public double ChiZ { get; set; }
        public double ChiLTMod { get; set; }
        public double Kyy { get; set; }
        public double Kzz { get; set; }
        public double Kyz { get; set; }
        public double Kzy { get; set; }
        public double LambdaLTBar { get; set; }
        /// <summary>
        /// These properties only read the stored struct; nothing in this class changes it after
        /// construction.
        /// </summary>
        public double lky { get { return _calcDetailsElement1D.lky; } }
        public double lkz { get { return _calcDetailsElement1D.lkz; } }
        public double lkLT { get { return _calcDetailsElement1D.lkLT; } }
        public double NcrY { get { return _calcDetailsElement1D.NcrY; } }
        public double NcrZ { get { return _calcDetailsElement1D.NcrZ; } }
        public double McrPos { get { return _calcDetailsElement1D.McrPos; } }
        public double McrNeg { get { return _calcDetailsElement1D.McrNeg; } }
        public double lambdaYBar { get { return _calcDetailsElement1D.lambdaYBar; } }
        public double lambdaZBar { get { return _calcDetailsElement1D.lambdaZBar; } }
        public double psiY { get { return _calcDetailsElement1D.psiY; } }
        public double psiZ { get { return _calcDetailsElement1D.psiZ; } }
        public double psiLt { get { return _calcDetailsElement1D.psiLt; } }
        public double cmY { get { return _calcDetailsElement1D.cmY; } }
        public double cmZ { get { return _calcDetailsElement1D.cmZ; } }
        public double cmLt { get { return _calcDetailsElement1D.cmLt; } }
        public bool PointLoadZ { get { return _calcDetailsElement1D.PointLoadZ; } }
        public bool PointLoadY { get { return _calcDetailsElement1D.PointLoadY; } }

        public string GetElementDetailsAsString(int elemIndex)
        {
            var UC = UnitsConversionFactory.Conv();
            var S_M = UC.kNm();
            var F = UC.kN();
            var A = UC.kN_cm2();
            // Forces use kN, moments use kNm, and values are shown with at most two decimals. The
            // My_Rd and Mz_Rd entries print the reduced values MyRedRd and MzRedRd, and Mcr prints
            // only McrPos.
            List<string> details = new List<string> {
            "EN 1993-1-1",
                "elem:" + elemIndex.ToString(),
                "crosec-class:" + csClass.ToString(),
                "N_Rd:" + $"{F.toUnit(NRd):0.##}" + F.unitB,
                "Vy_Rd:" + $"{F.toUnit(VyRd):0.##}" + F.unitB,
                "Vz_Rd:" + $"{F.toUnit(VzRd):0.##}" + F.unitB,
                "Mt_Rd:" + $"{S_M.toUnit(MtRd):0.##}" + S_M.unitB,
                "My_Rd:" + $"{S_M.toUnit(MyRedRd):0.##}" + S_M.unitB,
                "Mz_Rd:" + $"{S_M.toUnit(MzRedRd):0.##}" + S_M.unitB,
                "Mcr:" + $"{S_M.toUnit(McrPos):0.##}" + S_M.unitB,

            };

            // Entries are joined with ";" and no trailing separator, so callers that append more
            // must add their own.
            return string.Join(";", details);
        }

        public string GetDetailsAsString(int elemIndex)
        {
            var UC = UnitsConversionFactory.Conv();
            var S_M = UC.kNm();
            var F = UC.kN();
            var A = UC.kN_cm2();

            string details1 = GetElementDetailsAsString(elemIndex);

            // The first entry starts with ";" so it joins onto the element string without a gap;
            // dimensionless factors are shown with up to four decimals.
            List<string> details2 = new List<string> { ";Ncr_y:" + $"{F.toUnit(NcrY):0.##}" + F.unitB,
            "Ncr_z:" + $"{F.toUnit(NcrZ):0.##}" + F.unitB,
            "psi_y:" + $"{psiY:0.####}",
            "Cmy:" + $"{cmY:0.####}",
            "Cmz:" + $"{cmZ:0.####}",
            "CmLT:" + $"{cmLt:0.####}",
            "chi_y:" + $"{ChiY:0.####}",
            "chi_z:" + $"{ChiZ:0.####}",
            "chi_LT_mod:" + $"{ChiLTMod:0.####}",
            "kyy:" + $"{Kyy:0.####}",
            "kzz:" + $"{Kzz:0.####}",
            "kyz:" + $"{Kyz:0.####}",
            "kzy:" + $"{Kzy:0.####}"};

            return details1 + string.Join(";", details2);
        }

    }
}
