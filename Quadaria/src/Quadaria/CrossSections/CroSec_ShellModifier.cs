/*
 * Records which shell cross-section properties have been set on it, using one flag each for
 * family, element ids and heights. The property setters, AddElemId and modifyHeights raise these
 * flags. modify then copies only the flagged values onto a clone of a given cross section and
 * recalculates the clone's properties. Unflagged values of the given section are left as they
 * were.
 */
using Quadaria.CrossSections;
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  [Serializable][DataContract]
  public class CroSec_ShellModifier : CroSec_Shell
  {
    /// <summary>
    /// Set only by the family setter; it tells modify whether to overwrite the clone's family.
    /// </summary>
    [DataMember]
    protected bool mod_family_;
    public override string family
    {
      get
      {
        return base.family;
      }
      set
      {
        base.family = value;
        this.mod_family_ = true;
      }
    }

    /// <summary>
    /// Set by AddElemId; when true, modify replaces the clone's element ids with this modifier's
    /// ids.
    /// </summary>
    [DataMember]
    protected bool mod_shell_ids_;
    public override void AddElemId(string id)
    {
      base.AddElemId(id);
      mod_shell_ids_ = true;
    }

    [DataMember]
    protected bool mod_heights_;
    /// <summary>
    /// The list becomes the modifier's heights as in the list constructor of CroSec_Shell: the last
    /// entry is the default height, earlier entries that differ from it act on their faces.
    /// </summary>
    public override void modifyHeights(List<double> heights)
    {
      // An empty list leaves both the heights and the flag unchanged.
      if (heights.Count == 0)
      {
        return;
      }
      // A temporary CroSec_Shell parses the list into a default height and per-face heights, which
      // are then taken over.
      CroSec_Shell given = new CroSec_Shell("", "", "", heights);
      this.defaultHeight = given.defaultHeight;
      this.indToHeight = given.indToHeight;
      mod_heights_ = true;
    }

    public CroSec_Shell modify(CroSec_Shell cs_elem)
    {
      // Works on a clone, so the cross section passed in is not changed.
      CroSec_Shell clone = (CroSec_Shell)cs_elem.Clone();

      if (mod_family_)
      {
        clone.family = this.family;
      }

      if (mod_shell_ids_)
      {
        clone.cloneElemIds();
        clone.clearElemIds();
        // The clone ends up with exactly the modifier's element ids, in the modifier's order.
        foreach (string id in this.elemIds)
        {
          clone.AddElemId(id);
        }
      }

      if (mod_heights_)
      {
        clone.indToHeight = this.indToHeight;
        clone.defaultHeight = this.defaultHeight;
      }

      // recalculate cros.sec. data
      clone.calculateProperties();

      return clone;
    }

    public CroSec_ShellModifier() : base()
    {
      this.name = "";
    }

    public override object Clone()
    {
      // MemberwiseClone makes a shallow copy, so reference-typed fields point to the same objects
      // as the original.
      return this.MemberwiseClone();
    }

    public override string shape()
    {
      return "";
    }

    public override string ToString()
    {
      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      UnitConversion cmcv = convs.cm(), cm2cv = convs.cm2(), cm3cv = convs.cm3(), cm4cv = convs.cm4();

      string str = "CroSecBeamModifier applies to cross section '" + this.name + "';";
      if (this.mod_family_)
        str += " family:" + this.family + ";";
      if (this.mod_shell_ids_)
      {
        string s = "'" + string.Join("','", this.elem_ids_) + "'";
        // With no ids, Join returns an empty string and s becomes "''", so no element clause is
        // added.
        if (s != "''")
          str += " applies to elements: " + s + ';';
      }

      if (mod_heights_)
      {
        // Lengths are converted to the display unit and printed with at most two decimals, for
        // example 0.25 m shown as 25 cm.
        str += " height:" + $"{cmcv.toUnit(getHeight()):0.##}" + cmcv.unitB + "\n";
        foreach (KeyValuePair<int, double> e in _ind_to_height)
          str += "\n  face:" + e.Key + " height:" + $"{cmcv.toUnit(e.Value):0.##}" + cmcv.unitB;
        str += "\n";
      }

      return str;
    }
  }
}
