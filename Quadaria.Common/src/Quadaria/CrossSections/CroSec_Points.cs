/*
 * Models a beam cross section as a set of discrete bars, each a CroSec_Point with a position and
 * an area. calculateProperties sums area, first moments and second moments over the bars. It then
 * rotates every bar into principal axes and derives the elastic and plastic moduli from the convex
 * hull of the rotated positions. The point-taking constructor, modifyHeight, modifyThickness and
 * deserialization all end by calling it. GetStrains, GetMinMaxStrain and GetFIntStiff share the
 * strain form X + Y·z − Z·y, and GetFIntStiff adds each bar's force and stiffness from the
 * material domain that holds its strain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  [Serializable]
  public class CroSec_Points: CroSec_Beam, ISerializable
  {

    /// <summary>
    /// Actually a keyword for the GH user interface, but also used for logs and error-messages.
    /// </summary>
    public const string shapeID = "POINTS";

    /// <summary>
    /// Holds principal-axis bars once calculateProperties has run, since it replaces this list with
    /// rotated copies. GetFIntStiff pairs its entries by index with GetStrains, so the order must
    /// stay fixed.
    /// </summary>
    private List<CroSec_Point> pointCroSecs_ = new List<CroSec_Point>( );

    // For visualization.
    protected double height_;
    protected double width_;

    
    /// <summary>
    /// Multiplies the caller's nFaces to give each bar's ring size, so sketch and sketchGroupSizes
    /// must both use it.
    /// </summary>
    private int nFacesFactor = 5; // Actual number of faces is nFaces*nFacesFactor
    public CroSec_Points () : base() { }

    public CroSec_Points
    (
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material
    )
      : base
      (
        _family,
        _name,
        _country,
        _color,
        _material
      )
    { }

    public CroSec_Points(string _family,
                        string _name,
                        string _country,
                        Color? _color,
                        FemMaterial _material,
                        List<CroSec_Point> pointCroSecs) : base(_family, _name, _country, _color, _material)
    {
      // The caller's list is kept only until calculateProperties below swaps in a new rotated
      // list, so later edits to either list do not reach the other.
      this.pointCroSecs_ = pointCroSecs;

      this.calculateProperties();
    }

    protected CroSec_Points(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Stored points are already principal; they are turned back by the angle of the stored
      // inertia, so that calculateProperties starts from the local points again.
      rotationAngle_ = mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      pointCroSecs_ = ((List<CroSec_Point>)info.GetValue("Points", typeof(List<CroSec_Point>))).Select(p => new CroSec_Point(p.Point.rotate(-rotationAngle_), p.Area)).ToList();
      this.calculateProperties();
    }

    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitPoint(this);
    }

    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor)
    {
      return visitor.VisitPoints(this);
    }

    public override double exteriorPerimeter
    {
      get
      {
        return 0;
      }
    }
    public override string Geometry
    {
      get
      {
        // Positions and areas in base units, in the form that FromString reads back.
        return "[" + string.Join(", ", pointCroSecs_.Select(p => "(" + p.Point + ", " + p.Area.ToStringInv() + ")")) + "]";
      }

      set
      {
        // Only the parsed point list is taken over; no properties are recomputed in this setter.
        pointCroSecs_ = FromString(value).pointCroSecs_;
      }
    }

    public IReadOnlyList<CroSec_Point> Points
    {
      get
      {
        return pointCroSecs_;
      }
    }

    public override CroSec_ThinWalled AsCroSecThinWalled()
    {
      return new CroSec_ThinWalled(null, null);
    }
    public override double getHeight()
    {
      // The extent comes from the convex hull of the bar centres, so the bars' own size adds
      // nothing to the height.
      return Point2YZ.GetMaxZ(HullPoints) - Point2YZ.GetMinZ(HullPoints);
    }

    public override double maxWidth()
    {
      return Point2YZ.GetMaxY(HullPoints) - Point2YZ.GetMinY(HullPoints);
    }

    public override string shape()
    {
      return shapeID;
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override void sketch(Mesh3 mesh, List<double> values, Point3 origin, Vector3[] axis, feb.CroSecStrain strainTen, feb.CroSecStrain strainCom, int nFaces, bool tensionValid = true, bool compressionValid = true)
    {
      foreach (CroSec_Point point in pointCroSecs_)
      {
        // Radius of a circle with the bar's area, e.g. an area of π gives r = 1.
        double r = Math.Sqrt(point.Area/Math.PI);
        
        int guideRingStartIndex = mesh.Vertices.Count;
        
        // Ring centre: the bar's y and z laid along axis[1] and axis[2] from the element origin.
        Point3 pointTrans = origin + axis[1] * point.Point.Y + axis[2] * point.Point.Z;
        foreach (Point2YZ p in CroSec_Circle.SurfacePoints(r, nFacesFactor*nFaces))
        {
          addMeshPoint(p.Y, p.Z, mesh, values, pointTrans, axis, strainTen, strainCom, tensionValid, compressionValid);
        }
        duplicateMeshPoint(guideRingStartIndex, mesh, values);
        
      }
     
    }

    /// <summary>
    /// Retrieves the strains for this cross section.
    /// </summary>
    /// <param name="strainState"></param>
    /// <returns></returns>
    public List<double> GetStrains(Vector3 strainState)
    {
      // Entries follow pointCroSecs_ order. For example, state (0.001, 0.002, 0) at z = 0.5 gives
      // 0.001 + 0.002·0.5 = 0.002.
      return pointCroSecs_.Select(p => (strainState.X + strainState.Y * p.Point.Z - strainState.Z * p.Point.Y)).ToList();
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<int> sketchGroupSizes(int nFaces)
    {
      return Enumerable.Repeat(nFacesFactor*nFaces, pointCroSecs_.Count).ToList();
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<bool> sketchFlipFaceNormals()
    {
      return Enumerable.Repeat(false, pointCroSecs_.Count).ToList();
    }

    public override bool HasCaps()
    {
      return false;
    }

    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
    {
      Point2YZ minStrainPoint = Point2YZ.Default;
      double minStrain = double.MaxValue;

      Point2YZ maxStrainPoint = Point2YZ.Default;
      double maxStrain = double.MinValue;

      foreach (CroSec_Point point in pointCroSecs_)
      {
        // Strict comparisons keep the first bar on ties. With no bars, the MaxValue and MinValue
        // sentinels and default positions are returned.
        double strain = strainState.X + strainState.Y * point.Point.Z - strainState.Z * point.Point.Y;

        if (strain < minStrain)
        {
          minStrain = strain;
          minStrainPoint = point.Point;
        }

        if (strain > maxStrain)
        {
          maxStrain = strain;
          maxStrainPoint = point.Point;
        }
      }
      // The smallest strain is reported as the compression end, the largest as the tension end.
      return ((minStrain, minStrainPoint), (maxStrain, maxStrainPoint));
    }
    protected override IEnumerable<Point2YZ> GetHullPoints()
    {
      return Point2YZ.ConvexHull(pointCroSecs_.Select(i => i.Point));
    }

    /// <summary>
    /// Gets the internal forces for the crosssection points.
    /// </summary>
    /// <param name="strainState">The strainstate of the cross section</param>
    /// <returns>Returns a tuple with one part being the forces and the other one beeing the spring matrix.</returns>
    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
    {
      List<double> strains = this.GetStrains(strainState);

      Vector3 Fint = new Vector3(0, 0, 0);
      Matrix3x3sym Stiff = new Matrix3x3sym();
      for (int i = 0; i < this.pointCroSecs_.Count; i++)
      {
        // A bar whose strain lies in no domain of the material range adds neither force nor
        // stiffness.
        if(this.material.SigEpsRange.TryGetDomain(strains[i], out SigEpsMatDomain domain))
        {
          Fint += domain.InternalForces(this.pointCroSecs_[i].Area, this.pointCroSecs_[i].Point, strains[i]);
          // Stiffness is built from the full strain state, while the force uses the bar's scalar
          // strain.
          var kts = domain.StiffnessMatrix(this.pointCroSecs_[i].Area, this.pointCroSecs_[i].Point, strainState);
          Stiff += kts;
          
        }
      }
      return (Fint, Stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N = 0, Vector2 ecc = default(Vector2))
    {
      var fStiff = GetFIntStiff(strainState);
      Vector3 Fint = fStiff.fAcl;
      Matrix3x3sym Stiff = fStiff.stiff;

      var fsPart = GetFIntStiffPartEcc(strainState, N, ecc);
      Vector3 Fintpart = fsPart.fAcl;
      Matrix3x3sym Stiffpart = fsPart.stiff;

      // The eccentric axial part from GetFIntStiffPartEcc is subtracted from both the force and
      // the stiffness.
      Fint -= Fintpart;
      Stiff -= Stiffpart;
      return (Fint, Stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0, Vector2 ecc = default(Vector2))
    {
      // At zero strain every bar takes the initial domain's stiffness, and Fint holds only the
      // negated eccentric part.
      Vector3 strainState = default(Vector3);

      Vector3 Fint = new Vector3(0, 0, 0);
      Matrix3x3sym Stiff = new Matrix3x3sym();

      foreach(CroSec_Point point in this.pointCroSecs_)
      {
        var ki = this.material.SigEpsRange.InitialDomain.StiffnessMatrix(point.Area, point.Point, strainState);
        Stiff += ki;

      }

      var fsPart = GetFIntStiffPartEcc(strainState, N, ecc);
      Vector3 Fintpart = fsPart.fAcl;
      Matrix3x3sym Stiffpart = fsPart.stiff;

      Fint -= Fintpart;
      Stiff -= Stiffpart;

      return (Fint, Stiff);
    }

    // Calculate the properties of the given CroSec_Beam
    // It is expected that the principal directions are along the y and z axis
    public override void calculateProperties()
    {
      // All sums are taken about the local origin, and Iyz is accumulated with a negative sign.
      double A = 0, Sy = 0, Sz = 0, Iyz = 0, Iyy = 0, Izz = 0;

      foreach(CroSec_Point point in pointCroSecs_)
      {
        A += point.Area;
        Sy += point.Area * point.Point.Y;
        Sz += point.Area * point.Point.Z;
        Iyy += point.Area * Math.Pow(point.Point.Z, 2);
        Izz += point.Area * Math.Pow(point.Point.Y, 2);
        Iyz -= point.Area * point.Point.Y * point.Point.Z;
      }

      // Inertia properties:

      mechanicalProperties_.A = A;

      mechanicalProperties_.Iyy = Iyy;
      mechanicalProperties_.Izz = Izz;
      mechanicalProperties_.Iyz = Iyz;

      // With zero total area, for example no bars, the centroid falls back to the default point
      // instead of dividing by zero.
      if (A != 0.0)
      {
        centerOfGravityLoc_.Y = Sy / A;
        centerOfGravityLoc_.Z = Sz / A;
      }
      else centerOfGravityLoc_ = Point2YZ.Default;

      mechanicalProperties_.Ipp = Iyy + Izz;

      // To principal coordinates:

      rotationAngle_ = mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      rotationCos_ = Math.Cos(rotationAngle_);
      rotationSin_ = Math.Sin(rotationAngle_);

      // Measured before the bars are rotated, so height_ and width_ are local-axis extents.
      var (lo, hi) = Point2YZ.Bounds(HullPoints);
      height_ = hi.Z - lo.Z;
      width_ = hi.Y - lo.Y;
      // Clears the hull cache, so the HullPoints read after the rotation below is rebuilt from
      // principal-axis points.
      _hullpoints = null;

      pointCroSecs_ = pointCroSecs_.Select(p => new CroSec_Point(locToPri(p.Point), p.Area)).ToList();

      (lo, hi) = Point2YZ.Bounds(HullPoints);
      Point2YZ cog = locToPri(GetCenterOfGravityLocLoc);
      // Distances from the centroid are signed: the lower edge lies below the centroid, so
      // Wely_z_neg takes the opposite sign of Wely_z_pos, and the minus on I2 flips that pattern
      // for Welz.
      mechanicalProperties_.Wely_z_pos = I1 / (hi.Z - cog.Z);
      mechanicalProperties_.Wely_z_neg = I1 / (lo.Z - cog.Z);
      mechanicalProperties_.Welz_y_pos = -I2 / (hi.Y - cog.Y);
      mechanicalProperties_.Welz_y_neg = -I2 / (lo.Y - cog.Y);
      // Plastic moduli at unit stress and N = 0: the plastic axis halves the area, so it runs
      // through a bar (the area-weighted median), where the sum of A·|distance| is least.
      mechanicalProperties_.Wply = pointCroSecs_.Select(p => pointCroSecs_.Sum(q => q.Area * Math.Abs(q.Point.Z - p.Point.Z))).DefaultIfEmpty().Min();
      // Same search across y. For example, bars of area 1 at y = 0, 1 and 3 give sums 4, 3 and 5,
      // so Wplz is 3. With no bars, DefaultIfEmpty yields 0.
      mechanicalProperties_.Wplz = pointCroSecs_.Select(p => pointCroSecs_.Sum(q => q.Area * Math.Abs(q.Point.Y - p.Point.Y))).DefaultIfEmpty().Min();
    }

    public override void modifyHeight(double v)
    {
      // Scales principal z about z = 0 by the ratio of new to current hull height. For example,
      // going from 0.4 to 0.6 gives 1.5 and moves z = 0.2 to 0.3. A zero height divides by zero,
      // and areas stay unchanged.
      double scalingFactor = v / getHeight();
      this.pointCroSecs_ = pointCroSecs_.Select(p => new CroSec_Point(new Point2YZ(p.Point.Y, p.Point.Z * scalingFactor), p.Area)).ToList();
      calculateProperties();
      renewGuid();
    }

    public override double getThickness()
    {
      // The thickness of a bar set is its total area A.
      return A;
    }

    public override void modifyThickness(double v)
    {
      // Every area is scaled so the total becomes v, with positions unchanged. For example, areas
      // 2 and 3 with v = 10 scale by 2 to give 4 and 6.
      double scalingFactor = v / A;

      this.pointCroSecs_ = pointCroSecs_.Select(p => new CroSec_Point(new Point2YZ(p.Point.Y, p.Point.Z), p.Area * scalingFactor)).ToList();
      this.calculateProperties();
      renewGuid();
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // Points are written in principal axes, which the deserializing constructor expects.
      info.AddValue("Points", pointCroSecs_);
    }

    protected override Guid defaultGuid()
    {
      return new Guid("91C2CB09-B165-44AE-92C2-9BA67171577D");
    }

    public static CroSec_Points FromString(string input)
    {
      // Outer brackets and spaces are stripped and the text upper-cased, then the text is split
      // into parenthesised groups, each parsed as one bar.
      var trimmedInput = input.Trim().Trim('[', ']').Trim().ToUpper();
      var pointStrings = StringUtil.SplitNestedBrackets('(', ')', trimmedInput);

      var pointCroSecs = pointStrings.Select(CroSec_Point.FromString).ToList();

      // Built with the parameterless constructor and given the list directly, so no properties are
      // calculated here.
      return new CroSec_Points() { pointCroSecs_ = pointCroSecs};
    }

    public override string ToString()
    {
      var convFactory = UnitsConversionFactory.Conv();
      var cm = convFactory.cm();
      var cm2 = convFactory.cm2();

      // Labels positions with the centimetre unit text from the conversion factory.
      string s = "Points(pos" + cm.unitB + ", D" + cm.unitB + "):[" + string.Join(",", pointCroSecs_.Select(i => i.ToString())) + "];";
      s += " Area:" + string.Format("{0:0.##}", cm2.toUnit(this.A)) + cm2.unitB + ";";
      s += " zs:" + string.Format("{0:0.##}", cm.toUnit(this.zs)) + cm.unitB + "";
      return base.ToString() + s;
    }
  }
}
