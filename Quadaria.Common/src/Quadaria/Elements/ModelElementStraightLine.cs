using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Model = Quadaria.Models.Model;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Elements
{
  /// <summary>
  /// Abstract class for all straight line based elements (beams, trusses, springs) between two nodes.
  /// </summary>
  [Serializable, DataContract]
  public abstract class ModelElementStraightLine : ModelElement
  {
    /// <summary>
    /// Rotation of the cross section about the element axis (radians), resolved from the builder's
    /// alpha and orientation vectors.
    /// </summary>
    [DataMember]
    private double _res_alpha;

    /// <summary>
    /// The maximum number of cross sections to divide an element.
    /// </summary>
    private static int _maximum_nCroSec = 500;

    public static int maximum_nCroSec { set { _maximum_nCroSec = value; } }

    public abstract double elementLength(Model model);

    public abstract double elementLength(feb.Element elem);

    /// <summary>
    /// Hands the element loads to the finite element; positions along it scale with its length.
    /// </summary>
    public override void AddFebLoads(feb.Model model, LoadCaseActivation lcActivation)
    {
      feb.Element febElement = model.element(fe_id);
      foreach (Loads.ElementLoad load in Elem_loads)
        load.AddToFebElement(febElement, elementLength(febElement), lcActivation);
    }

    public abstract feb.Element finite_element(feb.Model fe_model, List<feb.Node> nodes, int numberOfLoadCases, int id_num);

    protected ModelElementStraightLine() : base() { }

    protected ModelElementStraightLine(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      _res_alpha = info.GetDouble("ResAlpha");
    }

    /// <summary>
    /// With nodes given, the alpha is resolved against the builder's orientation; an x orientation
    /// against the node order swaps the two node indices so that the element's x axis follows it.
    /// </summary>
    protected ModelElementStraightLine(int ind, BuilderBeam builder_beam, IReadOnlyList<int> node_inds, List<Node> nodes)
      : base(ind, builder_beam, node_inds)
    {
      _res_alpha = builder_beam.Ori.Alpha;
      if (nodes != null && node_inds != null && node_inds.Count == 2)
        set_res_alpha(nodes);
    }

    /// <summary>
    /// A spring section gives a spring, a bending-stiff builder a beam and any other a truss.
    /// </summary>
    public static ModelElementStraightLine build(int ind, BuilderBeam builder_beam, List<Node> nodes)
    {
      var node_inds = builder_beam.Pos.Indexes();
      if (builder_beam.crosec is CroSec_Spring)
        return new ModelSpring(ind, builder_beam, node_inds, nodes);
      if (builder_beam.bending_stiff)
        return new ModelBeam(ind, builder_beam, node_inds, nodes);
      return new ModelTruss(ind, builder_beam, node_inds, nodes);
    }

    private void set_res_alpha(List<Node> nodes)
    {
      var points = new List<Point3> { nodes[node_inds[0]].pos, nodes[node_inds[1]].pos };
      Vector3[] oriented = builder_element.Ori.CooSys(new BuilderElementPositionByPoints(points));
      // The orientation's x axis runs against the node order: the element is reversed.
      if (Vector3.DotProduct(oriented[0], points[1] - points[0]) < 0)
      {
        node_inds_ = new List<int> { node_inds[1], node_inds[0] };
        fe_node_ind_ = new List<int>(node_inds_);
        points.Reverse();
      }
      // The resolved alpha turns the alpha = 0 frame of the element axis into the oriented frame.
      Vector3[] reference = localCoSys(points, 0.0);
      _res_alpha = Math.Atan2(oriented[1] * reference[2], oriented[1] * reference[1]);
    }

    public double res_alpha
    {
      get { return _res_alpha; }
      set { _res_alpha = value; }
    }

    public double buckling_length(BuilderElementStraightLine.BucklingDir dir)
    {
      return ((BuilderElementStraightLine)builder_element).BucklingLength(dir);
    }

    public override bool IsActive
    {
      get
      {
        // An element whose two node indices are equal is reported inactive.
        bool isActive = base.IsActive;
        if (node_inds != null && node_inds.Count > 1)
          isActive = isActive && node_inds[0] != node_inds[1];
        return isActive;
      }
      set { base.IsActive = value; }
    }

    /// <summary>
    /// Switches the element; its finite element stays in the model (ids and indices keep) and is
    /// soft-killed while the element is inactive.
    /// </summary>
    public override void set_is_active(Model model, bool flg, bool softkill = false)
    {
      IsActive = flg;
      model.febmodel.element(fe_id).softkill(!flg);
    }

    /// <summary>
    /// The local x direction: the prescribed orientation vector or the direction from node1 to
    /// node2; coincident nodes give the global x axis.
    /// </summary>
    public Vector3 x_direction(feb.Node node1, feb.Node node2)
    {
      return x_direction(new Point3(node1.x(), node1.y(), node1.z()), new Point3(node2.x(), node2.y(), node2.z()));
    }

    public Vector3 x_direction(Point3 node1, Point3 node2)
    {
      if (x_ori_given) return x_ori.Value;
      if (node2 == node1) return new Vector3(1, 0, 0);
      return node2 - node1;
    }

    /// <summary>
    /// The unit vector of the local x axis along which the cross section is extruded.
    /// </summary>
    public Vector3 x_unit_vector(Model model)
    {
      return x_direction(model.nodes[node_inds[0]].pos, model.nodes[node_inds[1]].pos).Unitized;
    }

    /// <summary>
    /// The global eccentricity plus the element's and the cross section's local eccentricities
    /// mapped through the local axes rotated by res_alpha.
    /// </summary>
    public override Vector3 totalEccentricity(Model model)
    {
      if (!hasEccent) return new Vector3();
      Vector3 local = ecce_loc;
      if (crosec != null && crosec.hasEccent) local += crosec.ecce_loc;
      Vector3[] axes = localCoSys(model.nodes, res_alpha);
      Vector3 global = new Vector3(ecce_glo);
      for (int i = 0; i < 3; i++)
        global += local[i] * axes[i];
      return global;
    }

    public bool is_vertical(List<Node> nodes)
    {
      Vector3 vec = nodes[node_inds[1]].pos - nodes[node_inds[0]].pos;
      // Coincident nodes give NaN and count as not vertical.
      return Math.Abs(vec.Z / vec.Length) >= 1.0 / Utils.verticality_tol;
    }

    protected Vector3[] localCoSys(List<Node> nodes, double alpha)
    {
      return localCoSys(new List<Point3> { nodes[node_inds[0]].pos, nodes[node_inds[1]].pos }, alpha);
    }

    public Vector3[] localCoSys(List<Node> nodes)
    {
      return localCoSys(nodes, _res_alpha);
    }

    public Vector3[] localCoSys(List<Point3> pos, double alpha)
    {
      return BuilderElementStraightLineOrientation.localCoordinateSystem(pos[1] - pos[0], alpha);
    }

    public Vector3[] localCoSys(List<Point3> pos)
    {
      return localCoSys(pos, _res_alpha);
    }

    /// <summary>
    /// Point on the axis at a normalized parameter (0 to 1) or at a length from the first node.
    /// </summary>
    public Point3 pointOnAxis(List<Node> nodes, double position, bool isCurveReparametrized)
    {
      Point3 p1 = nodes[node_inds[0]].pos;
      Point3 p2 = nodes[node_inds[1]].pos;
      double length = p1.DistanceTo(p2);
      double t = isCurveReparametrized ? position : length == 0.0 ? 0.0 : position / length;
      return p1 + t * (p2 - p1);
    }

    /// <summary>
    /// The signed normal force of largest magnitude, and the largest resultant shear (y, z) and
    /// bending moment (y, z), over cross sections at most maxSectLength apart and at least
    /// elementSectNumber intervals along the element; zero for an inactive element.
    /// </summary>
    public override void resultantCroSecForces(Model model, IStateElement1DSelector stateSelector, double maxSectLength,
      int elementSectNumber, out double N, out double V, out double M)
    {
      N = V = M = 0.0;
      if (!IsActive || fe_id < 0) return;
      int n = Math.Max(Math.Max(elementSectNumber, 1),
        maxSectLength > 0 ? (int)Math.Ceiling(elementLength(model) / maxSectLength) : 1);
      for (int i = 0; i <= n; i++)
      {
        IStateElement1D state = stateSelector.GetState((double)i / n, this, model, true, out _, out _);
        Func<Element1DOption, double> result = option => state.GetResult(option, out _).First();
        double Ni = result(Element1DOption.Nx);
        N = Math.Abs(N) >= Math.Abs(Ni) ? N : Ni;
        V = Math.Max(V, Math.Sqrt(Math.Pow(result(Element1DOption.Vy), 2) + Math.Pow(result(Element1DOption.Vz), 2)));
        M = Math.Max(M, Math.Sqrt(Math.Pow(result(Element1DOption.My), 2) + Math.Pow(result(Element1DOption.Mz), 2)));
      }
    }

    public IStateElement1D GetState1D(double position, Model model, IStateElement1DSelector selector,
      bool isCurveReparametrized, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      return selector.GetState(position, this, model, isCurveReparametrized, out leadingLoadCase, out leadingLoadCaseInd);
    }

    /// <summary>
    /// Number of cross sections for output along the finite element: the two ends plus about one a
    /// maximum section length, at least elementSectNumber and at most maximum_nCroSec.
    /// </summary>
    public int nCroSec(Model model, feb.Element elem)
    {
      int nCS = 2;
      if (model.dp.basic.maxSectLength > 0)
        nCS = (int)(elementLength(elem) / model.dp.basic.maxSectLength + 1) + 1;
      return Math.Min(Math.Max(nCS, model.dp.beam.elementSectNumber), _maximum_nCroSec);
    }

    /// <summary>
    /// As above from the node distance, without the upper cap.
    /// </summary>
    public int nCroSec(Model model)
    {
      int nCS = 2;
      if (model.dp.basic.maxSectLength > 0)
        nCS = (int)(elementLength(model) / model.dp.basic.maxSectLength + 1) + 1;
      return Math.Max(nCS, model.dp.beam.elementSectNumber);
    }

    public override void minmaxEpsX(ref double minEpsX, ref double maxEpsX, Model model, LoadCase lcSuperImp)
    {
      if (!is_visible || !IsActive || crosec == null) return;
      feb.Element elem = model.febmodel.element(fe_id);
      int lc = model.lcActivation.FebLoadCaseInd(lcSuperImp);
      foreach (feb.CroSecStrain strain in elem.strainsOnAxis(model.febmodel, nCroSec(model, elem), lc))
      {
        var (min, max) = crosec.GetMinMaxStrain(new Vector3(strain.eps_x(), strain.kapa_y(), strain.kapa_z()));
        minEpsX = Math.Min(minEpsX, min.strain);
        maxEpsX = Math.Max(maxEpsX, max.strain);
      }
    }

    public override Point3 cog(Model model)
    {
      return 0.5 * (model.nodes[node_inds[0]].pos + model.nodes[node_inds[1]].pos) + totalEccentricity(model);
    }

    /// <summary>
    /// Snaps nothing: the node indices of a straight line element are fixed when it is built.
    /// </summary>
    public override bool snapElement(List<Node> nodes, double limit_dist)
    {
      return false;
    }

    /// <summary>
    /// Equidistant interior points of the axis, spaced at most <paramref name="maxDist"/> apart
    /// (<paramref name="dl"/> is the spacing). An element not longer than
    /// <paramref name="minDist"/>, or a spacing not above <paramref name="limitDist"/>, gives none.
    /// </summary>
    public virtual List<Point3> pointsOnAxis(List<Node> nodes, double maxDist, double minDist, double limitDist, out double dl)
    {
      var points = new List<Point3>();
      dl = 0;
      Point3 p1 = nodes[node_inds[0]].pos;
      Point3 p2 = nodes[node_inds[1]].pos;
      double length = p1.DistanceTo(p2);
      if (length <= minDist || maxDist <= 0) return points;
      int divisions = (int)(length / maxDist) + 2;
      dl = length / divisions;
      if (dl <= limitDist) return points;
      Vector3 step = dl / length * (p2 - p1);
      for (int i = 1; i < divisions; i++)
        points.Add(p1 + i * step);
      return points;
    }

    public List<Point3> pointsOnAxis(List<Node> nodes, double maxDist, double minDist)
    {
      return pointsOnAxis(nodes, maxDist, minDist, 0.0, out _);
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("ResAlpha", _res_alpha);
    }
  }
}
