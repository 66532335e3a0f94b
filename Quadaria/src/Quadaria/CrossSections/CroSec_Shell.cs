/*
 * Describes a shell cross section by a default thickness plus optional per-face thicknesses keyed
 * by a face index, and turns them into native feb surface cross sections. FECroSecs emits the
 * default section first and then one section per override, recording where each override landed.
 * fe_ind later adds that offset to the base index fe_ind_, so FECroSecs has to run before fe_ind
 * gives per-face results. The height getters, stiffness, dims and ToString all read the same
 * default height and override dictionary. The modify methods rewrite the overrides on a fresh copy
 * of the dictionary.
 */
namespace Quadaria.CrossSections
{
  using System;
  using System.Collections.Generic;
  using Quadaria.Utilities;
  using Grasshopper.Kernel;
  using System.Runtime.Serialization;
  using feb;
  using Rhino.Collections;
  using Rhino.Geometry;

  [Serializable()]
  [DataContract]
  public class CroSec_Shell : CroSec
  {
    /// <summary>
    /// Thickness used for every face that has no entry in _ind_to_height; getHeight() returns it.
    /// </summary>
    [DataMember]
    protected double _default_height;
    [DataMember]
    protected Dictionary<int, double> _ind_to_height = new Dictionary<int, double>();
    /// <summary>
    /// Maps a face index to its position in the list last built by FECroSecs; it is rebuilt on
    /// every call to that method.
    /// </summary>
    [DataMember]
    protected Dictionary<int, int> _ind_to_rel_fe_ind = new Dictionary<int, int>();

    public CroSec_Shell()
      : base()
    {
    }

    public CroSec_Shell(string _family, string _name, string _country)
      : base(_family, _name, _country)
    {
    }

    public CroSec_Shell(string _family, string _name, string _country, double default_height)
      : base(_family, _name, _country)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion u = conv.cm();
      _default_height = default_height;
      calculateProperties();
    }

    /// <summary>
    /// The last entry of the list becomes the default height, so the list must not be empty;
    /// entries equal to the default are not stored. Example: [0.2, 0.3, 0.3] gives default 0.3 and
    /// a single override mapping face 0 to 0.2.
    /// </summary>
    public CroSec_Shell(string _family, string _name, string _country, List<double> _elem_heights)
      : this(_family, _name, _country, _elem_heights[_elem_heights.Count -1])
    {
      int i = 0;
      foreach (Double elem_h in _elem_heights)
      {
        double h = (double)elem_h;
        if ( h != getHeight())
        {
          _ind_to_height[i] = h;
        }
        i++;
      }
    }

    public CroSec_Shell(CroSec crosec) :
      base (crosec.family, crosec.name, crosec.country)
    {
      _default_height = crosec.getHeight();
      _ind_to_height.Clear();
      CroSec_Shell crosec_shell = crosec as CroSec_Shell; ;
      if (crosec_shell != null)
      {
        // A new dictionary is made so later edits to this section do not reach the source's
        // overrides; from a source that is not a shell only its height is taken.
        _ind_to_height = new Dictionary<int, double>(crosec_shell._ind_to_height);
      }
      calculateProperties();
    }

    public virtual Double defaultHeight
    {
      get { return _default_height; }
      set { _default_height = value; }
    }

    public virtual Dictionary<int, double> indToHeight
    {
      get { return _ind_to_height; }
      set { _ind_to_height = value; }
    }

    public void clearHeights()
    {
      _ind_to_height = new Dictionary<int, double>();
    }

    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitCroSecShell(this);
    }

    public override System.Nullable<double>[] dims
    {
      get
      {
        System.Nullable<double>[] d = base.dims;
        // Slot 0 of the dimensions carries the shell's default height.
        d[0] = getHeight();
        return d;
      }
      set
      {
        base.dims = value;
        // A null first entry keeps the current default height.
        _default_height = value[0] == null ? _default_height : (double)value[0];
      }
    }

    private Surface3DCroSec createShellCroSec(double height)
    {
      feb.Surface3DCroSec result = new Surface3DCroSec(height);
      // With swigCMemOwn set to false the managed wrapper will not delete the native object when
      // it is disposed or collected.
      result.swigCMemOwn = false;
      if (hasEccent)
      {
        result.eccentricity(new feb.Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
      }
      return result;
    }

    /// <summary>
    /// constructs list of FEElements cross sections
    /// </summary>
    public override List<ElementCroSec>
    FECroSecs(int family_id)
    {
      List<ElementCroSec> result = new List<ElementCroSec>();
      // Entry 0 is always the default section; each override is appended after it in the
      // dictionary's enumeration order, and its list position is recorded. Example: overrides {2:
      // 0.1, 5: 0.2} give [default, 0.1, 0.2] and the map {2: 1, 5: 2}.
      _ind_to_rel_fe_ind = new Dictionary<int, int>();
      result.Add(createShellCroSec(_default_height));
      foreach (KeyValuePair<int, double> pair in _ind_to_height)
      {
        _ind_to_rel_fe_ind[pair.Key] = result.Count;
        result.Add(createShellCroSec(pair.Value));
      }
      return result;
    }

    public override uint
    fe_ind(int ind)
    {
      int rel_ind;
      // Faces without an override map to the default section at fe_ind_ itself; with the example
      // above fe_ind(5) is fe_ind_ + 2 and fe_ind(3) is fe_ind_.
      if (_ind_to_rel_fe_ind.TryGetValue(ind, out rel_ind))
      {
        return fe_ind_ + (uint)rel_ind;
      }
      return fe_ind_;
    }

#region virtual functions

    public override Double getThickness()
    {
      return 0.0;
    }

    public override Double getHeight()
    {
      return _default_height;
    }

    public override double maxWidth()
    {
      return -0.01;
    }

    public override Double getHeight(int rel_ind)
    {
      double height;
      if (_ind_to_height.TryGetValue(rel_ind, out height))
      {
        return height;
      }
      return _default_height;
    }

    public void setHeight(int rel_ind, Double height)
    {
      _ind_to_height[rel_ind] = height;
    }

    public override List<Double> constructListOfHeights()
    {
      // Starting at -1 means an empty override set yields a list holding just one default height.
      int max_ind = -1;

      // maximum index is determined:
      foreach (int rel_ind in _ind_to_height.Keys)
      {
        max_ind = max_ind > rel_ind ? max_ind : rel_ind;
      }

      List<Double> heights = new List<Double>(max_ind + 1);
      for (int i = 0; i < max_ind + 2; i++)
      {
        heights.Add(getHeight());
      }

      foreach (KeyValuePair<int, double> pair in _ind_to_height)
      {
        // Overrides then replace the defaults at their own face index.
        heights[pair.Key] = pair.Value;
      }
      return heights;
    }

    public override void setDefaults()
    {
      UnitsConversionFactory conv = UnitsConversionFactories.CrossConv();
      UnitConversion cm = conv.m();
      _ind_to_height = new Dictionary<int, double>();
      // The default height is 0.01 converted to base units with the conversion object returned by
      // CrossConv().m().
      _default_height = cm.toBase(0.01);
      name = "defaultShell";
      family = "isotropicShell";
    }

    public override void calculateProperties()
    {
    }

    public override string shape()
    {
      return "Sh";
    }

    public override bool crossSectionHasNoResistance(out string msg)
    {
      msg = "";
      return false;
    }

    public override void stiffness
      (double L, double E, out double axial_stiffness, out double bending_stiffness)
    {
      // Axial stiffness is E·h/L and bending stiffness E·h³/12/L; for h = 0.1 and L = 2 that is
      // 0.05·E and about 4.17e-5·E.
      axial_stiffness = E * getHeight() / L;
      double iy = getHeight() * getHeight() * getHeight() / 12;
      bending_stiffness = E * iy / L;
    }

    public override void modifyThickness(double value)
    {
    }

    public override void modifyHeight(double v)
    {
      // Copying first leaves any dictionary shared with another object untouched, for instance one
      // set through indToHeight.
      _ind_to_height = new Dictionary<int, double>(_ind_to_height);
      if (v > 0.0 && _default_height != 0.0)
      {
        double factor = v / _default_height;
        _default_height = v;
        // Looping over a snapshot of the keys lets the values be rewritten during the loop.
        foreach (int rel_ind in new List<int>(_ind_to_height.Keys))
        {
          _ind_to_height[rel_ind] *= factor;
        }
      }
      calculateProperties();
    }

    public override void modifyHeights(List<double> heights)
    {
      // An empty list leaves everything unchanged.
      if (heights.Count == 0)
      {
        return;
      }
      _ind_to_height = new Dictionary<int, double>(_ind_to_height);
      int i = 0;
      // Values are assigned to the overrides in key enumeration order and the default height is
      // not touched. If the list is shorter than the overrides, its last value is reused. Example:
      // three overrides and [0.1, 0.2] give 0.1, 0.2, 0.2.
      foreach (int rel_ind in new List<int>(_ind_to_height.Keys))
      {
        _ind_to_height[rel_ind] = heights[i];
        if (i < heights.Count - 1)
        {
          i++;
        }
      }
      calculateProperties();
    }

    public override string ToString()
    {
      string s = "";
      // The prefix is added only when the section has no name.
      if (name == "")
      {
        s = " Shell-crosec:";
      }
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion cm = conv.cm();

      // Heights are printed in centimetres with at most two decimals, the default first and then
      // one line per overridden face.
      s += " height:" + string.Format("{0:0.##}", cm.toUnit(getHeight())) + cm.unitB;
      foreach (KeyValuePair<int, double> pair in _ind_to_height)
      {
        s += "\n  face:" + pair.Key +
             " height:" + string.Format("{0:0.##}", cm.toUnit(pair.Value)) + cm.unitB;
      }
      s += "\n";
      return ToString(s);
    }

#endregion virtual functions
  }  // class CroSec_Shell
}  // namespace Quadaria
