using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Materials;
using Newtonsoft.Json;

namespace Quadaria.CrossSections
{
  // Hollow circular cross section
  [Serializable]
  [DataContract]
  public class CroSec_Circle : CroSec_BeamZSym, ISerializable
  {
    [NonSerialized][JsonIgnore]
    public const double default_height = 0.1143;
    [NonSerialized][JsonIgnore]
    public const double default_thick = 0.004;
    [NonSerialized][JsonIgnore]
    public const string default_name = "RO114.3/4";
    [NonSerialized][JsonIgnore]
    public const string default_family = "RO";
    [NonSerialized][JsonIgnore]
    public const string default_country = "Germany";

    [DataMember]
    private double height_;
    [DataMember]
    private double thick_;

    public const string shapeID = "O";

    #region constructors

    public CroSec_Circle()
    {
    }

    public CroSec_Circle(
      string family,
      string name,
      string country,
      Color? color,
      FemMaterial material) : base(family, name, country, color, material)
    {
    }

    public CroSec_Circle(
      string _family, 
      string _name,
      string _country,
      Color? _color,
      FemMaterial material,
      double __height, 
      double _thick): base(_family, _name, _country, _color, material)
    {
      // conversion factor of lengths from user's dimension to base dimension
      UnitConversion conv = UnitsConversionFactory.Conv().cm();

      // A negative height leaves height_ at its field default. Inputs are given in cm and stored
      // in base units.
      if (__height >= 0)
        height_ = conv.toBase(__height);
      // The thickness must be positive and less than half the given height to be accepted.
      if (_thick > 0 && _thick < __height / 2)
        thick_ = conv.toBase(_thick);
      else
        // default thick
        thick_ = height / 2;

      calculateProperties();
    }

    protected CroSec_Circle(
      SerializationInfo info,
      StreamingContext context) : base(info, context)
    {
      // These keys must match those written in GetObjectData.
      height_ = (double) info.GetValue("Height", typeof(double));
      thick_ = (double) info.GetValue("Thick", typeof(double));
    }

    #endregion

    #region AbstractCroSec_Beam methods

    public override void accept(CroSecVisitor visitor) => visitor.VisitCroSecCircle(this);

    public double thick => thick_;

    public override double exteriorPerimeter => Math.PI * height;

    public override double?[] dims
    {
      get
      {
        double?[] res = base.dims;
        res[0] = height;
        res[1] = thick;
        return res;
      }

      set
      {
        base.dims = value;
        // A null entry keeps the current value.
        height_ = value[0] ?? height;
        thick_ = value[1] ?? thick;
      }
    }

    protected double height => height_;

    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor) => visitor.VisitCircle(this);

    public override Point2YZ GetCenterOfGravityLocLoc => Point2YZ.Default;

    public override double getHeight() => height;
    public override double maxWidth() => height;
    public override string shape() => shapeID;

    public static IEnumerable<Point2YZ> SurfacePoints(double radius, int nFaces)
    {
      // Taking at least 2 avoids dividing by zero. With nFaces of 0 or less the loop does not run
      // and the list is empty. With nFaces = 4 the step is π/2, giving points at 0°, 90°, 180° and
      // 270°, starting on the +Y axis.
      double alpha = 2.0 * Math.PI / Math.Max(2, nFaces);
      double cp = 0;
      var points = new List<Point2YZ>(nFaces);
      for (var i = 0; i < nFaces; i++)
      {
        double y = Math.Cos(cp) * radius;
        double z = Math.Sin(cp) * radius;
        // The angle advances after each point is computed, so the first point lies at angle 0 and
        // no point repeats the start.
        cp += alpha;
        points.Add(new Point2YZ(y, z));
      }
      return points;
    }

    public override CroSec_ThinWalled AsCroSecThinWalled()
    {
      var nFaces = IniConfigData.IniConfig.CircularCrossSectionsNFacesFactor;
      // These factors of 5 here and 2 for the hull are fixed multipliers on the configured
      // resolution.
      var totalNFaces = 5 * nFaces;
      // The radius (height - thick) / 2 is the wall's midline. A thin-walled section puts its
      // segments on the middle of the wall and spreads the thickness to both sides.
      var srfPoints = new PolyLine2(SurfacePoints((height - thick) * 0.5, totalNFaces));
      return new CroSec_ThinWalled(
        family_,
        name_,
        country_,
        color_,
        material,
        srfPoints.Segments,
        thick);
    }

    protected override IEnumerable<Point2YZ> GetHullPoints()
    {
      var nFaces = IniConfigData.IniConfig.CircularCrossSectionsNFacesFactor;
      var totalNFaces = 2 * nFaces;
      return SurfacePoints(height * 0.5, totalNFaces);
    }

    /// <summary>
    ///  Extends the shell mesh by a circular prism with values as element vertex
    ///  attributes.
    /// </summary>
    /// <param name="mesh">
    ///  The mesh that has to be extended. 
    /// </param>
    /// <param name="values">
    ///  Vertex attibutes defining the values to be sketched.  
    /// </param>
    /// <param name="origin">
    ///  The beam axis's intersection point with the plane in which the mesh lies.
    /// </param>
    /// <param name="axis">
    ///  An axis system for dimensioning the prism.
    /// </param>
    /// <param name="strainTen"></param>
    /// <param name="strainCom"></param>
    /// <param name="nFaces">
    ///  A value defining how detailed the round shape should be approximated.
    /// </param>
    /// <param name="tensionValid"></param>
    /// <param name="compressionValid"></param>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override void sketch(
      Mesh3 mesh,
      List<double> values,
      Point3 origin,
      Vector3[] axis,
      feb.CroSecStrain strainTen,
      feb.CroSecStrain strainCom,
      int nFaces,
      bool tensionValid = true,
      bool compressionValid = true)
    {
      // Defining round profiles by polylines will result in faces only bending
      // in one direction because one vertex is the shared point of three faces.
      // To avoid that the number of faces is multiplied by a configurable factor.
      var resolutionLevel = IniConfigData.IniConfig.CircularCrossSectionsNFacesFactor;
      // The same factor is applied in sketchGroupSizes. The reported group sizes must equal the
      // number of points added here.
      nFaces *= resolutionLevel;

      double outerR = height * 0.5;
      int vCount = mesh.Vertices.Count;

      foreach (var p in SurfacePoints(outerR, nFaces))
      {
        addMeshPoint(p.Y, p.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      }

      // The first vertex of this ring is appended again at the end, so the ring closes when the
      // group is meshed.
      duplicateMeshPoint(vCount, mesh, values);

      // A filled section has no hole, so only the outer ring is added. This must match
      // sketchGroupSizes and sketchFlipFaceNormals, which then report one group instead of two.
      if (filled())
        return;

      double innerR = outerR - thick;
      vCount = mesh.Vertices.Count;

      foreach (var p in SurfacePoints(innerR, nFaces))
      {
        addMeshPoint(p.Y, p.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
      }
      duplicateMeshPoint(vCount, mesh, values);
    }
    
    /// <summary>
    /// Builds a list of that has to be given to a Rhino-sketch-method for each
    /// set of mesh points that may build an individual piece of mesh.
    /// </summary>
    /// <returns></returns>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<int> sketchGroupSizes(int nFaces)
    {
      var resolutionLevel = IniConfigData.IniConfig.CircularCrossSectionsNFacesFactor;
      var res = new List<int> { nFaces * resolutionLevel };
      if (!filled())
        res.Add(nFaces * resolutionLevel);
      return res;
    }

    /// <summary>
    /// If the outer faces of the beam and the outer edges of the beam's hull
    /// box point into the same direction, then the beam's outer faces have to be
    /// flipped. Faces may point inwards or outwards. If they are not filled with
    /// material then also the inner faces have to be flipped.
    /// </summary>
    /// <returns></returns>
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<bool> sketchFlipFaceNormals()
    {
      // There is one entry per ring added in sketch: the outer ring only when filled, otherwise
      // the outer and inner rings. The inner ring faces the hole, so its normals are flipped.
      if (filled())
        return new List<bool> { false };
      else
        return new List<bool> { false, true };
    }

    public override String ToString()
    {
      String res = String.Empty;
      // A named section is described by its base text alone. The dimensions are appended only for
      // unnamed sections.
      if (name != String.Empty)
        return base.ToString() + res;
      UnitConversion conv = UnitsConversionFactory.Conv().cm();

      res = @" O-Profile:";
      res += @" height:" + string.Format("{0:0.##}", conv.toUnit(height)) + conv.unitB;
      res += @" thick:" + string.Format("{0:0.##}", conv.toUnit(thick)) + conv.unitB;

      return "; " + base.ToString() + res;
    }

    /**<summary>
    Returns the minimal and maximal strain together with the points on the
    outer perimeter where they occur.
    </summary>*/
    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strain)
    {
      // The length of the curvature vector (Y, Z) gives the largest bending strain. On a circle
      // that strain occurs at radius height / 2, whatever the bending direction.
      double strainLength = Math.Sqrt(Math.Pow(strain.Y, 2) + Math.Pow(strain.Z, 2));

      // epsilon = 0 at center of profile
      double ut = strain.X-strainLength * height * 0.5;
      double uc = strain.X+strainLength * height * 0.5;
      // Rotating (Y, Z) by 90° gives the direction on the perimeter where bending strain is
      // extreme. Scaling by the radius puts the point on the outer edge.
      Vector2YZ vt = new Vector2YZ(-strain.Z, strain.Y) * (height * 0.5 / (strainLength > 0 ? strainLength : 1));
      Point2YZ pt = GetCenterOfGravityLocLoc + vt;
      Point2YZ pc = GetCenterOfGravityLocLoc - vt;

      return (
        (ut, pc), 
        (uc, pt));
    }
    

    public override void calculateProperties()
    {
      // The inner diameter is clamped at 0, so a wall thicker than the radius yields solid-bar
      // properties instead of a negative diameter.
      var innerDiameter = Math.Max(this.height - 2.0 * this.thick, 0);

      //Cross-section area
      this.mechanicalProperties_.A = Math.PI * (
        Math.Pow(this.height, 2) - Math.Pow(innerDiameter, 2)) / 4;

      // This is the tube formula I = A (D² + d²) / 16. For the 114.3 × 4 mm default, d = 106.3 mm
      // and A ≈ 1.386e-3 m².
      this.mechanicalProperties_.Iyy = this.A * (
        Math.Pow(this.height, 2) + Math.Pow(innerDiameter, 2)) / 16;
      this.mechanicalProperties_.Izz = this.Iyy;
      // For a circle the polar moment is the sum of the two equal axis moments.
      this.mechanicalProperties_.Ipp = this.Iyy * 2.0;

      // The elastic modulus is I / (D / 2). The signs of the four values follow the side of the
      // axis they refer to.
      this.mechanicalProperties_.Wely_z_pos = 2.0 * this.Iyy / this.height;
      this.mechanicalProperties_.Wely_z_neg = -this.Wely_z_pos;
      this.mechanicalProperties_.Welz_y_neg = this.Wely_z_pos;
      this.mechanicalProperties_.Welz_y_pos = -this.Wely_z_pos;

      this.mechanicalProperties_.Wt = Math.Abs(2.0 * this.Wely_z_pos);
      this.mechanicalProperties_.Cw = Math.Abs(2.0 * this.Wely_z_neg);

      double ky;
      // Below a diameter ratio of 0.1 the thick-wall shear factor is used, with ν fixed at 0.3.
      // For r = 0 it gives 7.8 / 8.8 ≈ 0.886. Thinner walls use 2 / π ≈ 0.637.
      if (innerDiameter / this.height < 0.1)
      {
        //huge thickness factor
        double nu = 0.3;
        double r = innerDiameter / this.height;
        ky = 6 * (1 + nu) * Math.Pow(1 + r * r, 2) /
              ((7 + 6 * nu) * Math.Pow(1 + r * r, 2) + (20 + 12 * nu) * r * r);
      }
      else
      {
        //high shear deformation factor
        ky = 2 / Math.PI;
      }


      //Plastic section modulus
      this.mechanicalProperties_.Wply = (
        Math.Pow(this.height * 0.5, 3) - Math.Pow(innerDiameter * 0.5, 3)) * 4 / 3;
      this.mechanicalProperties_.Wplz = this.Wply;


      //Effective shear area
      this.mechanicalProperties_.Ay = ky * this.A;
      this.mechanicalProperties_.Az = this.mechanicalProperties_.Ay;

      // The extreme fibre lies at the radius from the centroid.
      this.Zs_ = this.height * 0.5;

      // Buckling imperfection factors are chosen by production route. A solid bar always takes
      // 0.49, regardless of production.
      if (innerDiameter == 0)
      {
        // solid bars
        this.AlphaY = 0.49;
        this.AlphaZ = 0.49;
      }
      else if (this.product == Production.hot_finished  || this.product == Production.rolled)
      {
        this.alpha_y = 0.21;
        this.alpha_z = 0.21;
      }
      else if (this.product == Production.cold_formed)
      {
        this.alpha_y = 0.49;
        this.alpha_z = 0.49;
      }
      else
      {
        this.alpha_y = 0.34;
        this.alpha_z = 0.34;
      }

    }

    public override void modifyHeight(double height)
    {
      // Non-positive values are ignored. A valid change recomputes the properties and issues a new
      // Guid, so the modified section is not identified with the old one.
      if (height > 0)
      {
        height_ = height;
        calculateProperties();
        renewGuid();
      }
    }

    public override double getThickness() => thick;

    public override void modifyThickness(double thick)
    {
      // Non-positive values are ignored. A valid change recomputes the properties and issues a new
      // Guid.
      if (thick > 0)
      {
        thick_ = thick;
        calculateProperties();
        renewGuid();
      }
    }

    public override IEnumerable<feb.ElementCroSec> febCroSecs(Model model, feb.Model febmodel, int family_id)
    {
      var croSec = new List<feb.ElementCroSec>();
      var alpha = 1.0;

      // No torsion
      var alphaTorsion = 1.0;

      var rCroSec = new feb.Beam3DCroSec_CHS(
        febmodel.material(model.material_ind(material)),
        height,
        thick,
        A,
        Iyy,
        Izz,
        Ipp,
        alpha,
        alphaTorsion,
        family_id,
        Wely_z_pos,
        iy,
        Wely_z_pos,
        iz,
        alpha_y,
        alpha_z,
        Wply,
        Wplz,
        Wt,
        Ay,
        Az,
        Cw,
        this.alpha_lt);

      if (this.hasEccent)
      {
        rCroSec.eccentricity(
          new feb.Vec3d(this.eccent_.X, this.eccent_.Y, this.eccent_.Z));
      }
      croSec.Add(rCroSec);

      return croSec;
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Height", height_);
      info.AddValue("Thick", thick_);
    }

    protected override Guid defaultGuid() => new Guid("407B2026-BFD7-49DB-BCE5-947AA9974098");

    protected override void setDefaults()
    {
      base.setDefaults();
      // The defaults are in metres, so they are converted with the metre factor, not the cm factor
      // used by the constructor.
      UnitConversion conv = UnitsConversionFactory.Conv().conversion["m"];
      height_ = conv.toBase(default_height);
      thick_ = conv.toBase(default_thick);
      family_ = default_family;
      name_ = default_name;
      country_ = default_country;
      // The fixed Guid identifies the default section.
      id_ = defaultGuid();
    }

    /// <summary>
    /// Thickness at or beyond the radius means there is no hole.
    /// </summary>
    private bool filled() => this.thick >= this.height / 2.0;

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
    {
      // The response is linear-elastic, so the stiffness does not depend on the strain state and
      // the internal force is the stiffness times the strain.
      var stiff = this.GetInitialStiff().stiff;
      return (stiff * strainState, stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc)
    {
      return this.GetFIntStiff(strainState);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0.0, Vector2 ecc = default)
    {
      var stress = new Vector3();

      // The axial stiffness is EA and the bending stiffnesses are EI, with no coupling terms. E(0)
      // is the material modulus at zero strain.
      var stiff = new Matrix3x3sym(
        material.E(0) * A,
        0,
        0,
        material.E(0) * Iyy,
        0,
        material.E(0) * Izz);

      return (stress, stiff);
    }

    public override CroSec_Beam.BeamStresses Stresses(Vector3 N, Vector3 M)
    {
      double sigM = Math.Sqrt(M.Y * M.Y + M.Z * M.Z) / Wely_z_neg;
      double sigN = N.X / A;
      double sigPhi = Math.Abs(M.X / Wt);
      // The torsional shear is added to each direct shear, and the larger of the two directions is
      // reported.
      double sigV = Math.Abs(N.Y / Ay) + sigPhi;
      double sigW = Math.Abs(N.Z / Az) + sigPhi;
      double sigVw = Math.Max(sigV, sigW);

      return new CroSec_Beam.BeamStresses(sigN + sigM, sigN - sigM, sigVw);
    }

    public override CroSec_Beam.BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M)
    {
      var simpleStresses = this.Stresses(N, M);
      // A circular section has no distinct corner points, so all four entries share the same
      // extreme values.
      return new CroSec_Beam.BeamStressesDetailed(
        simpleStresses.sigMin,
        simpleStresses.sigMin,
        simpleStresses.sigMin,
        simpleStresses.sigMin,
        simpleStresses.sigMax,
        simpleStresses.sigMax,
        simpleStresses.sigMax,
        simpleStresses.sigMax);
    }
    #endregion
  }
}
