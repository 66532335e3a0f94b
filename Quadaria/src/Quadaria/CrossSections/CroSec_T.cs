using System;
using Rhino;
using Rhino.Geometry;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  [Serializable, DataContract]
  public class CroSec_T : CroSec_I
  {
    [NonSerialized]
    static Double default_height = 0.100;
    [NonSerialized]
    static Double default_lf_width = 0;
    [NonSerialized]
    static Double default_uf_width = 0.100;
    [NonSerialized]
    static Double default_lf_thick = 0;
    [NonSerialized]
    static Double default_uf_thick = 0.005;
    [NonSerialized]
    static Double default_w_thick = 0.005;

    public override void setDefaults()
    {
      UnitsConversionFactory uc = UnitsConversionFactories.CrossConv();

      UnitConversion unit_m = uc.m();
      
      this._height = unit_m.toBase(default_height);
      this.lf_width = unit_m.toBase(default_lf_width);
      this.uf_width = unit_m.toBase(default_uf_width);
      this.lf_thick = unit_m.toBase(default_lf_thick);
      this.uf_thick = unit_m.toBase(default_uf_thick);
      this.w_thick = unit_m.toBase(default_w_thick);
    }

    /**
     * Constructor declarations.
     **/
    public CroSec_T() : base() { }

    public CroSec_T(String _family,
                    String _name,
                    String _country)
      : base(_family, _name, _country)
    { }

    /// <summary>
    /// Takes centimetre values. The height must be positive and the rest non-negative, otherwise
    /// the field is left unchanged before calculateProperties runs.
    /// </summary>
    public CroSec_T(String _family,
                    String _name,
                    String _country,
                    Double __height,
                    Double _uf_width,
                    Double _uf_thick,
                    Double _w_thick)
      : base(_family, _name, _country)
    {
      UnitsConversionFactory uc = UnitsConversionFactories.Conv();

      UnitConversion unit_cm = uc.cm();
      
      if (__height > 0)
        this._height = unit_cm.toBase(__height);

      if (_uf_width >= 0)
      {
        this.uf_width = unit_cm.toBase(_uf_width);
      }
      if (_uf_thick >= 0)
        this.uf_thick = unit_cm.toBase(_uf_thick);

      if (_w_thick >= 0)
        this.w_thick = unit_cm.toBase(_w_thick);

      calculateProperties();
    }

    public override Double?[] dims
    {
      get
      {
        Double?[] dims = base.dims;

        dims[0] = this._height;
        dims[1] = this.w_thick;

        dims[2] = this.uf_width;
        dims[3] = this.uf_thick;

        return dims;
      }
      set
      {
        // This runs CroSec_I's setter, which also takes the fillet radius from entry 6; the lower
        // flange is then forced to zero whatever entries 4 and 5 held.
        base.dims = value;

        this._height = value[0] ?? this._height;
        this.w_thick = value[1] ?? this.w_thick;

        this.uf_width = value[2] ?? this.uf_width;
        this.uf_thick = value[3] ?? this.uf_thick;

        // and some normalisation

        this.lf_width = 0.0;
        this.lf_thick = 0.0;
      }
    }

    
    public override String shape() { return "T"; }
    
    /// <summary>
    /// Unnamed sections list height, flange width and thickness, web thickness and _zs in
    /// centimetres.
    /// </summary>
    public override String ToString()
    {
      String name_n_prop = "";
      if (name == "")
      {
        String def_format = "{0:0.##}";
        UnitsConversionFactory uc = UnitsConversionFactories.Conv();
        
        UnitConversion unit = uc.cm();
        
        name_n_prop = " T-Profile: ";

        name_n_prop += " height:" + String.Format(def_format, unit.toUnit(_height)) + unit.unitB;

        name_n_prop += " width:" + String.Format(def_format, unit.toUnit(uf_width)) + unit.unitB;

        name_n_prop += " Flange-thick:" + String.Format(def_format, unit.toUnit(uf_thick)) + unit.unitB;

        name_n_prop += " Web-thick:" + String.Format(def_format, unit.toUnit(w_thick)) + unit.unitB;

        name_n_prop += " zs:" + String.Format(def_format, unit.toUnit(_zs)) + unit.unitB;
      }

      return ToString(name_n_prop);
    }

    /// <summary>
    /// Unlike CroSec_I, this recomputes properties at once; a non-positive height still triggers
    /// the recomputation with the old height.
    /// </summary>
    public override void modifyHeight(Double v)
    {
      if (v > 0.0)
        this._height = v;

      calculateProperties();
    }

    public override Double getThickness() { return base.getThickness(); }
    /// <summary>
    /// Leaves the lower flange thickness as it is.
    /// </summary>
    public override void modifyThickness(Double value) 
    {
      if (value > 0.0)
      {
        this.uf_thick = value;
        this.w_thick = value;
      }
    }

    /// <summary>
    /// Both factors are overwritten after the parent has chosen them, so production and proportions
    /// no longer affect them.
    /// </summary>
    public override void calculateProperties()
    {
      base.calculateProperties();
      this.alpha_y = 0.49;
      this.alpha_z = 0.49;
    }

    /// <summary>
    /// Half the flange thickness: the single flange's mid-plane, measured from the top edge.
    /// </summary>
    public override double zm
    {
      get
      {
        // dieses _zm in abhängigkeit von Gurtkanten
        return uf_thick * 0.5;
      }
    }
  }
  
  
  
}
