/*
 * Turns three kinds of model elements into elements of the feb finite element model: a
 * triangle-meshed shell, a two-node spring and a two-node truss. ModelShell builds one TriShell3D
 * per mesh face, collects them in a ShellMesh and registers both the faces and the mesh with the
 * model. ModelSpring and ModelTruss look up their two end nodes in the fe model, build one element
 * through finite_element and keep the id the model returns in _fe_id. Elements that are not active
 * are still built but soft-killed. Each class also routes the three Accept overloads to its own
 * Visit method.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Loads.Combination;
using Quadaria.Nodes;
using Quadaria.Geometry;
using Model = Quadaria.Models.Model;
using Node = Quadaria.Nodes.Node;
using Quadaria.Utilities;
using feb;
using Mesh3 = Quadaria.Geometry.Mesh3;
using Face3 = Quadaria.Geometry.Face3;

namespace Quadaria.Elements
{
  /// <summary>
  /// A polygonial shell element in a quadaria shell model. Constructs a mesh of quadaria's internal FEM element
  /// TriShell3D. Nodal coordinates are relative to the model's global coordinate system.
  /// </summary>
  [Serializable(), DataContract]
  public class ModelShell : ModelMembrane, ISerializable
  {
    #region Constructors
    /// <summary>
    /// construct a ModelShell from a list of vertices and a list of indices referring to quadaria model's nodes
    /// </summary>
    /// <param name="_ind"></param>
    /// <param name="_gh_shell"></param>
    /// <param name="_crosec"></param>
    /// <param name="_node_inds"></param>
    /// <param name="_vertices"></param>
    public ModelShell(int _ind, BuilderShell _gh_shell, CroSec _crosec,
      IReadOnlyList<int> _node_inds, List<Node> _vertices) :
      base(_ind, _gh_shell, _crosec, _node_inds, _vertices)
    {
      // A shell cross section is used as given. Otherwise a beam cross section is wrapped into a
      // new CroSec_Shell, and any other type throws.
      crosec = _crosec as CroSec_Shell;
      if (crosec == null)
      {
        {
          var small_crosec = _crosec as CroSec_Beam;
          if (small_crosec == null)
            throw new Exception("can not construct Shell: type of cross section (" +
              _crosec.GetType() + ") is neither valid for Shell- nor Beam-elements.");
          crosec = new CroSec_Shell(small_crosec);
        }
      }
    }
    #endregion

    #region Serialization
    /// <summary>
    /// All deserialization is left to the ModelMembrane constructor.
    /// </summary>
    protected ModelShell(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {}
    #endregion

    /// <summary>
    /// Double dispatch: the visitor learns that this element is a shell and not just any
    /// ModelElement.
    /// </summary>
    public override void Accept(ModelElementVisitor visitor)
    {
      visitor.VisitShell(this);
    }

    public override void Accept<T>(IModelElementVisitor<T> v, T arg)
    {
      v.VisitShell(this, arg);
    }

    public override R Accept<R, T>(IModelElementVisitor<R, T> v, T arg)
    {
      return v.VisitShell(this, arg);
    }

    #region Quadaria Finite Element Implementation

    /// <summary>
    /// The native wrappers get swigCMemOwn = false so that the managed objects do not free native
    /// memory that is handed to fe_model through add. fe_ind_begin_ stores the model's element
    /// count before any face is added, which is the index the first TriShell3D of this shell will
    /// get.
    /// </summary>
    public override void addTo(feb.Model fe_model, LoadCaseActivation lcActivation, int id_num)
    {
      var fe_mesh = new ShellMesh() { swigCMemOwn = false };
      fe_ind_begin_ = fe_model.numberOfElements();
      var vx_orientations = new List<Vec3d>(mesh.Faces.Count);
      // Without given x orientations a single default of (1,0,0) is used.
      if(x_ori_given)
        foreach (var x in x_ori_list)
          vx_orientations.Add(new Vec3d(x.X, x.Y, x.Z));
      else
        vx_orientations.Add(new Vec3d(1,0,0));

      // The loop below indexes vx_orientations by face number, so this call is given the face
      // count to size the list to one entry per face.
      Utils.blowUp(vx_orientations, mesh.Faces.Count);
      // Without given z orientations a single null entry is used, so each TriShell3D gets null as
      // its z orientation.
      var vz_orientations = new List<Vec3d>(mesh.Faces.Count);
      if(z_ori_given)
        foreach (var z in z_ori_list)
          vz_orientations.Add(new Vec3d(z.X, z.Y, z.Z));
      else
        vz_orientations.Add(null);

      Utils.blowUp(vz_orientations, mesh.Faces.Count);
      var i = 0;
      // A face's A, B and C are mesh vertex indices. node_inds maps them to model node indices,
      // and fe_model.node returns the fe nodes. The counter i picks the cross section index and
      // both orientations for the face.
      foreach (Face3 index in mesh.Faces)
      {
        var element = new TriShell3D(fe_model, fe_model.node(node_inds[index.A]), fe_model.node(node_inds[index.B]), fe_model.node(node_inds[index.C]), crosec.fe_ind(i), vx_orientations[i], vz_orientations[i]);
        element.id_num(id_num);
        // The builder's nII is passed to all three corner nodes as the initial normal force.
        var nii = builder_element.nII;
        var vectReal = new VectReal(3);
        for (var nodeIter = 0; nodeIter < 3; ++nodeIter)
          vectReal.Add(nii);
        element.nII_initial(vectReal);
        element.swigCMemOwn = false;
        // Each element goes into the mesh and also into the model's own element list.
        fe_mesh.add(element);
        fe_model.add(element);
        ++i;
      }
      // finalizeConstruction is called only after every face has been added. The mesh is then
      // registered, and the id returned for it, not a face id, becomes _fe_id.
      fe_mesh.finalizeConstruction();
      _fe_id = fe_model.add(fe_mesh);
    }

    /// <summary>
    /// Shells never snap to nodes.
    /// </summary>
    public override bool snapElement(List<Node> nodes, double limit_dist)
    {
      return false;
    }
    #endregion
  }
  /// <summary>
  /// a spring element
  /// </summary>
  [Serializable(), DataContract]
  public class ModelSpring : ModelElementStraightLine, ISerializable
  {
    #region Constructors
    /// <summary>
    /// constructs a ordnary spring, following a straight line's axis
    /// </summary>
    /// <param name="ind"></param>
    /// <param name="builder_beam"></param>
    /// <param name="node_inds"></param>
    /// <param name="vertices"></param>
    public ModelSpring(int ind, BuilderBeam builder_beam,
      IReadOnlyList<int> node_inds, List<Node> vertices) : base(ind, builder_beam, node_inds, vertices) { }
    #endregion

    #region Serialization
    protected ModelSpring(SerializationInfo info, StreamingContext context) :
      base(info, context)
    { }
    #endregion

    /// <summary>
    /// MemberwiseClone makes a shallow copy; cloneBuilderElement is then called on the copy, not on
    /// this instance.
    /// </summary>
    public override ModelElement Clone()
    {
      ModelElement newClone = (ModelElement)MemberwiseClone();
      newClone.cloneBuilderElement();
      return newClone;
    }

    #region Quadaria Finite Element Implementation
    /// <summary>
    /// Adds quadaria's internal spring element equivalent.
    /// </summary>
    /// <param name="fe_model"></param>
    /// <param name="lcActivation"></param>
    /// <param name="id_num"></param>
    public override void addTo(feb.Model fe_model, LoadCaseActivation lcActivation, int id_num)
    {
      // The two end nodes are looked up in the fe model through this element's model node indices.
      List<feb.Node> nodes = new List<feb.Node> { fe_model.node(node_inds[0]), fe_model.node(node_inds[1]) };
      feb.Element fe_elem = finite_element(fe_model, nodes, lcActivation.NumberOfLoadCases, id_num);

      _fe_id = fe_model.add(fe_elem);

    }
    /// <summary>
    /// x_direction of the two nodes gives the spring's local x axis, which is passed as three
    /// components together with cross section index 0 and res_alpha.
    /// </summary>
    public override feb.Element finite_element(feb.Model fe_model,
      List<feb.Node> nodes, int numberOfLoadCases, int id_num)
    {
      Vector3 x_ori = x_direction(nodes[0], nodes[1]);
      feb.Element fe_spring = new Spring3D(fe_model, nodes[0], nodes[1], crosec.fe_ind(0), x_ori.X, x_ori.Y, x_ori.Z, res_alpha);
      fe_spring.id_num(id_num);
      fe_spring.swigCMemOwn = false;
      // An inactive spring is still created and returned, but soft-killed.
      if (!IsActive)
        fe_spring.softkill(true);

      return fe_spring;
    }

    /// <summary>
    /// A spring is treated as massless and has no size, so weight, surface area and volume are all
    /// 0.
    /// </summary>
    public override double weight(IReadOnlyList<Node> nodes)
    {
      return 0;
    }

    /// <summary>
    /// The centre of gravity comes from cog(model), while the weight is fixed at 0.
    /// </summary>
    public override void weightAndCOG(Model model, out Point3 cog_, out double weight)
    {
      cog_ = cog(model);
      weight = 0;
    }

    public override double SurfaceArea(IReadOnlyList<Node> nodes)
    {
      return 0;
    }

    public override double Volume(IReadOnlyList<Node> nodes)
    {
      return 0;
    }

    /// <summary>
    /// The length is never below 1.0: a distance of 0.3 gives 1.0, and 2.5 gives 2.5.
    /// </summary>
    public override double elementLength(Model model)
    {
      double length = model.nodes[node_inds[0]].pos.DistanceTo(model.nodes[node_inds[1]].pos);
      if (length > 1)
        return length;
      else
        return 1.0;
    }
    /// <summary>
    /// Same lower bound of 1.0, applied to the fe element's characteristic length.
    /// </summary>
    public override double elementLength(feb.Element elem)
    {
      double length = elem.characteristicLength();
      if (length > 1)
        return length;
      else
        return 1.0;
    }

    public override bool snapElement(List<Node> nodes, double limit_dist)
    {
      // its nothig to snap... :-)
      return false;
    }

    /// <summary>
    /// A spring has no axis points to divide: the list is empty and dl is 0.
    /// </summary>
    public override List<Point3> pointsOnAxis(List<Node> nodes, double maxDist, double minDist, double limitDist, out double dl)
    {
      dl = 0;
      return new List<Point3>();
    }
    #endregion
    public override void Accept(ModelElementVisitor visitor)
    {
      visitor.VisitSpring(this);
    }

    public override void Accept<T>(IModelElementVisitor<T> v, T arg)
    {
      v.VisitSpring(this, arg);
    }

    public override R Accept<R, T>(IModelElementVisitor<R, T> v, T arg)
    {
      return v.VisitSpring(this, arg);
    }

  }
  /// <summary>
  /// A truss element in a quadaria model.
  /// </summary>
  [Serializable(), DataContract]
  public class ModelTruss : ModelElementStraightLine, ISerializable
  {
    #region BuilderElement
    /// <summary>
    /// Reads through a cast of builder_element, which throws if the builder is not of that type.
    /// </summary>
    public double lg => ((BuilderElementStraightLine)builder_element).lg;

    public bool bending_stiff => ((BuilderBeam)builder_element).bending_stiff;

    /// <summary>
    /// When end nodes are known, a truss whose two end indices are equal (zero length) reports
    /// inactive even if the base flag is true. The setter only writes the base flag, so setting
    /// true can still read back false.
    /// </summary>
    public override bool IsActive
    {
      get
      {
        bool res = base.IsActive;
        if (node_inds != null && node_inds.Count != 0)
        {
          // remedy to eliminate truss with zero length explicitely
          res = res && (node_inds[0] != node_inds[1]);
        }
        return res;
      }
      set
      {
        base.IsActive = value;
      }
    }


    /// <summary>
    /// The getter reads the joint directly. The setter first calls cloneBuilderElement and then
    /// sets the joint on builder_element cast to BuilderBeam.
    /// </summary>
    public Quadaria.Joints.Joint joint
    {
      get => ((BuilderBeam)builder_element).joint;
      set
      {
        cloneBuilderElement();
        ((BuilderBeam)builder_element).joint = value;
      }
    }
    #endregion
    #region Constructors

    /// <summary>
    /// Truss element constructor.
    /// </summary>
    /// <param name="ind"></param>
    /// <param name="builder_beam"></param>
    /// <param name="node_inds"></param>
    /// <param name="nodes"></param>
    public ModelTruss(int ind, BuilderBeam builder_beam,
      IReadOnlyList<int> node_inds, List<Node> nodes) :
      base(ind, builder_beam, node_inds, nodes)
    { }
    #endregion

    #region Serialization
    protected ModelTruss(SerializationInfo info, StreamingContext context) :
      base(info, context)
    { }

    protected ModelTruss() { }
    #endregion

    /// <summary>
    /// Shallow copy followed by cloneBuilderElement on the copy, as in ModelSpring.
    /// </summary>
    public override ModelElement Clone()
    {
      ModelElement newClone = (ModelElement)MemberwiseClone();
      newClone.cloneBuilderElement();
      return newClone;
    }

    #region Quadaria Finite Element Implementation
    /// <summary>
    /// Adds quadaria's internal truss element to quadaria's internal fe model
    /// </summary>
    /// <param name="fe_model"></param>
    /// <param name="lcActivation"></param>
    /// <param name="id_num"></param>
    public override void addTo(feb.Model fe_model, LoadCaseActivation lcActivation, int id_num)
    {
      List<feb.Node> nodes = new List<feb.Node> { fe_model.node(node_inds[0]), fe_model.node(node_inds[1]) };
      feb.Element fe_elem = finite_element(fe_model, nodes, lcActivation.NumberOfLoadCases, id_num);
      _fe_id = fe_model.add(fe_elem);
    }
    /// <summary>
    /// Truss3D receives the number of load cases and the buckling lengths about y, about z and for
    /// lateral-torsional buckling. nII from the builder becomes its initial normal force. A truss
    /// that is inactive, including one of zero length, is soft-killed.
    /// </summary>
    public override feb.Element finite_element(feb.Model fe_model,
      List<feb.Node> nodes, int numberOfLoadCases, int id_num)
    {
      feb.Element fe_truss =
        new Truss3D(fe_model, nodes[0], nodes[1], crosec.fe_ind(0), res_alpha,
        numberOfLoadCases, buckling_length(BuilderElementStraightLine.BucklingDir.bklY),
        buckling_length(BuilderElementStraightLine.BucklingDir.bklZ), buckling_length(BuilderElementStraightLine.BucklingDir.bklLT));
                ((Truss3D)fe_truss).nII_initial(builder_element.nII);
                fe_truss.id_num(id_num);
                fe_truss.swigCMemOwn = false;
      if (!IsActive)
        fe_truss.softkill(true);
      return fe_truss;
    }

    /// <summary>
    /// Weight is length times area times gamma. For example, length 2, A 0.01 and gamma 78.5 give
    /// 1.57. The node list is indexed with this element's model node indices.
    /// </summary>
    public override double weight(IReadOnlyList<Node> nodes)
    {
      return (nodes[node_inds[0]].pos.DistanceTo(nodes[node_inds[1]].pos) * ((CroSec_Beam)crosec).A * ((CroSec_Beam)crosec).material.gamma());
    }

    /// <summary>
    /// The centre of gravity is the midpoint of the end nodes moved by the total eccentricity. Ends
    /// at (0,0,0) and (4,0,0) give (2,0,0) plus the eccentricity. The weight uses the same formula
    /// as weight().
    /// </summary>
    public override void weightAndCOG(Model model, out Point3 cog, out double weight)
    {
      cog = 0.5 * (model.nodes[node_inds[0]].pos + model.nodes[node_inds[1]].pos) +
        totalEccentricity(model);
      double len = model.nodes[node_inds[0]].pos.DistanceTo(model.nodes[node_inds[1]].pos);
      weight = len * ((CroSec_Beam)crosec).A * ((CroSec_Beam)crosec).material.gamma();
    }

    /// <summary>
    /// The outer surface is length times the cross section's exterior perimeter.
    /// </summary>
    public override double SurfaceArea(IReadOnlyList<Node> nodes)
    {
      return (nodes[node_inds[0]].pos.DistanceTo(nodes[node_inds[1]].pos) *
        ((CroSec_Beam)crosec).exteriorPerimeter);
    }

    /// <summary>
    /// The volume is length times cross-section area.
    /// </summary>
    public override double Volume(IReadOnlyList<Node> nodes)
    {
      return (nodes[node_inds[0]].pos.DistanceTo(nodes[node_inds[1]].pos) *
        ((CroSec_Beam)crosec).A);
    }

    /// <summary>
    /// Unlike the spring, the truss length has no lower bound.
    /// </summary>
    public override double elementLength(Model model)
    {
      return model.nodes[node_inds[0]].pos.DistanceTo(model.nodes[node_inds[1]].pos);
    }
    public override double elementLength(feb.Element elem)
    {
      return elem.characteristicLength();
    }
    public override void Accept(ModelElementVisitor visitor)
    {
      visitor.VisitTruss(this);
    }

    public override void Accept<T>(IModelElementVisitor<T> v, T arg)
    {
      v.VisitTruss(this, arg);
    }

    public override R Accept<R, T>(IModelElementVisitor<R, T> v, T arg)
    {
      return v.VisitTruss(this, arg);
    }
    #endregion

    #region calibration
    /// <summary>
    /// Both calibration terms are 0 here; subclasses can override them.
    /// </summary>
    virtual protected double _invEIyy(double E)
    {
      return 0; 
    }

    virtual protected double _invEIzz(double E)
    {
      return 0; 
    }
    #endregion
  }
}
