using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.Materials
{
  /// <summary>
  /// Reinforced concrete based on Eurocode 2:2015
  /// </summary>
  [Serializable]
  [DataContract]
  public class EC2_2015_Concrete : FemMaterial_Isotrop, ISerializable
  {
    #region inner class TableEntries

    /// <summary>
    /// Table entries of the concrete that follow the entries of its base classes.
    /// </summary>
    protected new enum TableEntries
    {
      /// <summary>
     ///  partial safety factor for creep [-]
     /// </summary>
      [EnumMember]
      alphaCC = 15,

      /// <summary>
      /// partial safety factor for concrete [-]
      /// </summary>
      [EnumMember]
      gammaC,

      /// <summary>
      /// is one bigger than the actual last table entry
      /// </summary>
      [EnumMember]
      lastEntry
    }

    #endregion

    /// <summary>
    /// Hides the base default colour; this field is private and never read in this class.
    /// </summary>
    private new static readonly Color DefaultMaterialColor = Color.FromName("LightGrey");

    /// <summary>
    /// the partial safety factor for the concrete
    /// </summary>
    [DataMember]
    private double gammaC_;

    /// <summary>
    /// the partial safety factor for creep
    /// </summary>
    [DataMember]
    private double alphaCC_;

    /// <summary>
    /// Compressive strengths carry a negative sign, so fck_N_mm2_ is negative for real concrete,
    /// e.g. -30.
    /// </summary>
    private double fck_N_mm2_;   // = fck in N/mm^2
    /// <summary>
    /// Subtracting 8 makes the mean strength larger in magnitude: fck -30 gives fcm -38.
    /// </summary>
    private double fcm_N_mm2_;   // = fck_N_mm2_-8 in N/mm^2
    /// <summary>
    /// These three fields are derived and not serialized; Init recomputes them from fc_ after every
    /// construction, copy or table read.
    /// </summary>
    private double fcm_;         // = fcm_N_mm2_ in base units

    /// <summary>
    /// the concrete's characteristic strength
    /// </summary>
    public double fck { get { return fc_; } }

    /// <summary>
    /// the concrete's mean strength
    /// </summary>
    public double fcm { get { return fcm_; } }

    /// <summary>
    /// the mean tensile strength
    /// </summary>
    public double fctm { get { return ft_; } }

    /// <summary>
    /// the characteristic tensile strength of the 5% percentile
    /// </summary>
    public double fctk5
    {
      // The 5% fractile is 0.7 times the mean tensile strength; fctm 2.9 gives fctk5 about 2.03.
      get { return fctm * 0.7; }
    }

    /// <summary>
    /// the characteristic tensile strength of the 95% percentile
    /// </summary>
    public double fctk95
    {
      // The 95% fractile is 1.3 times the mean; fctm 2.9 gives about 3.77.
      get { return fctm * 1.3; }
    }

    /// <summary>
    /// the partial safety factor for concrete
    /// </summary>
    public double gamma_c
    {
      get { return gammaC_; }
    }

    /// <summary>
    /// the partial safety factor for creep under long-term loading
    /// </summary>
    public double alpha_cc
    {
      get { return alphaCC_; }
    }

    /// <summary>
    /// the design strength
    /// </summary>
    public double fcd
    {
      // The sign of fck carries through, so fcd is negative; fck -30 with alphaCC 1.0 and gammaC
      // 1.5 gives -20.
      get { return fck * alphaCC_ / gammaC_; }
    }

    /// <summary>
    /// the strain at the mean strength when loaded monotonically
    /// </summary>
    public double eps_c1
    {
      // Negating fcm makes the base of the power positive, and the leading minus restores a
      // compressive strain; fcm -38 gives about -0.0022.
      get { return -0.7 * Math.Pow(-fcm_N_mm2_, 0.31) / 1000.0; }
    }

    /// <summary>
    /// the ultimate strain of the stress-strain relation for nonlinear analysis
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public double eps_c1u
    {
      // The result is divided by 1000 to turn per mille into a plain strain, and it is negated so
      // it is compressive.
      get { return -((fck_N_mm2_ >= -50.0 ? 3.50 : 2.8 + 27.0 * Math.Pow((98.0 + fcm_N_mm2_) / 100.0, 4.0))) / 1000.0; }
    }

    /// <summary>
    /// the strain at the peak strength according to a square-parabola sigma-curve
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public double eps_c2
    {
      get
      {
        // The strain is in per mille, divided by 1000 and negated like the other compressive
        // strains.
        return
          -((fck_N_mm2_ >= -50.0 ? 2.00 : 2 + 0.085 * Math.Pow(-fck_N_mm2_ - 50.0, 0.53))) /
          1000.0;
      }
    }

    /// <summary>
    /// the ultimate strain of the square-parabola sigma-curve
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public double eps_c2u
    {
      get
      {
        // Same formula as eps_c3u; both turn the per mille value into a negative strain.
        return -((fck_N_mm2_ >= -50.0 ? 3.50 : 2.6 + 35.0 * Math.Pow((90.0 + fck_N_mm2_) / 100.0, 4.0))) / 1000.0;
      }
    }

    /// <summary>
    /// the parameter for the rectangular-parabola stress-strain relation
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public double NParabolicRectangular
    {
      // Like the strain formulas, this uses fck_N_mm2_, the formula's fck in N/mm2.
      get { return fck_N_mm2_ >= -50.0 ? 2.0 : 1.4 + 23.4 * Math.Pow((90.0 + fck_N_mm2_) / 100.0, 4.0); }
    }

    /// <summary>
    /// the strain at transition from parabolic to linear strain in the stress-strain relation
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public double eps_c3
    {
      // The result is linear in -fck_N_mm2_ above 50 and returned as a negative strain.
      get { return -(fck_N_mm2_ >= -50.0 ? 1.75 : 1.75 + 0.55 * ((-fck_N_mm2_ - 50.0) / 40.0)) / 1000.0; }
    }

    /// <summary>
    /// the ultimate strain of the bilinear stress-strain relation
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public double eps_c3u
    {
      get
      {
        // Uses the same expression as eps_c2u.
        return -((fck_N_mm2_ >= -50.0 ? 3.50 : 2.6 + 35.0 * Math.Pow((90.0 + fck_N_mm2_) / 100.0, 4.0))) / 1000.0;
      }
    }

    /// <summary>
    /// the secant module of elasticity
    /// </summary>
    public double Ecm
    {
      // Ecm is stored in the base E_ field, so it always equals E(0).
      get { return E_; }
    }

    /// <summary>
    /// create a concrete with standard ini-properties
    /// </summary>
    public EC2_2015_Concrete()
    {
    }

    /// <summary>
    /// create a concrete material with the given specific weight _gamma, the strength _fck, the thermal expansion _alphaT, the Poisson-ratio _poisson and the given color
    /// </summary>
    public EC2_2015_Concrete(
        string _family,
        string _name,
        string _country,
        double _fck,
        Color? _color,
        out string warning,
        double _gamma = 25.0,
        double _alphaT = 1.0E-05,
        double _poisson = 0.3,
        double _gamma_c = 1.5,
        double _alpha_cc = 1.0)
    {
      // fc_ must be set before Init, because Init derives fcm from fck, and the modulus below uses
      // fcm.
      fc_ = _fck;
      // This first Init only fills fcm for the modulus calculation; the curve is rebuilt again at
      // the end.
      Init();
      UnitConversion uConv = UnitsConversionFactory.Conv().InOutConversion["N/mm2"];
      uConv.toUnit(_fck);
      // Secant modulus from the mean strength: fcm -38 N/mm2 gives 22 * 3.8^0.3, about 32.8 GPa,
      // that is 32800 N/mm2 before conversion to base units.
      double E = uConv.toBase(22000.0 * Math.Pow(-fcm_N_mm2_ / 10.0, 0.3));
      // Isotropic shear modulus G = E / (2(1+nu)); with nu 0.3, G is E / 2.6.
      double G = E / (2 * (1 + _poisson));
      // The power is taken of the magnitude of fck; fck -30 gives 0.3 * 30^(2/3), about 2.90
      // N/mm2 before conversion to base units.
      double ft = uConv.toBase(-fck_N_mm2_ <= 50.0
                    ? 0.3 * Math.Pow(-fck_N_mm2_, 0.666666666666666666666666)
                    : 2.12 * Math.Log(1 - fcm_N_mm2_ / 10.0));
      // The same G is passed for both the G12 and G3 shear moduli, and Rankine is always the flow
      // hypothesis for this concrete.
      setMaterialPropertiesInSIUnits(
          _family,
          _name,
          _country,
          E,
          G,
          G,
          _gamma,
          ft,
          _fck,
          FlowHypothesis.rankine,
          _alphaT,
          _color,
          out warning);
      // The safety factors are set after the base setup so that the Init call below sees them when
      // it computes fcd for the curve.
      gammaC_ = _gamma_c;
      alphaCC_ = _alpha_cc;
      // This Init rebuilds the stress-strain curve with the final gammaC and alphaCC.
      Init();
    }

    /// <summary>
    /// create a concrete material with all relevant properties specified in Si-units
    /// </summary>
    public EC2_2015_Concrete(
        string _family,
        string _name,
        string _country,
        double _Ecm,
        double _G12,
        double _G3,
        double _gamma,
        double _fctm,
        double _fck,
        double _eps_u,
        double _alphaT,
        Color? _color,
        double _gamma_c,
        double _alpha_cc,
        out string warning)
    {
      // Rankine is fixed here as well; the _eps_u argument is not passed on.
      setMaterialPropertiesInSIUnits(
          _family,
          _name,
          _country,
          _Ecm,
          _G12,
          _G3,
          _gamma,
          _fctm,
          _fck,
          FlowHypothesis.rankine,
          _alphaT,
          _color,
          out warning);
      gammaC_ = _gamma_c;
      alphaCC_ = _alpha_cc;
      // Init must follow the factor assignment, because the curve domains use fcd.
      Init();
    }

    /// <summary>
    /// create a concrete material by converting another material to a concrete with
    /// standard eurocode 2:2015 partial safety factors
    /// </summary>
    /// <param name="other"></param>
    public EC2_2015_Concrete(FemMaterial other)
    {
      // A concrete source keeps its own safety factors. Copy does not call Init, so Init follows
      // it here to derive fcm and the N/mm2 strengths, which are not copied.
      EC2_2015_Concrete otherConcrete = other as EC2_2015_Concrete;
      if (otherConcrete != null)
      {
        Copy(otherConcrete);
        Init();
        return;
      }

      // Any other material gets the default factors: gammaC 1.5 and alphaCC 0.85.
      base.Copy(other);

      gammaC_ = 1.5;
      alphaCC_ = 0.85;

      Init();
    }

    /// <summary>
    /// deserialization constructor
    /// </summary>
    protected EC2_2015_Concrete(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
      // The keys "alphaCC" and "gammaC" must match GetObjectData. Init then restores the derived
      // fields, which are not serialized.
      alphaCC_ = (double)info.GetValue("alphaCC", typeof(double));
      gammaC_ = (double)info.GetValue("gammaC", typeof(double));
      Init();
    }

    /// <summary>
    /// define a concrete utilizing a given 'csv-entry'
    /// </summary>
    public override void readBaseProperties(List<string> items, CSVReader csv_reader)
    {
      base.readBaseProperties(items, csv_reader);
      try
      {
        // The concrete columns start at index 15, after the base table columns.
        alphaCC_ = csv_reader.doubleValue(items, (int)TableEntries.alphaCC);
        gammaC_ = csv_reader.doubleValue(items, (int)TableEntries.gammaC);
      }
      catch (Exception ex)
      {
        // Any read error is rethrown with the material and family prepended; the original
        // exception type and stack are lost.
        throw new Exception(
            "material '" + name_ + "' of family '" + family_ + "':\n" + ex.Message);
      }
      // Init afterwards rebuilds the curve from the factors just read.
      id_ = Guid.NewGuid(); // since some data was read from input, this data-set becomes unique.
      Init();
    }

    /// <summary>
    /// Copies the data members from the given other object.
    /// </summary>
    public override void Copy(FemMaterial other_)
    {
      // Only another concrete is accepted; any other type throws ArgumentException.
      EC2_2015_Concrete other = other_ as EC2_2015_Concrete;
      if (other == null)
      {
        throw new ArgumentException(
            "copy: other material is not of type 'EC2_2015_Concrete'");
      }

      base.Copy(other_);
      gammaC_ = other.gammaC_;
      alphaCC_ = other.alphaCC_;
    }

    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    public override object Clone()
    {
      // This is a shallow copy: the element id list and the stress-strain range are shared, and
      // the id is equal, so the clone compares equal to the original.
      return MemberwiseClone();
    }

    /// <summary>
    /// Initialize the default strain ranges.
    /// </summary>
    public virtual void Init()
    {
      // The stress-strain formulas need N/mm2 values, so fck is converted before fcm and the
      // strains are derived.
      UnitConversion Y_N_mm2 = UnitsConversionFactory.Conv().InOutConversion["N/mm2"];
      fck_N_mm2_ = Y_N_mm2.toUnit(fck);
      fcm_N_mm2_ = fck_N_mm2_ - 8.0;
      fcm_ = Y_N_mm2.toBase(fcm_N_mm2_);
      // The curve is a parabola up to eps_c2, then constant at fcd between eps_c2 and eps_c2u;
      // both limits are negative strains.
      SigEpsRange_ = new SigEpsMatRange(
        new List<SigEpsMatDomain>()
        {
          new SigEpsMatDomain_Parabola(eps_c2, fcd),
          new SigEpsMatDomain_Const(eps_c2u, eps_c2, fcd)
        }
      );
    }

    /// <summary>
    /// ini-file interface
    /// </summary>
    public override string ToString()
    {
      // Output fields are separated by ';'. Each one starts with a blank and a key such as "Ecm:".
      string ini_entry = BaseToString();

      UnitsConversionFactory cf = UnitsConversionFactory.Conv();
      UnitConversion Y = cf.kN_cm2();
      UnitConversion dT = cf._dT();
      UnitConversion gamma_unit = cf.kN_m3();

      string Y_s = " Ecm:" + string.Format("{0:0.##}", Y.toUnit(E(0))) + Y.unitB;
      string Y1_s = " G12:" + string.Format("{0:0.##}", Y.toUnit(G12())) + Y.unitB;
      string Y2_s = " G3:" + string.Format("{0:0.##}", Y.toUnit(G3(0))) + Y.unitB;

      string e_s =
          " gamma:" + string.Format("{0:0.####}", gamma_unit.toUnit(gamma())) + gamma_unit.unitB;

      string fty_s = " ftm:" + string.Format("{0:0.##}", Y.toUnit(ft(0))) + Y.unitB;
      string fcy_s = " fck:" + string.Format("{0:0.##}", Y.toUnit(fc(0))) + Y.unitB;
      string alfat_s =
          " alphaT:" + string.Format("{0:0.0E+0}", dT.toUnit(alphaT(0))) + dT.unitB;

      string fh_s = " flowHypo: " + FlowHypothesisToString();

      string el_ext_gamma = " gammaC:" + String.Format("{0:0.##}", gammaC_);
      string el_ext_alphaCC = " alphaCC:" + String.Format("{0:0.##}", alphaCC_);

      return ini_entry + Y_s + ";" + Y1_s + ";" + Y2_s + ";" + e_s + ";" + fty_s + ";" + fcy_s + ";" +
             alfat_s + ";" + fh_s + ";" + el_ext_gamma + ";" + el_ext_alphaCC;
    }

    /// <summary>
    /// Serializes the object as required by the ISerializable interface
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // The key names must stay in step with the deserialization constructor.
      info.AddValue("alphaCC", alphaCC_);
      info.AddValue("gammaC", gammaC_);
    }
  };
}
