using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

using Model = Quadaria.Models.Model;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Elements
{
  /// <summary>
  /// Abstract class for all straight line based elements like trusses, beams and springs.
  /// </summary>
  [Serializable]
  [DataContract]
  public abstract class ModelElementStraightLine : ModelElement, ISerializable
  {
    /// <summary>
    /// Local alpha angle [rad] resolved against the given y- or z-orientation vector.
    /// </summary>
    [DataMember]
    private double _res_alpha;

    protected ModelElementStraightLine() : base() { }

    protected ModelElementStraightLine(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      _res_alpha = info.GetDouble("ResAlpha");
    }

    /// <summary>
    /// Resolves alpha for the given orientation vectors; if a given x-orientation points against
    /// the direction from the first to the second node, the two nodes are swapped so that the
    /// element's x-axis agrees with it.
    /// </summary>
    protected ModelElementStraightLine(int ind, BuilderElementStraightLine builder_element,
      IReadOnlyList<int> node_inds, List<Node> nodes)
      : base(ind, builder_element, node_inds)
    {
      if (nodes == null || node_inds == null || node_inds.Count < 2)
      {
        _res_alpha = builder_element.Ori.Alpha;
        return;
      }

      if (x_ori_given && (nodes[node_inds[1]].pos - nodes[node_inds[0]].pos) * x_ori.Value < 0)
      {
        node_inds_ = new List<int> { node_inds[1], node_inds[0] };
        fe_node_ind_ = new List<int>(node_inds_);
      }

      var pos = new BuilderElementPositionByPoints(
        new List<Point3> { nodes[node_inds_[0]].pos, nodes[node_inds_[1]].pos });
      _res_alpha = builder_element.Ori is BuilderElementStraightLineOrientation ori
        ? ori.ResAlpha(pos, 0, new MessageLogger())
        : builder_element.Ori.Alpha;
    }

    /// <summary>
    /// Builds the model element of a builder beam: a spring for a spring cross section, else a
    /// beam if it is bending stiff, else a truss.
    /// </summary>
    public static ModelElement build(int ind, BuilderBeam builder_beam, List<Node> nodes)
    {
      var node_inds = builder_beam.Pos.Indexes();
      if (builder_beam.crosec is CroSec_Spring)
        return new ModelSpring(ind, builder_beam, node_inds, nodes);
      return builder_beam.bending_stiff
        ? new ModelBeam(ind, builder_beam, node_inds, nodes)
        : new ModelTruss(ind, builder_beam, node_inds, nodes);
    }

    #region properties

    public double res_alpha
    {
      get => _res_alpha;
      set => _res_alpha = value;
    }

    /// <summary>
    /// Buckling length in the given direction as set on the builder element (0 if unset).
    /// </summary>
    public double buckling_length(BuilderElementStraightLine.BucklingDir dir)
    {
      return ((BuilderElementStraightLine)builder_element).BucklingLength(dir);
    }

    #endregion properties

    public abstract double elementLength(Model model);

    public abstract double elementLength(feb.Element elem);

    public abstract feb.Element finite_element(feb.Model fe_model, List<feb.Node> nodes,
      int numberOfLoadCases, int id_num);

    /// <summary>
    /// The local x-direction: the prescribed orientation vector if given, else the direction from
    /// node1 to node2; coincident nodes give the global x-axis.
    /// </summary>
    public Vector3 x_direction(feb.Node node1, feb.Node node2)
    {
      if (x_ori_given) return x_ori.Value;
      if (node2.x() == node1.x() && node2.y() == node1.y() && node2.z() == node1.z())
        return new Vector3(1, 0, 0);
      return new Vector3(node2.x() - node1.x(), node2.y() - node1.y(), node2.z() - node1.z());
    }

    /// <summary>
    /// The local coordinate system of the element's axis rotated by the resolved alpha.
    /// </summary>
    public Vector3[] localCoSys(IReadOnlyList<Node> nodes)
    {
      return BuilderElementStraightLineOrientation.localCoordinateSystem(
        nodes[node_inds[1]].pos - nodes[node_inds[0]].pos, _res_alpha);
    }

    /// <summary>
    /// The global eccentricity plus the local ones of element and cross section, the latter
    /// mapped through the local axes.
    /// </summary>
    public override Vector3 totalEccentricity(Model model)
    {
      if (!hasEccent) return new Vector3();
      Vector3 ee = ecce_loc;
      Vector3[] lcs = localCoSys(model.nodes);
      Vector3 ecceGlo = ecce_glo;
      for (int dimInd = 0; dimInd < 3; dimInd++)
        ecceGlo += ee[dimInd] * lcs[dimInd];
      return ecceGlo;
    }

    /// <summary>
    /// Inactive elements stay in the finite element model: they are switched off there, or
    /// soft-killed if asked for, so element numbering stays the same.
    /// </summary>
    public override void set_is_active(Model model, bool flg, bool softkill = false)
    {
      IsActive = flg;
      feb.Element fe_elem = model.febmodel.element(fe_id);
      if (softkill)
        fe_elem.softkill(!flg);
      else
        fe_elem.activate(flg);
    }

    public override Point3 cog(Model model)
    {
      return 0.5 * (model.nodes[node_inds[0]].pos + model.nodes[node_inds[1]].pos) + totalEccentricity(model);
    }

    /// <summary>
    /// Straight line elements are snapped by their builder elements already.
    /// </summary>
    public override bool snapElement(List<Node> nodes, double limit_dist)
    {
      return false;
    }

    /// <summary>
    /// Widens the range by the axial strains at the hull points of the cross section in the
    /// element's sections for the given load-case.
    /// </summary>
    public override void minmaxEpsX(ref double minEpsX, ref double maxEpsX, Model model, LoadCase lcSuperImp)
    {
      if (!IsActive || !is_visible || fe_id < 0 || !(crosec is CroSec_Beam beamCroSec)) return;

      feb.Element elem = model.febmodel.element(fe_id);
      int nCS = Math.Max(model.dp.beam.elementSectNumber, 2);
      feb.VectStrain strains = elem.strainsOnAxis(model.febmodel, nCS, model.lcActivation.FebLoadCaseInd(lcSuperImp));
      foreach (feb.CroSecStrain strain in strains)
        foreach (var p in beamCroSec.HullPoints)
        {
          double eps = strain.strainAt(p.Y, p.Z);
          minEpsX = Math.Min(minEpsX, eps);
          maxEpsX = Math.Max(maxEpsX, eps);
        }
    }

    /// <summary>
    /// Equidistant points on the element's axis, both ends included, so that two successive
    /// points are at most maxDist apart; dl returns their distance. Elements shorter than minDist
    /// give no points.
    /// </summary>
    public virtual List<Point3> pointsOnAxis(List<Node> nodes, double maxDist, double minDist, double limitDist, out double dl)
    {
      var points = new List<Point3>();
      Point3 p1 = nodes[node_inds[0]].pos;
      Point3 p2 = nodes[node_inds[1]].pos;
      double length = p1.DistanceTo(p2);
      dl = 0;
      if (length < minDist || length == 0) return points;

      int nDiv = Math.Max((int)Math.Ceiling(length / maxDist), 1);
      dl = length / nDiv;
      Vector3 dV = (p2 - p1) / nDiv;
      for (int i = 0; i <= nDiv; i++)
        points.Add(p1 + i * dV);
      return points;
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("ResAlpha", _res_alpha);
    }
  }
}
