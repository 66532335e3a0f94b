/*
 * Models an I-shaped beam section with separate upper and lower flanges, a web and a fillet
 * radius, and derives its section values from those dimensions. Dimensions come from metre
 * defaults, a centimetre constructor or the dims array. calculateProperties turns them into area,
 * centroid depth _zs, second moments, moduli, shear areas and buckling-curve factors, which
 * sketch, minmaxEps, zm, ToString and FECroSecs then read. The dimension setters do not recompute,
 * so derived values stay stale until calculateProperties runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  [Serializable, DataContract]
  public class CroSec_I : CroSec_Beam
  {
    [NonSerialized]
    static Double default_height = 0.096;
    [NonSerialized]
    static Double default_lf_width = 0.100;
    [NonSerialized]
    static Double default_uf_width = 0.100;
    [NonSerialized]
    static Double default_lf_thick = 0.008;
    [NonSerialized]
    static Double default_uf_thick = 0.008;
    [NonSerialized]
    static Double default_w_thick = 0.005;
    [NonSerialized]
    static Double default_fillet_r = 0.012;

    [DataMember]
    public Double _height;
    [DataMember]
    public Double lf_width;
    [DataMember]
    public Double uf_width;
    [DataMember]
    public Double lf_thick;
    [DataMember]
    public Double uf_thick;
    [DataMember]
    public Double w_thick;
    [DataMember]
    public Double fillet_r;

    /// <summary>
    /// Resets only the seven dimensions from metre values; derived properties are not recomputed
    /// here.
    /// </summary>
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
      this.fillet_r = unit_m.toBase(default_fillet_r);
    }

    /**
     * Constructor declarations.
     **/
    public CroSec_I() : base() { }
    public CroSec_I(String _family,
                    String _name,
                    String _country)
      : base(_family, _name, _country)
    { }

    /// <summary>
    /// Takes dimensions in centimetres. The height is applied only if positive and the others only
    /// if non-negative; a rejected value leaves the field as the base constructor left it, and
    /// properties are then computed from whatever the fields hold.
    /// </summary>
    public CroSec_I(String _family,
                    String _name,
                    String _country,
                    Double __height,
                    Double _uf_width,
                    Double _lf_width,
                    Double _uf_thick,
                    Double _lf_thick,
                    Double _w_thick,
                    Double _r_fillet)
      : base(_family, _name, _country)
    {
      UnitsConversionFactory uc = UnitsConversionFactories.Conv();

      UnitConversion unit_cm = uc.cm();
      
      if (__height > 0)
        this._height = unit_cm.toBase(__height);

      if (_uf_width >= 0)
        this.uf_width = unit_cm.toBase(_uf_width);

      if (_lf_width >= 0)
        this.lf_width = unit_cm.toBase(_lf_width);

      if (_uf_thick >= 0)
        this.uf_thick = unit_cm.toBase(_uf_thick);

      if (_lf_thick >= 0)
        this.lf_thick = unit_cm.toBase(_lf_thick);

      if (_w_thick >= 0)
        this.w_thick = unit_cm.toBase(_w_thick);

      if (_r_fillet >= 0)
        this.fillet_r = unit_cm.toBase(_r_fillet);

      calculateProperties();
    }
        
    public override Double getHeight() { return this._height; }
    public override Double maxWidth() { return Math.Max(lf_width,uf_width); }
        
    /// <summary>
    /// Getter and setter share a fixed layout: 0 height, 1 web thickness, 2 and 3 upper flange
    /// width and thickness, 4 and 5 lower flange width and thickness, 6 fillet radius.
    /// </summary>
    public override Double?[] dims
    {
      get
      {
        Double?[] dims = base.dims;

        dims[0] = this._height;
        dims[1] = this.w_thick;
        dims[2] = this.uf_width;
        dims[3] = this.uf_thick;
        dims[4] = this.lf_width;
        dims[5] = this.lf_thick;
        dims[6] = this.fillet_r;

        return dims;
      }
      set
      {
        base.dims = value;

        // A null entry keeps the current value, so one dimension can be changed by passing nulls
        // elsewhere.
        this._height = value[0] ?? this._height;
        this.w_thick = value[1] ?? this.w_thick;

        this.uf_width = value[2] ?? this.uf_width;
        this.uf_thick = value[3] ?? this.uf_thick;

        this.lf_width = value[4] ?? this.lf_width;
        this.lf_thick = value[5] ?? this.lf_thick;

        this.fillet_r = value[6] ?? this.fillet_r;
      }
    }
   
    public override String shape() { return "I"; }
   
    /// <summary>
    /// Appends outline points for each part with positive thickness, in the order lower flange,
    /// upper flange, web; y runs from _zs at the top edge down to _zs - _height at the bottom, so
    /// the origin sits at the centroid.
    /// </summary>
    public override void sketch(Mesh mesh,
                                List<Double> values,
                                Point3d origin,
                                Vector3d[] axis,
                                feb.CroSecStrain strain,
                                Int32 n_faces)
    {
      // Zero faces would make the step d a division by zero.
      if (n_faces == 0) return; 

      Double x, y, d;

      if (lf_thick > 0) // lower flange
      {
        // Walks the bottom edge left to right, steps up by the thickness and walks back, then
        // repeats the start point to close the loop; with n_faces 2 and width 0.1 the x values are
        // -0.05, 0, 0.05, then 0.05, 0, -0.05.
        x = -lf_width * 0.5; y = -_height + _zs; d = lf_width / n_faces;
						for (Int32 i = 0; i <= n_faces; ++i)
						{
							addMeshPoint(x, y, mesh, values, origin, axis, strain);
							x += d;
						}
						y += lf_thick;
						for (Int32 i = 0; i <= n_faces; ++i)
						{
							x -= d;
							addMeshPoint(x, y, mesh, values, origin, axis, strain);
						}
						y -= lf_thick;
						addMeshPoint(x, y, mesh, values, origin, axis, strain);
      }

      if (uf_thick > 0) // upper flange
      {
        x = uf_width * 0.5; y = _zs; d = -uf_width / n_faces;
						for (Int32 i = 0; i <= n_faces; ++i)
						{
							addMeshPoint(x, y, mesh, values, origin, axis, strain);
							x += d;
						}
						y -= uf_thick;
						for (Int32 i = 0; i <= n_faces; ++i)
						{
							x -= d;
							addMeshPoint(x, y, mesh, values, origin, axis, strain);
						}
						y += uf_thick;
						addMeshPoint(x, y, mesh, values, origin, axis, strain);
      }

      if (w_thick > 0) // web
      {
        // The web spans only the clear height between the flanges, going up its right face and
        // down its left face.
        y = -_height + _zs + lf_thick; x = w_thick * 0.5; d = (_height - lf_thick - uf_thick) / n_faces;
						for (Int32 i = 0; i <= n_faces; ++i)
						{
							addMeshPoint(x, y, mesh, values, origin, axis, strain);
							y += d;
						}
						x -= w_thick;
						for (Int32 i = 0; i <= n_faces; ++i)
						{
							y -= d;
							addMeshPoint(x, y, mesh, values, origin, axis, strain);
						}
						x += w_thick;
						addMeshPoint(x, y, mesh, values, origin, axis, strain);
      }
    }
    
    /// <summary>
    /// Returns one entry for each part that sketch draws, checked with the same thickness
    /// conditions and in the same order.
    /// </summary>
    public override List<int> sketchGroupSizes(Int32 n_faces)
    {
      List<int> sizes = new List<int>();
      if (lf_thick > 0)
        sizes.Add(n_faces * 2 + 2);
      if (uf_thick > 0)
        sizes.Add(n_faces * 2 + 2);
      if (w_thick > 0)
        sizes.Add(n_faces * 2 + 2);
      return sizes;
    }

    public override void calculateProperties()
    {
      Double _hw = _height - lf_thick - uf_thick;

      Double asl = lf_thick * lf_width;
      Double asu = uf_thick * uf_width;
      Double asw = _hw * w_thick;
      // The four fillets add r² (4 - π) in total; with the defaults, each flange gives 0.0008, the
      // web 0.0004 and the fillets about 0.000124, so A is about 0.00212.
      Double fillets = fillet_r * fillet_r * (4.0 - Math.PI);

      A = asl + asu + asw + fillets;

      // An empty section stops before _zs divides by A, and every other derived value keeps its
      // previous value.
      if (A == 0) return;

      Double yc = 0.22337 * fillet_r;
      Double I_fillet = 0.00755 * Math.Pow(fillet_r, 4);
      // First moment of area about the top edge, so _zs is the centroid depth measured downward
      // from that edge.
      Double moment_s = asu * uf_thick * 0.5 +
                        asl * (_height - lf_thick * 0.5) +
                        asw * (_hw * 0.5 + uf_thick) +
                        fillets * 0.5 * (uf_thick + _hw + uf_thick);
      _zs = moment_s / A;

      // Each part adds its own inertia plus its area times the squared distance from its centroid
      // to _zs.
      Double Iyyu = Math.Pow(uf_thick, 3) * uf_width / 12.0 + Math.Pow(_zs - uf_thick * 0.5, 2) * asu;
      Double Iyyl = Math.Pow(lf_thick, 3) * lf_width / 12.0 + Math.Pow(_height - lf_thick * 0.5 - _zs, 2) * asl;
      Double Iyyw = Math.Pow(_hw, 3) * w_thick / 12.0 + Math.Pow(_hw * 0.5 + uf_thick - _zs, 2) * asw;
      Double Iyff = 4.0 * I_fillet + fillets * 0.5 * (Math.Pow(uf_thick + yc - _zs, 2) + Math.Pow(uf_thick + _hw - yc - _zs, 2));
      Iyy = Iyyu + Iyyl + Iyyw + Iyff;

      Double Izzu = Math.Pow(uf_width, 3) * uf_thick / 12.0;
      Double Izzl = Math.Pow(lf_width, 3) * lf_thick / 12.0;
      Double Izzw = Math.Pow(w_thick, 3) * _hw / 12.0;
      Double Izzf = 4.0 * I_fillet + fillets * Math.Pow(0.5 * w_thick + yc, 2);
      Izz = Izzu + Izzl + Izzw + Izzf;

      // Thin-rectangle terms b·t³/3 summed; the fillets are not included.
      Double Ippu = Math.Pow(uf_thick, 3) * uf_width / 3.0;
      Double Ippl = Math.Pow(lf_thick, 3) * lf_width / 3.0;
      Double Ippw = Math.Pow(w_thick, 3) * _hw / 3.0;
      Ipp = Ippu + Ippl + Ippw;

      // hm is the distance between the flange mid-planes, and zm splits it by the lower flange's
      // share of t·b³, giving hm/2 for equal flanges. If wq is zero, Cw keeps its previous value.
      Double hm = _height - 0.5 * (lf_thick + uf_thick);
      Double wq = uf_thick * Math.Pow(uf_width, 3) + lf_thick * Math.Pow(lf_width, 3);
      if (wq != 0)
      {
        Double zm = hm * lf_thick * Math.Pow(lf_width, 3) / wq;
        Cw = zm * zm * uf_thick * Math.Pow(uf_width, 3) / 12.0 +
             Math.Pow(hm - zm, 2) * lf_thick * Math.Pow(lf_width, 3) / 12.0;
      }

      Double alpha_lt1 = 0.49;
      Double alpha_lt2 = 0.76;
      // Rolled sections use the lower pair of factors. alpha_lt takes the first factor of the pair
      // when hm over the narrower flange is at most 2; with the defaults, 0.088 / 0.1 is 0.88, so
      // alpha_lt1 is chosen.
      if (product == Production.rolled)
      {
        alpha_lt1 = 0.34;
        alpha_lt2 = 0.49;
      }
      Double max_lwidth = Math.Min(uf_width, lf_width);
      if (max_lwidth != 0 && hm / max_lwidth <= 2)
      {
        alpha_lt = alpha_lt1;
      }
      else
      {
        alpha_lt = alpha_lt2;
      }

      // _zs is the distance to the top fibre, and _height - _zs the distance to the bottom fibre.
      Wely_z_neg = Iyy / _zs;
      Wely_z_pos = Iyy / (_height - _zs);

      Welz_y_neg = 2.0 * Izz / Math.Max(uf_width, lf_width);
      Welz_y_pos = Welz_y_neg;
      Wt = Ipp / Math.Max(Math.Max(uf_thick, lf_thick), w_thick);

      // Twice the first moment, about _zs, of the area above _zs; the plastic axis is taken at the
      // centroid.
      Wply = 2.0 * (asu * (_zs - uf_thick * 0.5) +                 // upper flange
                    w_thick * Math.Pow(_zs - uf_thick, 2) * 0.5 +   // web
                    0.5 * fillets * (_zs - uf_thick - yc));         // fillets
      Wplz = (lf_thick * lf_width * lf_width +
              uf_thick * uf_width * uf_width +
              _hw * w_thick * w_thick) * 0.25 +     // web + flanges
             fillets * (w_thick * 0.5 + yc);        // fillets
      
      Ay = asl + asu + (w_thick + fillet_r) * w_thick;
      Az = A - asl - asu + (w_thick + 2.0 * fillet_r) * w_thick;

      // The factors depend on production, the height-to-width ratio and the thicker flange. With
      // the defaults and rolled production, 0.096 / 0.1 = 0.96 is not above 1.2 and 0.008 is
      // within 0.100, so alpha_y is 0.34 and alpha_z 0.49.
      Double maxb = Math.Max(Math.Max(uf_width, lf_width), 1E-5); // prevent divide by zero
      Double maxt = Math.Max(uf_thick, lf_thick);
      if (product == Production.rolled)
      {
        if (_height / maxb > 1.2)
        {
          if (maxt <= 0.040)
          {
            alpha_y = 0.21;
            alpha_z = 0.34;
          }
          else
          {
            alpha_y = 0.34;
            alpha_z = 0.49;
          }
        }
        else
        {
          if (maxt <= 0.100)
          {
            alpha_y = 0.34;
            alpha_z = 0.49;
          }
          else
          {
            alpha_y = 0.76;
            alpha_z = 0.76;
          }
        }
      }
      else
      {
        if (maxt <= 0.040)
        {
          alpha_y = 0.34;
          alpha_z = 0.49;
        }
        else
        {
          alpha_y = 0.49;
          alpha_z = 0.76;
        }
      }

      calculate_iy_iz();
    }

    /// <summary>
    /// Only unnamed sections list their dimensions, in centimetres with up to two decimals; equal
    /// flange widths or thicknesses are printed once.
    /// </summary>
    public override String ToString()
    {
      String name_n_prop = "";
      if (name == "")
      {
        String def_format = "{0:0.##}";
        UnitsConversionFactory uc = UnitsConversionFactories.Conv();
        
        UnitConversion unit = uc.cm();

        name_n_prop = " I-Profile: ";

        name_n_prop += " height:" + String.Format(def_format, unit.toUnit(_height)) + unit.unitB;

        if (lf_width == uf_width)
          name_n_prop += " Flange-width:" + String.Format(def_format, unit.toUnit(lf_width)) + unit.unitB;
        else
        {
          name_n_prop += " Upper-width:" + String.Format(def_format, unit.toUnit(uf_width)) + unit.unitB;
          name_n_prop += " Lower-width:" + String.Format(def_format, unit.toUnit(lf_width)) + unit.unitB;
        }

        if (lf_thick == uf_thick)
          name_n_prop += " Flange-thick:" + String.Format(def_format, unit.toUnit(lf_thick)) + unit.unitB;
        else
        {
          name_n_prop += " Upper-thick:" + String.Format(def_format, unit.toUnit(uf_thick)) + unit.unitB;
          name_n_prop += " Lower-thick:" + String.Format(def_format, unit.toUnit(lf_thick)) + unit.unitB;
        }

        name_n_prop += " Fillet-radius:" + String.Format(def_format, unit.toUnit(fillet_r)) + unit.unitB;

        name_n_prop += " Web-thick:" + String.Format(def_format, unit.toUnit(w_thick)) + unit.unitB;

        name_n_prop += " zs:" + String.Format(def_format, unit.toUnit(_zs)) + unit.unitB;
      }

      return ToString(name_n_prop);
    }

    /// <summary>
    /// Takes the strain at the four flange corners: eps_x, plus kapa_y times the distance from _zs
    /// to the bottom or top edge, plus or minus kapa_z times half the flange width. After sorting,
    /// the extremes widen the incoming minEpsX and maxEpsX, so repeated calls accumulate.
    /// </summary>
    public override void minmaxEps(feb.CroSecStrain strain, ref Double minEpsX, ref Double maxEpsX)
    {
      List<Double> l = new List<Double>();

                l.Add(strain.kapa_y() * (_height - _zs) - strain.kapa_z() * lf_width * 0.5 + strain.eps_x());
                l.Add(strain.kapa_y() * (_height - _zs) + strain.kapa_z() * lf_width * 0.5 + strain.eps_x());

                l.Add(-strain.kapa_y() * _zs - strain.kapa_z() * uf_width * 0.5 + strain.eps_x());
                l.Add(-strain.kapa_y() * _zs + strain.kapa_z() * uf_width * 0.5 + strain.eps_x());

      l.Sort();
                minEpsX = Math.Min(l[0], minEpsX);
                maxEpsX = Math.Max(l[3], maxEpsX);
    }

    public override void modifyHeight(Double v)
    {
      if (v > 0.0)
        this._height = v;
    }

    /// <summary>
    /// Area over height plus both flange widths; with the defaults, 0.00212 / 0.296 is about
    /// 0.0072.
    /// </summary>
    public override Double getThickness() { return A / (this.getHeight() + uf_width + lf_width); }
    /// <summary>
    /// Sets all three plate thicknesses at once; a non-positive value is ignored.
    /// </summary>
    public override void modifyThickness(Double value) 
    {
      if (value > 0.0)
      {
        this.lf_thick = value;
        this.uf_thick = value;
        this.w_thick = value;
      }
    }

    /// <summary>
    /// Returns a single native beam section that carries the geometry and the derived values; Wel
    /// is the smaller of the two minor-axis moduli.
    /// </summary>
    public override List<feb.ElementCroSec> FECroSecs(int family_id)
    {
      List<feb.ElementCroSec> liste = new List<feb.ElementCroSec>();

      Double sy = 1.0, sz = 1.0;
      Double Wel = Math.Min(Welz_y_neg, Welz_y_pos);

      feb.Beam3DCroSec bCroSec = new feb.Beam3DCroSec_I(this._height,
                                                        w_thick, uf_width, uf_thick, lf_width, lf_thick, zs, fillet_r,
                                                        A, Iyy, Izz, Ipp, sy, sz, family_id, Wely_z_neg,
                                                        iy, Wel, iz, alpha_y, alpha_z, Wply, Wplz,
                                                        Wt, Ay, Az, Cw, alpha_lt);
                // SWIG ownership flag: the managed wrapper will not delete the native object when
                // it is disposed or collected.
                bCroSec.swigCMemOwn = false;

                if (this.hasEccent)
                    bCroSec.eccentricity(new feb.Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
                liste.Add(bCroSec);

      return liste;
    }


    /// <summary>
    /// Ayu and Ayl are each flange's b³t/12, y1 the distance between flange mid-planes and y2 the
    /// distance from the upper mid-plane to _zs. With equal flanges and _zs at half the height, y2
    /// is y1/2, the inner zm is zero and the result is _zs.
    /// </summary>
    public override double zm
    {
      get
      {
        double Ayu = uf_width * uf_width * uf_width * uf_thick / 12.0;
        double Ayl = lf_width * lf_width * lf_width * lf_thick / 12.0;
        double y1 = _height - 0.5 * (uf_thick + lf_thick);
        double y2 = _zs - 0.5 * uf_thick;
        double zm = (y2 * Ayu - (y1 - y2) * Ayl) / (Ayu + Ayl);

        // dieses _zm in bezug auf Gurtkanten
        return _zs - zm;
      }
    }
  }
}
