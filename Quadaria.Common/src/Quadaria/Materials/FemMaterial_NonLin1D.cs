/*
 * Extends the isotropic material with a user-defined nonlinear stress-strain range. The
 * constructors that take a range, the deserializer and the table reader first let the isotropic
 * part set its values and its linear domain, and then replace SigEpsRange_ with the given list,
 * the serialized range or the range parsed from column 15. Serialization stores the range under
 * its own key, and a static factory builds a steep-then-flat curve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Quadaria.Utilities;

namespace Quadaria.Materials
{
  [DataContract]
  [Serializable]
  public class FemMaterial_NonLin1D : FemMaterial_Isotrop, ISerializable
  {
    protected override Color default_material_color => Color.LightGray;

    public FemMaterial_NonLin1D() : base() { }

    /// <summary>
    /// The isotropic fields stay zero and Init is not run; only the range is set.
    /// </summary>
    public FemMaterial_NonLin1D(List<SigEpsMatDomain> sigEpsMatRange) : base()
    {
      this.SigEpsRange_ = new SigEpsMatRange(sigEpsMatRange);
    }

    /// <summary>
    /// Only E_ is set besides the range; every other property stays zero.
    /// </summary>
    public FemMaterial_NonLin1D(double _E, List<SigEpsMatDomain> sigEpsMatRange) : base()
    {
      base.E_ = _E;
      this.SigEpsRange_ = new SigEpsMatRange(sigEpsMatRange);
    }

    public FemMaterial_NonLin1D(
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
      List<SigEpsMatDomain> sigEpsMatRange
      ) : base (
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
        _color)
    {
      // The base constructor has already validated the values and built a linear domain, which
      // this line replaces.
      this.SigEpsRange_ = new SigEpsMatRange(sigEpsMatRange);
    }

    #region serialization

    // deserialization
    protected FemMaterial_NonLin1D(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The base constructor has already built a linear range through Init; that range is
      // discarded here for the serialized one.
      this.SigEpsRange_ = (SigEpsMatRange)info.GetValue("sigEpsMatDomains", typeof(SigEpsMatRange));
    }

    public override string typeName()
    {
      return "NONLIN1D";
    }

    /// <summary>
    /// The type check comes before base.Copy, so an argument of the wrong type leaves this object
    /// untouched.
    /// </summary>
    public override void Copy(FemMaterial other_)
    {
      FemMaterial_NonLin1D other = other_ as FemMaterial_NonLin1D;
      if (other == null)
      {
        throw new ArgumentException("copy: other material is not of type 'FemMaterial_NonLin1D'");
      }
      base.Copy(other_);
      this.SigEpsRange_ = ((FemMaterial_NonLin1D)other_).SigEpsRange;
    }

    public override object Clone()
    {
      return MemberwiseClone();
    }

    #endregion

    #region methods overriding FemMaterial_Isotrop

    /// <summary>
    /// The base call has already read columns 8 to 14 and set a linear range; column 15 holds the
    /// range text that replaces it. A parse failure is rethrown with the material and family names.
    /// </summary>
    public override void readBaseProperties(List<string> items, CSVReader csv_reader)
    {
      base.readBaseProperties(items, csv_reader);
      try
      {
        this.SigEpsRange_ = SigEpsMatRange.FromString(csv_reader.stringValue(items, (int)TableEntries.nonLinDef, ""));
      }
      catch (Exception exception)
      {
        throw new Exception(
          "material '" + this.name_ + "' of family '" + this.family_ + "':\n" +
          exception.Message);
      }

      this.id_ = Guid.NewGuid();
    }

    #endregion

    #region  virtual methods

    public override string ToString()
    {
      return base.ToString()+";" + SigEpsRange.ToString();
    }

    #endregion

    #region  serialization functions


    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("sigEpsMatDomains", SigEpsRange_);
    }

    #endregion


    #region private methods

    /// <summary>
    /// The range string is parsed after the base method has validated the values and run Init, so
    /// it overrides the linear domain; a parse exception propagates with the base fields already
    /// set.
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
      string _nonLinSpecs,
      out string _warning)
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
        out _warning);
      this.SigEpsRange_ = SigEpsMatRange.FromString(_nonLinSpecs);
    }

    #endregion

    /// <summary>
    /// Builds four contiguous linear domains, symmetric about zero, whose first argument pair
    /// breaks at -0.0001, 0 and 0.0001 within -10 to 10. The second pair climbs from 0 to 0.99999
    /// across the narrow inner pieces and only to 1 across the outer ones, which gives a steep rise
    /// and then an almost flat plateau. E and every other property stay zero.
    /// </summary>
    public static FemMaterial_NonLin1D FemMaterialForPlasticResistanceMoment()
    {
      return new FemMaterial_NonLin1D(
      new List<SigEpsMatDomain>()
      {
        new SigEpsMatDomain_Linear(-10.0, -0.0001, -1, -0.99999),
        new SigEpsMatDomain_Linear(-0.0001, 0.0, -0.99999, 0.0),
        new SigEpsMatDomain_Linear(0.0,    0.0001, 0.0, 0.99999),
        new SigEpsMatDomain_Linear(0.0001, 10.0, 0.99999, 1)
      });
    }

    #region CSVReader helper classes

    /// <summary>
    /// nonLinDef = 15 follows directly after the isotropic columns, whose own lastEntry is also 15.
    /// </summary>
    protected enum TableEntries
    {
      [EnumMember]
      nonLinDef = 15,
      [EnumMember]
      lastEntry
    }

    #endregion
  }
}
