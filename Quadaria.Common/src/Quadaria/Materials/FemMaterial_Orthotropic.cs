/*
 * Models an orthotropic material with separate moduli, transverse shear moduli, strengths and
 * thermal coefficients for directions 1 and 2, held in two-element arrays where index 0 is
 * direction 1. It also holds the in-plane shear modulus, Poisson's ratio, the shear strength and
 * the Tsai-Wu coefficient. Values come from the constructors, which validate them in
 * setMaterialProperties, or from a table row through readBaseProperties, and each of these paths
 * ends in Init. FebMaterial hands all values to the native feb solver, GetObjectData and the
 * deserialization constructor round-trip them by key, and ToString prints them in display units.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using Quadaria.Utilities;

namespace Quadaria.Materials
{
  [DataContract]
  [Serializable]
  public class FemMaterial_Orthotropic : FemMaterial, ISerializable
  {
    #region members

    /// <summary>
    /// These arrays are filled element by element in place, so Copy and Clone give each instance
    /// its own arrays.
    /// </summary>
    [DataMember]
    protected double[] E_ = new double[2];

    [DataMember]
    protected double G12_; 

    /// <summary>
    /// Stored rather than derived; a value of -1 passed to setMaterialProperties is replaced by
    /// default_nue_Huber.
    /// </summary>
    [DataMember]
    protected double nue12_; 

    [DataMember]
    protected double[] G3_ = new double[2];

    [DataMember]
    protected double gamma_; 

    [DataMember]
    protected double[] ft_ = new double[2];

    [DataMember]
    protected double[] fc_ = new double[2];

    /// <summary>
    /// Shear strength, converted like the other stresses when read from a table.
    /// </summary>
    [DataMember]
    protected double t12_; 

    /// <summary>
    /// Dimensionless; setMaterialProperties reports it unless it lies strictly between -1 and 1.
    /// </summary>
    [DataMember]
    protected double f12_; 

    [DataMember]
    protected double[] alphaT_ = new double[2];

    #endregion

    #region constructors

    public FemMaterial_Orthotropic()
    {
    }

    /// <summary>
    /// Only direction 1 (E_[0], fc_[0], ft_[0]) feeds the stress-strain domain, so the direction 2
    /// values never appear in SigEpsRange_.
    /// </summary>
    private void Init()
    {
      this.SigEpsRange_ = new SigEpsMatRange(new List<SigEpsMatDomain>() { new SigEpsMatDomain_Linear(E_[0], fc_[0], ft_[0]) });
      this.setStrengthCriterion();
    }

    /// <summary>
    /// Create an orthotropic material.
    /// </summary>
    /// <param name="_family">The name of the material family.</param>
    /// <param name="_name">The name of the material.</param>
    /// <param name="_country">The country in which the material has been registered.</param>
    /// <param name="_E1">Young's Modulus in material main direction [N/mm2].</param>
    /// <param name="_E2">Young's Modulus in material transverse direction [N/mm2].</param>
    /// <param name="_G12">In-plane-shear modulus [N/mm2].</param>
    /// <param name="_nue12">Poisson's ratio in main material direction (not used by FEM solver; just for convenience).</param>
    /// <param name="_G31">Shear modulus 31</param>
    /// <param name="_G32">Shear modulus 32</param>
    /// <param name="_gamma">Specific weight [N/mm3].</param>
    /// <param name="_ft1">Tensile strength in direction 1 [N/mm2]</param>
    /// <param name="_ft2">Tensile strength in direction 2 [N/mm2]</param>
    /// <param name="_fc1">Compressive strength in direction 1 [N/mm2] Compressive stresses are negative</param>
    /// <param name="_fc2">Compressive strength in direction 2 [N/mm2] Compressive stresses are negative</param>
    /// <param name="_t12">Shear strength [N/mm2]</param>
    /// <param name="_f12">Tsai-Wu coefficient</param>
    /// <param name="_flowHypo">The flow hypothesis.</param>
    /// <param name="_alphaT1">The thermal expansion coefficient in direction 1 [1/°C].</param>
    /// <param name="_alphaT2">The thermal expansion coefficient in direction 2 [1/°C].</param>
    /// <param name="_color">The color for visualization as strings.</param>
    public FemMaterial_Orthotropic(
      string _family,
      string _name,
      string _country,
      double _E1,
      double _E2,
      double _G12,
      double _nue12,
      double _G31,
      double _G32,
      double _gamma,
      double _ft1,
      double _ft2,
      double _fc1,
      double _fc2,
      double _t12,
      double _f12,
      FlowHypothesis _flowHypo,
      double _alphaT1,
      double _alphaT2,
      Color? color
      )
    {
      // The first failing check in setMaterialProperties becomes an ArgumentException.
      string warning;
      this.setMaterialProperties(
        _family,
        _name,
        _country,
        _E1,
        _E2,
        _G12,
        _nue12,
        _G31,
        _G32,
        _gamma,
        _ft1,
        _ft2,
        _fc1,
        _fc2,
        _t12,
        _f12,
        _flowHypo,
        _alphaT1,
        _alphaT2,
        color,
        out warning);
      if (warning != string.Empty)
      {
        throw new ArgumentException(warning);
      }
      Init();
    }


    /// <summary>
    /// Gives the decision to the caller: the object is built and Init has run even when warning is
    /// non-empty.
    /// </summary>
    public FemMaterial_Orthotropic(
      string _family,
      string _name,
      string _country,
      double _E1,
      double _E2,
      double _G12,
      double _nue12,
      double _G31,
      double _G32,
      double _gamma,
      double _ft1,
      double _ft2,
      double _fc1,
      double _fc2,
      double _t12,
      double _f12,
      FlowHypothesis _flowHypo,
      double _alphaT1,
      double _alphaT2,
      Color? color,
      out string warning)
    {
      this.setMaterialProperties(
        _family,
        _name,
        _country,
        _E1,
        _E2,
        _G12,
        _nue12,
        _G31,
        _G32,
        _gamma,
        _ft1,
        _ft2,
        _fc1,
        _fc2,
        _t12,
        _f12,
        _flowHypo,
        _alphaT1,
        _alphaT2,
        color,
        out warning);
      Init();
    }

    /// <summary>
    /// Copy throws ArgumentException unless other is a FemMaterial_Orthotropic.
    /// </summary>
    public FemMaterial_Orthotropic(FemMaterial other)
    {
      this.Copy(other);
    }

    // deserialization
    protected FemMaterial_Orthotropic(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The arrays are replaced by the deserialized ones, so their lengths come from the stored
      // data, and the keys must match GetObjectData. Init rebuilds the stress-strain range, which
      // is not stored under these keys.
      this.E_ = (double[])info.GetValue("E", typeof(double[]));
      this.G12_ = (double)info.GetValue("G12", typeof(double));
      this.nue12_ = (double)info.GetValue("Nue12", typeof(double));
      this.G3_ = (double[])info.GetValue("G3", typeof(double[]));
      this.gamma_ = (double)info.GetValue("Gamma", typeof(double));
      this.ft_ = (double[])info.GetValue("Ft", typeof(double[]));
      this.fc_ = (double[])info.GetValue("Fc", typeof(double[]));
      this.t12_ = (double)info.GetValue("T12", typeof(double));
      this.f12_ = (double)info.GetValue("F12", typeof(double));
      this.alphaT_ = (double[])info.GetValue("AlphaT", typeof(double[]));

      Init();
    }

    #endregion

    #region FemMaterial_Orthotropic: methods overriding FemMaterial

    /// <summary>
    /// Index 0 is direction 1 and index 1 is direction 2; any other index throws
    /// IndexOutOfRangeException, whereas the isotropic accessors ignore the index. The same holds
    /// for G3, ft, fc and alphaT.
    /// </summary>
    public override double E(int i = 0)
    {
      return E_[i];
    }

    public override double G12()
    {
      return G12_;
    }

    public override double nue12()
    {
      return nue12_;
    }

    public override double G3(int i = 0)
    {
      return G3_[i];
    }

    public override double gamma()
    {
      return gamma_;
    }

    public override double ft(int i = 0)
    {
      return ft_[i];
    }

    public override double fc(int i = 0)
    {
      return fc_[i];
    }

    /// <summary>
    /// Not declared on FemMaterial, so t12 and f12 are reachable only through this type;
    /// FebMaterial passes both to the solver.
    /// </summary>
    public double t12()
    {
      return t12_;
    }

    public double f12()
    {
      return f12_;
    }

    public override double alphaT(int i = 0)
    {
      return alphaT_[i];
    }

    public override string typeName()
    {
      return "ORTHO";
    }

    /// <summary>
    /// Arrays are copied element by element, so the materials do not share arrays afterwards.
    /// </summary>
    public override void Copy(FemMaterial other_)
    {
      // base.Copy runs before the type check, so an argument of the wrong type has already
      // supplied the base fields when ArgumentException is thrown.
      base.Copy(other_);
      FemMaterial_Orthotropic other = other_ as FemMaterial_Orthotropic;
      if (other == null)
      {
        throw new ArgumentException("copy: other material is not of type 'FemMaterialOrthotropic'");
      }
      this.E_ = (double[])other.E_.Clone();
      this.G3_ = (double[])other.G3_.Clone();
      this.G12_ = other.G12_;
      this.nue12_ = other.nue12_;
      this.gamma_ = other.gamma();
      this.ft_ = (double[])other.ft_.Clone();
      this.fc_ = (double[])other.fc_.Clone();
      this.t12_ = other.t12_;
      this.f12_ = other.f12_;
      this.alphaT_ = (double[])other.alphaT_.Clone();
    }

    /// <summary>
    /// MemberwiseClone copies the scalars but shares every array; the five arrays are then replaced
    /// with copies, so writing elements into the clone leaves the original unchanged.
    /// </summary>
    public override object Clone()
    {
      FemMaterial_Orthotropic clone = (FemMaterial_Orthotropic)MemberwiseClone();
      clone.E_ = (double[])E_.Clone();
      clone.G3_ = (double[])G3_.Clone();
      clone.ft_ = (double[])ft_.Clone();
      clone.fc_ = (double[])fc_.Clone();
      clone.alphaT_ = (double[])alphaT_.Clone();
      return clone;
    }

    /// <summary>
    /// As for the isotropic material, clearing swigCMemOwn leaves the native object's lifetime to
    /// the model.
    /// </summary>
    public override void addTo(feb.Model femodel)
    {
      feb.Material febMaterial = this.FebMaterial();
      febMaterial.swigCMemOwn = false;
      femodel.add(febMaterial);
    }

    /// <summary>
    /// Each direction gets its own factor sqrt(235000 / ft); ft1 = 235000 and ft2 = 94000 give 1
    /// and about 1.58. The argument order must match the native OrthoMaterial constructor, and the
    /// flow hypothesis is cast by its underlying value.
    /// </summary>
    public override feb.Material FebMaterial()
    {
      double sqrt235_by_ft1 = Math.Sqrt(235000.0 / ft(0));
      double sqrt235_by_ft2 = Math.Sqrt(235000.0 / ft(1));
      return new feb.OrthoMaterial(E(0), E(1), G12(), nue12(), G3(0), G3(1), gamma(), ft(0), ft(1), fc(0), fc(1), t12(), f12(), (feb.Material.StrengthCriteria)flowHypo, sqrt235_by_ft1, sqrt235_by_ft2, alphaT(0), alphaT(1));
    }

    /// <summary>
    /// Reads columns 8 to 22 of a table row into the existing arrays. Moduli and strengths are
    /// converted from kN/cm2, gamma from kN/m3 and alphaT from 1/C°, while nue and f12 are
    /// dimensionless and stored as read. The column order differs from the constructor order: both
    /// thermal coefficients come before the strengths, and the strengths alternate fy1, fc1, fy2,
    /// fc2.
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
        this.E_[0] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.E1));
        this.E_[1] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.E2));
        this.G12_ = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.Gip));
        this.nue12_ = csv_reader.doubleValue(items, (int)TableEntries.nue); 
        this.G3_[0] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.Gtr1));
        this.G3_[1] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.Gtr2));
        this.gamma_ = ucSpecificWeight.toBase (csv_reader.doubleValue(items, (int)TableEntries.gamma));
        this.ft_[0] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.fy1));
        this.ft_[1] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.fy2));
        this.fc_[0] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.fc1));
        this.fc_[1] = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.fc2));
        this.t12_ = ucForce_by_Area.toBase (csv_reader.doubleValue(items, (int)TableEntries.t12));
        this.f12_ = csv_reader.doubleValue(items, (int)TableEntries.f12);
        this.alphaT_[0] = ucAlphaT.toBase (csv_reader.doubleValue(items, (int)TableEntries.alphaT1));
        this.alphaT_[1] = ucAlphaT.toBase (csv_reader.doubleValue(items, (int)TableEntries.alphaT2));
        
        this.SigEpsRange_ = new SigEpsMatRange(new List<SigEpsMatDomain>() { new SigEpsMatDomain_Linear(E_[0], fc_[0], ft_[0]) });
      }
      catch (Exception exception)
      {
        // The message names the material and family; the table reader then adds the file and the
        // line.
        throw new Exception(
          "material '" + this.name_ + "' of family '" + this.family_ + "':\n" +
          exception.Message);
      }

      this.id_ = Guid.NewGuid();
      Init();
    }
    #endregion

    #region FemMaterialOrthotropic: virtual methods

    /// <summary>
    /// nue12 and F12 are printed without unit conversion, F12 in scientific notation, and the parts
    /// are joined without the semicolons the isotropic ToString uses.
    /// </summary>
    public override string ToString()
    {
      UnitsConversionFactory cnvFactory = UnitsConversionFactory.Conv();
      UnitConversion ucStress = cnvFactory.MaterialStress();
      UnitConversion ucGamma = cnvFactory.SpecificWeight();
      UnitConversion ucAlphaT = cnvFactory._dT();
      string strE = " E1:" + string.Format("{0:0.##}", ucStress.toUnit(this.E(0))) + ucStress.unitB
            + " E2:" + string.Format("{0:0.##}", ucStress.toUnit(this.E(1))) + ucStress.unitB;
      string strG12 = " G12:" + string.Format("{0:0.##}", ucStress.toUnit(this.G12())) + ucStress.unitB;
      string strNue12 = " nue12:" + string.Format("{0:0.##}", nue12());
      string strG3 = " G31:" + string.Format("{0:0.##}", ucStress.toUnit(this.G3(0))) + ucStress.unitB
            + " G32:" + string.Format("{0:0.##}", ucStress.toUnit(this.G3(1))) + ucStress.unitB;
      string strGamma = " gamma:" + string.Format("{0:0.####}", ucGamma.toUnit(this.gamma())) + ucGamma.unitB;
      string strFt = " ft1:" + string.Format("{0:0.##}", ucStress.toUnit(this.ft(0))) + ucStress.unitB
            + " ft2:" + string.Format("{0:0.##}", ucStress.toUnit(this.ft(1))) + ucStress.unitB;
      string strFc = " fc1:" + string.Format("{0:0.##}", ucStress.toUnit(this.fc(0))) + ucStress.unitB
            + " fc2:" + string.Format("{0:0.##}", ucStress.toUnit(this.fc(1))) + ucStress.unitB;
      string strF12 = " F12:" + string.Format("{0:0.0E+0}", f12());
      string strAlfaT = " alphaT1:" + string.Format("{0:0.0E+0}", ucAlphaT.toUnit(this.alphaT(0))) + ucAlphaT.unitB
            + " alphaT2:" + string.Format("{0:0.0E+0}", ucAlphaT.toUnit(this.alphaT(1))) + ucAlphaT.unitB;
      string strStrengthCriterion = " flowHypo: " + this.FlowHypothesisToString();
      return base.ToString() + strE + strG12 + strNue12 + strG3 + strGamma + strAlfaT + strFt + strFc + strF12 + strStrengthCriterion;
    }
    #endregion

    #region FemMaterialOrthotropic: serialization

    /// <summary>
    /// Each array is stored whole under one key; the names must match the deserialization
    /// constructor.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("E", E_);
      info.AddValue("G12", G12_);
      info.AddValue("Nue12", nue12_);
      info.AddValue("G3", G3_);
      info.AddValue("Gamma", gamma_);
      info.AddValue("Ft", ft_);
      info.AddValue("Fc", fc_);
      info.AddValue("T12", t12_);
      info.AddValue("F12", f12_);
      info.AddValue("AlphaT", alphaT_);
    }

    #endregion

    #region private methods

    /// <summary>
    /// Stores the values as given, without unit conversion, and then validates them in an else-if
    /// chain, so only the first failure is reported. The checks run in the order G12, G31, G32, E1,
    /// E2, Poisson bound, direction 1 strengths, direction 2 strengths, F12. Init runs whether or
    /// not a warning was set.
    /// </summary>
    protected void setMaterialProperties(
      string _family,
      string _name,
      string _country,
      double _E1,
      double _E2,
      double _Gip,
      double _nue12,
      double _Gtr1,
      double _Gtr2,
      double _gamma,
      double _ft1,
      double _ft2,
      double _fc1,
      double _fc2,
      double _t12,
      double _f12,
      FlowHypothesis _flowHypo,
      double _alphaT1,
      double _alphaT2,
      Color? _color,
      out string warning)
    {
      // A null color falls back to the object's current color property.
      setMaterialPropertiesInSIUnits(_family, _name, _country, _flowHypo, _color ?? color);
      this.E_[0] = _E1;
      this.E_[1] = _E2;
      this.G12_ = _Gip;
      this.nue12_ = _nue12;
      this.G3_[0] = _Gtr1;
      this.G3_[1] = _Gtr2;
      this.gamma_ = _gamma;
      this.ft_[0] = _ft1;
      this.ft_[1] = _ft2;
      this.fc_[0] = _fc1;
      this.fc_[1] = _fc2;
      this.t12_ = _t12;
      this.f12_ = _f12;
      this.alphaT_[0] = _alphaT1;
      this.alphaT_[1] = _alphaT2;

      // -1 requests the default Poisson's ratio; the default is computed from the E1, E2 and G12
      // just stored, before any of the zero checks run.
      if (this.nue12() == -1.0)
      {
        this.nue12_ = this.default_nue_Huber();
      }

      warning = string.Empty;
      if (G12() == 0)
      {
        warning = "'" + name + "': in-plane shear modulus G12=0 is not possible.";
      }
      else if (G3(0) == 0)
      {
        warning = "'" + name + "': transverse shear modulus G31=0 is not possible.";
      }
      else if (G3(1) == 0)
      {
        warning = "'" + name + "': transverse shear modulus G32=0 is not possible.";
      }
      else if (E(0) == 0)
      {
        warning = "'" + name + "': Young's Modulus E1=0 is not possible.";
      }
      else if (E(1) == 0)
      {
        warning ="'" + name + "': Young's Modulus E2=0 is not possible.";
      }
      else if (Math.Abs(nue12()) >= Math.Sqrt(E(0) / E(1)))
      {
        // Reached when |nue12| is at least sqrt(E1 / E2); for E1 = 12000 and E2 = 400 the bound is
        // about 5.48, and for equal moduli it is 1.
        warning = "'" + name + "': Abs(nue) >= Sqrt(E1/E2) is not possible.";
      }
      else if (fc_[0] >= ft_[0])
      {
        // Equal strengths are rejected as well (>=), whereas the isotropic check rejects only fc
        // above ft.
        warning = "direction 1: compressive strength fc is larger than ft. This can not be the case. Compressive stresses are negative, tensile stresses positive.";
      }
      else if (fc_[1] >= ft_[1])
      {
        warning = "direction 2: compressive strength fc is larger than ft. This can not be the case. Compressive stresses are negative, tensile stresses positive.";
      }
      else if (f12_ >= 1 || f12_ <= -1)
      {
        // Both ends are excluded, so F12 = 1 or F12 = -1 is reported.
        warning = "The Tsai-Wu coefficient F12 should be >-1 and <1.";
      }

      Init();
    }

    /// <summary>
    /// Computes E1 / (2 G12) - sqrt(E1 / E2); E1 = 12000, E2 = 400 and G12 = 750 give 8 - 5.477,
    /// about 2.52, which is inside the bound checked later. A zero G12 or E2 makes the result
    /// non-finite, but the zero checks that follow still report it.
    /// </summary>
    private double default_nue_Huber()
    {
      return E_[0] / (2 * G12_) - Math.Sqrt(E_[0] / E_[1]);
    }

    private static readonly Color default_material_color = Color.FromName("Beige");

    #endregion

    #region CSVReader helper classes

    /// <summary>
    /// Column indices of a table row: E1 = 8 up to f12 = 22, so lastEntry is 23.
    /// </summary>
    protected enum TableEntries
    {
      [EnumMember]
      E1 = 8,
      [EnumMember]
      E2,
      [EnumMember]
      Gip,
      [EnumMember]
      nue,
      [EnumMember]
      Gtr1,
      [EnumMember]
      Gtr2,
      [EnumMember]
      gamma,
      [EnumMember]
      alphaT1,
      [EnumMember]
      alphaT2,
      [EnumMember]
      fy1,
      [EnumMember]
      fc1,
      [EnumMember]
      fy2,
      [EnumMember]
      fc2,
      [EnumMember]
      t12,
      [EnumMember]
      f12,
      [EnumMember]
      lastEntry
    }

    #endregion
  }

}
