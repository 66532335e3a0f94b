/*
 * Describes an L-shaped section made of a web and a flange at right angles, with an optional root
 * fillet between them and toe fillets at both free edges, and derives its section properties and
 * linear elastic response. Dimensions are stored in base units, and calculateProperties turns them
 * into area, centroid, second moments, torsion and warping constants, hull points, and elastic and
 * plastic moduli, all kept in fields of the base class. The strain, stiffness, stress and mesh
 * methods then read those cached values. modifyHeight and modifyThickness therefore recompute
 * before renewing the identifier. The nested LegModel reduces the section along one axis to a line
 * model for the plastic neutral axis search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  [Serializable]
  [DataContract]
  public class CroSec_L : CroSec_Beam, ISerializable
  {
    /// <summary>
    /// Full depth along the web, including the flange thickness, in base units.
    /// </summary>
    [DataMember]
    protected double _height_;
    [DataMember]
    protected double width_;
    [DataMember]
    protected double w_thick_;
    [DataMember]
    protected double f_thick_;
    /// <summary>
    /// Radius of the root fillet between web and flange; zero adds no fillet area or inertia.
    /// </summary>
    [DataMember]
    protected double fillet_r_;
    /// <summary>
    /// Radius of the toe fillet; its area is removed twice, once at the web's free end and once at
    /// the flange's free edge.
    /// </summary>
    [DataMember]
    protected double fillet_r1_;

    /// <summary>
    /// These defaults are read as metre values by setDefaults.
    /// </summary>
    [NonSerialized]
    private static readonly double default_height = 0.100;
    [NonSerialized]
    private static readonly double default_width = 0.100;
    [NonSerialized]
    private static readonly double default_w_thick = 0.010;
    [NonSerialized]
    private static readonly double default_f_thick = 0.010;
    [NonSerialized]
    private static readonly double default_fillet_r = 0.0;
    [NonSerialized]
    private static readonly double default_fillet_r1 = 0.0;

    /// <summary>
    /// These factors scale a fillet radius r: the first gives the fillet centroid's offset from its
    /// corner (times r), the other two give the fillet's own second moment and product of inertia
    /// (times r^4).
    /// </summary>
    private const double FilletCentroidFactor = 0.22337;
    private const double FilletInertiaFactor = 0.00755;
    private const double FilletProductFactor = -0.00444;

    public const string shapeID = "L";

    public CroSec_L() : base()
    {
    }

    public CroSec_L(
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material) : base(_family, _name, _country, _color, _material)
    {
    }

    /// <summary>
    /// Dimensions arrive in centimetres and are converted to base units. A non-positive height or a
    /// negative other value leaves that field unassigned. Properties are then computed once.
    /// </summary>
    public CroSec_L(
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material,
        double __height,
        double _width,
        double _w_thick,
        double _f_thick,
        double _fillet_r = 0.0,
        double _fillet_r1 = 0.0
        ) : base(_family, _name, _country, _color, _material)
    {
      var conv = UnitsConversionFactory.Conv().cm();
      if (__height > 0)
      {
        _height_ = conv.toBase(__height);
      }
      if (_width >= 0)
      {
        width_ = conv.toBase(_width);
      }
      if (_w_thick >= 0)
      {
        w_thick_ = conv.toBase(_w_thick);
      }
      if (_f_thick >= 0)
      {
        f_thick_ = conv.toBase(_f_thick);
      }
      if (_fillet_r >= 0)
      {
        fillet_r_ = conv.toBase(_fillet_r);
      }
      if (_fillet_r1 >= 0)
      {
        fillet_r1_ = conv.toBase(_fillet_r1);
      }

      calculateProperties();
    }
    /// <summary>
    /// Reads the six dimensions under the same keys that GetObjectData writes, then recomputes the
    /// derived properties from them.
    /// </summary>
    protected CroSec_L(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
      _height_ = (double)info.GetValue("Height", typeof(double));
      width_ = (double)info.GetValue("Width", typeof(double));
      w_thick_ = (double)info.GetValue("WThick", typeof(double));
      f_thick_ = (double)info.GetValue("FThick", typeof(double));
      fillet_r_ = (double)info.GetValue("FilletR", typeof(double));
      fillet_r1_ = (double)info.GetValue("FilletR1", typeof(double));
      calculateProperties();
    }

    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitCroSecL(this);
    }

    // Public Accessors

    public double _height => _height_;

    public double width => width_;

    public double w_thick => w_thick_;

    public double f_thick => f_thick_;

    public double fillet_r => fillet_r_;

    public double fillet_r1 => fillet_r1_;

    /// <summary>
    /// Ys is the centroid's distance from the web's outer face. ym is the web centre-line's offset
    /// from the centroid. zm is the flange mid-thickness measured from the web's free end.
    /// </summary>
    public double Ys => CentroidFromWeb();
    public double ym => w_thick_ * 0.5 - Ys;
    public override double zm => _height_ - f_thick_ * 0.5;

    public override string shape()
    {
      return CroSec_L.shapeID;
    }

    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor)
    {
      return visitor.VisitL(this);
    }

    public override double getHeight()
    {
      return _height_;
    }

    public override double maxWidth()
    {
      return width_;
    }

    /// <summary>
    /// Equivalent single thickness: area over the summed leg lengths. With 10 cm legs and 1 cm
    /// thickness, 19 cm² over 20 cm gives 0.95 cm. A zero denominator yields 0.
    /// </summary>
    public override double getThickness()
    {
      double denom = getHeight() + width_;
      return (denom > 0) ? (A / denom) : 0;
    }

    /// <summary>
    /// Non-positive heights are ignored; the value is assigned without the unit conversion the
    /// constructor applies.
    /// </summary>
    public override void modifyHeight(double height)
    {
      if (height > 0)
      {
        _height_ = height;
        calculateProperties();
        renewGuid();
      }
    }

    /// <summary>
    /// Web and flange both receive the same thickness, so an unequal pair is replaced.
    /// </summary>
    public override void modifyThickness(double thick)
    {
      if (thick > 0)
      {
        w_thick_ = thick;
        f_thick_ = thick;
        calculateProperties();
        renewGuid();
      }
    }

    /// <summary>
    /// For sharp corners, the L outline length is exactly 2·height + 2·width, whatever the
    /// thicknesses; fillets are not included.
    /// </summary>
    public override double exteriorPerimeter
    {
      get
      {
        return 2 * _height_ + 2 * width_;
      }
    }

    /// <summary>
    /// Uses the base dimension array with slot 0 for height, 1 for web thickness, 4 for width and 5
    /// for flange thickness.
    /// </summary>
    public override double?[] dims
    {
      get
      {
        double?[] d = base.dims;
        d[0] = _height_;//_height
        d[1] = w_thick_; //thick
        d[4] = width_;   //_width
        d[5] = f_thick_; //flanche_thick
        return d;
      }

      // A null entry keeps the current value, and width and flange thickness fall back to slots 2
      // and 3 when 4 and 5 are null. This setter only stores the values.
      set
      {
        base.dims = value;
        _height_ = value[0] ?? _height_;
        w_thick_ = value[1] ?? w_thick_;
        width_ = value[4] ?? value[2] ?? width_;
        f_thick_ = value[5] ?? value[3] ?? f_thick_;
      }
    }
    /// <summary>
    /// Convex hull relative to the centroid, with the web's free end at z = Zs_ and the flange's
    /// outer face at Zs_ − height. The re-entrant inner corner never bounds the shape, so five
    /// points remain. Zs_ and Ys must already be current.
    /// </summary>
    protected override IEnumerable<Quadaria.Geometry.Point2YZ> GetHullPoints()
    {
      double y = Ys;
      return new List<Quadaria.Geometry.Point2YZ>
      {
        new Quadaria.Geometry.Point2YZ(-y, Zs_),
        new Quadaria.Geometry.Point2YZ(w_thick_ - y, Zs_),
        new Quadaria.Geometry.Point2YZ((width_ - y), Zs_- _height_ + f_thick_),
        new Quadaria.Geometry.Point2YZ((width_ - y), Zs_ - _height_),
        new Quadaria.Geometry.Point2YZ(-y, Zs_ - _height_)
      };
    }
    /// <summary>
    /// This method calculates the MAX and MIN 
    /// strain at the nodes of the hull points.
    /// </summary>
    /// <param name="strainState">is the strain state at the 0th node. Meaning it is: exx, -kzz, kyy</param>
    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
    {
      // Strain is linear over the section, so its extremes lie at hull vertices. Starting from
      // MaxValue and MinValue makes the first vertex set both.
      Point2YZ minPoint = Quadaria.Geometry.Point2YZ.Default;
      double minStrain = double.MaxValue;
      Point2YZ maxPoint = Quadaria.Geometry.Point2YZ.Default;
      double maxStrain = double.MinValue;
      foreach (var p in this.HullPoints)
      {
        // Example: under (0.001, 0.1, 0.05), a point at y = 0.01, z = 0.02 gets 0.001 + 0.002 −
        // 0.0005 = 0.0025.
        double strain = strainState.X + strainState.Y * p.Z - strainState.Z * p.Y;
        if (strain < minStrain)
        {
          minStrain = strain;
          minPoint = p;
        }
        if (strain > maxStrain)
        {
          maxStrain = strain;
          maxPoint = p;
        }
      }
      // The minimum fills the compression entry and the maximum fills the tension entry.
      return ((minStrain, minPoint), (maxStrain, maxPoint));
    }
    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
    {
      // The response is linear elastic whatever the strain state. The stiffness is the initial one
      // and the internal force is that stiffness times the strain.
      var stiff = GetInitialStiff(0, default(Vector2)).stiff;
      return (stiff * strainState, stiff);
    }
    /// <summary>
    /// Returns the internal forces and stiffness matrix at a given strain and axial force.
    /// </summary>
    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc)
    {
      // A linear elastic response does not depend on axial force or eccentricity, so both are
      // ignored.
      return GetFIntStiff(strainState);
    }
    /// <summary>
    /// Uses the modulus at zero strain. The matrix entries are EA, 0, 0, EIyy, −EIyz and EIzz, and
    /// the force vector is zero.
    /// </summary>
    public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0.0, Vector2 ecc = default)
    {
      double E = this.material.E(0);
      return (default(Vector3), new Matrix3x3sym(E * A, 0, 0, E * Iyy, -E * Iyz, E * Izz));
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override void sketch(
      Mesh3 mesh, List<double> values,
      Point3 origin,
      Vector3[] axis,
      feb.CroSecStrain strainTen,
      feb.CroSecStrain strainCom,
      int nFaces, bool tensionValid = true, bool compressionValid = true)
    {
      // Zero faces would divide the leg lengths by zero, so nothing is drawn.
      if (nFaces == 0) { return; }

      double y = -Ys;
      double z;
      int vertexIdx;
      // Flange loop: nFaces+1 points along the outer face, a duplicated corner, one point up by
      // the flange thickness, then nFaces points back along the inner face, and a copy of the
      // first vertex to close the loop. This gives the nFaces, 1, nFaces, 1 segment groups of
      // sketchGroupSizes.
      if (f_thick_ > 0)
      {
        z = -_height_ + Zs_;
        double d = width_ / nFaces;
        vertexIdx = mesh.Vertices.Count;
        for (int i = 0; i <= nFaces; i++)
        {
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
          y += d;
        }
        duplicateMeshPoint(mesh, values);
        // The loop left y one step past the far edge, so y steps back before moving up.
        y -= d;
        z += f_thick_;
        addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        duplicateMeshPoint(mesh, values);
        for (int i = 1; i <= nFaces; i++)
        {
          y -= d;
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        }
        duplicateMeshPoint(mesh, values);
        duplicateMeshPoint(vertexIdx, mesh, values);
      }
      // The web loop starts at the flange's inner face and rises to the web's free end, so the
      // region shared with the flange is drawn only once.
      if (w_thick_ > 0)
      {
        z = -_height_ + Zs_ + f_thick_;
        y = -Ys + w_thick_;
        double dz = (_height_ - f_thick_) / nFaces;
        vertexIdx = mesh.Vertices.Count;
        for (int i = 0; i <= nFaces; i++)
        {
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
          z += dz;
        }
        duplicateMeshPoint(mesh, values);
        z -= dz;
        y -= w_thick_;
        addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        duplicateMeshPoint(mesh, values);
        for (int i = 1; i <= nFaces; i++)
        {
          z -= dz;
          addMeshPoint(y, z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        }
        duplicateMeshPoint(mesh, values);
        duplicateMeshPoint(vertexIdx, mesh, values);
      }
    }
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<Int32> sketchGroupSizes(Int32 nFaces)
    {
      // Four groups per drawn leg, in the order sketch emits them.
      List<Int32> s = new List<Int32>();
      if (f_thick_ > 0)
      {
        s.Add(nFaces);
        s.Add(1);
        s.Add(nFaces);
        s.Add(1);
      }
      if (w_thick_ > 0)
      {
        s.Add(nFaces);
        s.Add(1);
        s.Add(nFaces);
        s.Add(1);
      }
      return s;
    }
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<Boolean> sketchFlipFaceNormals()
    {
      // One flag per group from sketchGroupSizes; none are flipped.
      List<Boolean> fs = new List<Boolean>();
      if (f_thick_ > 0)
      {
        fs.AddRange(new List<Boolean> { false, false, false, false });
      }
      if (w_thick_ > 0)
      {
        fs.AddRange(new List<Boolean> { false, false, false, false });
      }
      return fs;
    }

    /// <summary>
    /// Area between an r×r square and a quarter circle; r = 1 cm gives about 0.215 cm².
    /// </summary>
    private static double FilletArea(double r) => (4 - Math.PI) * r * r * 0.25; // (4 - π) * r² / 4
    /// <summary>
    /// Area-weighted mean distance from the web's outer face. The web below the flange sits at half
    /// the web thickness and the flange at half the width, the root fillet sits just outside the
    /// web, and the toe fillets are subtracted near both free edges. With 10 cm legs and 1 cm
    /// thickness: (9·0.5 + 10·5)/19 ≈ 2.87 cm. A non-positive area returns 0.
    /// </summary>
    private double CentroidFromWeb()
    {
      double webA = ((_height_ - f_thick_) * w_thick_);
      double flangeA = (width_ * f_thick_);
      double fAra = FilletArea(fillet_r_);
      double fYVal = FilletCentroidFactor * fillet_r_; // distance from centroid to the corner point
      double fA1ra = FilletArea(fillet_r1_);
      double fY1Val = FilletCentroidFactor * fillet_r1_; // distance from centroid to the corner point
      double guardAra = (webA + flangeA + fAra - (2 * fA1ra));
      if (guardAra <= 0) { return 0; }
      double zs = (
        webA * (w_thick_ * 0.5)
        + flangeA * (width_ * 0.5)
        + fAra * (w_thick_ + fYVal)
        - fA1ra * (w_thick_ - fY1Val)
        - fA1ra * (width_ - fY1Val))
          / guardAra;
      return zs;
    }
    public override void calculateProperties()
    {
      // A product type set by the user is kept; otherwise the section is marked rolled.
      if (!productUserDefined)
      {
        this.product = Production.rolled;
      }
      double webH = _height_ - f_thick_;           // web height
      double webA = webH * w_thick_;               // web area
      double flangeA = width_ * f_thick_;          // flange area
      double fAra = FilletArea(fillet_r_);         // fillet area
      double fYVal = FilletCentroidFactor * fillet_r_; // distance from centroid to the corner point
      double fIzzVal = FilletInertiaFactor * Math.Pow(fillet_r_, 4); // moment of inertia contribution from fillet
      double fIyzVal = FilletProductFactor * Math.Pow(fillet_r_, 4); // product of inertia contribution from a fillet
      double fA1ra = FilletArea(fillet_r1_);       // toe fillet area
      double fY1Val = FilletCentroidFactor * fillet_r1_; // distance from centroid to the corner point
      double fIyy1Val = FilletInertiaFactor * Math.Pow(fillet_r1_, 4); // moment of inertia contribution about centroid of toe fillet
      double fIyz1Val = FilletProductFactor * Math.Pow(fillet_r1_, 4); // product of inertia contribution about centroid of toe fillet

      // The web is shortened by the flange thickness so the two areas do not overlap. The root
      // fillet adds area and the two toe fillets remove it.
      mechanicalProperties_.A = webA + flangeA + fAra - (2 * fA1ra);
      double A = mechanicalProperties_.A;
      // With no positive area, nothing after this line is updated, so the other properties keep
      // their earlier values.
      if (A <= 0.0)
        return;
      // Centroidal coordinates in local (y, z) frame
      double fcy = w_thick_ + (fYVal);               // fillet centre: y (right of web)
      double fcz = _height_ - f_thick_ - fYVal;       // fillet centre: z
      double t1cy = w_thick_ - fY1Val;               // web corner centre: y (left of web)
      double t1cz = fY1Val;                           // web corner centre: z
      double t2cy = width_ - fY1Val;                  // flange corner centre: y (right)
      double t2cz = _height_ - f_thick_ + fY1Val;     // flange corner centre: z
      // z is measured from the web's free end. With 10 cm legs and 1 cm thickness, (9·4.5 +
      // 10·9.5)/19 ≈ 7.13 cm, which equals 10 − 2.87 for this equal angle.
      double fAySpan = (webA * (webH * 0.5));
      double fAzSpan = (flangeA * (_height_ - f_thick_ * 0.5));
      double fASpanSigned = (fAra * fcz) - (fA1ra * t1cz) - (fA1ra * t2cz);
      Zs_ = (fAySpan + fAzSpan + fASpanSigned) / A; // centroid coordinate in local z

      Zg = Zs_;

      // Centroid coordinate in local y
      double Ys = CentroidFromWeb();

      // Distances between the section centroid and each component centroid
      double dy_web   = (Zs_ - webH * 0.5);     // vertical distance: web centroid
      double dy_flange  = (Zs_ - (_height_ - f_thick_ * 0.5)); // vertical distance: flange centroid
      double dy_fillet = (Zs_ - fcz);  // vertical distance: fillet centroid
      double dy_t1 = (Zs_ - t1cz); // vertical distance: web corner
      double dy_t2 = (Zs_ - t2cz); // vertical distance: flange corner
      double dz_web  = w_thick_ * 0.5 - Ys; // horizontal distance: web centroid
      double dz_flange   = width_ * 0.5 - Ys;  // horizontal distance: flange centroid
      double dz_fillet = fcy - Ys; // horizontal distance: fillet centroid
      double dz_t1 = t1cy - Ys; // horizontal distance: web corner
      double dz_t2 = t2cy - Ys; // horizontal distance: flange corner

      // Each part adds its own second moment plus its area times its squared offset from the
      // centroid; the toe fillet terms are subtracted.
      mechanicalProperties_.Iyy =
        (w_thick_ * Math.Pow(webH, 3) / 12.0)
        + (dy_web * dy_web * webA)
        + (width_ * Math.Pow(f_thick_, 3) / 12.0)
        + (dy_flange * dy_flange * flangeA)
        + (fIzzVal + dy_fillet * dy_fillet * fAra)
        - (2 * fIyy1Val)
        - (dy_t1 * dy_t1 * fA1ra)
        - (dy_t2 * dy_t2 * fA1ra);

      mechanicalProperties_.Izz =
        (webH * Math.Pow(w_thick_, 3) / 12.0)
        + (dz_web * dz_web * webA)
        + (f_thick_ * Math.Pow(width_, 3) / 12.0)
        + (dz_flange * dz_flange * flangeA)
        + (fIzzVal + dz_fillet * dz_fillet * fAra)
        - (2 * fIyy1Val)
        - (dz_t1 * dz_t1 * fA1ra)
        - (dz_t2 * dz_t2 * fA1ra);

      // Each part contributes its area times its y and z offsets, plus the fillets' own product
      // terms.
      mechanicalProperties_.Iyz =
        (webA * dz_web * dy_web) +
        (flangeA * dz_flange * dy_flange) +
        (fAra * dz_fillet * dy_fillet + fIyzVal)
        - (fA1ra * dz_t1 * dy_t1)
        - (fA1ra * dz_t2 * dy_t2)
        - (2 * fIyz1Val);

      // Open-section torsion constant, the sum of b·t³/3 over both legs. The floor also catches
      // NaN, because the comparison is negated.
      mechanicalProperties_.Ipp = (width_ * Math.Pow(f_thick_, 3) + webH * Math.Pow(w_thick_, 3)) / 3.0;
      if (!(mechanicalProperties_.Ipp > 1e-10))
      {
        mechanicalProperties_.Ipp = 1e-10;
      }
      // The torsional modulus divides by the thicker leg.
      mechanicalProperties_.Wt = Ipp / Math.Max(w_thick_, f_thick_);

      double zshear = _height_ - f_thick_ / 2.0; //shear center 
      double yshear = width_ - w_thick_ / 2.0; //shear center
      mechanicalProperties_.Cw = (Math.Pow(w_thick_, 3) * Math.Pow(zshear, 3) + Math.Pow(f_thick_, 3) * Math.Pow(yshear, 3)) / 36.0;
      // Rebuilt after Zs_ and Ys are known, because the moduli below read these points.
      this._hullpoints = GetHullPoints();

      // The hull is rotated by the angle between the principal and local axes, and its bounds are
      // measured from the centroid in that frame. Each elastic modulus divides by a signed
      // distance, so the _neg values take the sign of the distance below the centroid.
      rotationAngle_ = -mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      rotationCos_ = Math.Cos(rotationAngle_);
      rotationSin_ = Math.Sin(rotationAngle_);
      var (minBounds, maxBounds) = Point2YZ.Bounds(this.HullPoints.Select(p => p.rotate(rotationSin_, rotationCos_)).ToList());
      var centerP = this.locToPri(GetCenterOfGravityLocLoc);
      mechanicalProperties_.Wely_z_pos = mechanicalProperties_.I1/(maxBounds.Z -  centerP.Z);
      mechanicalProperties_.Wely_z_neg = mechanicalProperties_.I1 / (minBounds.Z - centerP.Z);
      mechanicalProperties_.Welz_y_pos =  mechanicalProperties_.I2/ (maxBounds.Y - centerP.Y);
      mechanicalProperties_.Welz_y_neg =  mechanicalProperties_.I2/ (minBounds.Y - centerP.Y);
      // Plastic section moduli via plastic neutral axis search over the polygon model
      var modelZ = new LegModel(_height_, w_thick_, width_, f_thick_, fAra, fYVal, fA1ra, fY1Val);
      // The second model runs along the flange from its free edge, with the web as the crossing
      // part. Its centroid position is therefore width − Ys, which is passed to FirstMomentBefore
      // for Sz.
      var modelY = new LegModel(width_, f_thick_, _height_, w_thick_, fAra, fYVal, fA1ra, fY1Val);
      mechanicalProperties_.Wply = modelZ.PlasticModulus();
      mechanicalProperties_.Wplz = modelY.PlasticModulus();
      double flangeYmin = width_ - Ys;
      // First moments of the area on one side of each centroidal axis.
      mechanicalProperties_.Sy = modelZ.FirstMomentBefore(Zs_);
      mechanicalProperties_.Sz = modelY.FirstMomentBefore(flangeYmin);
      // Shear areas: the web area and the flange area outside the web.
      mechanicalProperties_.Az = webA;
      mechanicalProperties_.Ay = (width_ - w_thick_) * f_thick_;
      AlphaLt = 0.76;
      alpha_y = 0.34; alpha_z = 0.34;
    }
    public override string ToString()
    {
      string section = string.Empty;
      // Dimensions are appended only for unnamed sections.
      if (this.name == string.Empty)
      {
        var conv = UnitsConversionFactory.Conv().cm();
        section = " L-Profile: ";
        section += " height:" + string.Format("{0:0.##}", conv.toUnit(_height_)) + conv.unitB;
        section += " width:" + string.Format("{0:0.##}", conv.toUnit(width_)) + conv.unitB;
        // Equal thicknesses are printed once.
        if (this.w_thick_ == this.f_thick_)
        {
          section += " thick:" + string.Format("{0:0.##}", conv.toUnit(w_thick_)) + conv.unitB;
        }
        else
        {
          section += " Web-thick:" + string.Format("{0:0.##}", conv.toUnit(w_thick_)) + conv.unitB;
          section += " Flange-thick:" + string.Format("{0:0.##}", conv.toUnit(f_thick_)) + conv.unitB;
        }
        section += " zs:" + string.Format("{0:0.##}", conv.toUnit(Zs_)) + conv.unitB;
        section += " ys:" + string.Format("{0:0.##}", conv.toUnit(Ys)) + conv.unitB;
      }
      return base.ToString() + section;
    }
    public override CroSec_ThinWalled AsCroSecThinWalled()
    {

      // Centre-line model with its origin at the web's outer face at the free end. The flange line
      // lies at the flange's mid-thickness, and the fillets are left out.
      var lines = new List<Quadaria.Geometry.Line2YZ>();
      var thicks = new List<double>();

      //Main web from (w_thick * 0.5, 0) to (w_thick * 0.5, -_height).
      //The fillets are considered to stay inside the web and flange thicknesses
      lines.Add(new Line2YZ(
          new Point2YZ(w_thick_ * 0.5, 0),
          new Point2YZ(w_thick_ * 0.5, -_height_)
      ));
      thicks.Add(w_thick_);

      // Flange from (w_thick * 0.5, -_height + f_thick * 0.5) to (_width, -_height + f_thick * 0.5)
      if (width_ > 0)
      {
        // The flange starts on the web centre-line so that the two lines meet.
        lines.Add(new Line2YZ(
            new Point2YZ(w_thick_ * 0.5, -_height_ + f_thick_ * 0.5),
            new Point2YZ(width_, -_height_ + f_thick_ * 0.5)
        ));
        thicks.Add(f_thick_);
      }

      return new CroSec_ThinWalled(
        "ThinWalled", this.name_, country_, color_, material, lines, thicks);
    }

    /// <summary>
    /// Calculates the BeamStresses, which is custom to this profile
    /// </summary>
    /// <param name="N">axial force components</param>
    /// <param name="M">Moment components</param>
    /// <returns></returns>
    public override BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M)
    {
      // Unsymmetric bending: a nonzero Iyz lets both moments act in each term. A near-zero
      // determinant leaves the bending stress at zero.
      double sigN = N.X / A;
      double denomY = Iyy * Izz - Iyz * Iyz;
      double sigM_y = 0, sigM_z = 0;
      if (Math.Abs(denomY) > 1e-30)
      {
        sigM_y = (M.Y * Izz - M.Z * Iyz) / denomY;
        sigM_z = (M.Z * Iyy - M.Y * Iyz) / denomY;
      }
      // Stresses are sampled at the edges and mid-points of the web's free end (zTop) and the
      // flange's outer face (zBot), in centroid-based coordinates.
      double shiftLocal = Ys;
      double zTop = Zs_;
      double zBot = Zs_ - _height_;
      double Sig(double y, double z) => sigN + sigM_y * z + sigM_z * (y);
      double s0 = Sig(-shiftLocal, zTop);//top-left
      double s1 = Sig(w_thick_ * 0.5 - shiftLocal, zTop);//top center of web
      double s2 = Sig(w_thick_ - shiftLocal, zTop);//top-right
      double s3 = Sig(-shiftLocal, zBot);//bottom-left
      double s4 = Sig(width_ * 0.5 - shiftLocal, zBot);//center bottom
      double s5 = Sig(width_ - shiftLocal, zBot);//bottom-right

      // The fourth and fifth constructor slots receive the web-centre stresses at zTop and at
      // zBot.
      double tau = s1;
      double eps = Sig(w_thick_ * 0.5 - shiftLocal, zBot);
      return new BeamStressesDetailed(s0, s1, s2, tau, eps, s3, s4, s5);
    }

    /// <summary>
    /// These keys must match those read by the serialization constructor.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Height", _height_);
      info.AddValue("Width", width_);
      info.AddValue("WThick", w_thick_);
      info.AddValue("FThick", f_thick_);
      info.AddValue("FilletR", fillet_r_);
      info.AddValue("FilletR1", fillet_r1_);
    }

    /// <summary>
    /// Fixed identifier that setDefaults assigns to the default section.
    /// </summary>
    protected override System.Guid defaultGuid()
    {
      return new System.Guid("3F8B2D6E-7A41-4C9B-8E52-9D0C4B1A7E63");
    }
    protected override void setDefaults()
    {
      base.setDefaults();
      UnitConversion convCm = UnitsConversionFactory.Conv().conversion["m"];
      _height_ = convCm.toBase(default_height);
      width_ = convCm.toBase(default_width);
      w_thick_ = convCm.toBase(default_w_thick);
      f_thick_ = convCm.toBase(default_f_thick);
      fillet_r_ = convCm.toBase(default_fillet_r);
      fillet_r1_ = convCm.toBase(default_fillet_r1);
      name_ = "Default_L";
      family_ = "Default_L";
      id_ = defaultGuid();
    }
    /// <summary>
    /// Line model along one axis. A leg strip of length legLen − crossThick and thickness legThick
    /// is followed by a crossing strip of length crossLen that fills the last crossThick. The
    /// fillets are treated as point areas, and position 0 is the leg's free end.
    /// </summary>
    private readonly struct LegModel
    {
      private readonly double legLen, legThick, crossLen, crossThick;
      /// <summary>
      /// Each entry is (position, signed area): the root fillet is positive and the two toe fillets
      /// are negative.
      /// </summary>
      private readonly (double y, double neg)[] lumps;

      public LegModel(double legLen, double legThick, double crossLen, double crossThick, double filletA, double filletE, double toeA, double toeE)
      {
        this.legLen = legLen;
        this.legThick = legThick;
        this.crossLen = crossLen;
        this.crossThick = crossThick;

        // Fillet and toe lumps: (position along the leg, signed area)
        this.lumps = new (double y, double neg)[]
        {
          (legLen - crossThick - filletE, filletA),
          (toeE, -toeA),
          (legLen - crossThick + toeE, -toeA),
        };
      }

      private double LegClear => legLen - crossThick;

      private double Area => legThick * LegClear
        + crossLen * crossThick
        + this.lumps.Sum(l => l.neg);

      /// <summary>
      /// For the first model this reproduces Zs_; for the second it gives width − Ys.
      /// </summary>
      private double CentroidS
      {
        get
        {
          double A = Area; if (A <= 0) return 0;
          return (legThick * LegClear * LegClear * 0.5
            + crossLen * crossThick * (legLen - crossThick * 0.5)
            + this.lumps.Sum(l => l.neg * l.y)) / A;
        }
      }

      /// <summary>
      /// Area lying before sc: the clipped leg strip, the part of the crossing strip past LegClear,
      /// and each lump before sc.
      /// </summary>
      private double AreaBefore(double sc)
      {
        double m = legThick * Math.Max(0, Math.Min(sc, LegClear));
        double ll = Math.Min(sc, legLen); if (ll > LegClear) m += crossLen * (ll - LegClear);
        return m + this.lumps.Where(l => l.y < sc).Sum(l => l.neg);
      }

      /// <summary>
      /// First moment about sc of that same area; each strip contributes its area times the
      /// distance from its centroid to sc.
      /// </summary>
      public double FirstMomentBefore(double sc)
      {
        double m = 0;
        double xL = Math.Max(0, Math.Min(sc, LegClear));
        m += legThick * xL * (sc - xL * 0.5);
        double xt = Math.Min(sc, legLen); if (xt > LegClear) m += crossLen * (xt - LegClear) * (sc - (LegClear + xt) * 0.5);
        return m + this.lumps.Where(l => l.y < sc).Sum(l => l.neg * (sc - l.y));
      }

      /// <summary>
      /// Bisects 100 times on [0, legLen] for the plastic neutral axis sp that splits the area in
      /// half. Wpl = S_before + S_after, and the total moment about sp gives S_after = S_before +
      /// A·(CentroidS − sp). Example with 10 cm legs and 1 cm thickness: sp = 9.05 cm and S_before
      /// ≈ 40.96 cm³, so Wpl ≈ 81.92 − 36.44 ≈ 45.5 cm³.
      /// </summary>
      public double PlasticModulus()
      {
        double A = Area; if (A <= 0 || legLen <= 0) return 0;
        double half = A * 0.5, lo = 0, hi = legLen;
        for (int i = 0; i < 100; i++)
        {
          double m = (lo + hi) * 0.5;
          // The lumps make AreaBefore a step function; the search still converges on the position
          // where half the area is passed.
          if (AreaBefore(m) < half)
          {
            lo = m;
          }
          else
          {
            hi = m;
          }
        }
        double sp = (lo + hi) * 0.5;
        return 2 * FirstMomentBefore(sp) + A * (CentroidS - sp);
      }
    }
  }
}
