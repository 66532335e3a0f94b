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
  /// <summary>
  /// Cross-section bounded by one closed polygon; properties come from the shoelace-type sums over
  /// its edges.
  /// </summary>
  [Serializable]
  public class CroSec_Polygon: CroSec_Beam, ISerializable
  {

    static readonly PolyLine2 default_outLine = new PolyLine2();

    PolyLine2 outLine_;

    /// <summary>
    /// A keyword for the GH user interface, also used for logs and error-messages.
    /// </summary>
    public const string shapeID = @"POLY";

    #region // polygon properties

    /// <summary>
    /// Height of the cross section.
    /// </summary>
    protected double height_;

    /// <summary>
    /// Width of the cross section.
    /// </summary>
    protected double width_;

    /// <summary>
    /// Angle from the local to the principal coordinate system.
    /// </summary>
    protected double phi0_pri_to_loc_;

    /// <summary>
    /// Cosine of the angle from local to principal coordinate system.
    /// </summary>
    protected double cos_phi_;

    /// <summary>
    /// Sine of the angle from local to principal coordinate system.
    /// </summary>
    protected double sin_phi_;

    #endregion

    public CroSec_Polygon () : base() { }
   
    public CroSec_Polygon (string _family, string _name, string _country, Color? _color, FemMaterial _material) 
      : base(_family, _name, _country, _color, _material) {}

    public CroSec_Polygon
    (
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material,
      PolyLine2 _outLine
    )
      : base
      (
        _family,
        _name,
        _country,
        _color,
        _material
      )
    {
      // Copies the outline so that closing and rotating it leaves the caller's polyline untouched.
      outLine_ = new PolyLine2(_outLine);
      outLine_.IsClosed = true;
      calculateProperties();
    }

    protected CroSec_Polygon(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The stored outline is already rotated into principal axes; it is turned back by the angle
      // of the stored inertia, so that calculateProperties starts from the local outline again.
      phi0_pri_to_loc_ = mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      outLine_ = ((PolyLine2)info.GetValue("Outline", typeof(PolyLine2))).rotate(-Math.Sin(phi0_pri_to_loc_), Math.Cos(phi0_pri_to_loc_));
      this.calculateProperties();
    }

    /// <summary>
    /// The polygon generating the cross section.
    /// </summary>
    public PolyLine2 Outline
    {
      get
      {
        return this.outLine_;
      }
    }

    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitPolygon(this);
    }

    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor)
    {
      return visitor.VisitPolygon(this);
    }

    // The z-coordinate of the center of mass [m]
    public override double zm
    {
      // Always zero for this shape.
      get { return 0; }
    }

    public override double exteriorPerimeter
    {
      get
      { 
        return this.outLine_.Length; 
      }
    }

    public override double getHeight()
    {
      return this.height_;
    }

    public override double maxWidth()
    {
      return this.width_;
    }

    public override string shape()
    {
      return shapeID;
    }

    public override CroSec_ThinWalled AsCroSecThinWalled()
    {
      return new CroSec_ThinWalled(null, null);
    }

    protected override IEnumerable<Point2YZ> GetHullPoints()
    {
      return Point2YZ.ConvexHull(this.outLine_.Points);
    }

    /// <summary>
    /// String representation of the crosssection definition used in the recommended stringify funcitons. 
    /// </summary>
    /// <remarks>See methods <see cref="FromString(double, FemMaterial, string, List{string})"/> and <see cref="StringUtil.Stringify(object, double, FemMaterial)"/>.</remarks>
    public override string Geometry
    {
      get
      {
        return outLine_.ToString();
      }

      set
      {
        // Replaces the outline without recalculating properties or clearing the hull cache.
        outLine_ = PolyLine2.FromString(value);
        outLine_.IsClosed = true;
      }
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override void sketch(Mesh3 mesh, List<double> values, Point3 origin, Vector3[] axis, feb.CroSecStrain strainTen, feb.CroSecStrain strainCom, int nFaces, bool tensionValid = true, bool compressionValid = true)
    {
      // zero faces means Rhino rendering.
      if (nFaces == 0) return;

      foreach (Line2YZ segment in outLine_.Segments)
      {
        // Each edge is split into nFaces steps, which gives nFaces+1 vertices per segment
        // including both ends.
        Vector2YZ dP = (segment.End - segment.Start) / nFaces;

        Point2YZ p = segment.Start;
        addMeshPoint(p.Y, p.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        for (int idxStep = 0; idxStep < nFaces; idxStep++)
        {
          p += dP;
          addMeshPoint(p.Y, p.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
        } // for idxStep
      } // foreach segment
    } // sketch

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<int> sketchGroupSizes(int nFaces)
    {
      return Enumerable.Repeat(nFaces, outLine_.SegmentCount).ToList();
    } // sketchGroupSizes

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<bool> sketchFlipFaceNormals()
    {
      return Enumerable.Repeat(false, outLine_.SegmentCount).ToList();
      
    } // sketchFlipFaceNormals

    public override bool HasCaps()
    {
      return false;
    }

    /// <summary>
    /// Retrieves the strains for this cross section.
    /// </summary>
    /// <param name="strainState"></param>
    /// <returns></returns>
    public List<double> GetVertexStrains(Vector3 strainState)
    {
      return this.outLine_.Points.Select(p => (strainState.X + strainState.Y * p.Z - strainState.Z * p.Y)).ToList();
    }

    /// <summary>
    /// Gets the min and max strain of the crosssection for output.
    /// </summary>
    /// <param name="strainState"></param>
    /// <returns></returns>
    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
    {
      Point2YZ minStrainPoint = Point2YZ.Default;
      double minStrain = double.MaxValue;

      Point2YZ maxStrainPoint = Point2YZ.Default;
      double maxStrain = double.MinValue;

      // Only vertices are checked; for a linear strain field the extremes of a polygon lie at its
      // vertices.
      foreach (Point2YZ point in this.outLine_)
      {
        double strain = strainState.X + strainState.Y * point.Z - strainState.Z * point.Y;
        
        if(strain < minStrain)
        {
          minStrain = strain;
          minStrainPoint = point;
        }

        if(strain > maxStrain)
        {
          maxStrain = strain;
          maxStrainPoint = point;
        }
      }
      return ((minStrain, minStrainPoint),(maxStrain, maxStrainPoint));
      
    }

    /// <summary>
    /// Gets the internal forces for the contained polygon.
    /// </summary>
    /// <param name="strainState">The strainstate of the cross section</param>
    /// <returns></returns>
    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
    {
      List<double> strains = this.GetVertexStrains(strainState);
      // Throws on an empty outline.
      var minStrain = strains.Min();
      var maxStrain = strains.Max();

      Vector3 Fint = new Vector3(0, 0, 0);
      Matrix3x3sym Stiff = new Matrix3x3sym();

      foreach(var domain in this.material.SigEpsRange.Domains)
      {
        //skip if domain does not apply
        if(domain.TryGetStrainRangeBoundaryPolygon(this.outLine_.Points.ToList(), minStrain, maxStrain, strains, out var polygon))
        {
          Fint += domain.InternalForces(strainState, polygon);
          Matrix3x3sym kts = domain.StiffnessMatrix(strainState, polygon);
          Stiff += kts;
        }
      }
      
      return (Fint, Stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc)
    {
      var fStiff = GetFIntStiff(strainState);
      Vector3 Fint = fStiff.fAcl;
      Matrix3x3sym Stiff = fStiff.stiff;

      var fsPart = GetFIntStiffPartEcc(strainState, N, ecc);
      Vector3 Fintpart = fsPart.fAcl;
      Matrix3x3sym Stiffpart = fsPart.stiff;

      Fint -= Fintpart;
      Stiff -= Stiffpart;
      return (Fint, Stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0, Vector2 ecc = default(Vector2))
    {
      Vector3 strainState = default(Vector3);

      Vector3 Fint = new Vector3(0, 0, 0);
      Matrix3x3sym Stiff = material.SigEpsRange.InitialDomain.StiffnessMatrix(strainState, this.outLine_);

      var fsPart = GetFIntStiffPartEcc(strainState, N, ecc);
      Vector3 Fintpart = fsPart.fAcl;
      Matrix3x3sym Stiffpart = fsPart.stiff;

      Stiff -= Stiffpart;
      Fint -= Fintpart;

      return (Fint, Stiff);
    }

    // Calculate the properties of the given crosssection
    // It is expected that the principal directions are along the y and z axis
    public override void calculateProperties()
    {
     
      double A = 0, Sy = 0, Sz = 0, Iyy = 0, Izz = 0, Ixy = 0;

      // Throws on an empty outline. The loop assumes the closed outline repeats its first point at
      // the end; otherwise the closing edge is left out.
      double x1 = outLine_[0].Y, y1 = outLine_[0].Z;
      for(int j = 1; j < outLine_.PointCount; j++)
      {
        double xp = x1, yp = y1;
        x1 = outLine_[j].Y;
        y1 = outLine_[j].Z;
        // Twice the signed area of the triangle (origin, previous, current). A clockwise order
        // makes A negative.
        double curArea = xp * y1 - x1 * yp;
        double xtilde = yp + y1, ytilde = xp + x1;
        A += curArea;
        Sy += curArea * ytilde;
        Sz += curArea * xtilde;
        Iyy += curArea * (Math.Pow(yp, 2) + Math.Pow(y1, 2) + (yp * y1));
        Izz += curArea * (Math.Pow(xp, 2) + Math.Pow(x1, 2) + (xp * x1));
        Ixy += curArea * (xtilde * ytilde - 0.5 * (xp * y1 + x1 * yp)); // yeah I know its a strange definition of xy
      }

      // Standard polygon divisors: area /2, first moments /6, second moments /12. Example: the
      // unit square gives A=1 and Iyy=1/3 about the origin.
      A /= 2;
      Sy /= 6;
      Sz /= 6;
      Iyy /= 12;
      Izz /= 12;
      Ixy /= 12;

      // A zero area makes the centroid NaN or infinite.
      double ycog = Sy / A;
      double xcog = Sz / A;

      // Inertia properties:

      mechanicalProperties_.A = A;

      centerOfGravityLoc_.Y = ycog;
      centerOfGravityLoc_.Z = xcog;

      // Parallel-axis shift to inertia about the centroid; note that xcog here is the z
      // coordinate.
      Iyy -= A * xcog * xcog;
      Izz -= A * ycog * ycog;
      Ixy -= A * ycog * xcog;

      mechanicalProperties_.Iyy = Iyy;
      mechanicalProperties_.Izz = Izz;
      mechanicalProperties_.Iyz = Ixy;

      var (lo, hi) = Point2YZ.Bounds(HullPoints);
      height_ = hi.Z - lo.Z;
      width_ = hi.Y - lo.Y;

      // To principal coordinates:

      // angle phi_pri = phi_pri_to_loc + phi_0
      //     -1                             // -1 due to rotation loc->pri
      // phi_pri_to_loc = tan(-2 Iyz / ( Iyy - Izz))   
      //     / 2                            // /2 is a consequence of the transformation equations
      phi0_pri_to_loc_ = mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      cos_phi_ = Math.Cos(phi0_pri_to_loc_);
      sin_phi_ = Math.Sin(phi0_pri_to_loc_);

      // Rotates the outline into principal axes after height and width were taken, so those keep
      // the local orientation.
      outLine_ = outLine_.rotate(sin_phi_, cos_phi_);
      // The cached hull still holds the local points, so it must be cleared before Bounds is
      // called.
      this._hullpoints = null;

      (lo, hi) = Point2YZ.Bounds(HullPoints);
      Point2YZ cog = GetCenterOfGravityLocLoc.rotate(sin_phi_, cos_phi_);

      // The "neg" moduli are negative because lo lies below the centroid.
      mechanicalProperties_.Wely_z_pos = mechanicalProperties_.I1 / (hi.Z - cog.Z);
      mechanicalProperties_.Wely_z_neg = mechanicalProperties_.I1 / (lo.Z - cog.Z);
      mechanicalProperties_.Welz_y_pos = -mechanicalProperties_.I2 / (hi.Y - cog.Y);
      mechanicalProperties_.Welz_y_neg = -mechanicalProperties_.I2 / (lo.Y - cog.Y);
      CalcWplyWplz();
    } // calculateProperties

    public override string ToString()
    {
      var convFactory = UnitsConversionFactory.Conv();
      var cm = convFactory.cm();
      var cm2 = convFactory.cm2();

      string s = "Polygon:" + outLine_.ToString() + ";";
      s += " Area:" + string.Format("{0:0.##}", cm2.toUnit(this.A)) + cm2.unitB + ";";
      s += " zs:" + string.Format("{0:0.##}", cm.toUnit(this.zs)) + cm.unitB + "";
      return base.ToString() + s;
    }

    public override void modifyHeight(double v)
    {
      // The outline is turned back into local axes, where the height is measured, and scaled about
      // the centroid, which keeps the centroid in place. A zero height divides by zero.
      outLine_ = outLine_.rotate(-sin_phi_, cos_phi_).ScaleZ(GetCenterOfGravityLocLoc, v / getHeight());
      // Cleared before recalculation so the new height is read from the scaled outline.
      this._hullpoints = null;
      calculateProperties();
      renewGuid();
    }

    public override double getThickness()
    {
      // For this section, "thickness" means the maximum width.
      return this.maxWidth();
    }

    public override void modifyThickness(double v)
    {
      // Scaled in local axes like the height. Cleared before recalculation so the new width is read
      // from the scaled outline.
      outLine_ = outLine_.rotate(-sin_phi_, cos_phi_).ScaleY(GetCenterOfGravityLocLoc, v / maxWidth());
      this._hullpoints = null;
      calculateProperties();
      renewGuid();
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Outline", outLine_);
    }


    protected override Guid defaultGuid()
    {
      return new Guid("04C0A3B5-4094-4BCE-B0B6-8A73A145BE89");
    }
  }
}
