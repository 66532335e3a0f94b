/*
 * Converts numbers, vectors, points and meshes between the user's unit system and the base units
 * used internally. UnitConversion holds one factor in base units per user unit; toBase multiplies
 * by it and toUnit divides by it. UnitsConversionFactory names one conversion per quantity, and
 * four nested factories supply the factors for different pairs of user and base systems.
 * UnitsConversionFactories picks factories once, from the units-system setting, on the first call
 * to Conv or CrossConv. Its instance overrides forward to the chosen factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.Utilities
{
    // SI->user
    public class UnitConversion
    {
        /// <summary>
        /// Base units per user unit. Example: 0.01 for cm to m, so toBase(25) = 0.25 and
        /// toUnit(0.25) = 25.
        /// </summary>
        double _conversion_factor;
        string _unit;

        public double toUnit(double num) { return num / _conversion_factor; }
        public List<double> toUnit(List<double> nums)
        {
            List<double> ret = new List<double>();
            foreach (double num in nums) ret.Add(num / _conversion_factor);
            return ret;
        }
        public List<List<double>> toUnit(List<List<double>> llnums)
        {
            List<List<double>> ret = new List<List<double>>();
            // Converts each inner list separately, keeping the nesting and order of the input.
            foreach (List<double> lnum in llnums) ret.Add(this.toUnit(lnum));
            return ret;
        }
        public Vector3d toUnit(Vector3d vec) { return vec / _conversion_factor; }
        public Point3d toUnit(Point3d poi) { return poi / _conversion_factor; }
        public double[] toUnit(double[] arr)
        {
            double[] arr2 = new double[arr.Length];
            for (int i = 0; i < arr.Length; i++) arr2[i] = arr[i] / _conversion_factor;
            return arr2;
        }
        public List<Vector3d> toUnit(List<Vector3d> vecs)
        {
            // Pre-sizes the result to the input count; each vector is divided component-wise.
            List<Vector3d> ret = new List<Vector3d>(vecs.Count);
            foreach (Vector3d vec in vecs) ret.Add(this.toUnit(vec));
            return ret;
        }
      
        // user->SI
        public double toBase(double num) { return num * _conversion_factor; }
        public List<double> toBase(List<double> nums)
        {
            List<double> ret = new List<double>();
            foreach (double num in nums) ret.Add(num * _conversion_factor);
            return ret;
        }
        public Vector3d toBase(Vector3d vec) { return vec * _conversion_factor; }
        public Point3d toBase(Point3d poi) { return poi * _conversion_factor; }
        public Mesh toBase(Mesh m)
        {
            // Copies the whole mesh, then replaces its vertices with scaled ones in the same
            // order, so face indices still refer to the right vertices.
            Mesh mb = new Mesh();
            mb.CopyFrom(m);
            mb.Vertices.Clear();
            foreach ( Point3d p in m.Vertices) mb.Vertices.Add(p * _conversion_factor);
            return mb;
        }
        public double[] toBase(double[] arr)
        {
            double[] arr2 = new double[arr.Length];
            for (int i = 0; i < arr.Length; i++) arr2[i] = arr[i] * _conversion_factor;
            return arr2;
        }

        public UnitConversion(double conversion_factor, string unit)
        {
            _conversion_factor = conversion_factor;
            _unit = unit;
        }

        // user == base
        public UnitConversion(string unit)
        {
            _conversion_factor = 1.0;
            _unit = unit;
        }
        public string unit { get { return _unit; } }
        /// <summary>
        /// Bracketed label for parameter names, for example "kN/m" becomes "[kN/m]".
        /// </summary>
        public string unitB { get { return "[" + _unit + "]" ; } }
    }

    /// <summary>
    /// Each member is named after the SI unit of its quantity and returns the conversion for that
    /// quantity in the implementing factory's units.
    /// </summary>
    public abstract class UnitsConversionFactory
    {
        public abstract UnitConversion m();
        public abstract UnitConversion m2();
        public abstract UnitConversion cm();
        public abstract UnitConversion mm();
        public abstract UnitConversion cm2();
        public abstract UnitConversion cm3();
        public abstract UnitConversion cm4();
        public abstract UnitConversion cm6();
        public abstract UnitConversion kN();
        public abstract UnitConversion kNm();
        public abstract UnitConversion kNm_rad();
        public abstract UnitConversion kN_m();
        public abstract UnitConversion kN_m2();
        public abstract UnitConversion kN_m3();
        public abstract UnitConversion kN_cm2();
        public abstract UnitConversion kg();
        public abstract UnitConversion kg_m3();
        public abstract UnitConversion dT();
        public abstract UnitConversion _dT();
        public abstract UnitConversion mystrain();
        public abstract UnitConversion unit();
    }

    public class UnitsConversionFactories : UnitsConversionFactory
    {
        /// <summary>
        /// Factory for the user's units; set together with _cross_conv by init and left unchanged
        /// afterwards.
        /// </summary>
        static UnitsConversionFactory _conv;
        /// <summary>
        /// Factory that takes SI user values to the active base system; it is the same object as
        /// _conv in SI mode.
        /// </summary>
        static UnitsConversionFactory _cross_conv;

        class SIConversionFactory : UnitsConversionFactory
        {
            /// <summary>
            /// User and base are both SI here. Each factor turns the named unit into metres or kN,
            /// and kN-based quantities need no factor.
            /// </summary>
            static double cm2m = 0.01;
            static double cm22m2 = 0.0001;
            static double kN_cm22kN_m2 = 10000.0;
            static double mm2m = 0.001;

            public override UnitConversion m() { return new UnitConversion("m"); }
            public override UnitConversion m2() { return new UnitConversion("m2"); }
            public override UnitConversion cm() { return new UnitConversion(cm2m, "cm"); }
            public override UnitConversion mm() { return new UnitConversion(mm2m, "mm"); }
            public override UnitConversion cm2() { return new UnitConversion(cm22m2, "cm2"); }
            /// <summary>
            /// Derived powers: cm3 = 0.0001·0.01 = 1e-6 m3 per cm3, cm4 = 1e-8 and cm6 = 1e-12.
            /// </summary>
            public override UnitConversion cm3() { return new UnitConversion(cm22m2 * cm2m, "cm3"); }
            public override UnitConversion cm4() { return new UnitConversion(cm22m2 * cm22m2, "cm4"); }
            public override UnitConversion cm6() { return new UnitConversion(cm22m2 * cm22m2 * cm22m2, "cm6"); }
            public override UnitConversion kN() { return new UnitConversion("kN"); }
            public override UnitConversion kNm() { return new UnitConversion("kNm"); }
            public override UnitConversion kNm_rad() { return new UnitConversion("kNm/rad"); }
            public override UnitConversion kN_m() { return new UnitConversion("kN/m"); }
            public override UnitConversion kN_m2() { return new UnitConversion("kN/m2"); }
            public override UnitConversion kN_m3() { return new UnitConversion("kN/m3"); }
            /// <summary>
            /// 1 kN/cm2 equals 10000 kN/m2, since one square metre holds 10000 square centimetres.
            /// </summary>
            public override UnitConversion kN_cm2() { return new UnitConversion(kN_cm22kN_m2, "kN/cm2"); }
            public override UnitConversion kg() { return new UnitConversion("kg"); }
            public override UnitConversion kg_m3() { return new UnitConversion("kg/m3"); }
            public override UnitConversion dT() { return new UnitConversion("C°"); }
            public override UnitConversion _dT() { return new UnitConversion("1/C°"); }
            /// <summary>
            /// Strain given in mm/m becomes a plain ratio, for example 2 mm/m gives 0.002.
            /// </summary>
            public override UnitConversion mystrain() { return new UnitConversion(mm2m, "mm/m"); }
            public override UnitConversion unit() { return new UnitConversion("[]"); }
        }

        class IUConversionFactory : UnitsConversionFactory
        {
            /// <summary>
            /// User and base are both imperial here, with feet and kips as base. in2ft is 1/12, so
            /// 6 in gives 0.5 ft.
            /// </summary>
            static double in2ft = 0.0833333333333;
            static double in22ft2 = in2ft * in2ft;
            /// <summary>
            /// Reciprocal of 1/144 ft² per in², so 1 ksi equals 144 kips/ft2.
            /// </summary>
            static double ksi2kip_ft2 = 1.0 / in22ft2;
            static double mm2m = 0.001;

            public override UnitConversion m() { return new UnitConversion("ft"); }
            public override UnitConversion m2() { return new UnitConversion("ft2"); }
            public override UnitConversion cm() { return new UnitConversion(in2ft, "in"); }
            /// <summary>
            /// The mm quantity is also entered in inches in this system and uses the same factor as
            /// cm.
            /// </summary>
            public override UnitConversion mm() { return new UnitConversion(in2ft, "in"); }
            public override UnitConversion cm2() { return new UnitConversion(in22ft2, "in2"); }
            public override UnitConversion cm3() { return new UnitConversion(in22ft2 * in2ft, "in3"); }
            public override UnitConversion cm4() { return new UnitConversion(in22ft2 * in22ft2, "in4"); }
            public override UnitConversion cm6() { return new UnitConversion(in22ft2 * in22ft2 * in22ft2, "in6"); }
            public override UnitConversion kN() { return new UnitConversion("kips"); }
            public override UnitConversion kNm() { return new UnitConversion("kip.ft"); }
            public override UnitConversion kNm_rad() { return new UnitConversion("kip.ft/rad"); }
            public override UnitConversion kN_m() { return new UnitConversion("kips/ft"); }
            public override UnitConversion kN_m2() { return new UnitConversion("kips/ft2"); }
            public override UnitConversion kN_m3() { return new UnitConversion("kips/ft3"); }
            public override UnitConversion kN_cm2() { return new UnitConversion(ksi2kip_ft2, "ksi"); }
            public override UnitConversion kg() { return new UnitConversion("lb"); }
            public override UnitConversion kg_m3() { return new UnitConversion("lb/ft3"); }
            public override UnitConversion dT() { return new UnitConversion("F°"); }
            public override UnitConversion _dT() { return new UnitConversion("1/F°"); }
            /// <summary>
            /// Factor 0.001·0.001 = 1e-6, so 500 µstrain gives a ratio of 0.0005.
            /// </summary>
            public override UnitConversion mystrain() { return new UnitConversion(mm2m * mm2m, "µstrain"); }
            public override UnitConversion unit() { return new UnitConversion("[]"); }
        }

        class IU2SIConversionFactory : UnitsConversionFactory
        {
            /// <summary>
            /// Imperial user values converted to SI base values. For example, kN() turns 10 kips
            /// into 44.482216 kN.
            /// </summary>
            static double inch2m = 0.0254;
            static double inch22m2 = inch2m * inch2m;
            static double foot2m = 0.3048;
            static double kip2kN = 4.4482216;
            static double ksi2kN_m2 = 6894.757;
            /// <summary>
            /// Product of the kip and foot factors, about 1.3558 kNm per kip.ft.
            /// </summary>
            static double kipft2kNm = kip2kN * foot2m;
            static double lb2kg = 0.45359237;
            static double dF2dT = 1.0 / 1.8;
            static double mm2m = 0.001;

            public override UnitConversion m() { return new UnitConversion(foot2m, "ft"); }
            public override UnitConversion m2() { return new UnitConversion(foot2m * foot2m, "ft2"); }
            public override UnitConversion cm() { return new UnitConversion(inch2m, "in"); }
            public override UnitConversion mm() { return new UnitConversion(inch2m, "in"); }
            public override UnitConversion cm2() { return new UnitConversion(inch22m2, "in2"); }
            public override UnitConversion cm3() { return new UnitConversion(inch22m2 * inch2m, "in3"); }
            public override UnitConversion cm4() { return new UnitConversion(inch22m2 * inch22m2, "in4"); }
            public override UnitConversion cm6() { return new UnitConversion(inch22m2 * inch22m2 * inch22m2, "in6"); }
            public override UnitConversion kN() { return new UnitConversion(kip2kN, "kips"); }
            public override UnitConversion kNm() { return new UnitConversion(kipft2kNm, "kip.ft"); }
            public override UnitConversion kNm_rad() { return new UnitConversion(kipft2kNm, "kip.ft/rad"); }
            /// <summary>
            /// About 14.594 kN/m per kip/ft, from 4.4482216 / 0.3048.
            /// </summary>
            public override UnitConversion kN_m() { return new UnitConversion(kip2kN / foot2m, "kips/ft"); }
            public override UnitConversion kN_m2() { return new UnitConversion(kip2kN / (foot2m * foot2m), "kips/ft2"); }
            public override UnitConversion kN_m3() { return new UnitConversion(kip2kN / (foot2m * foot2m * foot2m), "kips/ft3"); }
            public override UnitConversion kN_cm2() { return new UnitConversion(ksi2kN_m2, "ksi"); }
            public override UnitConversion kg() { return new UnitConversion(lb2kg, "lb"); }
            public override UnitConversion kg_m3() { return new UnitConversion(lb2kg / (foot2m * foot2m * foot2m), "lb/ft3"); }
            /// <summary>
            /// Scales temperature differences only; 9 F° gives 5 C° because 1/1.8 is applied with
            /// no offset.
            /// </summary>
            public override UnitConversion dT() { return new UnitConversion(dF2dT, "F°"); }
            /// <summary>
            /// Inverse of the dT factor, because a per-degree value grows when the degree shrinks.
            /// </summary>
            public override UnitConversion _dT() { return new UnitConversion(1.0 / dF2dT, "1/F°"); }
            public override UnitConversion mystrain() { return new UnitConversion(mm2m * mm2m, "µstrain"); }
            public override UnitConversion unit() { return new UnitConversion("[]"); }
        }

        class SI2IUConversionFactory : UnitsConversionFactory
        {
            /// <summary>
            /// SI user values converted to imperial base values in feet and kips, used as
            /// _cross_conv in imperial mode. For example, 2 m gives about 6.5617 ft.
            /// </summary>
            static double m2feet = 3.2808399;
            static double cm2feet = 0.032808399;
            static double mm2feet = 0.0032808399; 
            static double cm22feet2 = cm2feet * cm2feet;
            static double kN2kip = 0.224808943871;
            static double kNm2kipft = kN2kip * m2feet;
            static double kN_m2kip_ft = kN2kip / m2feet;
            static double kg2lb = 2.20462262185;
            static double dT2dF = 1.8;
            static double mm2m = 0.001;

            public override UnitConversion m() { return new UnitConversion(m2feet, "m"); }
            public override UnitConversion m2() { return new UnitConversion(m2feet * m2feet, "m2"); }
            public override UnitConversion cm() { return new UnitConversion(cm2feet, "cm"); }
            public override UnitConversion mm() { return new UnitConversion(mm2feet, "mm"); }
            public override UnitConversion cm2() { return new UnitConversion(cm22feet2, "cm2"); }
            public override UnitConversion cm3() { return new UnitConversion(cm22feet2 * cm2feet, "cm3"); }
            public override UnitConversion cm4() { return new UnitConversion(cm22feet2 * cm22feet2, "cm4"); }
            public override UnitConversion cm6() { return new UnitConversion(cm22feet2 * cm22feet2 * cm22feet2, "cm6"); }
            public override UnitConversion kN() { return new UnitConversion(kN2kip, "kN"); }
            public override UnitConversion kNm() { return new UnitConversion(kNm2kipft, "kNm"); }
            public override UnitConversion kNm_rad() { return new UnitConversion(kNm2kipft, "kNm/rad"); }
            public override UnitConversion kN_m() { return new UnitConversion(kN2kip / m2feet, "kN/m"); }
            public override UnitConversion kN_m2() { return new UnitConversion(kN2kip / (m2feet * m2feet), "kN/m2"); }
            public override UnitConversion kN_m3() { return new UnitConversion(kN2kip / (m2feet * m2feet * m2feet), "kN/m3"); }
            /// <summary>
            /// 1 kN/cm2 is about 0.2248 / 0.0010764 ≈ 208.85 kips/ft2.
            /// </summary>
            public override UnitConversion kN_cm2() { return new UnitConversion(kN2kip / (cm2feet * cm2feet), "kN/cm2"); }
            public override UnitConversion kg() { return new UnitConversion(kg2lb, "kg"); }
            public override UnitConversion kg_m3() { return new UnitConversion(kg2lb / (m2feet * m2feet * m2feet), "kg/m3"); }
            public override UnitConversion dT() { return new UnitConversion(dT2dF, "C°"); }
            public override UnitConversion _dT() { return new UnitConversion(1.0 / dT2dF, "1/C°"); }
            /// <summary>
            /// The strain ratio itself carries no length unit, so only the mm/m scale applies.
            /// </summary>
            public override UnitConversion mystrain() { return new UnitConversion(mm2m, "mm/m"); }
            public override UnitConversion unit() { return new UnitConversion("[]"); }
        }


        private static void init(String units_system)
        {
            // The comparison ignores case. Any other value selects SI, and then both factories are
            // the same instance.
            if (units_system.ToLower() == "imperial")
            {
                _conv = new IUConversionFactory();
                _cross_conv = new SI2IUConversionFactory();
                return;
            }
            _conv = new SIConversionFactory();
            _cross_conv = _conv;
        }

        public static UnitsConversionFactory Conv()
        {
            // Either accessor fills both fields through init, so the unit system is fixed on first
            // use and later setting changes are not read.
            if (_conv == null)
            {
                String us = INIReader.Instance().asString("UnitsSytem", "");
                init(us);
            }
            return UnitsConversionFactories._conv;
        }

        public static UnitsConversionFactory CrossConv()
        {
            if (_cross_conv == null)
            {
                String us = INIReader.Instance().asString("UnitsSytem", "");
                init(us);
            }
            return UnitsConversionFactories._cross_conv;
        }

        private UnitsConversionFactories() { }

        /// <summary>
        /// Forwards to _conv, which is only set by Conv or CrossConv, so one of those must have run
        /// before these members are called.
        /// </summary>
        public override UnitConversion m() { return _conv.m(); }
        public override UnitConversion m2() { return _conv.m2(); }
        public override UnitConversion cm() { return _conv.cm(); }
        public override UnitConversion mm() { return _conv.mm(); }
        public override UnitConversion cm2() { return _conv.cm2(); }
        public override UnitConversion cm3() { return _conv.cm3(); }
        public override UnitConversion cm4() { return _conv.cm4(); }
        public override UnitConversion cm6() { return _conv.cm6(); }
        public override UnitConversion kN() { return _conv.kN(); }
        public override UnitConversion kNm() { return _conv.kNm(); }
        public override UnitConversion kNm_rad() { return _conv.kNm_rad(); }
        public override UnitConversion kN_m() { return _conv.kN_m(); }
        public override UnitConversion kN_m2() { return _conv.kN_m2(); }
        public override UnitConversion kN_m3() { return _conv.kN_m3(); }
        public override UnitConversion kN_cm2() { return _conv.kN_cm2(); }
        public override UnitConversion kg() { return _conv.kg(); }
        public override UnitConversion kg_m3() { return _conv.kg_m3(); }
        public override UnitConversion dT() { return _conv.dT(); }
        public override UnitConversion _dT() { return _conv._dT(); }
        public override UnitConversion mystrain() { return _conv.mystrain(); }
        public override UnitConversion unit() { return _conv.unit(); }
    }
}
