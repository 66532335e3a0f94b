/*
 * Base for one wall strip of a thin-walled section. It holds two indices into the owner's node
 * list and a thickness, and caches area, centroid and inertia values that calculateProperties
 * fills from the nodes passed in. The owning section sums these cached values along with the
 * force, stiffness and hull results of all its segments, passing its own node list each time, so
 * the indices must stay valid for that list. Only the indices and the thickness carry DataMember;
 * the cached values are rebuilt by calculateProperties.
 */
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.CrossSections
{
  [Serializable]
  public abstract class CroSec_ThinWalledSegment
  {
    /// <summary>
    /// Start and end positions in the node list supplied by the owner, in that order.
    /// </summary>
    [DataMember]
    protected int[] NodeInds;
    [DataMember]
    protected double thickness_;
    protected double A_;
    protected Point2YZ cog_;
    protected double Iyy_;
    protected double Izz_;
    protected double Iyz_;
    protected double Ipp_;

    protected CroSec_ThinWalledSegment(int node0, int node1, double thickness)
    {
      NodeInds = new int[2] { node0, node1 };
      thickness_ = thickness;
    }

    protected CroSec_ThinWalledSegment()
    {
    }

    public virtual int NodeIdxAtStart => NodeInds[0];

    public virtual int NodeIdxAtEnd => NodeInds[1];

    /// <summary>
    /// Setting the thickness leaves the cached properties unchanged; the owner calls
    /// calculateProperties afterwards.
    /// </summary>
    public virtual double Thickness
    {
      get => thickness_;
      set => thickness_ = value;
    }

    public double A => A_;

    public Point2YZ Cog => cog_;

    public double Iyy => Iyy_;

    public double Izz => Izz_;

    public double Iyz => Iyz_;

    public double Ipp => Ipp_;

    public abstract CroSec_ThinWalledSegment Clone();

    public virtual CroSec_ThinWalledSegment Position(
      Point2YZ _translation,
      bool _includeEccent)
    {
      return null;
    }

    public abstract (Vector3 FInt, Matrix3x3sym Stiff) GetFIntStiff(
      Vector3 strainState,
      IReadOnlyList<Point2YZ> nodes,
      IEnumerable<SigEpsMatDomain> domains);

    /// <summary>
    /// Applies the plane strain law, strain = X + Y*z - Z*y, to each point. Example: state (0.001,
    /// 0.002, 0) at z = 0.5 gives 0.002.
    /// </summary>
    public List<double> GetStrains(Vector3 strainState, List<Point2YZ> points)
    {
      List<double> strains = new List<double>();
      foreach (Point2YZ point in points)
        strains.Add(strainState.X + strainState.Y * point.Z - strainState.Z * point.Y);
      return strains;
    }

    public abstract (Vector3 FInt, Matrix3x3sym Stiff) GetInitialStiff(
      FemMaterial material,
      IReadOnlyList<Point2YZ> nodes);

    public abstract List<Point2YZ> GetHullPoints(List<Point2YZ> nodes);

    public abstract void calculateProperties(IReadOnlyList<Point2YZ> nodes);

    public abstract string ToStringWithInvariantUnit();

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public abstract void sketch(
      Mesh3 mesh,
      List<double> values,
      Point3 origin,
      Vector3[] axis,
      feb.CroSecStrain strainTen,
      feb.CroSecStrain strainCom,
      int nFaces,
      IReadOnlyList<Point2YZ> points,
      bool tensionValid = true,
      bool compressionValid = true);
    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public abstract List<int> sketchGroupSizes(int nFaces);

    [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
    public abstract List<bool> sketchFlipFaceNormals();

    /// <summary>
    /// Dispatches on a case-insensitive LINE prefix after trimming; any other input throws.
    /// </summary>
    public static CroSec_ThinWalledSegment FromString(string input)
    {
      if (input.Trim().ToUpper().StartsWith("LINE"))
        return CroSec_ThinWalledSegment_Line.FromString(input);
      throw new Exception("CroSec_ThinWalledSegment.FromString: input string must be of format Line[nodeIdx0, nodeIdx1]");
    }
  }
}
