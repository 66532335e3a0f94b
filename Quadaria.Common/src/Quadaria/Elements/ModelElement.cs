using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using FEM = feb;

namespace Quadaria.Elements
{
  /// <summary>
  /// Element model class. The parent class of the concrete element model classes.
  /// </summary>
  [Serializable]
  [DataContract]
  [System.Runtime.Serialization.KnownType(typeof(ModelBeam))]
  [System.Runtime.Serialization.KnownType(typeof(ModelElementStraightLine))]
  [System.Runtime.Serialization.KnownType(typeof(ModelShell))]
  [System.Runtime.Serialization.KnownType(typeof(ModelMembrane))]
  [System.Runtime.Serialization.KnownType(typeof(ModelSpring))]
  [System.Runtime.Serialization.KnownType(typeof(ModelTruss))]
  public abstract class ModelElement: ICloneable, ISerializable
  {
    [DataMemberAttribute]
    protected IReadOnlyList<int> node_inds_;

    [DataMemberAttribute]
    protected List<int> fe_node_ind_;

    [DataMemberAttribute]
    protected List<ElementLoad> _eloads = new List<ElementLoad>();

    [DataMemberAttribute]
    protected int _ind;

    [DataMemberAttribute]
    protected int _fe_id;

    [DataMemberAttribute]
    private BuilderElement builder_element_;

    /// <summary>
    /// Abstract constructor.
    /// </summary>
    protected ModelElement(SerializationInfo info, StreamingContext context)
    {
      // The keys and types must match GetObjectData, or deserialization fails.
      this.node_inds_ = (IReadOnlyList<int>)info.GetValue("NodeInds", typeof(IReadOnlyList<int>));
      this.fe_node_ind_ = (List<int>)info.GetValue("FeNodeInd", typeof(List<int>));
      this._eloads = SerializationUtils.DeserializeList<ElementLoad>(info, "ELoads");
      this._ind = (int)info.GetValue("Ind", typeof(int));
      this._fe_id = (int)info.GetValue("FeId", typeof(int));
      this.builder_element_ = (BuilderElement)info.GetValue("BuilderElement", typeof(BuilderElement));
    }

    /// <summary>
    /// Abstract constructor.
    /// </summary>
    protected ModelElement()
    {

    }

    /// <summary>
    /// Abstract constructor.
    /// </summary>
    protected ModelElement(int ind, BuilderElement builder_element, IReadOnlyList<int> node_inds)
    {
      this._ind = ind;
      this.builder_element_ = builder_element;
      this.node_inds_ = node_inds;
      this.fe_node_ind_ = new List<int>();

      if (node_inds != null)
      {
        // The FE node indexes start as a copy of the model node indexes, and
        // copyFEModelNodeIndexes replaces them later. A null node list leaves the FE list empty.
        foreach (int i in node_inds) this.fe_node_ind_.Add(i);
      }
    }

    #region properties

    /// <summary>
    /// The indices of model nodes (i.e. whose own index is <c>model_ind</c> in their FE node).
    /// </summary>
    public IReadOnlyList<int> node_inds
    {
      get => this.node_inds_;
    }

    /// <summary>
    /// The indices of FE nodes.
    /// </summary>
    public List<int> fe_node_ind
    {
      get => this.fe_node_ind_;
    }

    public IReadOnlyList<ElementLoad> Elem_loads => this._eloads;

    /// <summary>
    /// Is a local ori vector given?
    /// </summary>
    public bool y_ori_given => this.builder_element_.Ori.YOriGiven;
    public bool z_ori_given => this.builder_element_.Ori.ZOriGiven;

    /// <summary>
    /// Local y-axis orientation vector.
    /// </summary>
    public Vector3? y_ori => builder_element_.Ori.YOri;

    /// <summary>
    /// local z-axis direction.
    /// </summary>
    public Vector3? z_ori => builder_element_.Ori.ZOri;

    public IReadOnlyList<Vector3> z_ori_list => builder_element_.Ori.ZOriList;

    public bool x_ori_given => this.builder_element_.Ori.XOri.HasValue;
    public Vector3? x_ori => this.builder_element_.Ori.XOri;
    public IReadOnlyList<Vector3> x_ori_list => this.builder_element_.Ori.XOriList;

    /// <summary>
    /// Can this element buckle.
    /// </summary>
    public bool canBuckle => this.builder_element_.canBuckle;

    /// <summary>
    /// Does the builder element have color information.
    /// </summary>
    public bool colorIsSet => this.builder_element_.color != null;

    /// <summary>
    /// Local eccentricity of the element.
    /// </summary>
    public ElementEccentricity ecce => builder_element.Ecce;

    /// <summary>
    /// Local coordinates of the eccentricity of this element.
    /// </summary>
    public Vector3 ecce_loc => this.builder_element_.ecce_loc;

    /// <summary>
    /// Global coordinates of the eccentricity of this element.
    /// </summary>
    public Vector3 ecce_glo => this.builder_element_.ecce_glo;

    /// <summary>
    /// True, if this element has a finite non-zero eccentricity.
    /// </summary>
    public bool hasEccent => this.builder_element_.hasEccent;

    /// <summary>
    /// A string id.
    /// </summary>
    public string id => this.builder_element_.id;

    /// <summary>
    /// The index in the Feb model.
    /// </summary>
    public int fe_id => this._fe_id;

    /// <summary>
    /// The index in the smallest subelement in the Feb model.
    /// </summary>
    public virtual int fe_ind_begin => this._fe_id;

    /// <summary>
    /// The index of the largest subelement in the Feb model.
    /// </summary>
    public virtual int fe_ind_end => this._fe_id + 1;

    /// <summary>
    /// The index in model.elements-list.
    /// </summary>
    public int ind => this._ind;

    public Guid guid => this.builder_element_.guid;

    /// <summary>
    /// Cross section object.
    /// </summary>
    public virtual CrossSections.CroSec crosec
    {
      get => this.builder_element_.crosec;
      set => this.builder_element_.crosec = value;
    }

    /// <summary>
    /// Workload
    /// </summary>
    public double nII
    {
      get => this.builder_element_.nII;
      set => this.builder_element_.nII = value;
    }

    public Color? color
    {
      get => this.builder_element_.color;
      set => this.builder_element_.color = value;
    }

    public bool is_visible
    {
      get => this.builder_element_.is_visible;
      set => this.builder_element_.is_visible = value;
    }

    public virtual IEnumerable<int> visibleSubelementIds
    {
      get => this.builder_element_.visibleSubelementIds;
      set => this.builder_element_.visibleSubelementIds = value;
    }

    public virtual bool IsActive
    {
      get => this.builder_element_.is_active;
      set => this.builder_element_.is_active = value;
    }

    protected BuilderElement builder_element {
      get => this.builder_element_;
    }

    #endregion properties

    #region operations

    /// <summary>
    /// Build a ModelElement.
    /// </summary>
    public static ModelElement build(int ind, BuilderElement other, List<Node> nodes)
    {
      // pos is used only for shells. Beams build their own positions.
      var pos = other.Pos.Indexes();

      if (other is BuilderBeam builder_beam) {
        return ModelElementStraightLine.build(ind, builder_beam, nodes);
      }
      else if (other is BuilderShell builder_shell) {
        CrossSections.CroSec crosec = builder_shell.crosec;
        // Shells with bending stiffness become ModelShell, and all other shells become
        // ModelMembrane.
        return builder_shell.bending_stiff
                  ? (ModelElement)new ModelShell(ind, builder_shell, crosec, pos, nodes)
                  : new ModelMembrane(ind, builder_shell, crosec, pos, nodes);
      }

      // Builder types that are neither beams nor shells give null, so callers must check the
      // result.
      return null;
    }

    // clone
    public abstract ModelElement Clone();

    // clear loads
    public void clearLoads()
    {
      // A new list is assigned instead of clearing the old one, so lists already handed out
      // through Elem_loads keep their contents.
      this._eloads = new List<ElementLoad>();
    }

    /// <summary>
    /// Total (local + model center) eccentricity vector in local coordinates.
    /// </summary>
    public abstract Vector3 totalEccentricity(Model model);

    /// <summary>
    /// Is an element selected by the given geometric selection? Intended to be overridden by subclasses.
    /// </summary>
    public virtual bool is_inside(Quadaria.Geometry.IGeometrySelection inside_brep_tester)
    {
      return inside_brep_tester.IsSelected(this);
    }

    // Activate / Deactivate element
    public abstract void set_is_active(Model model, bool flg, bool softkill = false);

    public abstract double weight(IReadOnlyList<Node> nodes);

    public abstract double SurfaceArea(IReadOnlyList<Node> nodes);

    public abstract double Volume(IReadOnlyList<Node> nodes);

    public abstract Point3 cog(Model model);

    public abstract void weightAndCOG(
      Model model, out Point3 cog, out double weight);

    /// <summary>
    /// Only the model node indexes are replaced here. fe_node_ind is left unchanged.
    /// </summary>
    public void SetNodeInds(IReadOnlyList<int> node_inds) {
      node_inds_ = node_inds;
    }

    public void copyFEModelNodeIndexes(feb.Model febmodel)
    {
      // The FE element is looked up by fe_id, so fe_id must already be set for this model.
      feb.Element elem = febmodel.element(this.fe_id);
      this.fe_node_ind_ = new List<int>(this.fe_node_ind_.Count);
      var node_inds = new List<int>(this.node_inds.Count);

      for (int i_feb_n = 0; i_feb_n < elem.nNodes(); i_feb_n++)
      {
        var fe_node_ind = elem.node(i_feb_n).ind();
        this.fe_node_ind_.Add(fe_node_ind);
        // After this call the model node indexes equal the FE node indexes. Any earlier mapping
        // between the two is dropped.
        node_inds.Add(fe_node_ind);
      }
      this.node_inds_ = node_inds;

      // The builder element is cloned before Pos is replaced, so the new node positions do not
      // leak into a builder element that other elements share.
      this.builder_element_ = clonedBuilderElement();
      this.builder_element_.Pos = new BuilderElementPositionByIndexes(node_inds);
    }

    public virtual void UpdatePosition(List<Node> nodes) { }

    /// <summary>
    /// Returns the BuilderElement of a built element.
    /// </summary>
    public BuilderElement BuilderElement() {
      return this.builder_element_;
    }

    // make sure that the builder element is not modified by reference
    public void cloneBuilderElement() {
      // Cloning with this element as the argument gives the element its own builder element.
      // Setters such as crosec and color then no longer change other elements.
      if (builder_element_ != null)
        builder_element_ = (BuilderElement)builder_element_.Clone(this);
    }

    public virtual BuilderElement clonedBuilderElement() {
      return (BuilderElement)builder_element_?.Clone(this);
    }

    public void set_fe_and_model_index(int mo_ind, int fe_ind) {
      _ind = mo_ind;
      _fe_id = fe_ind;
    }

    public Vector3[] localCoSys(FEM.PointState state)
    {
      FEM.CooSys csys = state.coosys_pri();
      // Memory ownership of the returned coordinate system passes to the managed wrapper.
      // KeepAlive below keeps it alive until every axis has been read.
      csys.swigCMemOwn = true;
      Vector3[] lcsys = new Vector3[3];

      for (int i = 0; i < 3; i++)
      {
        lcsys[i].X = csys.axis(i).x();
        lcsys[i].Y = csys.axis(i).y();
        lcsys[i].Z = csys.axis(i).z();
      }
      GC.KeepAlive(csys);
      return lcsys;
    }

    public Vector3[] localCoSys(FEM.Element elem)
    {
      FEM.CooSys csys = elem.coosys_loc();
      Vector3[] lcsys = new Vector3[3];
      for (int i = 0; i < 3; i++)
      {
        lcsys[i].X = csys.axis(i).x();
        lcsys[i].Y = csys.axis(i).y();
        lcsys[i].Z = csys.axis(i).z();
      }
      return lcsys;
    }

    public static Point3 DisplacedElementCenter(feb.Element elem, Model model)
    {
      Point3 centerCorner = new Point3();
      for (int i_node = 0; i_node < elem.nNodes(); i_node++)
      {
        int node_ind = elem.node(i_node).ind();
        centerCorner += model.nodes[node_ind].pos_disp;
      }
      // This averages the displaced positions of the FE element's nodes. A zero node count divides
      // by zero.
      centerCorner /= elem.nNodes();

      return centerCorner;
    }

    public virtual Point3 referencePointOnZAxis(Model model)
    {
      FEM.Element e = model.febmodel.element(fe_id);
      Vector3[] csys = localCoSys(e);
      // The reference point is the first node moved by the local z axis. Its distance from the
      // node equals the length of that axis vector.
      return new Point3(new Vector3(model.nodes[node_inds[0]].pos) + csys[2]);
    }

    public FEM.ElementState elementState(Model model, int stateInd)
    {
      return model.febmodel.element(fe_id).const_state(model.febmodel.state(stateInd));
    }

    public virtual FEM.PointState scaledState(FEM.Element element, double pos, LoadCase lc_super_pos, Model model)
    {
      // With no load cases there is no FE load case index to ask for, so this throws instead of
      // asking for one.
      if (model.lcActivation.NumberOfLoadCases == 0)
      {
        throw new Exception("Can not superimpose load cases because there are none.");
      }
      // Both state methods take eccentricity display from the model's display settings, so the
      // state that is returned depends on that setting.
      FEM.PointState pstate = element.interiorState(model.febmodel, model.lcActivation.FebLoadCaseInd(lc_super_pos), pos, model.dp.basic.DisplayEccentricities);
      // The caller owns the returned state, and its native memory is released together with the
      // wrapper.
      pstate.swigCMemOwn = true;
      return pstate;
    }

    public virtual FEM.PointState scaledStateAtT(FEM.Element element, double t, LoadCase lc_super_pos, Model model)
    {
      if (model.lcActivation.NumberOfLoadCases == 0)
      {
        throw new Exception("Can not superimpose load cases because there are none.");
      }
      FEM.PointState pstate = element.interiorStateAtT(model.febmodel, model.lcActivation.FebLoadCaseInd(lc_super_pos), t, model.dp.basic.DisplayEccentricities);
      pstate.swigCMemOwn = true;
      return pstate;
    }

    public void add(ElementLoad eload)
    {
      _eloads.Add(eload);
    }

    public virtual void deformationEnergy(Model model, feb.EnergyVisitor energy_visitor, out List<double> axial, out List<double> bending)
    {
      axial = new List<double>();
      bending = new List<double>();

      // Inactive elements, and elements that were never added to the FE model (negative fe_id),
      // return empty lists rather than zeros.
      if (IsActive && (fe_id >= 0))
      {
        axial.Add(energy_visitor.axialEnergy(fe_id));
        bending.Add(energy_visitor.bendingEnergy(fe_id));
      }
    }

    // total loads (extrema)
    public abstract void minmaxEpsX(ref double minEpsX, ref double maxEpsX, Model model, LoadCase lcSuperImp);

    /// <summary>
    /// Adds this element to a FE model.
    /// </summary>
    public abstract void addTo(feb.Model feb_model, LoadCaseActivation lcActivation, int id_num);

    /// <summary>
    /// Characteristic length of the element.
    /// </summary>
    public double characteristic_length(List<Node> nodes)
    {
      double length = 0.0;

      // Two-node elements use the node distance. Every other count uses the diagonal of the
      // axis-aligned bounding box of their nodes. For example, nodes at (0,0,0), (3,0,0) and
      // (3,4,0) give a diagonal of 5.
      if (this.node_inds.Count == 2)
      {
        length = nodes[this.node_inds[0]].pos.DistanceTo(nodes[this.node_inds[1]].pos);
      }
      else
      {
        // With no nodes the box stays inverted, and the result is the distance between the extreme
        // start values rather than zero.
        double xmin = double.MaxValue;
        double ymin = double.MaxValue;
        double zmin = double.MaxValue;
        // MinValue here is the most negative double, so the first node always replaces both start
        // values.
        double xmax = double.MinValue;
        double ymax = double.MinValue;
        double zmax = double.MinValue;
        // Get the bounding box of the element.
        foreach (int node_ind in node_inds)
        {
          var p = nodes[node_ind].pos;
          xmin = (xmin < p.X) ? xmin : p.X;
          ymin = (ymin < p.Y) ? ymin : p.Y;
          zmin = (zmin < p.Z) ? zmin : p.Z;

          xmax = (xmax > p.X) ? xmax : p.X;
          ymax = (ymax > p.Y) ? ymax : p.Y;
          zmax = (zmax > p.Z) ? zmax : p.Z;
        }

        length = (new Point3(xmin, ymin, zmin)).DistanceTo(new Point3(xmax, ymax, zmax));
      }
      return length;
    }

    public virtual void resultantCroSecForces(Model model, Elements.States.Selectors.IStateElement1DSelector stateSelector, double maxSectLength, int elementSectNumber, out double N, out double V, out double M)
    {
      N = M = V = 0.0;
    }

    /// <summary>
    /// Splits an element at all nodes contained in it. Adds the split parts as new elements in parameter 'elems'.
    ///  If during the split elements are copied, this method calls 'idMapper.Enlist' to
    /// the new split part with new id and to the original element to create alias names.
    /// </summary>
    public void split_elem(int ind, FEM.Model _feb_model, List<ModelElement> elems, IdMapper idMapper)
    {
      // Replace the slot with a clone before changing anything, so that the edits below do not
      // reach an element object that other code still holds.
      elems[ind] = elems[ind].Clone(); // make sure the model element does not point to the transient element

      ModelElement split_e = elems[ind];
      split_e.copyFEModelNodeIndexes(_feb_model);
      int next_fe_id = _feb_model.element(split_e.fe_id).splitElemInd();
      int part_ind = elems.Count;
      int n_splitted = 0;

      // An index of 0 from splitElemInd ends the chain, so the loop never treats element 0 as a
      // split part. Each part names the next one until the chain runs out.
      while (next_fe_id != 0)
      {
        // Clone from the previous part so each new part carries the same loads, cross section and
        // settings. Only its FE id, node indexes, parent and model index are replaced.
        split_e = split_e.Clone();
        split_e._fe_id = next_fe_id;
        split_e.copyFEModelNodeIndexes(_feb_model);
        // parent_ind always points to the original slot, never to the part before, so all parts of
        // one split share one parent.
        split_e.builder_element_.parent_ind = ind;
        // The part's model index equals its position in elems, so ind stays in step with the list.
        split_e._ind = elems.Count;
        elems.Add(split_e);
        next_fe_id = _feb_model.element(split_e.fe_id).splitElemInd();
        n_splitted += 1;
      }
      // Parts are appended from part_ind onward, so the range from part_ind with length n_splitted
      // covers exactly the new parts. For example, if elems held 10 entries and 3 parts were
      // added, the range is 10, 11 and 12. The original id becomes an alias for these.
      idMapper.Enlist(elems[ind].id, Enumerable.Range(part_ind, n_splitted).ToList());
      // The same parts are also listed under the empty id.
      idMapper.Enlist(string.Empty, Enumerable.Range(part_ind, n_splitted).ToList());
      // Each part can also be reached by its own model index written as text.
      foreach (int i in Enumerable.Range(part_ind, n_splitted))
        idMapper.Enlist(i.ToString(), i);
    }

    #endregion operations

    public virtual void Accept(ModelElementVisitor visitor)
    {
    }

    object ICloneable.Clone() => Clone();

    /// <summary>
    /// Saves the needed information when serializing an element. When further members/properties are added, this method
    /// must be updated!!!
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
        throw new ArgumentNullException("info");

      // Each field saved here must be read back under the same key in the serialization
      // constructor.
      info.AddValue("NodeInds", node_inds_);
      info.AddValue("FeNodeInd", fe_node_ind_);
      SerializationUtils.SerializeList(info, _eloads, "ELoads");
      info.AddValue("Ind", _ind);
      info.AddValue("FeId", _fe_id);
      info.AddValue("BuilderElement", builder_element_);
    }

    /// <summary>
    /// Add element loads to a FE model after activation of a load case. This method only adds loads that are not scaled by
    /// the load case e.g. the self-weight.
    /// This method must be overridden to specialize for the type of model elements.
    /// </summary>
    public virtual void AddFebLoads(FEM.Model model, LoadCaseActivation lcActivation)
    { }

    /// <summary>
    /// Returns when an element is snapped to the nearest of the given nodes or not.
    /// </summary>
    public abstract bool snapElement(List<Quadaria.Nodes.Node> nodes, double limit_dist);

    /// <summary>
    /// Apply an element visitor to this element.
    /// </summary>
    public abstract void Accept<T>(IModelElementVisitor<T> v, T arg);

    /// <summary>
    /// Apply an element visitor to this element.
    /// </summary>
    public abstract R Accept<R, T>(IModelElementVisitor<R, T> v, T arg);
  }
}
