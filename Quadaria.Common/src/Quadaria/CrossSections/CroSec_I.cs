/*
 * Models an I-shaped beam cross section whose upper and lower flanges may differ in width and
 * thickness, with root fillets between web and flanges, optional small fillets at the flange tips
 * and an optional taper of the flanges' inner faces. Constructors, setDefaults, dims and the
 * modify methods set the dimensions, and calculateProperties turns them into area, centroid depth
 * Zs_, second moments, torsion and warping constants, elastic and plastic moduli, shear areas,
 * buckling factors and first moments. Stiffness, stress, strain, export and thin-walled conversion
 * read those stored results, so calculateProperties must run after a dimension change. The
 * obsolete sketch methods emit mesh data in lower flange, upper flange, web order, and
 * sketchGroupSizes and sketchFlipFaceNormals mirror that order entry for entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;
using Newtonsoft.Json;
using feb;
using System.Runtime.Serialization;
using static Quadaria.CrossSections.CroSec_Beam;
using Model = Quadaria.Models.Model;

namespace Quadaria.CrossSections
{
  // Class of an I-shaped cross section

  [Serializable, DataContract]
  public class CroSec_I : CroSec_BeamZSym, ISerializable
  {
    /// <summary>
    /// Defaults are lengths in metres that setDefaults passes through the "m" conversion. They
    /// describe a section 96 mm high with 100 mm wide, 8 mm thick flanges, a 5 mm web and a 12 mm
    /// root fillet.
    /// </summary>
    [NonSerialized, JsonIgnore] private static readonly double default_height = 0.096;
    [NonSerialized, JsonIgnore] private static readonly double default_lf_width = 0.1;
    [NonSerialized, JsonIgnore] private static readonly double default_uf_width = 0.1;
    [NonSerialized, JsonIgnore] private static readonly double default_lf_thick = 0.008;
    [NonSerialized, JsonIgnore] private static readonly double default_uf_thick = 0.008;
    [NonSerialized, JsonIgnore] private static readonly double default_w_thick = 0.005;
    [NonSerialized, JsonIgnore] private static readonly double default_fillet_r = 0.012;
    [NonSerialized, JsonIgnore] private static readonly double default_fillet_r1 = 0.0;

    /// <summary>
    /// A zero slope, so the default section has flanges of constant thickness and
    /// calculateProperties takes its untapered branches.
    /// </summary>
    [NonSerialized, JsonIgnore] private static readonly double default_f_inclination = 0.0;

    /// <summary>
    /// Dimension fields hold base-unit lengths. The full constructor converts from centimetres and
    /// setDefaults from metres, while the dims setter and the modify methods store values as given.
    /// </summary>
    [DataMember]
    protected double _height_;
    [DataMember]
    protected double lf_width_; // lower flange-width
    [DataMember]
    protected double uf_width_; // upper flange-width
    [DataMember]
    protected double lf_thick_; // lower flange-thick
    [DataMember]
    protected double uf_thick_; // upper flange-thick
    [DataMember]
    protected double w_thick_; // Web-thicknes

    [DataMember]
    protected double fillet_r_; // Radius fillet on top and bottom of Web
    [DataMember]
    protected double fillet_r1_; // Radius of small fillet of flanges
    /// <summary>
    /// A ratio of rise to run: calculateProperties multiplies it by a flange length to get an extra
    /// thickness, and the constructor stores it without unit conversion.
    /// </summary>
    [DataMember]
    protected double f_inclination_; // Inclination of inner surface of flanges (tapering)

    /// <summary>
    /// The shape type identifier of this class
    /// </summary>
    public const string shapeID = "I";

    //Constructors
    public CroSec_I() : base()
    { }

    public CroSec_I(string _family, string _name, string _country, Color? _color, FemMaterial _material)
      : base(_family, _name, _country, _color, _material)
    {
    }

    //Constructors
    public CroSec_I(
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material,
      double __height,
      double _uf_width,
      double _lf_width,
      double _uf_thick,
      double _lf_thick,
      double _w_thick,
      double _r_fillet = 0,
      double _r1_fillet = 0,
      double _f_inclination = 0) 
      : base(_family, _name, _country, _color, _material)
    {

      // Constructor inputs are read as centimetres and converted to base units before being
      // stored.
      UnitConversion conv = UnitsConversionFactory.Conv().cm();


      // Height must be strictly positive while the other dimensions accept zero, so a zero flange
      // width or thickness yields a T or a bare web. A rejected negative input leaves the field at
      // whatever value it held after the base constructor.
      if (__height > 0)
        _height_ = conv.toBase(__height);

      if (_uf_width >= 0)
        uf_width_ = conv.toBase(_uf_width);

      if (_lf_width >= 0)
        lf_width_ = conv.toBase(_lf_width);

      if (_uf_thick >= 0)
        uf_thick_ = conv.toBase(_uf_thick);

      if (_lf_thick >= 0)
        lf_thick_ = conv.toBase(_lf_thick);

      if (_w_thick >= 0)
        w_thick_ = conv.toBase(_w_thick);

      if (_r_fillet >= 0)
        fillet_r_ = conv.toBase(_r_fillet);

      // Stored even when negative; calculateProperties later clamps a negative small-fillet radius
      // to zero.
      fillet_r1_ = conv.toBase(_r1_fillet);

      if (_f_inclination >= 0)
        f_inclination_ = _f_inclination;

      // Derived properties are computed once here; modifyHeight and modifyThickness call this
      // again after changing dimensions.
      calculateProperties();
    }

    //Serialization
    protected CroSec_I(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Keys must match those written by GetObjectData, since SerializationInfo.GetValue throws
      // when a key is missing.
      _height_ = (double)info.GetValue("Height", typeof(double));
      uf_width_ = (double)info.GetValue("UfWidth", typeof(double));
      lf_width_ = (double)info.GetValue("LfWidth", typeof(double));
      uf_thick_ = (double)info.GetValue("UfThick", typeof(double));
      lf_thick_ = (double)info.GetValue("LfThick", typeof(double));
      w_thick_ = (double)info.GetValue("WThick", typeof(double));
      fillet_r_ = (double)info.GetValue("FilletR", typeof(double));
      fillet_r1_ = (double)info.GetValue("FilletR1", typeof(double));
      f_inclination_ = (double)info.GetValue("FInclination", typeof(double));
    }

    /// <summary>
    /// Double dispatch: the visitor receives this object typed as CroSec_I.
    /// </summary>
    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitCroSecI(this);
    }

    public double _height => _height_;

    public double lf_width => lf_width_;

    public double uf_width => uf_width_;

    public double lf_thick => lf_thick_;

    public double uf_thick => uf_thick_;

    public double w_thick => w_thick_;


    public double fillet_r => fillet_r_;

    public double fillet_r1 => fillet_r1_;

    public double f_inclination => f_inclination_;


    /// <summary>
    /// Returns a depth measured from the top edge, the same reference calculateProperties uses for
    /// Zs_. Algebraically it equals 0.5·uf_thick + hw·iLower/(iUpper + iLower): the distance
    /// between the flange mid-planes split in proportion to the flanges' weak-axis second moments.
    /// With two equal 100 by 8 mm flanges and a height of 96 mm, hw is 88 and the result is 4 + 44
    /// = 48 mm, the mid-height.
    /// </summary>
    public override double zm
    {
      get
      {
        double iUpper = uf_width * uf_width * uf_width * uf_thick / 12;
        double iLower = lf_width * lf_width * lf_width * lf_thick / 12;
        double hw = _height - 0.5 * (uf_thick + lf_thick);
        // zUpper is the distance from the centroid up to the upper flange mid-plane.
        double zUpper = Zs_ - 0.5 * uf_thick;
        double shift = (zUpper * iUpper - (hw - zUpper) * iLower) / (iUpper + iLower);
        return Zs_ - shift;
      }
    }

    public override Point2YZ GetCenterOfGravityLocLoc => Point2YZ.Default;

    /// <summary>
    /// Each fillet replaces two straight legs of length r with a quarter arc of length πr/2, so the
    /// four fillets change the sum by 4·ds − 8r. For r = 12 mm that is about −20.6 mm. The inner
    /// flange faces are counted at full flange width.
    /// </summary>
    public override double exteriorPerimeter
    {
      get
      {
        // Length of fillet
        double ds = 0.5 * Math.PI * fillet_r;

        // return exterior perimeter
        return 2 * _height + 2 * uf_width + 2 * lf_width + 4 * ds - 8 * fillet_r;
      }
    }

    /// <summary>
    /// Array of parameters needed to define cross-section
    /// </summary>
    public override double?[] dims
    {
      // Fills the first seven slots of the array obtained from the base getter, in this index
      // order: height, web thickness, upper width, upper thickness, lower width, lower thickness,
      // root fillet radius. The small-fillet radius and the inclination are not exposed here.
      get
      {
        double?[] d = base.dims;
        d[0] = _height;
        d[1] = w_thick;
        d[2] = uf_width;
        d[3] = uf_thick;
        d[4] = lf_width;
        d[5] = lf_thick;
        d[6] = fillet_r;
        return d;
      }
      set
      {
        // A null slot keeps the current value. Values are stored without unit conversion, and this
        // setter itself does not call calculateProperties.
        base.dims = value;
        _height_ = value[0] ?? _height;
        w_thick_ = value[1] ?? w_thick;
        uf_width_ = value[2] ?? uf_width;
        uf_thick_ = value[3] ?? uf_thick;
        lf_width_ = value[4] ?? lf_width;
        lf_thick_ = value[5] ?? lf_thick;
        fillet_r_ = value[6] ?? fillet_r;
      }
    }

    #region CroSec_I methods

    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor) => visitor.VisitI(this);

    public override double getHeight() => _height;
    public override double maxWidth() => Math.Max(lf_width, uf_width);
    public override string shape() => shapeID;


    /// <summary>
    /// These are the outer corners of both flanges in centroid-based coordinates: the top edge lies
    /// at z = Zs_ and the bottom at Zs_ − height, so Zs_ must already be current.
    /// </summary>
    protected override IEnumerable<Point2YZ> GetHullPoints()
    {
      return new List<Point2YZ>
      {
        new Point2YZ(-uf_width / 2,Zs_),
        new Point2YZ( uf_width / 2,Zs_),
        new Point2YZ(-lf_width / 2,-_height+Zs_),
        new Point2YZ( lf_width / 2,-_height+Zs_)
      };
    }

    /// <summary>
    /// Appends the vertex locations and texture coordinates of cross-section
    /// to a mesh.
    /// Used to create renderings of beams in the Quadaria3D viewer.
    /// </summary>
    /// <param name="mesh">The mesh to be appended.</param>
    /// <param name="values">
    /// One element per mesh point containing its utilization factor.
    /// </param>
    /// <param name="origin">The center of mesh</param>
    /// <param name="axis">
    /// The beam axis (x-axis) and
    /// the cross section principal axes (y- and z-axis).
    /// </param>
    /// <param name="strainTen">
    /// Strain of most tensioned point of cross-section
    /// </param>
    /// <param name="strainCom">
    /// Strain of most compressed point of cross-section
    /// </param>
    /// <param name="nFaces">
    /// Number of faces used to represent sketch. 
    /// A value of zero returns an empty mesh for the cross-section.  
    /// </param>
    /// <param name="tensionValid">is tension part of stress-strain relationship valid</param>
    /// <param name="compressionValid">is compression part valid</param>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override void sketch(Mesh3 mesh, List<double> values, Point3 origin, Vector3[] axis, CroSecStrain strainTen, CroSecStrain strainCom, int nFaces, bool tensionValid = true, bool compressionValid = true)
    {
      // Each present part is traced as a closed rectangular loop: nFaces + 1 points along one long
      // side, one point across the short side, nFaces points back along the other long side, then
      // a copy of the loop's first vertex via compLen. duplicateMeshPoint is called at each corner
      // between edges. A zero nFaces returns before anything is added, which also avoids dividing
      // widths by zero.
      if (nFaces == 0)
        return;

      // Generate mesh of flanges, web and fillets
      double z, y, dz;
      int compLen;

      // Lower flange
      if (lf_thick > 0)
      {
        y = -lf_width / 2;
        z = -_height + Zs_;
        dz = lf_width / nFaces;
        // compLen records the vertex index where this loop starts, so the closing
        // duplicateMeshPoint call can refer back to it.
        compLen = mesh.Vertices.Count;

        for (int i = 0; i <= nFaces; i++)
        {
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
          y += dz;
        }
        duplicateMeshPoint(mesh, values);

        // The loop left y at lf_width/2 + dz, so one step is undone before rising to the flange's
        // inner face.
        y -= dz; z += lf_thick;
        addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        duplicateMeshPoint(mesh, values);

        for (int i = 1; i <= nFaces; i++)
        {
          y -= dz;
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        }

        duplicateMeshPoint(mesh, values);
        duplicateMeshPoint(compLen, mesh, values);
      }

      // Upper flange
      if (uf_thick > 0)
      {
        // The upper flange loop starts at the top right corner and steps leftwards with a negative
        // dz, then drops by uf_thick and returns.
        y = uf_width / 2;
        z = Zs_;
        dz = -uf_width / nFaces;
        compLen = mesh.Vertices.Count;

        for (int i = 0; i <= nFaces; i++)
        {
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
          y += dz;
        }
        duplicateMeshPoint(mesh, values);

        y -= dz; z -= uf_thick;
        addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        duplicateMeshPoint(mesh, values);

        for (int i = 1; i <= nFaces; i++)
        {
          y -= dz;
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        }

        duplicateMeshPoint(mesh, values);
        duplicateMeshPoint(compLen, mesh, values);
      }

      // Without a web the method ends here, matching sketchGroupSizes, which adds no web groups
      // when w_thick is not positive.
      if (w_thick <= 0) return;

      // Web
      z = -_height + Zs_ + lf_thick;
      y = w_thick / 2;
      // Here dz is a vertical step. The web runs from the lower flange's inner face to the upper
      // flange's inner face on the face y = w_thick/2, then back down on the face y = −w_thick/2.
      dz = (_height - lf_thick - uf_thick) / nFaces;
      compLen = mesh.Vertices.Count;

      for (int i = 0; i <= nFaces; i++)
      {
        addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        z += dz;
      }
      duplicateMeshPoint(mesh, values);

      z -= dz; y -= w_thick;
      addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      duplicateMeshPoint(mesh, values);

      for (int i = 1; i <= nFaces; i++)
      {
        z -= dz;
        addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      }

      duplicateMeshPoint(mesh, values);
      duplicateMeshPoint(compLen, mesh, values);
    }

    /// <summary>
    /// Gives a list containing arguments for 
    /// automatic generation of faces when 
    /// meshing cross-section shape.
    /// </summary>
    /// <param name="nFaces">
    /// Number of faces in sketched.
    /// </param>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<int> sketchGroupSizes(int nFaces)
    {
      // Four entries per part, one per rectangle edge: nFaces faces along each long side and one
      // face across each short side. Parts appear in the same order and under the same thickness
      // tests as in sketch.
      List<int> sizes = new List<int>();
      // GENERATE GROUP SIZES FOR LOWER FLANGE
      if (lf_thick > 0)
      {
        sizes.Add(nFaces);
        sizes.Add(1);
        sizes.Add(nFaces);
        sizes.Add(1);
      }

      // GENERATE GROUP SIZES FOR UPPER FLANGE
      if (uf_thick > 0)
      {
        sizes.Add(nFaces);
        sizes.Add(1);
        sizes.Add(nFaces);
        sizes.Add(1);
      }

      // GENERATE GROUP SIZES FOR WEB
      if (w_thick > 0)
      {
        sizes.Add(nFaces);
        sizes.Add(1);
        sizes.Add(nFaces);
        sizes.Add(1);
      }

      return sizes;
    }

    /// <summary>
    /// Gives a list of indicating whether normals
    /// of faces should be flipped when meshing.
    /// </summary>    
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<bool> sketchFlipFaceNormals()
    {
      // One flag per group from sketchGroupSizes, four per present part, all false.
      List<bool> flip = new List<bool>();
      // GENERATE FLIP-BOOLEANS LOWER FLANGE
      if (lf_thick > 0)
      {
        flip.AddRange(new List<bool> { false, false, false, false });
      }

      // GENERATE FLIP-BOOLEANS UPPER FLANGE
      if (uf_thick > 0)
      {
        flip.AddRange(new List<bool> { false, false, false, false });
      }

      // GENERATE FLIP-BOOLEANS WEB
      if (w_thick > 0)
      {
        flip.AddRange(new List<bool> { false, false, false, false });
      }

      return flip;
    }

    public override void calculateProperties()
    {
      // Unless the user fixed the production type, a positive root-fillet radius marks the section
      // as rolled and a zero radius as welded. This choice later selects Az and the buckling
      // factors.
      if (!productUserDefined)
      {
        if (fillet_r > 0)
          product = Production.rolled;
        else
          product = Production.welded;
      }

      fillet_r1_ = (fillet_r1_ < 0) ? 0 : fillet_r1_; // check input

      double lowerFlangeArea = lf_thick * lf_width;
      double upperFlangeArea = uf_thick * uf_width;
      // A flange counts as present when its width times its thickness is positive. Zeroing either
      // dimension turns the section into a T, or into a plain web strip when both flanges are
      // gone.
      bool lowerFlangeTopen = lowerFlangeArea > 0;
      bool upperFlangeTopen = upperFlangeArea > 0;

      // Web height spans between the inner faces of the present flanges; an absent flange leaves
      // its thickness inside the web.
      double h_web = _height;
      if (lowerFlangeTopen) h_web -= lf_thick;
      if (upperFlangeTopen) h_web -= uf_thick;

      double webArea = h_web * w_thick;
      // Each fillet adds the area between a square of side r and its quarter circle, r²(1 - π/4).
      // For r = 12 mm that is about 30.9 mm².
      double small_fil_area = fillet_r1 * fillet_r1 * (1 - 0.25 * Math.PI);
      double big_fil_area = fillet_r * fillet_r * (1 - 0.25 * Math.PI);
      // Despite the name, these are lengths: the slope times the flange outstand from the web face
      // to the tip fillet. For a slope of 0.14 on a 100 mm flange with a 5 mm web and no tip
      // fillet, the outstand is 47.5 mm and the rise is 6.65 mm.
      double fl_uf_radiusUpper = f_inclination * (0.5 * uf_width - 0.5 * w_thick - fillet_r1);
      double fl_uf_radiusLower = f_inclination * (0.5 * lf_width - 0.5 * w_thick - fillet_r1);

      // Each present flange adds two root fillets and removes two tip-fillet corners; the taper
      // adds nothing to the area. For the default section, flanges of 800 + 800 mm², a web of 400
      // mm² and four root fillets of about 30.9 mm² give A ≈ 2123.6 mm².
      mechanicalProperties_.A = lowerFlangeArea + upperFlangeArea + webArea;
      if (upperFlangeTopen)
        mechanicalProperties_.A += 2 * (big_fil_area - small_fil_area);
      if (lowerFlangeTopen)
        mechanicalProperties_.A += 2 * (big_fil_area - small_fil_area);

      // calculate centroid over flanges
      double facPushCenterToWeb = 0.22337 * fillet_r;
      // The code places each fillet piece's centroid 0.22337·r from the face it sits on and uses
      // 0.00755·r⁴ as that piece's own second moment. The _small pair does the same for tip
      // fillets with fillet_r1.
      double facPushCenterToWeb2 = 0.00755 * Math.Pow(fillet_r, 4);

      double facPushCenterToWeb_small = 0.22337 * fillet_r1;
      double facPushCenterToWeb2_small = 0.00755 * Math.Pow(fillet_r1, 4);

      // First moments are taken about the top edge, with depth increasing downwards. The upper
      // flange centre is at uf_thick/2, the lower flange centre at height − lf_thick/2, and the
      // web centre at uf_thick + h_web/2.
      double sum_Af_yf = upperFlangeArea * uf_thick * 0.5; // Sum of Area of flanges times their center position
      sum_Af_yf += lowerFlangeArea * (_height - lf_thick * 0.5);
      sum_Af_yf += webArea * (h_web * 0.5 + uf_thick);

      double sum_AFil_yFil = 0.0;
      double sum_AFilsmall_yFilsmall = 0.0;

      if (upperFlangeTopen)
      {
        // Root fillets sit just below the upper flange's inner face, and tip fillets just above
        // it, inside the flange.
        sum_AFil_yFil += 2 * big_fil_area * (uf_thick + facPushCenterToWeb); // Sum of Area of fillets in flanges times their center position
        sum_AFilsmall_yFilsmall += 2 * small_fil_area * (uf_thick - facPushCenterToWeb_small); // Sum of Area of small fillets in flanges times their center position
      }

      if (lowerFlangeTopen)
      {
        // The lower fillets sit at the inner face of the lower flange, lf_thick above the bottom.
        sum_AFil_yFil += 2 * big_fil_area * (_height - lf_thick - facPushCenterToWeb);
        sum_AFilsmall_yFilsmall += 2 * small_fil_area * (_height - lf_thick + facPushCenterToWeb_small);
      }

      // Zs_ is this first moment divided by A, the centroid's depth below the top edge. For the
      // symmetric default section the sum is about 2123.6 × 48 mm³, so Zs_ = 48 mm. A zero area
      // yields NaN or infinity here rather than an exception.
      double sum_Af_yf_all = sum_Af_yf + sum_AFil_yFil - sum_AFilsmall_yFilsmall;

      // Store vertical position of Centroid
      Zs_ = sum_Af_yf_all / A;
      Zg = Zs_;

      // calculate Iyy (strong axis)
      double iFlangeUp = Math.Pow(uf_thick, 3) * uf_width / 12 + Math.Pow(Zs_ - uf_thick * 0.5, 2) * upperFlangeArea;
      // Each part contributes its own second moment plus its area times its squared distance from
      // the centroid. The lower flange distance is (height − lf_thick/2) − Zs_ because depths run
      // downwards.
      double iFlangeLow = Math.Pow(lf_thick, 3) * lf_width / 12 + Math.Pow(_height - lf_thick * 0.5 - Zs_, 2) * lowerFlangeArea;
      double iWebSelf = Math.Pow(h_web, 3) * (w_thick) / 12;
      double iWebT = Math.Pow(h_web * 0.5 + uf_thick - Zs_, 2) * webArea;
      double iFillet = 0;

      // Fillet pieces follow the same parallel-axis rule at the depths used for the centroid: root
      // fillets are added and tip fillets subtracted.
      if (upperFlangeTopen)
      {
        iFillet += 2 * facPushCenterToWeb2 + 2 * big_fil_area * Math.Pow(uf_thick + facPushCenterToWeb - Zs_, 2)
            - 2 * facPushCenterToWeb2_small - 2 * small_fil_area * Math.Pow(uf_thick - facPushCenterToWeb_small - Zs_, 2);
      }

      if (lowerFlangeTopen)
      {
        iFillet += 2 * facPushCenterToWeb2 + 2 * big_fil_area * Math.Pow(_height - lf_thick - facPushCenterToWeb - Zs_, 2)
            - 2 * facPushCenterToWeb2_small - 2 * small_fil_area * Math.Pow(_height - lf_thick + facPushCenterToWeb_small - Zs_, 2);
      }

      mechanicalProperties_.Iyy = iFlangeUp + iFlangeLow + iWebSelf + iWebT + iFillet;

      // calculate Izz (weak axis)
      double i11FlangeUp = 0.0;
      double i11FlangeLow = 0.0;
      double i11WebSelf;

      double threshold = 1e-20;
      // Inclinations below 1e-20 are treated as zero, giving rectangular flanges and a full-height
      // web.
      if (Math.Abs(f_inclination) < threshold) // for I_profiles without flange_inclination
      {
        // all cross-section elements have the same width
        i11FlangeUp = Math.Pow(uf_width, 3) * uf_thick / 12.0;
        i11FlangeLow = Math.Pow(lf_width, 3) * lf_thick / 12.0;
        i11WebSelf = Math.Pow(w_thick, 3) * h_web / 12.0;
      }
      else
      {
        // A tapered flange is modelled as a rectangle of thickness t − rise/2 plus two triangles,
        // each spanning half the width with the rise at the web. The terms are the triangles' own
        // second moments and a parallel-axis term at b/6 from the web line.
        if (upperFlangeTopen)
        {
          i11FlangeUp = Math.Pow(uf_width, 3) * (uf_thick - fl_uf_radiusUpper * 0.5) / 12.0
              + 2.0 * Math.Pow(0.5 * uf_width, 3) * fl_uf_radiusUpper / 36.0
              + 0.5 * uf_width * fl_uf_radiusUpper * Math.Pow(uf_width * 0.5 / 3.0, 2);
        }
        if (lowerFlangeTopen)
        {
          i11FlangeLow = Math.Pow(lf_width, 3) * (lf_thick - fl_uf_radiusLower * 0.5) / 12.0
              + 2.0 * Math.Pow(0.5 * lf_width, 3) * fl_uf_radiusLower / 36.0
              + 0.5 * lf_width * fl_uf_radiusLower * Math.Pow(lf_width * 0.5 / 3.0, 2);
        }
        // In this branch the web height is reduced by both taper rises.
        i11WebSelf = Math.Pow(w_thick, 3) * (h_web - fl_uf_radiusUpper - fl_uf_radiusLower) / 12.0;
      }

      // Root fillets lie at y = ±(w_thick/2 + offset) beside the web. Tip fillets at ±(b/2 −
      // offset) are subtracted only when fillet_r1 is positive.
      double i11Fillet = 0.0;
      if (upperFlangeTopen)
      {
        i11Fillet += 2 * facPushCenterToWeb2 + 2 * big_fil_area * Math.Pow(0.5 * w_thick + facPushCenterToWeb, 2);
        if (fillet_r1 > 0)
          i11Fillet -= 2 * facPushCenterToWeb2_small + 2 * small_fil_area * Math.Pow(0.5 * uf_width - facPushCenterToWeb_small, 2);
      }


      if (lowerFlangeTopen)
      {
        i11Fillet += 2 * facPushCenterToWeb2 + 2 * big_fil_area * Math.Pow(0.5 * w_thick + facPushCenterToWeb, 2);
        if (fillet_r1 > 0)
          i11Fillet -= 2 * facPushCenterToWeb2_small + 2 * small_fil_area * Math.Pow(0.5 * lf_width - facPushCenterToWeb_small, 2);
      }

      mechanicalProperties_.Izz = i11FlangeUp + i11FlangeLow + i11WebSelf + i11Fillet;

      // Calculate Saint-Venant torsional constant
      double rFillet = fillet_r;
      // Torsion uses per-flange junction values: bff and tff describe an enlarged web–flange
      // junction, kop corrects the flange term, and e is later used for the torsional modulus.
      // With a taper, the flange thickness is increased by the slope times half the flange width.
      double tWeb = w_thick;
      double tFlange = uf_thick;
      if (f_inclination > 0) // for I_profiles with flange_inclination
        tFlange += f_inclination * 0.5 * uf_width;

      double Ipp_U = 0.0;
      double bffUpper = 0.0;
      double eUpper = 0.0;
      if (upperFlangeTopen)
      {
        // Each present flange contributes t³(b − tff)/3 + 0.5·kop·bff³·tff. With no fillet, bff
        // reduces to (t² + w²/4)/t.
        bffUpper = (Math.Pow(tFlange + rFillet, 2) + tWeb * (rFillet + 0.25 * tWeb)) / (2 * rFillet + tFlange); // width of theoretical flange
        double bff = bffUpper;
        double tff = tWeb + rFillet * rFillet / (bff - tFlange) * (1 - 0.25 * Math.PI) * 0.5; // thickness of theoretical flange
        double kop = 0.46 - 0.5 * Math.Pow(bff / tff - 1.15, 2); // correction-factor of flange
        eUpper = 1.07 * (tFlange + rFillet - 1.57 * rFillet * rFillet / (tWeb + 2.0 * rFillet)); // distance between middanxais web and flange
        Ipp_U = Math.Pow(uf_thick, 3) * (uf_width - tff) / 3 + 0.5 * kop * Math.Pow(bff, 3) * tff;
      }
      else
      {
        // An absent flange contributes the term −0.105·w⁴ at that end of the web instead.
        Ipp_U = -0.105 * Math.Pow(w_thick, 4);
      }

      tFlange = lf_thick;
      if (f_inclination > 1e-20) // for I_profiles with flange_inclination
        tFlange += f_inclination * 0.5 * lf_width;

      double bffLower = 0.0;
      double Ipp_L = 0.0;
      double eLower = 0.0;
      if (lowerFlangeTopen)
      {
        bffLower = (Math.Pow(tFlange + rFillet, 2) + tWeb * (rFillet + 0.25 * tWeb)) / (2.0 * rFillet + tFlange); // width of theoretical flange
        double bff = bffLower;
        double tff = tWeb + rFillet * rFillet / (bff - tFlange) * (1 - 0.25 * Math.PI) * 0.5; // thickness of theoretical flange
        double kop = 0.46 - 0.5 * Math.Pow(bff / tff - 1.15, 2); // correction-factor of flange
        eLower = 1.07 * (tFlange + rFillet - 1.57 * rFillet * rFillet / (tWeb + 2.0 * rFillet)); // distance between middanxais web and flange
        Ipp_L = Math.Pow(lf_thick, 3) * (lf_width - tff) / 3 + 0.5 * kop * Math.Pow(bff, 3) * tff;
      }
      else
      {
        Ipp_L = -0.105 * Math.Pow(w_thick, 4);
      }

      // The web strip takes the height not covered by the two bff lengths, which stay zero for
      // absent flanges.
      double Ipp_web = Math.Pow(w_thick, 3) * (_height - bffUpper - bffLower) / 3.0;

      // Ipp is stored and then floored at 1e-10 so it never reaches zero or below. Wt then divides
      // it by the largest of eUpper, eLower and the web thickness.
      mechanicalProperties_.Ipp = Ipp_U + Ipp_L + Ipp_web;

      // check value for torsinalStiffnes
      mechanicalProperties_.Ipp = (mechanicalProperties_.Ipp > 1e-10) ? mechanicalProperties_.Ipp : 1e-10;

      // Torsional resisting moment
      mechanicalProperties_.Wt = Ipp / Math.Max(Math.Max(eUpper, eLower), w_thick);

      // calculate Sectorial Coordinate and Warping Resistance
      double hw = _height - 0.5 * (lf_thick + uf_thick);
      // iTot is b³t summed over both flanges, twelve times their weak-axis second moments. When
      // neither flange is present it is zero and Cw is left untouched.
      double iTot = (i11FlangeUp + i11FlangeLow) * 12;

      if (iTot != 0)
      {
        // c_point splits hw by the lower flange's share of b³t. For equal flanges it is hw/2, and
        // Cw reduces to hw²·(i11FlangeUp + i11FlangeLow)/4.
        double c_point = hw * lf_thick * Math.Pow(lf_width, 3) / iTot;
        mechanicalProperties_.Cw = c_point * c_point * i11FlangeUp + Math.Pow(hw - c_point, 2) * i11FlangeLow;
      }

      // calculate Wel and Wpl
      mechanicalProperties_.Wely_z_neg = -Iyy / (_height - Zs_);
      // The top fibre lies Zs_ above the centroid and the bottom fibre height − Zs_ below it, and
      // the negative-z modulus carries a minus sign. The weak-axis modulus uses half the wider
      // flange as the fibre distance, and Welz_y_pos is set to the negation of Welz_y_neg.
      mechanicalProperties_.Wely_z_pos = Iyy / (Zs_);
      mechanicalProperties_.Welz_y_neg = 2 * Izz / Math.Max(uf_width, lf_width);
      mechanicalProperties_.Welz_y_pos = -Welz_y_neg;

      double zbl;
      // zbl is the plastic neutral axis depth from the top, where the area above equals A/2. The
      // branch depends on which part that depth falls in.
      if (upperFlangeArea > A * 0.5)
      {
        // plastische Normalkraft wird in oberer Gurt ueberschritten
        zbl = A * 0.5 / uf_width;
        mechanicalProperties_.Wply = (Math.Pow(zbl, 2) + Math.Pow(uf_thick - zbl, 2)) * 0.5 * uf_width
                     + (uf_thick + h_web * 0.5 - zbl) * webArea
                     + (uf_thick + h_web + lf_thick * 0.5 - zbl) * lowerFlangeArea;
      }
      else if ((upperFlangeArea + webArea) > A * 0.5)
      {
        // plastische Normalkraft wird im Steg ueberschritten
        zbl = (A * 0.5 - upperFlangeArea + 2 * (small_fil_area - big_fil_area)) / w_thick + uf_thick;
        // The area above zbl is the upper flange, its root fillets net of its tip fillets, and the
        // web down to zbl. For the default section, (1061.8 − 800 − 61.8)/5 + 8 = 48 mm, the
        // mid-height.
        mechanicalProperties_.Wply = (zbl - uf_thick * 0.5) * upperFlangeArea
                     + (Math.Pow(zbl - uf_thick, 2.0) + Math.Pow(uf_thick + h_web - zbl, 2.0)) * 0.5 * w_thick
                     + (uf_thick + h_web + lf_thick * 0.5 - zbl) * lowerFlangeArea;
      }
      else
      {
        // plastische Normalkraft wird im unteren Gurt ueberschritten
        zbl = (A * 0.5 - upperFlangeArea - webArea + 2 * small_fil_area - 4 * big_fil_area) / lf_width + (_height - lf_thick);
        // Here zbl lies in the lower flange. It is found by taking A/2, subtracting the upper
        // flange, the web and the fillet terms, dividing by lf_width, and adding the depth of the
        // lower flange's inner face.
        mechanicalProperties_.Wply = (zbl - uf_thick * 0.5) * upperFlangeArea + (zbl - uf_thick - h_web * 0.5) * webArea
                     + (Math.Pow(zbl - uf_thick - h_web, 2) + Math.Pow(_height - zbl, 2)) * 0.5 * lf_width;
      }
      // za keeps the plastic axis depth, measured from the top edge like Zs_.
      mechanicalProperties_.za = zbl;



      //Additionnal terms for the fillet 
      if (upperFlangeTopen)
      {
        // After the main branch has summed flanges and web, root fillets are added and tip fillets
        // subtracted, each weighted by its absolute distance from zbl.
        mechanicalProperties_.Wply -= (Math.Abs(uf_thick - facPushCenterToWeb_small - zbl)
                      * small_fil_area * 2.0); // subtract the terms for upper fillet
        mechanicalProperties_.Wply += (Math.Abs(uf_thick + facPushCenterToWeb - zbl)
                      * big_fil_area * 2.0); // add the terms for upper fillet
      }

      if (lowerFlangeTopen)
      {
        mechanicalProperties_.Wply -= (Math.Abs(_height - lf_thick + facPushCenterToWeb_small - zbl)
                      * small_fil_area * 2.0); // subtract the terms for lower fillet
        mechanicalProperties_.Wply += (Math.Abs(_height - lf_thick - facPushCenterToWeb - zbl)
                      * big_fil_area * 2.0); // add the terms for lower fillet
      }

      // The web term is w²·h_web/4. Each flange adds b²t/4, or with a taper b²(t − rise/2)/4 plus
      // b²·rise/12 for the triangles. Root fillets add and tip fillets subtract their areas times
      // their distances from the web axis.
      mechanicalProperties_.Wplz = Math.Pow(w_thick, 2) * h_web * 0.25;
      if (f_inclination > 0)
      {
        if (upperFlangeTopen)
        {
          mechanicalProperties_.Wplz += Math.Pow(uf_width, 2) * (uf_thick - fl_uf_radiusUpper * 0.5) * 0.25
              + uf_width * fl_uf_radiusUpper * uf_width / 12.0
              + 2.0 * (0.5 * w_thick + facPushCenterToWeb) * big_fil_area
              - 2.0 * (0.5 * uf_width - facPushCenterToWeb_small) * small_fil_area;
        }
        if (lowerFlangeTopen)
        {
          mechanicalProperties_.Wplz += Math.Pow(lf_width, 2) * (lf_thick - fl_uf_radiusLower * 0.5) * 0.25
              + lf_width * fl_uf_radiusLower * lf_width / 12.0
              + 2.0 * (0.5 * w_thick + facPushCenterToWeb) * big_fil_area
              - 2.0 * (0.5 * lf_width - facPushCenterToWeb_small) * small_fil_area;
        }
      }
      else
      {
        if (upperFlangeTopen)
        {
          mechanicalProperties_.Wplz += Math.Pow(uf_width, 2) * uf_thick * 0.25
              + 2.0 * (0.5 * w_thick + facPushCenterToWeb) * big_fil_area
              - 2.0 * (0.5 * uf_width - facPushCenterToWeb_small) * small_fil_area;
        }

        if (lowerFlangeTopen)
        {
          mechanicalProperties_.Wplz += Math.Pow(lf_width, 2) * lf_thick * 0.25
              + 2.0 * (0.5 * w_thick + facPushCenterToWeb) * big_fil_area
              - 2.0 * (0.5 * lf_width - facPushCenterToWeb_small) * small_fil_area;
        }
      }

      // calculate Shear-Correction-Factor and Shear-Area
      if (upperFlangeTopen || lowerFlangeTopen)
        mechanicalProperties_.Ay = (lowerFlangeArea + upperFlangeArea) / 1.2;
      else
        mechanicalProperties_.Ay = webArea / 1.5;

      // Ay is the flange areas over 1.2 when any flange exists, otherwise the web area over 1.5.
      // For rolled sections Az is the area without the flanges plus (w + 2r) times the mean flange
      // thickness; welded sections use the web area alone.
      if (product == Production.rolled)
        Az = A - lowerFlangeArea - upperFlangeArea
            + (w_thick + 2.0 * fillet_r) * (uf_thick + lf_thick) * 0.5;
      else
        Az = webArea;

      // A missing flange reduces Az by a further factor of 1.2.
      if (!upperFlangeTopen || !lowerFlangeTopen)
        mechanicalProperties_.Az /= 1.2;

      // Lateral-torsional imperfection factors: welded sections use 0.49 or 0.76 and rolled
      // sections 0.34 or 0.49. The smaller value applies when hw over the narrower flange width is
      // at most 2, and a zero flange width forces the larger one.
      double alpha_lt1 = 0.49;
      double alpha_lt2 = 0.76;
      if (product == Production.rolled)
      {
        alpha_lt1 = 0.34;
        alpha_lt2 = 0.49;
      }

      double minFlangeWidth = Math.Min(uf_width, lf_width);

      if (minFlangeWidth != 0 && hw / minFlangeWidth <= 2.0)
      {
        AlphaLt = alpha_lt1;
      }
      else
      {
        AlphaLt = alpha_lt2;
      }

      // Buckling curves about y-y and z-z axes
      // Welded => no se hace distincion

      double bMaxFlange = Math.Max(Math.Max(uf_width, lf_width), 0.00001);
      // bMaxFlange is floored at 0.00001 so the height ratio below cannot divide by zero.
      double tMaxFlange = Math.Max(uf_thick, lf_thick);

      // Flexural factors are chosen by the height-to-width ratio and the thicker flange, against
      // thresholds of 40e-3 and 100e-3 in base length units. The i= comments number the curves
      // from 1 (0.21) to 4 (0.76). For the default rolled section, 96/100 = 0.96 is not above 1.2,
      // so the 100e-3 thickness test decides.
      if (product == Production.rolled)
      {

        if (_height / bMaxFlange > 1.2)
        {

          // SE PRODUCE FLEXI ON LE PLAN DE MAJOR INERTIE
          if (tMaxFlange <= 40e-3)
          {
            AlphaY = 0.21; // i= 1
            AlphaZ = 0.34; // i= 2
          }
          else
          {
            AlphaY = 0.34; // i= 2
            AlphaZ = 0.49; // i= 3
          }
        }
        else if (tMaxFlange <= 100e-3)
        {
          AlphaY = 0.34; // i= 2
          AlphaZ = 0.49; // i= 3
        }
        else
        {
          AlphaY = 0.76; // i= 4
          AlphaZ = 0.76; // i= 4
        }
      }
      else
      {
        // Welded sections ignore the height ratio and depend only on the 40e-3 flange thickness
        // limit.
        if (tMaxFlange <= 40e-3)
        {
          alpha_y = 0.34; // i= 2
          alpha_z = 0.49; // i= 3
        }
        else
        {
          AlphaY = 0.49; // i= 3
          AlphaZ = 0.76; // i= 4
        }
      }

      // Sy is the first moment, about the strong axis, of the area above the centroid. It covers
      // the upper flange at Zs_ − uf_thick/2 and the web strip from the flange's inner face down
      // to the centroid; fillets are not included.
      double sy_flan = 0.0;
      if (upperFlangeTopen)
        sy_flan = upperFlangeArea * (Zs_ - uf_thick * 0.5);

      double sy_web = 0.0;
      double web_pos_Sy = Zs_ - uf_thick;
      if (w_thick > 0 && web_pos_Sy > 0)
        sy_web = w_thick * web_pos_Sy * (web_pos_Sy / 2);

      mechanicalProperties_.Sy = sy_flan + sy_web;

      // Sz is the first moment of half the section about the weak axis. Each half flange, of area
      // b/2·t, has its centroid at b/4, and the half web has its centroid at w/4.
      double sz_topflan = 0.0;
      if (upperFlangeTopen)
        sz_topflan = uf_width * 0.5 * uf_thick * uf_width * 0.25;

      double sz_botflan = 0.0;
      if (lowerFlangeTopen)
        sz_botflan = lf_width * 0.5 * lf_thick * lf_width * 0.25;

      double sz_web = 0.0;
      if (w_thick > 0)
        sz_web = w_thick * 0.5 * h_web * w_thick * 0.25;

      mechanicalProperties_.Sz = sz_topflan + sz_botflan + sz_web;
    }

    /// <summary>
    /// trasform to CroSec_TwinWalled
    /// </summary>
    /// <returns></returns>
    public override CroSec_ThinWalled AsCroSecThinWalled()
    {
      // Builds a line model for CroSec_ThinWalled with its origin at the top edge and z negative
      // downwards, unlike the centroid-based hull. The list thicks holds one thickness per entry
      // in lines.
      var lines = new List<Line2YZ>();
      var thicks = new List<double>();

      // uppper flange
      if (uf_width > 0)
      {
        // Each flange lies on its mid-plane, split into two lines that meet at y = 0 so the web
        // line can share that point.
        lines.Add(new Line2YZ(new Point2YZ(-uf_width_ * 0.5, -uf_thick_ * 0.5),
                        new Point2YZ(0.0, -uf_thick_ * 0.5)));

        thicks.Add(uf_thick);

        lines.Add(new Line2YZ(new Point2YZ(0.0, -uf_thick_ * 0.5),
                        new Point2YZ(uf_width * 0.5, -uf_thick * 0.5)));
        thicks.Add(uf_thick);

        if (lf_width > 0)
        {
          // The web runs down from the upper flange's inner face to the lower flange's inner face,
          // or to the section edge where the lower flange width is zero.
          lines.Add(new Line2YZ(new Point2YZ(0.0, -uf_thick_),
                         new Point2YZ(0, -_height_ + lf_thick_)));
          thicks.Add(w_thick_);
        }
        else
        {
          lines.Add(new Line2YZ(new Point2YZ(0.0, -uf_thick_),
                         new Point2YZ(0, -_height_)));
          thicks.Add(w_thick_);
        }
      }
      else
      {       // if (uf_width <= 0)
        // Without an upper flange the web starts at the top edge, z = 0.
        if (lf_width > 0)
        {
          lines.Add(new Line2YZ(new Point2YZ(0, 0),
                         new Point2YZ(0, -_height_ + lf_thick_)));
          thicks.Add(w_thick_);
        }
        else
        {
          lines.Add(new Line2YZ(new Point2YZ(0, 0),
                         new Point2YZ(0, -_height_)));
          thicks.Add(w_thick_);
        }
      }

      // lower flange
      if (lf_width > 0)
      {
        lines.Add(new Line2YZ(new Point2YZ(-lf_width_ * 0.5, -_height + lf_thick * 0.5),
                        new Point2YZ(0, -_height + lf_thick * 0.5)));
        thicks.Add(lf_thick);

        lines.Add(new Line2YZ(new Point2YZ(0, -_height + lf_thick * 0.5),
                        new Point2YZ(lf_width_ * 0.5, -_height + lf_thick * 0.5)));
        thicks.Add(lf_thick);
      }
      // The new section takes this section's name, country, colour and material under the family
      // "ThinWalled".
      return new CroSec_ThinWalled("ThinWalled", name_, country_, color_, material, lines, thicks);
    }

    public override string ToString()
    {
      string shapeParameters = string.Empty;

      // Dimension text is appended only for unnamed sections. Values are shown in centimetres with
      // up to two decimals, and equal flange widths or thicknesses are printed once.
      if (name == string.Empty)
      {
        UnitConversion conv = UnitsConversionFactory.Conv().cm();

        shapeParameters = " " + shape() + "-Profile: ";
        shapeParameters += " height:" + string.Format("{0:0.##}", conv.toUnit(_height)) + conv.unitB;

        if (lf_width == uf_width)
        {
          shapeParameters += " Flange-width:" + string.Format("{0:0.##}", conv.toUnit(lf_width)) + conv.unitB;
        }
        else
        {
          shapeParameters += " Upper-width:" + string.Format("{0:0.##}", conv.toUnit(uf_width)) + conv.unitB;
          shapeParameters += " Lower-width:" + string.Format("{0:0.##}", conv.toUnit(lf_width)) + conv.unitB;
        }

        if (lf_thick == uf_thick)
        {
          shapeParameters += " Flange-thick:" + string.Format("{0:0.##}", conv.toUnit(lf_thick)) + conv.unitB;
        }
        else
        {
          shapeParameters += " Upper-thick:" + string.Format("{0:0.##}", conv.toUnit(uf_thick)) + conv.unitB;
          shapeParameters += " Lower-thick:" + string.Format("{0:0.##}", conv.toUnit(lf_thick)) + conv.unitB;
        }

        shapeParameters += " Fillet-radius:" + string.Format("{0:0.##}", conv.toUnit(fillet_r)) + conv.unitB;
        shapeParameters += " Web-thick:" + string.Format("{0:0.##}", conv.toUnit(w_thick)) + conv.unitB;
        shapeParameters += " zs:" + string.Format("{0:0.##}", conv.toUnit(Zs_)) + conv.unitB;
      }
      return base.ToString() + shapeParameters;
    }

    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
    {
      Point2YZ pMin = Point2YZ.Default;
      double valMin = double.MaxValue;
      Point2YZ pMax = Point2YZ.Default;
      double valMax = double.MinValue;
      foreach (var p in HullPoints)
      {
        // Axial strain at a point is ε + κy·z − κz·y. Because this is linear in y and z, its
        // extremes over the section lie at corner points, so scanning the hull is enough. With no
        // points, the sentinels MaxValue and MinValue come back with default positions.
        var val = strainState.X + (strainState.Y * p.Z) - (strainState.Z * p.Y);
        if (val < valMin)
        {
          valMin = val;
          pMin = p;
        }
        if (val > valMax)
        {
          valMax = val;
          pMax = p;
        }
      }

      // The minimum is returned as the compression entry and the maximum as the tension entry.
      return ((valMin, pMin), (valMax, pMax));
    }

    /// <summary>
    /// Corner points of the outline of the cross-section
    /// </summary>
    public virtual List<Point2YZ> GetVertices()
    {
      // Same corners as GetHullPoints, ordered bottom right, bottom left, top left, top right so
      // they trace the outline.
      return new List<Point2YZ>
      {
        new Point2YZ( lf_width * 0.5, -_height + Zs_),
        new Point2YZ(-lf_width * 0.5, -_height + Zs_),
        new Point2YZ(-uf_width * 0.5, Zs_),
        new Point2YZ( uf_width * 0.5, Zs_)
      };
    }

    /// <summary>
    /// Gets the 3x3 ABC matrix of the element.
    /// </summary>
    /// <param name="strainState">The strain state vector [epsilon, kappa_y, kappa_z]</param>
    /// <returns>A tuple of the [epsilon_int, kappa_y_int,  kappa_z_int] 
    /// and 3x3 ABC matrix.</returns>
    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
    {
      // Both overloads return the linear-elastic stiffness and that stiffness times the strain.
      var stiff = GetInitialStiff().stiff;
      // The response is linear elastic: the stiffness from GetInitialStiff times the strain vector
      // gives the stress resultants.
      return (stiff * strainState, stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc)
    {
      // Axial force and eccentricity are ignored, so this overload gives the same result as the
      // single-argument one.
      return GetFIntStiff(strainState);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0, Vector2 ecc = new Vector2())
    {
      // stress resultants initial guess
      Vector3 fInt = new Vector3();

      // stiffness initial guess
      Matrix3x3sym stiff = new Matrix3x3sym(material.E(0) * A, 0, 0, material.E(0) * Iyy, 0, material.E(0) * Izz);

      // The stiffness is E·A, E·Iyy and E·Izz with the modulus material.E(0) and zero coupling
      // terms, and the stress resultants start at zero.
      return (fInt, stiff);
    }

    /// <summary>
    /// Stress computation using 
    /// </summary>
    /// <param name="N"></param>
    /// <param name="M"></param>
    /// <returns></returns>
    public override BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M)
    {
      // Adds web stresses where the root fillets end, at depths uf_thick + r and height − lf_thick
      // − r from the top; Zs_ − z is the distance above the centroid. For the default section the
      // upper point sits at 20 mm depth, 28 mm above the centroid.
      var stressesDetailed = base.StressesDetailed(N, M);

      // nn
      var nn = N.X / A;

      double zWebTop = uf_thick + fillet_r;
      stressesDetailed.sigWebU = nn + M.Y * (Zs_ - zWebTop) / Iyy;

      double zWebBot = _height - lf_thick - fillet_r;
      stressesDetailed.sigWebL = nn + M.Y * (Zs_ - zWebBot) / Iyy;
      return stressesDetailed;
    }
    #endregion CroSec_I methods

    #region CroSec_Beam methods
    protected override Guid defaultGuid() => new Guid("08EB297C-59C7-481F-A45C-BE3864DA4945");

    protected override void setDefaults()
    {
      base.setDefaults();

      // Defaults are converted from metres, and the slope passes through the same length
      // conversion.
      UnitConversion conv = UnitsConversionFactory.Conv().conversion["m"];
      _height_ = conv.toBase(default_height);
      lf_width_ = conv.toBase(default_lf_width);
      uf_width_ = conv.toBase(default_uf_width);
      lf_thick_ = conv.toBase(default_lf_thick);
      uf_thick_ = conv.toBase(default_uf_thick);
      w_thick_ = conv.toBase(default_w_thick);
      fillet_r_ = conv.toBase(default_fillet_r);
      fillet_r1_ = conv.toBase(default_fillet_r1);
      f_inclination_ = conv.toBase(default_f_inclination);

      name_ = "Default_I";
      family_ = "Default_I";
      id_ = defaultGuid();
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Keys must stay identical to those read in the serialization constructor.
      base.GetObjectData(info, context);
      info.AddValue("Height", _height_);
      info.AddValue("UfWidth", uf_width_);
      info.AddValue("LfWidth", lf_width_);
      info.AddValue("UfThick", uf_thick_);
      info.AddValue("LfThick", lf_thick_);
      info.AddValue("WThick", w_thick_);
      info.AddValue("FilletR", fillet_r_);
      info.AddValue("FilletR1", fillet_r1_);
      info.AddValue("FInclination", f_inclination_);
    }

    public override IEnumerable<ElementCroSec> febCroSecs(Model model, feb.Model febmodel, int family_id)
    {
      var febCroSecs = new List<ElementCroSec>();

      // at and ab are passed to the exported section as 1.
      double at = 1;
      double ab = 1;

      // calc_Wt is the smaller of the two weak-axis elastic moduli and goes into the slot after
      // iy.
      double calc_Wt = Math.Min(Welz_y_neg, Welz_y_pos);

      var c = new Beam3DCroSec_I(
        febmodel.material(model.material_ind(material)),
        _height,
        w_thick,
        uf_width,
        uf_thick,
        lf_width,
        lf_thick,
        zs,
        fillet_r,
        A,
        Iyy, // strong axis
        Izz, // week axis
        Ipp,
        at,
        ab,
        family_id,
        Wely_z_neg, //Wel
        Wely_z_pos, //Wel
        iy, 
        calc_Wt, 
        iz,
        alpha_y,
        alpha_z,
        Wply, //Wpl
        Wplz, //Wpl 
        Wt,
        Ay,
        Az,
        Cw,
        alpha_lt
        );

      // Eccentricity is copied to the exported section only when one is set.
      if (hasEccent)
        c.eccentricity(new Vec3d(eccent_.X, eccent_.Y, eccent_.Z));

      febCroSecs.Add(c);
      return febCroSecs;
    }

    public override double getThickness()
    {
      // An equivalent thickness: the area divided by the height plus both flange widths. For the
      // default section, 2123.6 / (96 + 100 + 100) ≈ 7.2 mm.
      return A / (getHeight() + uf_width + lf_width);
    }

    public override void modifyHeight(double height)
    {
      if (height > 0)
      {
        // Only positive heights are accepted. Properties are then recomputed and a new Guid is
        // issued, so the changed section does not keep the old id.
        _height_ = height;
        calculateProperties();
        renewGuid();
      }
    }

    public override void modifyThickness(double thick)
    {
      if (thick > 0)
      {
        // All three thicknesses receive the same value, while widths and fillet radii stay
        // unchanged.
        lf_thick_ = thick;
        uf_thick_ = thick;
        w_thick_ = thick;
        calculateProperties();
        renewGuid();
      }
    }

    #endregion CroSec_Beam methods
  }
}
