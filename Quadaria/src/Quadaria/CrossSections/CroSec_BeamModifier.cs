/*
 * A beam cross section that records overrides and applies them to copies of other beam cross
 * sections. Each overridable property has a flag, and its setter or modify method sets that flag
 * along with the value. modify clones a given section and first applies family, element ids,
 * eccentricity, height and thickness. It then recalculates the section properties and finally
 * writes the flagged section values, so explicit values win over recalculated ones. ToString lists
 * only the flagged overrides in centimetre-based units. Flags and values are DataContract members,
 * so they are kept through serialization.
 */
using System;
using Rhino.Geometry;
using Quadaria.Utilities;

using System.Runtime.Serialization;

namespace Quadaria.CrossSections
{
  /// <summary>
  /// CroSec_BeamModifier overrides the properties of a cross section and returns a modified cross section.
  /// This Cross Section can be used to modify beam and structural properties like:
  /// elements assigned to a cross section, element family, height,
  /// thickness, area, moments of inertia, elastic and plastic section moduli,
  /// torsion modulus, polar moment of inertia, shear modulus and eccesntricity offset.
  /// </summary>
  [Serializable]
  [DataContract]
  public class CroSec_BeamModifier: CroSec_Beam
  {
    #region properties
    //modification switches
    [DataMember]
    protected bool mod_family_;
    /// <summary>
    /// Each flag starts as false and is set only by the matching setter or method. modify copies a
    /// value only when its flag is set.
    /// </summary>
    [DataMember]
    protected bool mod_beam_ids_;
    [DataMember]
    protected bool mod_ecce_loc_;

    //modifiable properties
    [DataMember]
    protected double height_;
    [DataMember]
    protected bool mod_height_;
    /// <summary>
    /// getThickness returns this value instead of the base class value, as getHeight does with
    /// height_.
    /// </summary>
    [DataMember]
    protected double thickness_;
    [DataMember]
    protected bool mod_thick_;

    /// <summary>
    /// The values for these flags live in base-class backing fields such as A_. The flag alone
    /// decides whether modify copies them.
    /// </summary>
    [DataMember]
    protected bool mod_A_;
    [DataMember]
    protected bool mod_Ay_;
    [DataMember]
    protected bool mod_Az_;
    [DataMember]
    protected bool mod_Iyy_;
    [DataMember]
    protected bool mod_Wely_z_neg_;
    [DataMember]
    protected bool mod_Wely_z_pos_;
    [DataMember]
    protected bool mod_Wply_;

    [DataMember]
    protected bool mod_Izz_;
    [DataMember]
    protected bool mod_Welz_y_neg_;
    [DataMember]
    protected bool mod_Welz_y_pos_;
    [DataMember]
    protected bool mod_Wplz_;
    [DataMember]
    protected bool mod_Ipp_;
    [DataMember]
    protected bool mod_Wt_;
    [DataMember]
    protected bool mod_alpha_y_;
    [DataMember]
    protected bool mod_alpha_z_;

    public override string family
    {
      get { return base.family; }
      // Setting family through this property also marks it as overridden.
      set { base.family = value; mod_family_ = true; }
    }

    public override void AddElemId(string id)
    {
      base.AddElemId(id);
      // Any added id sets the flag, and modify then replaces the target's whole id list with this
      // modifier's ids.
      mod_beam_ids_ = true;
    }

    public override Vector3d ecce_loc
    {
      get { return base.ecce_loc; }
      set
      {
        base.ecce_loc = new Vector3d(value);
        mod_ecce_loc_ = true;
      }
    }

    public override double getHeight()
    {
      return height_;
    }

    public override void modifyHeight(double height)
    {
      height_ = height;
      mod_height_ = true;
    }

    public override double getThickness()
    {
      return thickness_;
    }

    /// <summary>
    /// The value is stored only when it is positive, but the flag is set in every case. A call with
    /// 0 still makes modify pass on the current thickness_, which is 0 until a positive value has
    /// been stored.
    /// </summary>
    public override void modifyThickness(double thick)
    {
      if (thick > 0)
        thickness_ = thick;
      mod_thick_ = true;
    }

    /// <summary>
    /// Each setter writes the base backing field and sets its flag. The getter returns the field
    /// whether or not it is flagged.
    /// </summary>
    public override double A { get { return A_; } set { A_ = value; mod_A_ = true; } }
    public override double Ay { get { return Ay_; } set { Ay_ = value; mod_Ay_ = true; } }
    public override double Az { get { return Az_; } set { Az_ = value; mod_Az_ = true; } }
    public override double Iyy { get { return Iyy_; } set { Iyy_ = value; mod_Iyy_ = true; } }
    public override double Wely_z_neg { get { return Wely_z_neg_; } set { Wely_z_neg_ = value; mod_Wely_z_neg_ = true; } }
    public override double Wely_z_pos { get { return Wely_z_pos_; } set { Wely_z_pos_ = value; mod_Wely_z_pos_ = true; } }
    public override double Wply { get { return Wply_; } set { Wply_ = value; mod_Wply_ = true; } }

    public override double Izz { get { return Izz_; } set { Izz_ = value; mod_Izz_ = true; } }
    public override double Welz_y_neg { get { return Welz_y_neg_; } set { Welz_y_neg_ = value; mod_Welz_y_neg_ = true; } }
    public override double Welz_y_pos { get { return Welz_y_pos_; } set { Welz_y_pos_ = value; mod_Welz_y_pos_ = true; } }
    public override double Wplz { get { return Wplz_; } set { Wplz_ = value; mod_Wplz_ = true; } }
    public override double Ipp { get { return Ipp_; } set { Ipp_ = value; mod_Ipp_ = true; } }
    public override double Wt { get { return Wt_; } set { Wt_ = value; mod_Wt_ = true; } }
    public override double alpha_y { get { return alpha_y_; } set { alpha_y_ = value; mod_alpha_y_ = true; } }
    public override double alpha_z { get { return alpha_z_; } set { alpha_z_ = value; mod_alpha_z_ = true; } }
    #endregion

    /// <summary>
    ///  This method returns a CroSec_BeamModifer based on the provided
    /// cross section, where only the overridden parameters are modified.
    /// </summary>
    /// <param name="cs_beam">A cross section object</param>
    /// <returns>A new cross section object</returns>
    public CroSec_Beam modify(CroSec_Beam cs_beam)
    {
      // Every write below goes to the object returned by cs_beam.Clone(), and that object is
      // returned.
      CroSec_Beam modified = (CroSec_Beam)cs_beam.Clone();

      if (mod_family_)
        modified.family = this.family;

      if (mod_beam_ids_)
      {
        // cloneElemIds is called before the list is cleared and refilled with this modifier's ids.
        modified.cloneElemIds();
        modified.clearElemIds();
        foreach (string e in this.elemIds)
          modified.AddElemId(e);
      }

      if (mod_ecce_loc_)
        modified.ecce_loc = this.ecce_loc;

      if (mod_height_)
        modified.modifyHeight(this.getHeight());

      if (mod_thick_)
        modified.modifyThickness(this.getThickness());

      // Recalculation sits between the geometric overrides and the value overrides. Height and
      // thickness changes therefore feed the computed properties, and explicit values are not
      // overwritten. Example: with height 0.3 and A 0.01 flagged, properties are recomputed for
      // height 0.3 and then A is set to 0.01.
      modified.calculateProperties();

      if (mod_A_)
        modified.A = this.A;
      if (mod_Ay_)
        modified.Ay = this.Ay;
      if (mod_Az_)
        modified.Az = this.Az;
      if (mod_Iyy_)
        modified.Iyy = this.Iyy;
      if (mod_Wely_z_neg_)
        modified.Wely_z_neg = this.Wely_z_neg;
      if (mod_Wely_z_pos_)
        modified.Wely_z_pos = this.Wely_z_pos;
      if (mod_Wply_)
        modified.Wply = this.Wply;

      if (mod_Izz_)
        modified.Izz = this.Izz;
      if (mod_Welz_y_neg_)
        modified.Welz_y_neg = this.Welz_y_neg;
      if (mod_Welz_y_pos_)
        modified.Welz_y_pos = this.Welz_y_pos;
      if (mod_Wplz_)
        modified.Wplz = this.Wplz;
      if (mod_Ipp_)
        modified.Ipp = this.Ipp;
      if (mod_Wt_)
        modified.Wt = this.Wt;
      if (mod_alpha_y_)
        modified.alpha_y = this.alpha_y;
      if (mod_alpha_z_)
        modified.alpha_z = this.alpha_z;

      return modified;
    }

    public CroSec_BeamModifier()
      : base()
    {
      this.name = "";
    }

    public override object Clone()
    {
      // MemberwiseClone makes a shallow copy, so reference-type fields are shared between the copy
      // and this modifier.
      return this.MemberwiseClone();
    }

    public override string shape()
    {
      return "";
    }

    /// <summary>
    /// This method returns a string that describes the modifications.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Lengths, areas, section moduli and inertias are shown in cm, cm², cm³ and cm⁴.
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion m = conv.cm();
      UnitConversion m2 = conv.cm2();
      UnitConversion m3 = conv.cm3();
      UnitConversion m4 = conv.cm4();

      string resp = "CroSecBeamModifier applies to cross section '" + base.name + "';";

      if (mod_family_)
        resp += " family:" + base.family + ";";

      if (mod_beam_ids_)
      {
        // For ids a and b this gives "'a','b'". An empty list gives "''", and then nothing is
        // appended.
        string elemIds_str = "'" + string.Join<string>("','", elem_ids_.ToArray()) + "'";
        if (elemIds_str != "''")
          resp += " applies to elements: " + elemIds_str + ";";
      }

      if (mod_ecce_loc_)
        resp += " ecce-loc:(" +
          m.toUnit(ecce_loc.X) + "/" +
          m.toUnit(ecce_loc.Y) + "/" + m.toUnit(ecce_loc.Z) + ")" + m.unitB + ";";

      if (mod_height_)
        resp += " mod.height:" + m.toUnit(getHeight()) + m.unitB + ";";

      if (mod_thick_)
        resp += " mod.thickness:" + m.toUnit(getThickness()) + m.unitB + ";";

      if (mod_A_)
        resp += " A:" + m2.toUnit(A) + m2.unitB + ";";
      if (mod_Ay_)
        resp += " Ay:" + m2.toUnit(Ay) + m2.unitB + ";";
      if (mod_Az_)
        resp += " Az:" + m2.toUnit(Az) + m2.unitB + ";";

      if (mod_Iyy_)
        resp += " Iyy:" + m4.toUnit(Iyy) + m4.unitB + ";";
      if (mod_Izz_)
        resp += " Izz:" + m4.toUnit(Izz) + m4.unitB + ";";
      if (mod_Ipp_)
        resp += " Ipp:" + m4.toUnit(Ipp) + m4.unitB + ";";

      if (mod_Wely_z_pos_)
        resp += " Wely+:" + m3.toUnit(Wely_z_pos) + m3.unitB + ";";
      if (mod_Wely_z_neg_)
        resp += " Wely-:" + m3.toUnit(Wely_z_neg) + m3.unitB + ";";
      if (mod_Wply_)
        resp += " Wply:" + m3.toUnit(Wply) + m3.unitB + ";";

      if (mod_Welz_y_pos_)
        resp += " Welz+:" + m3.toUnit(Welz_y_pos) + m3.unitB + ";";
      if (mod_Welz_y_neg_)
        resp += " Welz-:" + m3.toUnit(Welz_y_neg) + m3.unitB + ";";
      if (mod_Wplz_)
        resp += " Wplz:" + m3.toUnit(Wplz) + m3.unitB + ";";
      if (mod_Wt_)
        resp += " Wt:" + m3.toUnit(Wt) + m3.unitB + ";";

      // The alpha factors are printed without unit conversion.
      if (mod_alpha_y_)
        resp += " alphaY:" + alpha_y + ";";
      if (mod_alpha_z_)
        resp += " alphaZ:" + alpha_z + ";";

      return resp;
    }//end ToString
  }//end class
}
