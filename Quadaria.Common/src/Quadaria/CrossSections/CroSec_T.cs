/*
 * Models a T-profile as an I-section whose lower flange is held at zero width and thickness, so
 * the base class's section formulas give T values. The full constructor takes dimensions in
 * centimetres, converts them to base units and skips out-of-range inputs, so those fields keep the
 * values set by the base constructor. Every path that changes geometry (constructor, modifyHeight,
 * modifyThickness) ends by calling calculateProperties, which runs the base computation and then
 * overwrites the alpha factors. StressesDetailed starts from the base stresses and then replaces
 * the web and lower-flange values with T-specific ones.
 */
using System;
using Quadaria.Utilities;
using System.Runtime.Serialization;
using System.Drawing;
using Quadaria.Materials;
using Quadaria.Geometry;
using Newtonsoft.Json;
using OM = ObjectDumping;



namespace Quadaria.CrossSections
{
  /// <summary>
  /// Cross section of type: T-profile or 
  /// two plates (flange, web) welded together.
  /// </summary>
  [Serializable()]
  [DataContract]
  public class CroSec_T : CroSec_I, ISerializable
  {
    #region fields
    public const string              shapeID               = "T";
    [NonSerialized] [JsonIgnore]
    private static readonly double   default_height        = 0.1;
    [NonSerialized] [JsonIgnore]
    private static readonly double   default_lf_width      = 0.0;
    [NonSerialized] [JsonIgnore]
    private static readonly double   default_uf_width      = 0.1;
    [NonSerialized] [JsonIgnore]
    private static readonly double   default_lf_thick      = 0.0;
    [NonSerialized] [JsonIgnore]
    private static readonly double   default_uf_thick      = 0.005;
    [NonSerialized] [JsonIgnore]
    private static readonly double   default_w_thick       = 0.005;
    #endregion


    #region static properties
    #endregion


    #region properties
    public CroSec_T ( )
    { }

    public CroSec_T
    ( string  _family
    , string  _name
    , string  _country
    , Color?  _color
    , FemMaterial _material)
      : base(_family, _name, _country, _color, _material)
    { }

    /// <summary>
    /// Inputs are in centimetres. A height of zero or less, or any other negative dimension, is
    /// ignored and the field keeps the value it already has. The inclination is stored without any
    /// unit conversion.
    /// </summary>
    public CroSec_T
    ( string  _family
    , string  _name
    , string  _country
    , Color?  _color
    , FemMaterial _material
    , double __height
    , double _uf_width
    , double _uf_thick
    , double _w_thick
    , double _r_fillet = 0.0
    , double _r1_fillet = 0.0
    , double _f_inclination = 0.0)
      : base(_family, _name, _country, _color, _material)
    {
      UnitsConversionFactory convF = UnitsConversionFactory.Conv();
      UnitConversion cm = convF.cm();
      if ( __height > 0.0 )
        this._height_ = cm.toBase(__height);
      if ( _uf_width >= 0.0 )
        this.uf_width_ = cm.toBase(_uf_width);
      if ( _uf_thick >= 0.0 )
        this.uf_thick_ = cm.toBase(_uf_thick);
      if ( _w_thick >= 0.0 )
        this.w_thick_ = cm.toBase(_w_thick);
      if ( _r_fillet >= 0.0 )
        this.fillet_r_ = cm.toBase(_r_fillet);
      this.fillet_r1_ = cm.toBase(_r1_fillet);
      if ( _f_inclination >= 0.0 )
        this.f_inclination_ = _f_inclination;

      // Must run after all dimension fields are set, because the derived section values are
      // computed from them.
      this.calculateProperties();
    }


    /// <summary>
    /// Half of the flange thickness.
    /// </summary>
    public override double zm => this.uf_thick / 2;

    /// <summary>
    /// Exterior perimeter of the T section.
    /// </summary>
    public override double exteriorPerimeter
    {
      get
      {
        // Quarter circle arc of the fillet radius; with fillet_r = 0 the result is 2 * height + 2
        // * flange width, e.g. h = 0.1, b = 0.1 gives 0.4.
        double arc = Math.PI / 2 * this.fillet_r;
        return 2 * this._height + 2 * this.uf_width + 2 * arc - 4 * this.fillet_r;
      }
    }


    /// <summary>
    /// geometric dimensions defining the cross section: 
    /// [ height, web-thickness, flange-width, flange-thickness, ... ]
    /// </summary>
    public override double?[] dims
    {
      get
      {
        // Starts from the base array, so entries past index 3 keep the values base.dims produces.
        double?[] dimensions = base.dims;
        dimensions[0] = this._height;
        dimensions[1] = this.w_thick;
        dimensions[2] = this.uf_width;
        dimensions[3] = this.uf_thick;
        return dimensions;
      }
      set
      {
        // Base setter runs first, so the four T entries below override whatever it wrote. A null
        // entry keeps the current value.
        base.dims = value;
        this._height_ = value[0] ?? this._height;
        this.w_thick_ = value[1] ?? this.w_thick;
        this.uf_width_ = value[2] ?? this.uf_width;
        this.uf_thick_ = value[3] ?? this.uf_thick;
        // Lower flange is forced to zero on every set, so the section stays a T whatever the array
        // held.
        this.lf_width_ = 0.0;
        this.lf_thick_ = 0.0;
      }
    }


    #endregion

    #region constructors

    /// <summary>
    /// De-serialization constructor.
    /// </summary>
    protected CroSec_T( SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }
    #endregion

    #region methods

    public override T Accept<T> (ICroSecBeamVisitor<T> visitor)
      => visitor.VisitT(this);


    public override string shape() => CroSec_T.shapeID;

    public override string ToString()
    {
      string localDescription = string.Empty;
      if (this.name == string.Empty)
      {
        UnitConversion l = UnitsConversionFactory.Conv().cm();

        localDescription = " T-Profile: "
          + " height:" + string.Format("{0:0.##}", l.toUnit(this._height)) + l.unitB
          + " width:" + string.Format("{0:0.##}", l.toUnit(this.uf_width)) + l.unitB
          + " Flange-thick:" + string.Format("{0:0.##}", l.toUnit(this.uf_thick)) + l.unitB
          + " Web-thick:" + string.Format("{0:0.##}", l.toUnit(this.w_thick)) + l.unitB
          + " zs:" + string.Format("{0:0.##}", l.toUnit(this.Zs_)) + l.unitB;
      }
      return base.ToString() + localDescription;
    }


    /// <summary>
    /// Modify the parameters that define the cross section part regarding height.
    /// </summary>
    /// <param name="v">The new height of the cross section.</param>
    public override void modifyHeight(double v)
    {
      // Zero or negative heights are ignored; the section, its properties and its Guid stay
      // unchanged.
      if ( v <= 0.0 )
        return;
      this._height_ = v;
      this.calculateProperties();
      renewGuid();
    }
    public override double getThickness()
    {
      return base.getThickness();
    }
    public override void modifyThickness(double value)
    {
      if (value <= 0.0)
        return;
      // One thickness is applied to both the flange and the web. A value of zero or less leaves
      // the section unchanged.
      this.uf_thick_ = value;
      this.w_thick_ = value;
      this.calculateProperties();
      renewGuid();
    }

    public override void calculateProperties()
    {
      // Base properties are computed first; the three alpha values set by base are then
      // overwritten with fixed T values.
      base.calculateProperties();

      this.alpha_lt = 0.76;
      this.alpha_y = 0.49;
      this.alpha_z = 0.49;
    }



    protected override Guid defaultGuid()
    {
      // Generate new Guid (e.g. on https://www.guidgen.com/) and add
      // "new Guid" to show up in the Intellisense. Use the .Net Guid and
      // not the Quadaria or System.Windows one. The "-" are needed as well.
      return new Guid("9AEBA3EE-C289-468F-A044-1EB82DEC8F17");
    }


    /// <summary>
    /// Sets the default values.
    /// </summary>
    protected override void setDefaults()
    {
      base.setDefaults();
      UnitConversion m = UnitsConversionFactory.Conv().conversion["m"];
      // Defaults are given in metres and converted to base units. Both lower-flange values are
      // zero, which makes the section a T.
      this._height_ = m.toBase(CroSec_T.default_height);
      this.lf_width_ = m.toBase(CroSec_T.default_lf_width);
      this.uf_width_ = m.toBase(CroSec_T.default_uf_width);
      this.lf_thick_ = m.toBase(CroSec_T.default_lf_thick);
      this.uf_thick_ = m.toBase(CroSec_T.default_uf_thick);
      this.w_thick_ = m.toBase(CroSec_T.default_w_thick);
      this.name_ = "Default_T";
      this.family_ = "Default_T";
      this.id_ = this.defaultGuid();
    }

    /// <summary>
    /// Detailed stresses within the T cross section.
    /// </summary>
    /// <param name="N">Axial force</param>
    /// <param name="M">bending moment</param>
    /// <returns> Bending stresses within T cross section </returns>
    public override BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M)
    {
      var ans = base.StressesDetailed(N, M);
      // Axial stress is spread evenly over the whole area; only M.Y adds bending to the web values
      // below.
      double sigN = N.X / this.A;
      // Depth from the top edge at which the web starts: flange thickness plus fillet radius.
      double web_transition = this.uf_thick+this.fillet_r;
      ans.sigWebU = sigN + M.Y * (this.Zs_ - web_transition) / this.Iyy;
      // Lever arm Zs_ - height is the distance to the bottom edge of the web. E.g. N.X = 0, M.Y =
      // 1, Zs_ = 0.03, height = 0.1, Iyy = 1e-6 gives -70000.
      double sigWebL = sigN + M.Y * (this.Zs_ - this._height) / this.Iyy;
      ans.sigWebL = sigWebL;
      // A T has no lower flange, so all three lower-flange stresses take the web-bottom value.
      ans.sigLfRight = sigWebL;
      ans.sigLfMiddle = sigWebL;
      ans.sigLfLeft = sigWebL;
      return ans;
    }
    #endregion
  }
}
