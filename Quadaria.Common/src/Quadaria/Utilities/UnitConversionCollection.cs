using System;
using System.Collections.Generic;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;


namespace Quadaria.Utilities
{
  /// <summary>
  /// This class holds and collects all supported units as <see cref="UnitConversion"/> objects.
  /// 
  /// For example length units: Meters, Centimeters, Decimeters, etc.
  /// They can be looked up by name:
  /// <code>
  /// m -> Meters; cm -> Centimeters; etc.
  /// </code>
  /// 
  /// The units are registered in the <see cref="init"/> method, bundled by unit type.
  /// </summary>
  public class UnitConversionCollection
  {
    /// <summary> Conversion from kilometers to meters. </summary>
    public const double KmToM = 1000;
    /// <summary> Conversion from micrometers to meters. </summary>
    public const double MueToM = 1.0 / 1.0e+06;
    /// <summary> Conversion from millimeters to meters. </summary>
    public const double MmToM = 1.0 / 1.0e+03;
    /// <summary> Conversion from decimeters to meters. </summary>
    public const double DmToM = 1.0 / 1.0e+01;
    /// <summary> Conversion from centimeters to meters. </summary>
    public const double CmToM = 1.0 / 1.0e+02;
    /// <summary> Conversion from kilograms to tonnes. </summary>
    public const double KgToT = 1.0e-03;
    /// <summary> Conversion from kilonewtons to newtons. </summary>
    public const double KNToN = 1.0e+03;
    /// <summary> Conversion from meters to millimeters. </summary>
    public const double MToMm = 1.0e+03;
    /// <summary> Conversion from meters to centimeters. </summary>
    public const double MToCm = 1.0e+02;
    /// <summary> Conversion from tonnes to kilograms. </summary>
    public const double TToKg = 1.0e+03;
    /// <summary> Conversion from newtons to kilonewtons. </summary>
    public const double NToKN = 1.0 / 1.0e+03;
    /// <summary> Conversion from inches to feet. </summary>
    public const double InchToFt = 1.0 / 12.0;
    /// <summary> Conversion from ksi to kip/ft². </summary>
    public const double KsiToKipFt2 = 144.0;
    /// <summary> Conversion from pound to kips. </summary>
    public const double LbToKip = 1.0 / 1000.0;
    /// <summary> Conversion from foot to inches. </summary>
    public const double FtToIn = 1.0 / 12.0;
    /// <summary> Conversion from inches to centimeters. </summary>
    public const double InchToCm = 2.54;
    /// <summary> Conversion from pounds to kilograms. </summary>
    public const double LbToKg = 0.45359237;
    /// <summary> Conversion from kips to kilograms. </summary>
    public const double KipToKg = 453.59237;
    /// <summary> Conversion from Fahrenheit to Delta Temperature. </summary>
    public const double DFToDT = 5.0 / 9.0;
    /// <summary> Conversion from centimeters to inches. </summary>
    public const double CmToInch = 1.0 / InchToCm;
    /// <summary> Conversion from meters to feet. </summary>
    public const double MToFeet = 3.2808398950131226;
    /// <summary> Conversion from feet to meters. </summary>
    public const double FeetToM = 0.30480000000000007;
    /// <summary> Standard gravitational acceleration in SI units. </summary>
    public const double GInSi = 9.80665; // in m/s2
    /// <summary> Standard gravitational acceleration in imperial units. </summary>
    public const double GInIu = 32.174048556430435; // in ft/s2


    /// <summary>
    /// One entry per name: aliases share a factor but each has its own UnitConversion, which
    /// carries that alias as its unit text.
    /// </summary>
    private readonly Dictionary<string, UnitConversion> conv_ =
      new Dictionary<string, UnitConversion>();

    /// <summary>
    /// Initializes a new instance of the <see cref="UnitConversionCollection"/> class.
    /// </summary>
    /// <param name="lengthUnitInMeter">Length unit in meter.</param>
    /// <param name="forceUnitInKN">Force unit in kilo newtons.</param>
    public UnitConversionCollection(
      double lengthUnitInMeter = 1.0,
      double forceUnitInKN = 1.0)
    {
      init(lengthUnitInMeter, forceUnitInKN);
    }

    /// <summary>
    /// This function initializes the unit system of the UnitConversionCollection. 
    /// You can specify length measurement unit in meter and force measurement unit in kilo newton.
    /// For example: meter = 0.3048 (i.e. unit = feet) is a valid setting
    /// </summary>
    /// <param name="lengthUnitInMeter">a scaler value to define the length measurement unit. 
    /// One of the many standardized values (e.g. 1.0) or a arbitrary value (e.g. 0.3048)</param>
    /// <param name="forceUnitInKN">a scaler value to define the force measurement unit. 
    /// One of the many standardized values (e.g. 1.0) or a arbitrary value (e.g. 0.3048)</param>
    protected void init(
      double lengthUnitInMeter = 1.0,
      double forceUnitInKN = 1.0)
    {

      // The base length unit is lengthUnitInMeter metres, so 1 m equals 1/lengthUnitInMeter base
      // units. With 0.3048 (feet), CFm is about 3.28.
      double CFm = 1.0 / lengthUnitInMeter;

      // This is 1000·forceUnitInKN/lengthUnitInMeter. Its inverse is the mass factor, so mass =
      // force / (length/s²) is kept consistent with the chosen base force and length.
      double dev_m = 1000.0 * forceUnitInKN / lengthUnitInMeter;

      double CFdm = DmToM * CFm;
      double CFcm = CmToM * CFm;
      double CFmm = MmToM * CFm;
      double CFmue = MueToM * CFm;
      double CFnm = 1.0e-09 * CFm;
      double CFkm = KmToM * CFm;
      double CFft = FeetToM * CFm;
      // Inches are taken from the foot factor, not from metres: 1/12 · 0.3048 m = 0.0254 m.
      double CFin = InchToFt * CFft;
      double CFmil = 1.0e-06 * InchToFt * CFft;
      double CFmmil = 1.0e-03 * InchToFt * CFft;
      double CFAngstrom = 1.0e-10 * CFm;
      double CFParsec = 3.086e16 * CFm;

      // length and its powers

      // meters
      Add(CFm, "m", "Meters");
      Add(CFcm, "cm", "Centimeters");
      Add(CFdm, "dm", "Decimeters");
      // Reduces to CFcm²/CFm, the factor for an area per length such as reinforcement per metre
      // width.
      Add(CFcm * CFcm / CFm, "cm2/m", "cm²/m");
      Add(CFmm, "mm", "Millimeters");
      Add(CFmue, "µ", "Microns", "µm", "Micrometers");
      Add(CFnm, "nm", "Nanometers");
      Add(CFkm, "km", "Kilometers");
      Add(CFAngstrom, "Å", "Angstroms");
      Add(CFParsec, "pc", "Parsecs");

      // feet
      Add(CFft, "ft", "Feet");
      Add(CFin, "in", "Inches");
      Add(CFmil, "µin", "µinch", "Microinches");
      Add(CFmmil, "Mils", "Milliinches");
      Add(CFin * CFin / CFft, "in2/ft", "in²/ft");

      // A reciprocal unit scales by the inverse of its length factor. With a metre base, 1/mm is
      // 1000 per metre.
      Add(1.0 / CFm, "1/m");
      Add(1.0 / CFcm, "1/cm");
      Add(1.0 / CFmm, "1/mm");
      Add(1.0 / CFmue, "1/µm", "1/µ");
      Add(1.0 / CFnm, "1/nm");
      Add(1.0 / CFft, "1/ft");
      Add(1.0 / CFin, "1/in");

      double CFm2 = Math.Pow(CFm, 2.0);
      double CFcm2 = Math.Pow(CFcm, 2.0);
      double CFmm2 = Math.Pow(CFmm, 2.0);
      double CFmue2 = Math.Pow(CFmue, 2.0);
      double CFnm2 = Math.Pow(CFnm, 2.0);
      double CFft2 = Math.Pow(CFft, 2.0);
      double CFin2 = Math.Pow(CFin, 2.0);

      Add(CFm2, "m2", "m²");
      Add(CFcm2, "cm2", "cm²");
      Add(CFmm2, "mm2", "mm²");
      Add(CFmue2, "µ2", "µ²", "µm2", "µm²");
      Add(CFnm2, "nm2", "nm²");
      Add(CFft2, "ft2", "ft²");
      Add(CFin2, "in2", "in²");

      double CFm3 = Math.Pow(CFm, 3.0);
      double CFcm3 = Math.Pow(CFcm, 3.0);
      double CFmm3 = Math.Pow(CFmm, 3.0);
      double CFmue3 = Math.Pow(CFmue, 3.0);
      double CFnm3 = Math.Pow(CFnm, 3.0);
      double CFft3 = Math.Pow(CFft, 3.0);
      double CFin3 = Math.Pow(CFin, 3.0);

      Add(CFm3, "m3", "m³");
      Add(CFcm3, "cm3", "cm³");
      Add(CFmm3, "mm3", "mm³");
      Add(CFmue3, "µ3", "µ³", "µm3", "µm³");
      Add(CFnm3, "nm3", "nm³");
      Add(CFft3, "ft3", "ft³");
      Add(CFin3, "in3", "in³");

      double CFm4 = Math.Pow(CFm, 4.0);
      double CFcm4 = Math.Pow(CFcm, 4.0);
      double CFmm4 = Math.Pow(CFmm, 4.0);
      double CFmue4 = Math.Pow(CFmue, 4.0);
      double CFnm4 = Math.Pow(CFnm, 4.0);
      double CFft4 = Math.Pow(CFft, 4.0);
      double CFin4 = Math.Pow(CFin, 4.0);

      Add(CFm4, "m4", "m⁴");
      Add(CFcm4, "cm4", "cm⁴");
      Add(CFmm4, "mm4", "mm⁴");
      Add(CFmue4, "µ4", "µ⁴", "µm4", "µm⁴");
      Add(CFnm4, "nm4", "nm⁴");
      Add(CFft4, "ft4", "ft⁴");
      Add(CFin4, "in4", "in⁴");

      double CFm6 = Math.Pow(CFm, 6.0);
      double CFcm6 = Math.Pow(CFcm, 6.0);
      double CFmm6 = Math.Pow(CFmm, 6.0);
      double CFmue6 = Math.Pow(CFmue, 6.0);
      double CFnm6 = Math.Pow(CFnm, 6.0);
      double CFft6 = Math.Pow(CFft, 6.0);
      double CFin6 = Math.Pow(CFin, 6.0);

      Add(CFm6, "m6", "m⁶");
      Add(CFcm6, "cm6", "cm⁶");
      Add(CFmm6, "mm6", "mm⁶");
      Add(CFmue6, "µ6", "µ⁶", "µm6", "µm⁶");
      Add(CFnm6, "nm6", "nm⁶");
      Add(CFft6, "ft6", "ft⁶");
      Add(CFin6, "in6", "in⁶");


      // forces
      double CFN = 1.0 / forceUnitInKN;  // kN

      double CFkN = CFN * 1.0e-03;       // N
      double CFdaN = CFkN * 1.0e+01;     // daN
      double CFcN = CFkN * CmToM;        // cN
      double CFMN = CFN * 1.0e+03;       // MN
      // A kip is 4.448 kN and a pound-force is 0.004448 kN, both scaled into the base force unit.
      double CFkip = 4.4482216152605 * CFN;
      double CFlb = 0.0044482216152605 * CFN;

      Add(CFMN, "MN");
      Add(CFN, "kN");
      Add(CFdaN, "daN");
      Add(CFkN, "N");
      Add(CFcN, "cN");
      Add(CFkip, "kip", "kipf");
      Add(CFlb, "lb");

      // moments
      Add(CFN * CFm, "kNm");
      Add(CFN * CFcm, "kNcm");
      Add(CFkN * CFm, "Nm");
      Add(CFkN * CFcm, "Ncm");
      Add(CFdaN * CFcm, "daNcm");
      Add(CFlb * CFft, "lb.ft");
      Add(CFkip * CFft, "kip.ft");
      Add(CFkip * CFin, "kip.in");
      Add(CFkip * CFft, "kipf.ft");
      Add(CFkip * CFin, "kipf.in");

      // linear load (i.e. force per length)
      Add(CFMN / CFm, "MN/m");
      Add(CFN / CFm, "kN/m");
      Add(CFN / CFcm, "kN/cm");
      Add(CFkN / CFm, "N/m");
      Add(CFkN / CFcm, "N/cm");
      Add(CFkip / CFft, "kip/ft");
      Add(CFkip / CFin, "kip/in");
      Add(CFkip / CFft, "kipf/ft");
      Add(CFkip / CFin, "kipf/in");
      Add(CFlb / CFft, "lb/ft");

      // area load (i.e. force per area)
      Add(CFMN / CFm2, "MN/m/m");
      Add(CFMN / CFm2, "MN/m2", "MN/m²");
      Add(CFN / CFm2, "kN/m/m");
      Add(CFN / CFm2, "kN/m2", "kN/m²");
      Add(CFN / CFcm2, "kN/cm/cm");
      Add(CFN / CFcm2, "kN/cm2", "kN/cm²");
      Add(CFkN / CFmm2, "N/mm2", "N/mm²");
      Add(CFkN / CFm2, "N/m/m");
      Add(CFkN / CFm2, "N/m2", "N/m²");
      Add(CFkN / CFcm2, "N/cm/cm");
      Add(CFkN / CFcm2, "N/cm2", "N/cm²");
      Add(CFkip / CFft2, "kip/ft/ft");
      Add(CFkip / CFft2, "ksf");
      Add(CFkip / CFft2, "kip/ft2", "kip/ft²");
      Add(CFkip / CFft2, "kipf/ft/ft");
      Add(CFkip / CFft2, "kipf/ft2", "kipf/ft²");
      Add(CFkip / CFin2, "ksi");
      Add(CFlb / CFft2, "psf");
      Add(CFlb / CFin2, "psi");

      // volume load (i.e. force per volume)
      Add(CFMN / CFm3, "MN/m3", "MN/m³");
      Add(CFN / CFm3, "kN/m3", "kN/m³");
      Add(CFkN / CFm3, "N/m3", "N/m³");
      Add(CFkN / CFcm3, "N/cm3", "N/cm³");
      Add(CFkip / CFft3, "kip/ft3", "kip/ft³");
      Add(CFkip / CFin3, "kip/in3", "kip/in³");
      Add(CFkip / CFft3, "kipf/ft3", "kipf/ft³");
      Add(CFkip / CFin3, "kipf/in3", "kipf/in³");
      Add(CFlb / CFft3, "lbf/ft3", "lbf/ft³");

      // moment load (i.e. moment per length)
      Add(CFMN, "MNm/m");
      Add(CFN, "kNm/m");
      Add(CFkN, "Nm/m");
      Add(CFkN, "Ncm/cm");
      Add(CFlb, "lb.ft/ft");
      Add(CFkip, "kip.ft/ft");

      // rotational springs (i.e. moment per radians)
      Add(CFN * CFm, "kNm/rad");
      Add(CFkN * CFm, "Nm/rad");
      Add(CFkN * CFcm, "Ncm/rad");
      Add(CFkip * CFft, "kip.ft/rad");
      Add(CFkip * CFin, "kip.in/rad");

      // moment per length per radians (e.g. for foundation springs)
      Add(CFN, "kNm/m/rad");
      Add(CFkN, "Nm/m/rad");
      Add(CFkN, "Ncm/cm/rad");
      Add(CFkip, "kip.ft/ft/rad");
      Add(CFkip, "kip.in/in/rad");


      // masses 
      double CFm_1 = 1.0 / dev_m;   // mass

      double CFt = CFm_1 * 1.0e+03;     // t
      double CFkg = CFm_1;           // kg
      // CmToM (0.01) is reused as a ratio here: 1 dag = 0.01 kg, which holds only because "dag" is
      // 10 g.
      double CFdag = CmToM * CFkg;    // dag
      double CFg = CFm_1 * 1.0e-03;     // g
      double CFmug = MueToM * CFg;  // µg
      double CFlbm = LbToKg * CFkg;  // lbm
      double CFkipm = KipToKg * CFkg; // kipm

      Add(CFt, "t");
      Add(CFkg, "kg");
      Add(CFdag, "dag");
      Add(CFg, "g");
      Add(CFmug, "µg");
      Add(CFlbm, "lbm");
      Add(CFkipm, "kipm");


      // density
      Add(CFkg / CFm3, "kg/m3", "kg/m³");
      Add(CFkg / CFcm3, "kg/cm3", "kg/cm³");
      Add(CFlbm / CFft3, "lbm/ft3", "lbm/ft³");
      Add(CFlbm / CFin3, "lbm/in3", "lbm/in³");


      // temperature
      Add(1.0, "C°", "℃", "°C");
      Add(DFToDT, "F°", "℉", "°F");
      Add(1.0, "1/C°", "1/°C", "1/℃");
      Add(1.0 / DFToDT, "1/F°", "1/°F", "1/℉");
      // temperature gradient
      Add(1.0 / CFm, "C°/m", "°C/m", "℃/m");
      Add(1.0 / CFcm, "C°/cm", "°C/cm", "℃/cm");
      Add(DFToDT / CFft, "F°/ft", "°F/ft", "℉/ft");
      Add(DFToDT / CFin, "F°/in", "°F/in", "℉/in");


      // rotations
      Add(1.0, "rad");
      Add(1.0 / CFm, "rad/m");
      Add(1.0 / CFcm, "rad/cm");
      Add(1.0 / CFft, "rad/ft");
      Add(1.0 / CFin, "rad/in");


      // local strains
      Add(1.0e-3, "mm/m");
      Add(1.0e-6, "µstrain");
      Add(CmToM, "%");


      // general
      Add(1.0, "");


      // gravity
      double CFgInMs = IniConfig.Gravity;   // gravitational acceleration
      double CFgravity = CFgInMs * CFm;

      Add(CFgravity, "gravity");


      // combined ones

      // ForceToMass combines forces and gravity for
      // converting weights to masses
      double CFForceToMass = 1e+3 * forceUnitInKN / CFgInMs * CFkg;

      Add(CFForceToMass, "ForceToMass");
    }

    /// <summary>
    /// Gets the unit system by name in the unit collection.
    /// </summary>
    /// <param name="name">The unit name.</param>
    /// <returns></returns>
    /// <exception cref="Exception">throws exception when name was not found in the unit conversion collection.</exception>
    public UnitConversion this[string name]
    {
      get
      {
        // Lookups go through normalisation with spaces removed, but Add stores names as given. A
        // name that normalises to a different spelling than the stored key misses.
        var nameNorm = Utilities.StringUtil.NormalizeUnit(name, deleteSpace: true);
        try
        {
          return conv_[nameNorm];
        }
        catch
        {
          // The normalised form is shown in the message only when it differs from the input.
          var nameParent = nameNorm == name ? string.Empty : $" ({nameNorm})";
          throw new Exception(
            $"Could not find physical unit '{name}'{nameParent} in units collection");
        }
      }
    }


    /// <summary>
    /// Adds a unit with the given conversion factor to the collection under each of the given names.
    /// An existing entry with the same name is replaced.
    /// </summary>
    /// <param name="factor"></param>
    /// <param name="names"></param>
    protected void Add(double factor, params string[] names)
    {
      foreach (string name in names)
      {
        // Re-adding a name replaces the earlier entry, so the order of Add calls decides which
        // factor wins for a name registered twice.
        conv_[name] = new UnitConversion(factor, name);
      }
    }

    /// <summary>
    /// Gets the <see cref="UnitConversion"/>: unit meter
    /// </summary>
    /// <value>
    /// The m.
    /// </value>
    public UnitConversion m { get { return conv_["m"]; } }

    /// <summary>
    /// Gets the <see cref="UnitConversion"/>: unit square meter
    /// </summary>
    /// <value>
    /// The m2.
    /// </value>
    public UnitConversion m2 { get { return conv_["m2"]; } }

    /// <summary>
    /// Gets the <see cref="UnitConversion"/>: unit cubic meter
    /// </summary>
    /// <value>
    /// The m3.
    /// </value>
    public UnitConversion m3 { get { return conv_["m3"]; } }

    /// <summary>
    /// Gets the <see cref="UnitConversion"/>: unit meter meter meter meter
    /// </summary>
    /// <value>
    /// The m4.
    /// </value>
    public UnitConversion m4 { get { return conv_["m4"]; } }

    /// <summary>
    /// Gets the <see cref="UnitConversion"/>: unit meter to the power of six
    /// </summary>
    /// <value>
    /// The m6.
    /// </value>
    public UnitConversion m6 { get { return conv_["m6"]; } }


  }
}
