using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;
using feb;

using Model = Quadaria.Models.Model;
using Node = Quadaria.Nodes.Node;
using LoadCase = Quadaria.Loads.Combination.LoadCase;

namespace Quadaria.Elements
{
  /// <summary>
  /// A polygonal membrane element in a quadaria shell model: a mesh of quadaria's internal FEM
  /// element TriMembrane3D, one per mesh face, whose vertex i is the model node node_inds[i].
  /// It carries in-plane forces only; <see cref="ModelShell"/> adds bending stiffness.
  /// </summary>
  [Serializable, DataContract]
  public class ModelMembrane : ModelElement, ISerializable
  {
    /// <summary>
    /// Index of the first finite element this mesh adds to the fe model; its triangles take one
    /// contiguous range of indices.
    /// </summary>
    [DataMember]
    protected int fe_ind_begin_;

    #region Constructors
    public ModelMembrane(int _ind, BuilderShell _gh_shell, CroSec _crosec,
      IReadOnlyList<int> _node_inds, List<Node> _vertices) :
      base(_ind, _gh_shell, _node_inds)
    {
      crosec = _crosec is CroSec_Beam beamCroSec ? new CroSec_Shell(beamCroSec) : _crosec;
      if (!(crosec is CroSec_Shell))
        throw new Exception("can not construct Membrane: type of cross section (" +
          _crosec?.GetType() + ") is neither valid for Shell- nor Beam-elements.");
    }

    protected ModelMembrane(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
      fe_ind_begin_ = info.GetInt32("FeIndBegin");
    }
    #endregion

    #region properties
    /// <summary>
    /// The mesh of the element; its vertex i lies at model node node_inds[i].
    /// </summary>
    public IMesh mesh => ((BuilderShell)builder_element).mesh;

    public override int fe_ind_begin => fe_ind_begin_;

    public override int fe_ind_end => fe_ind_begin_ + mesh.Faces.Count;
    #endregion

    public override ModelElement Clone()
    {
      ModelElement newClone = (ModelElement)MemberwiseClone();
      newClone.cloneBuilderElement();
      return newClone;
    }

    public override void Accept(ModelElementVisitor visitor)
    {
      visitor.VisitMembrane(this);
    }

    public override void Accept<T>(IModelElementVisitor<T> v, T arg)
    {
      v.VisitMembrane(this, arg);
    }

    public override R Accept<R, T>(IModelElementVisitor<R, T> v, T arg)
    {
      return v.VisitMembrane(this, arg);
    }

    #region Quadaria Finite Element Implementation
    /// <summary>
    /// Adds one TriMembrane3D per mesh face, all collected in one shell mesh whose id is kept in
    /// fe_id; the x-orientation of a face is the given one, else global X.
    /// </summary>
    public override void addTo(feb.Model fe_model, LoadCaseActivation lcActivation, int id_num)
    {
      var fe_mesh = new ShellMesh() { swigCMemOwn = false };
      fe_ind_begin_ = fe_model.numberOfElements();
      var vx_orientations = x_ori_given
        ? x_ori_list.Select(x => new Vec3d(x.X, x.Y, x.Z)).ToList()
        : new List<Vec3d> { new Vec3d(1, 0, 0) };
      Utils.blowUp(vx_orientations, mesh.Faces.Count);
      var i = 0;
      foreach (Face3 face in mesh.Faces)
      {
        var element = new TriMembrane3D(fe_model, fe_model.node(node_inds[face.A]), fe_model.node(node_inds[face.B]),
          fe_model.node(node_inds[face.C]), crosec.fe_ind(i), vx_orientations[i]);
        element.id_num(id_num);
        element.swigCMemOwn = false;
        if (!IsActive)
          element.softkill(true);
        fe_mesh.add(element);
        fe_model.add(element);
        ++i;
      }
      fe_mesh.finalizeConstruction();
      _fe_id = fe_model.add(fe_mesh);
    }

    /// <summary>
    /// Switches every triangle of the mesh on or off (or soft-kills it) in the fe model.
    /// </summary>
    public override void set_is_active(Model model, bool flg, bool softkill = false)
    {
      IsActive = flg;
      for (int ind = fe_ind_begin; ind < fe_ind_end; ind++)
      {
        feb.Element fe_elem = model.febmodel.element(ind);
        if (softkill)
          fe_elem.softkill(!flg);
        else
          fe_elem.activate(flg);
      }
    }

    /// <summary>
    /// Membrane nodes are never snapped, so this always reports that nothing changed.
    /// </summary>
    public override bool snapElement(List<Node> nodes, double limit_dist)
    {
      return false;
    }
    #endregion

    #region geometry and weight
    /// <summary>
    /// Shells carry no element eccentricity of their own; only the global one applies.
    /// </summary>
    public override Vector3 totalEccentricity(Model model)
    {
      return hasEccent ? ecce_glo : new Vector3();
    }

    public override double SurfaceArea(IReadOnlyList<Node> nodes)
    {
      double area = 0;
      for (int i = 0; i < mesh.Faces.Count; i++)
        area += FaceArea(nodes, i);
      return area;
    }

    public override double Volume(IReadOnlyList<Node> nodes)
    {
      double volume = 0;
      for (int i = 0; i < mesh.Faces.Count; i++)
        volume += FaceArea(nodes, i) * crosec.getHeight(i);
      return volume;
    }

    public override double weight(IReadOnlyList<Node> nodes)
    {
      weightAndCOG(nodes, out _, out double w);
      return w;
    }

    public override Point3 cog(Model model)
    {
      weightAndCOG(model, out Point3 c, out _);
      return c;
    }

    public override void weightAndCOG(Model model, out Point3 cog, out double weight)
    {
      weightAndCOG(model.nodes, out cog, out weight);
      cog += totalEccentricity(model);
    }

    /// <summary>
    /// Weight is the sum of face area times face thickness times unit weight; the centre of
    /// gravity is the mean of the face centres weighted by their weights (by area if weightless).
    /// </summary>
    private void weightAndCOG(IReadOnlyList<Node> nodes, out Point3 cog, out double weight)
    {
      weight = 0;
      double area = 0;
      var sumW = new Vector3();
      var sumA = new Vector3();
      for (int i = 0; i < mesh.Faces.Count; i++)
      {
        Face3 face = mesh.Faces[i];
        double a = FaceArea(nodes, i);
        double w = a * crosec.getHeight(i) * crosec.material.gamma();
        var center = (new Vector3(nodes[node_inds[face.A]].pos) + new Vector3(nodes[node_inds[face.B]].pos)
          + new Vector3(nodes[node_inds[face.C]].pos)) / 3.0;
        weight += w;
        area += a;
        sumW += w * center;
        sumA += a * center;
      }
      Vector3 c = weight > 0 ? sumW / weight : area > 0 ? sumA / area : new Vector3();
      cog = new Point3(c.X, c.Y, c.Z);
    }

    private double FaceArea(IReadOnlyList<Node> nodes, int faceInd)
    {
      Face3 face = mesh.Faces[faceInd];
      Point3 a = nodes[node_inds[face.A]].pos;
      return 0.5 * Vector3.CrossProduct(nodes[node_inds[face.B]].pos - a, nodes[node_inds[face.C]].pos - a).Length;
    }
    #endregion

    #region results
    /// <summary>
    /// Membranes have no beam sections, so they leave the strain range unchanged.
    /// </summary>
    public override void minmaxEpsX(ref double minEpsX, ref double maxEpsX, Model model, LoadCase lcSuperImp)
    {
    }

    /// <summary>
    /// Computes the local coordinate system of a triangle from its displaced node positions; the
    /// origin is the centroid of the three displaced corners.
    /// </summary>
    public static void dispLocalCoordinateSystem(TriMembrane3D tri, out CooSys coosys, out Point3 origin, Model model)
    {
      var pt = new List<Vec3d>(3);
      var sum = new Vector3();
      for (int node_id = 0; node_id < 3; ++node_id)
      {
        Point3 pos = model.nodes[tri.node(node_id).ind()].pos_disp;
        sum += new Vector3(pos);
        pt.Add(new Vec3d(pos.X, pos.Y, pos.Z));
      }
      sum /= 3.0;
      origin = new Point3(sum.X, sum.Y, sum.Z);
      coosys = new CooSys(pt[0], pt[1], pt[2]);
    }
    #endregion

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("FeIndBegin", fe_ind_begin_);
    }
  }
}
