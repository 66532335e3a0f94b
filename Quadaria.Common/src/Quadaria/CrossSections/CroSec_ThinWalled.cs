/*
 * Models a thin-walled cross-section as a list of nodes in the y-z plane plus strip segments that
 * refer to those nodes by index and carry a thickness. calculateProperties sums segment areas,
 * centroids and inertias, then rewrites the nodes into the principal axis system, so from then on
 * points_ holds principal coordinates. Force and stiffness queries add up the segments'
 * contributions at the current nodes. Serialisation stores the principal nodes and turns them back
 * on load before recomputing. modifyHeight and modifyThickness both end by calling
 * calculateProperties.
 */
using Quadaria.Algorithms;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.CrossSections
{
  [Serializable]
  public class CroSec_ThinWalled : CroSec_Beam, ISerializable
  {
    /// <summary>
    /// Node coordinates, local before calculateProperties runs and principal afterwards; segments
    /// index into this list.
    /// </summary>
    protected List<Point2YZ> points_ = new List<Point2YZ>();
    protected IEnumerable<CroSec_ThinWalledSegment> segments_ = new List<CroSec_ThinWalledSegment>();
    /// <summary>
    /// Height and width of the hull bounds, measured in the local system before the nodes are
    /// rotated.
    /// </summary>
    protected double height_;
    protected double width_;
    public const string shapeID = "THINWALLED";

    /// <summary>
    /// Builds the section directly from nodes and segments; segment node indices must be valid
    /// positions in nodes. Null arguments give empty lists.
    /// </summary>
    public CroSec_ThinWalled(
      IEnumerable<Point2YZ> nodes = null,
      IEnumerable<CroSec_ThinWalledSegment> segments = null)
    {
      points_ = (nodes?.ToList() ?? new List<Point2YZ>());
      segments_ = (segments?.ToList() ?? new List<CroSec_ThinWalledSegment>());
      calculateProperties();
    }

    public CroSec_ThinWalled(
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material)
      : base(_family, _name, _country, _color, _material)
    {
    }

    /// <summary>
    /// Lines are turned into shared nodes and line segments, with one thickness per line in list
    /// order.
    /// </summary>
    public CroSec_ThinWalled(
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material,
      List<Line2YZ> _lines,
      List<double> _thicknesses)
      : base(_family, _name, _country, _color, _material)
    {
      initNodesSegments(_lines, _thicknesses);
      calculateProperties();
    }

    public CroSec_ThinWalled(
      string _family,
      string _name,
      string _country,
      Color? _color,
      FemMaterial _material,
      IEnumerable<Line2YZ> _lines,
      double thickness)
      : base(_family, _name, _country, _color, _material)
    {
      // A one-item thickness list gives every line that thickness, because initNodesSegments falls
      // back to the last entry.
      initNodesSegments(_lines, new List<double> { thickness });
      calculateProperties();
    }

    protected CroSec_ThinWalled(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Stored nodes are already principal; they are turned back by the angle of the stored
      // inertia, so that calculateProperties starts from the local nodes again.
      rotationAngle_ = mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      points_ = ((List<Point2YZ>)info.GetValue("Nodes", typeof(List<Point2YZ>))).Select(p => p.rotate(-rotationAngle_)).ToList();
      segments_ = (List<CroSec_ThinWalledSegment>)info.GetValue(nameof(Segments), typeof(List<CroSec_ThinWalledSegment>));
      calculateProperties();
    }

    /// <summary>
    /// Returns the stored node, which is in principal coordinates once properties have been
    /// calculated.
    /// </summary>
    public Point2YZ this[int index] => points_[index];

    /// <summary>
    /// Each read builds a new list copy of the segments.
    /// </summary>
    public IReadOnlyList<CroSec_ThinWalledSegment> Segments => segments_.ToList();

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // points_ is stored as it is, in principal coordinates, and the serialisation constructor
      // relies on this.
      info.AddValue("Nodes", points_);
      info.AddValue(nameof(Segments), segments_);
    }

    public override void accept(CroSecVisitor visitor)
    {
      visitor.VisitThinWalled(this);
    }

    public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor) => visitor.VisitThinWalled(this);

    public override string Geometry
    {
      get => ToStringWithInvariantUnit();
      set
      {
        // Parsing builds a temporary section, and only its nodes and segments are taken over.
        var thinWalled = FromString(value);
        points_ = thinWalled.points_;
        segments_ = thinWalled.segments_;
      }
    }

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
      // Zero faces draws nothing; otherwise each segment draws itself using the whole node list.
      if (nFaces == 0)
        return;
      foreach (CroSec_ThinWalledSegment segment in segments_)
        segment.sketch(mesh, values, origin, axis, strainTen, strainCom, nFaces, points_, tensionValid, compressionValid);
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<int> sketchGroupSizes(int nFaces)
    {
      List<int> sizes = new List<int>();
      foreach (CroSec_ThinWalledSegment segment in segments_)
        sizes.AddRange(segment.sketchGroupSizes(nFaces));
      return sizes;
    }

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public override List<bool> sketchFlipFaceNormals()
    {
      List<bool> flip = new List<bool>();
      foreach (CroSec_ThinWalledSegment segment in segments_)
        flip.AddRange(segment.sketchFlipFaceNormals());
      return flip;
    }

    /// <summary>
    /// Collects distinct end points in first-seen order, and points equal under Point2YZ equality
    /// share one index. Example: lines A-B and B-C with thicknesses [2] give nodes A=0, B=1, C=2
    /// and segments (0,1) and (1,2), both of thickness 2, because missing thicknesses fall back to
    /// the last entry. An empty thickness list with any line makes Last() throw.
    /// </summary>
    protected void initNodesSegments(IEnumerable<Line2YZ> lines, List<double> thicknesses)
    {
      Dictionary<Point2YZ, int> nodesDict = new Dictionary<Point2YZ, int>();
      List<Point2YZ> nodePoints = new List<Point2YZ>();
      foreach (Line2YZ line in lines)
      {
        if (!nodesDict.ContainsKey(line.Start))
        {
          nodesDict.Add(line.Start, nodesDict.Count);
          nodePoints.Add(line.Start);
        }
        if (!nodesDict.ContainsKey(line.End))
        {
          nodesDict.Add(line.End, nodesDict.Count);
          nodePoints.Add(line.End);
        }
      }
      points_ = nodePoints;
      segments_ = lines.Select((i, idx) => (CroSec_ThinWalledSegment)new CroSec_ThinWalledSegment_Line(nodesDict[i.Start], nodesDict[i.End], thicknesses.Count > idx ? thicknesses[idx] : thicknesses.Last())).ToList();
    }

    public override CroSec_ThinWalled AsCroSecThinWalled() => this;

    public override CroSec Clone()
    {
      // The lists are copied but the segment objects are shared with the source, which is why
      // modifyThickness clones segments before changing them.
      CroSec_ThinWalled clone = (CroSec_ThinWalled)base.Clone();
      clone.points_ = new List<Point2YZ>(points_);
      clone.segments_ = new List<CroSec_ThinWalledSegment>(segments_);
      return clone;
    }

    public double GetWpl(Vector2YZ moment, int maxIter = 20, double accuracy = 1E-10)
    {
      // Scales the moment so its length becomes (height + width) * A, then lets the arc-length
      // solver find the state for a clone that carries the plastic-resistance material. The length
      // of the resulting moment is returned. moment must be non-zero, because its length divides
      // the factor.
      double factor = (getHeight() + maxWidth()) * A / moment.Length();
      Vector2YZ scaledMoment = factor * moment;
      CroSec_ThinWalled clone = (CroSec_ThinWalled)Clone();
      clone.setMaterial(FemMaterial_NonLin1D.FemMaterialForPlasticResistanceMoment());
      int k;
      return BeamStateCalculation.ArcLengthMaterialStrain(clone, new Vector3(0.0, scaledMoment.Y, scaledMoment.Z), maxIter, accuracy, out k).M.Length();
    }

    public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
    {
      // The strips' corners are the outermost fibres. With no strips, the sentinels MaxValue and
      // MinValue are returned together with default points.
      double minStrain = double.MaxValue;
      Point2YZ pointAtMinStrain = Point2YZ.Default;
      double maxStrain = double.MinValue;
      Point2YZ pointAtMaxStrain = Point2YZ.Default;
      // Each segment supplies its hull corners from the node list; the lowest strain goes into the
      // first tuple item and the highest into the second.
      foreach (Point2YZ hullPoint in segments_.SelectMany(s => s.GetHullPoints(points_)))
      {
        double PointStrain = GetPointStrain(strainState, hullPoint);
        if (PointStrain < minStrain)
        {
          minStrain = PointStrain;
          pointAtMinStrain = hullPoint;
        }
        if (PointStrain > maxStrain)
        {
          maxStrain = PointStrain;
          pointAtMaxStrain = hullPoint;
        }
      }
      return (
        Min: (MinStrain: minStrain, PointAtMinStrain: pointAtMinStrain),
        Max: (MaxStrain: maxStrain, PointAtMaxStrain: pointAtMaxStrain)
      );
    }

    protected override IEnumerable<Point2YZ> GetHullPoints() => Point2YZ.ConvexHull(points_);

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(
      Vector3 strainState)
    {
      Vector3 fInt = new Vector3(0.0, 0.0, 0.0);
      Matrix3x3sym stiff = new Matrix3x3sym();
      // Segment contributions are summed, each evaluated on the current nodes with
      // material.SigEpsRange.Domains.
      foreach (CroSec_ThinWalledSegment segment in segments_)
      {
        (Vector3 segFInt, Matrix3x3sym segStiff) = segment.GetFIntStiff(strainState, points_, material.SigEpsRange.Domains);
        fInt += segFInt;
        stiff += segStiff;
      }
      return (fInt, stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(
      Vector3 strainState,
      double N,
      Vector2 ecc)
    {
      // The eccentric-load part from GetFIntStiffPartEcc is subtracted from the plain section
      // response.
      var (fInt, stiff) = GetFIntStiff(strainState);
      (Vector3 fIntEcc, Matrix3x3sym stiffEcc) = GetFIntStiffPartEcc(strainState, N, ecc);
      fInt -= fIntEcc;
      stiff -= stiffEcc;
      return (fInt, stiff);
    }

    public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0.0, Vector2 ecc = default (Vector2))
    {
      Vector3 FInt = new Vector3(0.0, 0.0, 0.0);
      Vector3 FIntPartEcc = new Vector3();
      Matrix3x3sym Stiff = new Matrix3x3sym();
      Matrix3x3sym StiffPartEcc;

      foreach (CroSec_ThinWalledSegment segment in segments_)
      {
        (Vector3 segFInt, Matrix3x3sym segStiff) = segment.GetInitialStiff(material, points_);
        FInt += segFInt;
        Stiff += segStiff;
      }

      (Vector3 fIntEcc, Matrix3x3sym stiffEcc) = GetFIntStiffPartEcc(FIntPartEcc, N, ecc);
      FIntPartEcc = fIntEcc;
      StiffPartEcc = stiffEcc;
      FInt -= FIntPartEcc;
      Stiff -= StiffPartEcc;
      return (FInt, Stiff);
    }

    public override void calculateProperties()
    {
      // First pass: area-weighted centroid. Example: segment areas 2 at z=0 and 1 at z=3 give cogZ
      // = 3 / 3 = 1. With no segments _A is zero and both centroid coordinates become NaN.
      double _A = 0.0;
      double sumAZ = 0.0;
      double sumAY = 0.0;
      double maxThickness = 0.0;
      foreach (CroSec_ThinWalledSegment segment in segments_)
      {
        segment.calculateProperties(points_);
        _A += segment.A;
        sumAZ += segment.A * segment.Cog.Z;
        sumAY += segment.A * segment.Cog.Y;
        maxThickness = Math.Max(maxThickness, segment.Thickness);
      }
      double cogY = sumAY / _A;
      double cogZ = sumAZ / _A;
      mechanicalProperties_.A = _A;
      centerOfGravityLoc_ = new Point2YZ(cogY, cogZ);
      double _Iyy = 0.0;
      double _Izz = 0.0;
      double _Iyz = 0.0;
      double Ipp = 0.0;
      // Second pass: each segment's own inertia is shifted to the section centroid by the
      // parallel-axis rule; Ipp is summed without a shift.
      foreach (CroSec_ThinWalledSegment segment in segments_)
      {
        double dy = segment.Cog.Y - cogY;
        double dz = segment.Cog.Z - cogZ;
        _Iyy += segment.A * dz * dz + segment.Iyy;
        _Izz += segment.A * dy * dy + segment.Izz;
        _Iyz += segment.A * dz * dy + segment.Iyz;
        Ipp += segment.Ipp;
      }
        mechanicalProperties_.Iyy = _Iyy;
        mechanicalProperties_.Izz = _Izz;
        mechanicalProperties_.Iyz = _Iyz;
        mechanicalProperties_.Ipp = Ipp;
      // The angle is derived from the inertias just stored, so it must follow those assignments.
      rotationAngle_ = mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
      rotationCos_ = Math.Cos(rotationAngle_);
      rotationSin_ = Math.Sin(rotationAngle_);
      (Point2YZ minBounds, Point2YZ maxBounds) = Point2YZ.Bounds(HullPoints);
      height_ = maxBounds.Z - minBounds.Z;
      width_ = maxBounds.Y - minBounds.Y;
      // From here the nodes are in principal coordinates; calling calculateProperties again starts
      // from these, not from the original local nodes.
      points_ = points_.Select(p => locToPri(p)).ToList();
      // _hullpoints is cleared after the rotation so that the following Bounds call works from the
      // rotated nodes.
      _hullpoints = null;
      (Point2YZ minPri, Point2YZ maxPri) = Point2YZ.Bounds(HullPoints);
      Point2YZ point2YzPri = locToPri(GetCenterOfGravityLocLoc);
      // Section moduli divide by the signed distance of the extreme fibre from the centroid, so
      // the negative side gets a negative value. Example: I1 = 100 with the top fibre 5 above the
      // centroid gives 20, and a bottom fibre 5 below gives -20. The y moduli use -I2 in the same
      // way.
      mechanicalProperties_.Wely_z_pos = I1 / (maxPri.Z - point2YzPri.Z);
      mechanicalProperties_.Wely_z_neg = I1 / (minPri.Z - point2YzPri.Z);
      mechanicalProperties_.Welz_y_pos = (-I2 / (maxPri.Y - point2YzPri.Y));
      mechanicalProperties_.Welz_y_neg = (-I2 / (minPri.Y - point2YzPri.Y));
      // Torsion modulus from the summed Ipp and the thickest segment; for example Ipp = 4 and
      // thickness 0.01 give 800.
      mechanicalProperties_.Wt = (2.0 * Ipp / maxThickness);
      CalcWplyWplz();
    }

    public override double getHeight() => height_;

    public override double maxWidth() => width_;

    public override string shape() => shapeID;

    public override void modifyHeight(double v)
    {
      // Stretches z distances from the centroid by v / current height and leaves y unchanged.
      // Example: height 0.2 and v = 0.3 give f = 1.5, so a node 0.1 above the centroid moves to
      // 0.15.
      double f = v / getHeight();
      points_ = points_.Select(i => new Point2YZ(i.Y, GetCenterOfGravityLocLoc.Z + (i.Z - GetCenterOfGravityLocLoc.Z) * f)).ToList();
      calculateProperties();
      renewGuid();
    }

    /// <summary>
    /// Plain mean of the segment thicknesses, not weighted by area; with no segments Average
    /// throws.
    /// </summary>
    public override double getThickness() => segments_.Select(i => i.Thickness).Average();

    public override void modifyThickness(double value)
    {
      // Segments are cloned first because Clone shares segment objects between sections; without
      // this step the new thickness would also change those clones.
      segments_ = segments_.Select(i => i.Clone()).ToList();
      foreach (CroSec_ThinWalledSegment segment in segments_)
        segment.Thickness = value;
      calculateProperties();
      renewGuid();
    }

    protected override Guid defaultGuid() => new Guid("2E4A1270-94B6-471D-85AF-0FBB62CEBDE4");

    public static CroSec_ThinWalled FromString(string input)
    {
      // Input must split into exactly two bracket groups: nodes as {…} items, then segments
      // separated by commas outside brackets, each parsed as a line segment.
      List<string> list = StringUtil.SplitNestedBrackets('[', ']', input.Trim()).ToList();
      if (list.Count != 2)
        throw new Exception("CroSec_ThinWalled.FromString: input string must be of format [node0, node1,...],[segment0, segment1,...]");
      List<Point2YZ> nodes = StringUtil.SplitNestedBrackets('{', '}', list[0]).Select(Point2YZ.FromString).ToList();
      List<CroSec_ThinWalledSegment> segments = StringUtil.SplitBySeparatorOutsideOfBrackets('[', ']', ',', list[1]).Select(CroSec_ThinWalledSegment_Line.FromString).ToList();
      // Only nodes and segments are restored; the constructor used takes no family, name or
      // country, and it recomputes properties.
      return new CroSec_ThinWalled(nodes, segments);
    }

    public string ToStringWithInvariantUnit()
    {
      _ = UnitsConversionFactory.Conv().InOutConversion.m;
      string stringWithInvariantUnit = "[" + string.Join(",", points_.Select(i => i.ToStringWithInvariantUnit())) + "],";
      stringWithInvariantUnit = stringWithInvariantUnit + " Segments:[" + string.Join(",", segments_.Select(i => i.ToStringWithInvariantUnit())) + "],";
      return base.ToString() + stringWithInvariantUnit;
    }

    public override string ToString()
    {
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion cm = unitsConversionFactory.cm();
      UnitConversion cm2 = unitsConversionFactory.cm2();
      string str = "Nodes:[" + string.Join(",", points_.Select(i => i.ToString())) + "],";
      str = str + " Segments:[" + string.Join(",", segments_.Select(i => i.ToString())) + "];";
      // Area and centroid z are shown in cm-based units, rounded to two decimals.
      str = str + " Area:" + string.Format("{0:0.##}", cm2.toUnit(A)) + cm2.unitB + ";";
      str = str + " zs:" + string.Format("{0:0.##}", cm.toUnit(zs)) + cm.unitB;
      return base.ToString() + str;
    }
  }
}
