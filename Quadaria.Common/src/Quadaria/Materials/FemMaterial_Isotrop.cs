/*
 * Models a linear isotropic material with seven scalar properties. The properties are set from
 * constructor arguments, from a property list or from a table row, and each of these three paths
 * ends in Init, which rebuilds the single linear stress-strain domain from E, fc and ft and
 * refreshes the strength criterion. The accessors ignore their direction index, since every
 * direction has the same value. FebMaterial and addTo hand the values to the native feb solver
 * model, GetObjectData and the deserialization constructor round-trip them under fixed keys, and
 * ToString prints them in display units.
 */
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;

namespace Quadaria.Materials
{
  [DataContract]
  [Serializable]
  public class FemMaterial_Isotrop : FemMaterial, ISerializable
  {
    #region members

    /// <summary>
    /// Values are held in base units: the table and list paths convert from kN/cm2, kN/m3 and 1/C°
    /// with toBase, while the double-argument constructors store the values unchanged.
    /// </summary>
    [DataMember]
    protected double E_;
    [DataMember]
    protected double G12_;
    [DataMember]
    protected double G3_;
    [DataMember]
    protected double gamma_;
    [DataMember]
    protected double ft_;
    [DataMember]
    protected double fc_;
    [DataMember]
    protected double alphaT_;

    #endregion

    #region constructors

    /// <summary>
    /// Leaves every property at zero and SigEpsRange_ unset; the table reader creates objects
    /// through this constructor and then fills them with readBaseProperties.
    /// </summary>
    public FemMaterial_Isotrop()
    {
    }

    /// <summary>
    /// Must run after the fields are set, because the linear domain reads E_, fc_ and ft_ at call
    /// time; a field changed later leaves the domain stale until Init runs again.
    /// </summary>
    private void Init()
    {
      this.SigEpsRange_ = new SigEpsMatRange(new List<SigEpsMatDomain>() { new SigEpsMatDomain_Linear(E_, fc_, ft_) });
      this.setStrengthCriterion();
    }

    /// <summary>
    /// Create an isotropic material.
    /// </summary>
    /// <param name="_family">The name of the material family.</param>
    /// <param name="_name">The name of the material.</param>
    /// <param name="_country">The country in which the material has been registered.</param>
    /// <param name="_E">Young's Modulus [N/mm2].</param>
    /// <param name="_Gip">In-plane-shear modulus [N/mm2].</param>
    /// <param name="_Gtr">Transverse shear modulus [N/mm2].</param>
    /// <param name="_gamma">Specific weight [N/mm3].</param>
    /// <param name="_ft">Tensile strength [N/mm2]</param>
    /// <param name="_fc">Compressive strength [N/mm2] Compressive stresses are negative</param>
    /// <param name="_flowHypo">The flow hypothesis.</param>
    /// <param name="_alphaT">The thermal expansion coefficient [1/°C].</param>
    /// <param name="_color">The color for visualization as strings.</param>
    public FemMaterial_Isotrop(
      string _family,
      string _name,
      string _country,
      double _E,
      double _Gip,
      double _Gtr,
      double _gamma,
      double _ft,
      double _fc,
      FlowHypothesis _flowHypo,
      double _alphaT,
      Color? _color)
    {
      // Any validation message becomes an ArgumentException, so this overload returns no object
      // with a zero modulus or with fc above ft.
      string warning;
      this.setMaterialPropertiesInSIUnits(
        _family,
        _name,
        _country,
        _E,
        _Gip,
        _Gtr,
        _gamma,
        _ft,
        _fc,
        _flowHypo,
        _alphaT,
        _color,
        out warning);
      if (warning != string.Empty)
      {
        throw new ArgumentException(warning);
      }
    }

    /// <summary>
    /// Gives the validation message to the caller instead of throwing; the object is fully built
    /// and Init has run even when the warning is non-empty.
    /// </summary>
    public FemMaterial_Isotrop(
      string _family,
      string _name,
      string _country,
      double _E,
      double _Gip,
      double _Gtr,
      double _gamma,
      double _ft,
      double _fc,
      FlowHypothesis _flowHypo,
      double _alphaT,
      Color? _color,
      out string warning)
    {
      this.setMaterialPropertiesInSIUnits(
        _family,
        _name,
        _country,
        _E,
        _Gip,
        _Gtr,
        _gamma,
        _ft,
        _fc,
        _flowHypo,
        _alphaT,
        _color,
        out warning);
    }

    /// <summary>
    /// Copy throws ArgumentException unless other is a FemMaterial_Isotrop or a subclass such as
    /// FemMaterial_NonLin1D.
    /// </summary>
    public FemMaterial_Isotrop(FemMaterial other)
    {
      this.Copy(other);
    }

    // deserialization
    protected FemMaterial_Isotrop(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Keys must match those written in GetObjectData; the stress-strain range is not stored
      // under these keys, so Init rebuilds it from the restored values.
      this.E_ = (double)info.GetValue("E", typeof(double));
      this.G12_ = (double)info.GetValue("G12", typeof(double));
      this.G3_ = (double)info.GetValue("G3", typeof(double));
      this.gamma_ = (double)info.GetValue("Gamma", typeof(double));
      this.ft_ = (double)info.GetValue("Ft", typeof(double));
      this.fc_ = (double)info.GetValue("Fc", typeof(double));
      this.alphaT_ = (double)info.GetValue("AlphaT", typeof(double));

      this.Init();
    }

    #endregion

    #region FemMaterial_Isotrop: methods overriding FemMaterial

    /// <summary>
    /// Reads one table row: the base class reads the leading columns, then columns 8 to 14 (see
    /// TableEntries) are converted to base units. Any read or conversion failure is rethrown with
    /// the material and family names in front, and the object gets a fresh id.
    /// </summary>
    public override void readBaseProperties(List<string> items, CSVReader csv_reader)
    {
      // unit conversion
      base.readBaseProperties(items, csv_reader);
      UnitConversionCollection uci = UnitsConversionFactory.Conv().InOutConversion;
      UnitConversion ucForce_by_Area = uci["kN/cm2"];
      UnitConversion ucSpecificWeight = uci["kN/m3"];
      UnitConversion ucAlphaT = uci["1/C°"];

      try
      {
        E_ = ucForce_by_Area.toBase(csv_reader.doubleValue(items, (int)TableEntries.E));
        G12_ = ucForce_by_Area.toBase(csv_reader.doubleValue(items, (int)TableEntries.G12));
        G3_ = ucForce_by_Area.toBase(csv_reader.doubleValue(items, (int)TableEntries.G3));
        gamma_ = ucSpecificWeight.toBase(csv_reader.doubleValue(items, (int)TableEntries.gamma));
        // Column fy is stored as the tensile strength ft_.
        ft_ = ucForce_by_Area.toBase(csv_reader.doubleValue(items, (int)TableEntries.fy));
        fc_ = ucForce_by_Area.toBase(csv_reader.doubleValue(items, (int)TableEntries.fc));
        alphaT_ = ucAlphaT.toBase(csv_reader.doubleValue(items, (int)TableEntries.alphaT));
        
      }
      catch (Exception exception)
      {
        throw new Exception(
          "material '" + this.name_ + "' of family '" + this.family_ + "':\n" +
          exception.Message);
      }

      this.id_ = Guid.NewGuid();
      this.Init();
      this.setStrengthCriterion();
    }

    public override double E(int i = 0)
    {
      return E_;
    }

    public override double G12()
    {
      return G12_;
    }

    /// <summary>
    /// Derived from the isotropic relation G = E / (2(1 + nu)) rather than stored; for example E =
    /// 210000 and G12 = 81000 give 0.5 * 210000 / 81000 - 1, about 0.296.
    /// </summary>
    public override double nue12()
    {
      return 0.5 * E_ / G12_ - 1;
    }

    public override double G3(int i = 0)
    {
      return G3_;
    }

    public override double gamma()
    {
      return gamma_;
    }

    public override double ft(int i = 0)
    {
      return ft_;
    }

    public override double fc(int i = 0)
    {
      return fc_;
    }

    public override double alphaT(int i = 0)
    {
      return alphaT_;
    }

    public override string typeName()
    {
      return "ISO";
    }

    /// <summary>
    /// base.Copy runs before the type check, so a non-isotropic argument has already supplied the
    /// base fields when ArgumentException is thrown.
    /// </summary>
    public override void Copy(FemMaterial other_)
    {
      base.Copy(other_);
      FemMaterial_Isotrop other = other_ as FemMaterial_Isotrop;
      if (other == null)
      {
        throw new ArgumentException("copy: other material is not of type 'FemMaterialIsotrop'");
      }
      this.E_ = other.E_;
      this.G3_ = other.G3_;
      this.G12_ = other.G12_;
      this.gamma_ = other.gamma();
      this.ft_ = other.ft_;
      this.fc_ = other.fc_;
      this.alphaT_ = other.alphaT_;
    }

    /// <summary>
    /// Shallow copy: the doubles declared here are copied by value, while reference-type fields
    /// inherited from FemMaterial are shared with the original.
    /// </summary>
    public override object Clone()
    {
      return MemberwiseClone();
    }

    /// <summary>
    /// Clearing swigCMemOwn stops the C# wrapper from deleting the native material when it is
    /// disposed or finalized, which leaves the material's lifetime to the model it is added to.
    /// </summary>
    public override void addTo(feb.Model femodel)
    {
      feb.Material febMaterial = this.FebMaterial();
      febMaterial.swigCMemOwn = false;
      femodel.add(febMaterial);
    }

    /// <summary>
    /// The eighth argument is sqrt(235000 / ft); ft = 235000 gives 1 and ft = 355000 gives about
    /// 0.814. The flow hypothesis is cast to the native StrengthCriteria enum by its underlying
    /// value, so the two enums must keep matching values.
    /// </summary>
    public override feb.Material FebMaterial()
    {
      return new feb.IsoMaterial(E(0), G12(), G3(0), gamma(), ft(0), fc(0), (feb.Material.StrengthCriteria)flowHypo, Math.Sqrt(235000.0 / ft(0)), alphaT(0));
    }

    /// <summary>
    /// Expects the values in the order E, G12, G3, gamma, alphaT, ft, fc, given in kN/cm2, kN/m3
    /// and 1/C°, and converts them to base units. Entries after the seventh are not read here,
    /// though the base call receives the whole list.
    /// </summary>
    public override void setMaterialPropertiesInSIUnits(
      string _family,
      string _name,
      string _country,
      List<double> properties,
      bool user_defined)
    {
      // Checked before any field or base state is touched, so a short list leaves the object
      // unchanged.
      if (properties.Count < 7)
      {
        throw new Exception("For setting the properties of an isotropic material seven properties are needed: E, G12, G3, gamma, alphaT, ft, fc. "
          + properties.Count.ToString() + " were provided.");
      }
      base.setMaterialPropertiesInSIUnits(_family, _name, _country, properties, user_defined);

      UnitConversionCollection uci = UnitsConversionFactory.Conv().InOutConversion;
      UnitConversion ucForce_by_Area = uci["kN/cm2"];
      UnitConversion ucSpecificWeight = uci["kN/m3"];
      UnitConversion ucAlphaT = uci["1/C°"];

      E_ = ucForce_by_Area.toBase(properties[0]);
      G12_ = ucForce_by_Area.toBase(properties[1]);
      G3_ = ucForce_by_Area.toBase(properties[2]);
      gamma_ = ucSpecificWeight.toBase(properties[3]);
      alphaT_ = ucAlphaT.toBase(properties[4]);
      ft_ = ucForce_by_Area.toBase(properties[5]);
      fc_ = ucForce_by_Area.toBase(properties[6]);
      id_ = Guid.NewGuid();

      this.Init();
    }
    #endregion

    #region FemMaterialIso: virtual methods

    /// <summary>
    /// Each value is converted from base units to the current display units. Stresses keep at most
    /// two decimals, gamma keeps four, and alphaT uses scientific notation with one decimal, for
    /// example 1.2E-5.
    /// </summary>
    public override string ToString()
    {
      UnitsConversionFactory cnvFactory = UnitsConversionFactory.Conv();
      UnitConversion ucStress = cnvFactory.MaterialStress();
      UnitConversion ucGamma = cnvFactory.SpecificWeight();
      UnitConversion ucAlphaT = cnvFactory._dT();
      string strE = " E:" + string.Format("{0:0.##}", ucStress.toUnit(this.E(0))) + ucStress.unitB;
      string strG12 = " G12:" + string.Format("{0:0.##}", ucStress.toUnit(this.G12())) + ucStress.unitB;
      string strG3 = " G3:" + string.Format("{0:0.##}", ucStress.toUnit(this.G3(0))) + ucStress.unitB;
      string strGamma = " gamma:" + string.Format("{0:0.####}", ucGamma.toUnit(this.gamma())) + ucGamma.unitB;
      string strAlfaT = " alphaT:" + string.Format("{0:0.0E+0}", ucAlphaT.toUnit(this.alphaT(0))) + ucAlphaT.unitB;
      string strFt = " ft:" + string.Format("{0:0.##}", ucStress.toUnit(this.ft(0))) + ucStress.unitB;
      string strFc = " fc:" + string.Format("{0:0.##}", ucStress.toUnit(this.fc(0))) + ucStress.unitB;
      string strStrengthCriterion = " flowHypo: " + this.FlowHypothesisToString();
      return base.ToString() + strE + ";" + strG12 + ";" + strG3 + ";" + strGamma + ";" + strAlfaT + ";" + strFt + ";" + strFc + ";" + strStrengthCriterion;
    }
    #endregion

    #region FemMaterialIsotrop: serialization

    /// <summary>
    /// Key names must stay in step with the deserialization constructor.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("E", E_);
      info.AddValue("G12", G12_);
      info.AddValue("G3", G3_);
      info.AddValue("Gamma", gamma_);
      info.AddValue("Ft", ft_);
      info.AddValue("Fc", fc_);
      info.AddValue("AlphaT", alphaT_);
    }

    #endregion

    #region private methods

    /// <summary>
    /// Stores the values as given, without unit conversion, and then validates them. Each failing
    /// check overwrites the message, so only the last failure in the order G12, G3, E, fc against
    /// ft is reported; for example E = 0 together with fc = 10 and ft = 5 reports the fc message.
    /// Init runs whether or not a warning was set.
    /// </summary>
    protected void setMaterialPropertiesInSIUnits(
       string _family,
       string _name,
       string _country,
       double _E,
       double _Gip,
       double _Gtr,
       double _gamma,
       double _ft,
       double _fc,
       FlowHypothesis _flowHypo,
       double _alphaT,
       Color? _color,
       out string warning)
    {
      this.setMaterialPropertiesInSIUnits(_family, _name, _country, _flowHypo, _color);
      this.E_ = _E;
      this.G12_ = _Gip;
      this.G3_ = _Gtr;
      this.gamma_ = _gamma;
      this.ft_ = _ft;
      this.fc_ = _fc;
      this.alphaT_ = _alphaT;
      warning = string.Empty;
      if (this.G12() == 0)
      {
        warning = "'" + name + "': in-plane shear modulus Gip=0 is not allowed.";
      }
      if (this.G3() == 0)
      {
        warning = "'" + name + "': transverse shear modulus Gtr=0 is not allowed.";
      }
      if (this.E(0) == 0)
      {
        warning = "'" + name + "': Young's Modulus E=0 is not allowed.";
      }
      // Compressive strength is negative, so fc = -235 with ft = 235 passes, while any fc above ft
      // is reported.
      if (fc_ > ft_)
      {
        warning = "'" + name + "': compressive strength fc is larger than ft. This can not be the case. Compressive stresses are negative, tensile stresses positive.";
      }
      Init();
    }

    #endregion

    #region CSVReader helper classes

    /// <summary>
    /// Column indices of a material table row: E = 8 places G12 at 9 and so on up to fc at 14, and
    /// lastEntry = 15 is the column FemMaterial_NonLin1D uses for its nonlinear definition.
    /// </summary>
    protected enum TableEntries
    {
      [EnumMember]
      E = 8,
      [EnumMember]
      G12,
      [EnumMember]
      G3,
      [EnumMember]
      gamma,
      [EnumMember]
      alphaT,
      [EnumMember]
      fy,
      [EnumMember]
      fc,
      [EnumMember]
      lastEntry
    }

    #endregion
  }

}
