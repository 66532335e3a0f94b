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
  /// A polygonal membrane element (no bending stiffness) in a quadaria model, meshed into quadaria's
  /// internal TriMembrane3D elements; the base of <see cref="ModelShell"/>.
  /// </summary>
  [Serializable(), DataContract]
  public class ModelMembrane : ModelElement, ISerializable
  {
    /// <summary>
    /// Index of the first finite element of this membrane; its triangles follow contiguously.
    /// </summary>
    [DataMember]
    protected int fe_ind_begin_;

    /// <summary>
    /// The cross section is the builder's; <paramref name="_crosec"/> replaces it when another is given.
    /// </summary>
    public ModelMembrane(int _ind, BuilderShell _gh_shell, CroSec _crosec,
      IReadOnlyList<int> _node_inds, List<Node> _vertices) :
      base(_ind, _gh_shell, _node_inds)
    {
      if (_crosec is CroSec_Shell shellSection && !ReferenceEquals(shellSection, crosec))
        crosec = shellSection;
    }

    protected ModelMembrane(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      fe_ind_begin_ = info.GetInt32("FeIndBegin");
    }

    protected ModelMembrane() { }

    public IMesh mesh => ((BuilderShell)builder_element).mesh;

    public override int fe_ind_begin => fe_ind_begin_;

    /// <summary>
    /// Exclusive end: one finite element per mesh face.
    /// </summary>
    public override int fe_ind_end => fe_ind_begin_ + mesh.Faces.Count;

    public bool partialVisibility => visibleSubelementIds != null && visibleSubelementIds.Any();

    public ShellMesh feMesh(feb.Model fe_model)
    {
      return fe_model.triMesh(fe_id);
    }

    public ShellMesh feMesh(Model model)
    {
      return feMesh(model.febmodel);
    }

    /// <summary>
    /// The total area of the undeformed membrane.
    /// </summary>
    public double area()
    {
      return ((BuilderShell)builder_element).area();
    }

    /// <summary>
    /// The area of one face of the undeformed membrane.
    /// </summary>
    public double area(int faceInd)
    {
      return mesh.faceArea(faceInd, out _);
    }

    /// <summary>
    /// The utilization of each triangle in FE load case lc: the larger of the two values at the
    /// upper (z = +1) and lower (z = -1) face of the membrane.
    /// </summary>
    public List<double> utilization(Model model, int lc)
    {
      VectReal plus = feMesh(model).elementScalarResult(model.febmodel, SurfaceResultTag.util, 1, lc, 1);
      VectReal minus = feMesh(model).elementScalarResult(model.febmodel, SurfaceResultTag.util, -1, lc, 1);

      List<double> result = new List<double>(plus.Count);
      for (int i = 0; i < plus.Count; ++i)
        result.Add(plus[i] > minus[i] ? plus[i] : minus[i]);
      return result;
    }

    /// <summary>
    /// The vertex normals of the undeformed mesh, in the order of its vertices.
    /// </summary>
    public IReadOnlyList<Vector3> normalVectors()
    {
      mesh.ComputeNormals();
      return mesh.Normals;
    }

    /// <summary>
    /// The mean displacement of the three nodes of a triangle.
    /// </summary>
    public Vector3 meanDisp(TriMembrane3D triangle, Model model)
    {
      var disp = new Vector3();
      for (int i = 0; i < 3; ++i)
        disp += model.nodes[triangle.node(i).ind()].disp;
      return disp / 3.0;
    }

    /// <summary>
    /// The local coordinate system of a triangle on its displaced nodes: the element's own local
    /// axes (coosys_loc, from which the engine measures its angles) laid into the displaced plane;
    /// the origin is their centroid.
    /// </summary>
    public static void dispLocalCoordinateSystem(TriMembrane3D triangle, out CooSys coosys, out Point3 origin, Model model)
    {
      var corners = new List<Point3>(3);
      origin = new Point3();
      for (int i = 0; i < 3; ++i)
      {
        Point3 pos = model.nodes[triangle.node(i).ind()].pos_disp;
        origin += pos;
        corners.Add(pos);
      }
      origin /= 3.0;
      CooSys local = triangle.coosys_loc();
      Vector3 z = ((corners[1] - corners[0]) ^ (corners[2] - corners[0])).Unitized;
      if (z * new Vector3(local.axis(2)) < 0.0)
        z.Reverse();
      Vector3 x = new Vector3(local.axis(0));
      x -= (x * z) * z;
      Vector3 y = z ^ x;
      coosys = new CooSys(new Vec3d(x.X, x.Y, x.Z), new Vec3d(y.X, y.Y, y.Z));
    }

    public override ModelElement Clone()
    {
      ModelElement newClone = (ModelElement)MemberwiseClone();
      newClone.cloneBuilderElement();
      return newClone;
    }

    public override Vector3 totalEccentricity(Model model)
    {
      return ecce_glo;
    }

    /// <summary>
    /// The triangles stay in the finite element model and are soft-killed while the membrane is inactive.
    /// </summary>
    public override void set_is_active(Model model, bool flg, bool softkill = false)
    {
      IsActive = flg;
      feMesh(model).softKilled(!flg);
    }

    private double FaceThickness(int faceIndex)
    {
      return crosec is CroSec_Shell shellSection ? shellSection.getHeight(faceIndex) : 0.0;
    }

    public override double weight(IReadOnlyList<Node> nodes)
    {
      return Volume(nodes) * crosec.material.gamma();
    }

    public override double SurfaceArea(IReadOnlyList<Node> nodes)
    {
      return area();
    }

    public override double Volume(IReadOnlyList<Node> nodes)
    {
      double volume = 0.0;
      for (int i = 0; i < mesh.Faces.Count; ++i)
        volume += mesh.faceArea(i, out _) * FaceThickness(i);
      return volume;
    }

    /// <summary>
    /// The volume-weighted centre of the faces; with no volume the unweighted sum (the origin).
    /// </summary>
    public override Point3 cog(Model model)
    {
      var weighted = new Point3();
      double volume = 0.0;
      for (int i = 0; i < mesh.Faces.Count; ++i)
      {
        double dV = mesh.faceArea(i, out _) * FaceThickness(i);
        volume += dV;
        weighted += mesh.faceCOG(i) * dV;
      }
      return volume != 0.0 ? weighted / volume : weighted;
    }

    public override void weightAndCOG(Model model, out Point3 cog_, out double weight_)
    {
      cog_ = cog(model);
      weight_ = weight(model.nodes);
    }

    /// <summary>
    /// Membranes take no part in the axial strain range of the beams.
    /// </summary>
    public override void minmaxEpsX(ref double minEpsX, ref double maxEpsX, Model model, LoadCase lcSuperImp)
    {
    }

    /// <summary>
    /// Adds one TriMembrane3D a mesh face, gathered in one ShellMesh whose id is kept in fe_id.
    /// </summary>
    public override void addTo(feb.Model fe_model, LoadCaseActivation lcActivation, int id_num)
    {
      var fe_mesh = new ShellMesh() { swigCMemOwn = false };
      fe_ind_begin_ = fe_model.numberOfElements();
      var vx_orientations = new List<Vec3d>(mesh.Faces.Count);
      if (x_ori_given)
        foreach (var x in x_ori_list)
          vx_orientations.Add(new Vec3d(x.X, x.Y, x.Z));
      else
        vx_orientations.Add(new Vec3d(1, 0, 0));
      Utils.blowUp(vx_orientations, mesh.Faces.Count);

      var i = 0;
      foreach (Face3 face in mesh.Faces)
      {
        var element = new TriMembrane3D(fe_model, fe_model.node(node_inds[face.A]), fe_model.node(node_inds[face.B]),
          fe_model.node(node_inds[face.C]), crosec.fe_ind(i), vx_orientations[i]);
        element.id_num(id_num);
        element.swigCMemOwn = false;
        fe_mesh.add(element);
        fe_model.add(element);
        ++i;
      }
      fe_mesh.finalizeConstruction();
      _fe_id = fe_model.add(fe_mesh);
    }

    /// <summary>
    /// Membrane nodes are never snapped.
    /// </summary>
    public override bool snapElement(List<Node> nodes, double limit_dist)
    {
      return false;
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

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("FeIndBegin", fe_ind_begin_);
    }
  }
}
