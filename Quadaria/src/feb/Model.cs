/*
 * Exposes a native structural model as a .NET class derived from DeepCloneable. The model covers
 * nodes, elements, materials, cross-sections, boundary conditions, eccentricities, constraints,
 * shell meshes and gravity. Every method forwards to quadariaPINVOKE with the handle held in
 * swigCPtr. Calls that check SWIGPendingException afterwards rethrow, as a .NET exception, any
 * error the native side recorded. Public constructors own the native model, while clones, assign
 * and all indexed or collection accessors return wrappers that do not own what they point to.
 * Dispose, also run by the finalizer, deletes the model only when owned and then calls
 * DeepCloneable's cleanup.
 */
namespace feb {
    
using System;
using System.Runtime.InteropServices;

public class Model : DeepCloneable {
  private HandleRef swigCPtr;

  /// <summary>
  /// Upcasting before the base constructor runs gives DeepCloneable a handle of its own type, while
  /// swigCPtr keeps the Model-typed pointer.
  /// </summary>
  internal Model(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Model_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Model obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Model() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Clearing ownership before deleting, and zeroing the handle after, makes a repeated
        // Dispose a no-op on the native side.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Model(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when nothing was deleted, so a wrapper that was explicitly disposed is
      // never finalized again.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Model(int lc_num) : this(quadariaPINVOKE.new_Model__SWIG_0(lc_num), true) {
  }

  public Model() : this(quadariaPINVOKE.new_Model__SWIG_1(), true) {
  }

  /// <summary>
  /// Both collection-based constructors pass the handles of the given vectors, with a null argument
  /// sent as a zero handle through getCPtr. Any error recorded during native construction is thrown
  /// here, after the object has already been wrapped.
  /// </summary>
  public Model(VectNode arg0, VectElem arg1, VectMaterial arg2, VectCroSec arg3, SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t arg4, int lc_num) : this(quadariaPINVOKE.new_Model__SWIG_2(VectNode.getCPtr(arg0), VectElem.getCPtr(arg1), VectMaterial.getCPtr(arg2), VectCroSec.getCPtr(arg3), SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t.getCPtr(arg4), lc_num), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model(VectNode arg0, VectElem arg1, VectMaterial arg2, VectCroSec arg3, SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t arg4) : this(quadariaPINVOKE.new_Model__SWIG_3(VectNode.getCPtr(arg0), VectElem.getCPtr(arg1), VectMaterial.getCPtr(arg2), VectCroSec.getCPtr(arg3), SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t.getCPtr(arg4)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The mapDict overload sends a native pointer-keyed map along with the source model. A null map
  /// is passed as a zero handle.
  /// </summary>
  public Model(Model arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Model__SWIG_4(Model.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model(Model arg) : this(quadariaPINVOKE.new_Model__SWIG_5(Model.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model assign(Model arg) {
    // The returned wrapper does not own the object the native assign returns, so disposing it
    // leaves that object in place.
    Model ret = new Model(quadariaPINVOKE.Model_assign(swigCPtr, Model.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Model_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer becomes null, and a non-null clone is wrapped without ownership; clone() and
    // deepclone() below follow the same rule.
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Model_clone__SWIG_1(swigCPtr);
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

  public override DeepCloneable deepclone() {
    IntPtr cPtr = quadariaPINVOKE.Model_deepclone(swigCPtr);
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Both copy overloads check the pending native exception, so a failure while copying surfaces
  /// here as a .NET exception.
  /// </summary>
  public virtual void copy(Model orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Model_copy__SWIG_0(swigCPtr, Model.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Model orig) {
    quadariaPINVOKE.Model_copy__SWIG_1(swigCPtr, Model.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint lcNum() {
    uint ret = quadariaPINVOKE.Model_lcNum__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// This overload passes lc_num to a separate native entry point from the parameterless lcNum and
  /// returns that call's uint result unchanged.
  /// </summary>
  public uint lcNum(uint lc_num) {
    uint ret = quadariaPINVOKE.Model_lcNum__SWIG_1(swigCPtr, lc_num);
    return ret;
  }

  public void touch() {
    quadariaPINVOKE.Model_touch(swigCPtr);
  }

  public bool displacementsReady(bool flg) {
    bool ret = quadariaPINVOKE.Model_displacementsReady__SWIG_0(swigCPtr, flg);
    return ret;
  }

  /// <summary>
  /// Every add overload forwards the argument's handle and returns the native uint result as is. A
  /// null argument goes through as a zero handle, and none of these overloads checks for a pending
  /// native exception.
  /// </summary>
  public uint add(Node my_node) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_0(swigCPtr, Node.getCPtr(my_node));
    return ret;
  }

  public uint add(Element my_element) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_1(swigCPtr, Element.getCPtr(my_element));
    return ret;
  }

  public uint add(ShellMesh my_mesh) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_2(swigCPtr, ShellMesh.getCPtr(my_mesh));
    return ret;
  }

  public uint add(SWIGTYPE_p_Constraint my_constraint) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_3(swigCPtr, SWIGTYPE_p_Constraint.getCPtr(my_constraint));
    return ret;
  }

  public uint add(ElementCroSec my_crosecs) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_4(swigCPtr, ElementCroSec.getCPtr(my_crosecs));
    return ret;
  }

  public uint add(Material material) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_5(swigCPtr, Material.getCPtr(material));
    return ret;
  }

  public uint add(BoundaryCondition my_bc) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_6(swigCPtr, BoundaryCondition.getCPtr(my_bc));
    return ret;
  }

  public uint add(Eccentricity my_excen) {
    uint ret = quadariaPINVOKE.Model_add__SWIG_7(swigCPtr, Eccentricity.getCPtr(my_excen));
    return ret;
  }

  public double characteristicLength() {
    double ret = quadariaPINVOKE.Model_characteristicLength(swigCPtr);
    return ret;
  }

  public bool displacementsReady() {
    bool ret = quadariaPINVOKE.Model_displacementsReady__SWIG_1(swigCPtr);
    return ret;
  }

  public bool memberForcesReady() {
    bool ret = quadariaPINVOKE.Model_memberForcesReady(swigCPtr);
    return ret;
  }

  public uint numberOfNodes() {
    uint ret = quadariaPINVOKE.Model_numberOfNodes(swigCPtr);
    return ret;
  }

  /// <summary>
  /// ind is passed straight to the native side, with no range check here against numberOfNodes. The
  /// element, eccentricity, boundaryCondition, elemCroSec, material and triMesh accessors work the
  /// same way.
  /// </summary>
  public Node node(uint ind) {
    // The wrapper is created without ownership and references only itself, not this Model, so
    // holding it neither frees the node on Dispose nor keeps the model alive.
    Node ret = new Node(quadariaPINVOKE.Model_node(swigCPtr, ind), false);
    return ret;
  }

  public VectNode Nodes() {
    // Collection accessors such as this one, elements, materials and the rest also return
    // non-owning wrappers around pointers the native model hands back.
    VectNode ret = new VectNode(quadariaPINVOKE.Model_Nodes(swigCPtr), false);
    return ret;
  }

  public uint numberOfElements() {
    uint ret = quadariaPINVOKE.Model_numberOfElements(swigCPtr);
    return ret;
  }

  public Element element(uint ind) {
    Element ret = new Element(quadariaPINVOKE.Model_element(swigCPtr, ind), false);
    return ret;
  }

  public VectElem elements() {
    VectElem ret = new VectElem(quadariaPINVOKE.Model_elements(swigCPtr), false);
    return ret;
  }

  public uint numberOfEccentricities() {
    uint ret = quadariaPINVOKE.Model_numberOfEccentricities(swigCPtr);
    return ret;
  }

  public Eccentricity eccentricity(uint ind) {
    Eccentricity ret = new Eccentricity(quadariaPINVOKE.Model_eccentricity(swigCPtr, ind), false);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_Eccentricity_p_t eccentricities() {
    SWIGTYPE_p_std__vectorT_Eccentricity_p_t ret = new SWIGTYPE_p_std__vectorT_Eccentricity_p_t(quadariaPINVOKE.Model_eccentricities(swigCPtr), false);
    return ret;
  }

  public uint numberOfBoundaryConditions() {
    uint ret = quadariaPINVOKE.Model_numberOfBoundaryConditions(swigCPtr);
    return ret;
  }

  public BoundaryCondition boundaryCondition(uint ind) {
    BoundaryCondition ret = new BoundaryCondition(quadariaPINVOKE.Model_boundaryCondition(swigCPtr, ind), false);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t boundaryConditions() {
    SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t ret = new SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t(quadariaPINVOKE.Model_boundaryConditions(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecConstraints constraints() {
    SWIGTYPE_p_VecConstraints ret = new SWIGTYPE_p_VecConstraints(quadariaPINVOKE.Model_constraints(swigCPtr), false);
    return ret;
  }

  public uint numberOfCroSecs() {
    uint ret = quadariaPINVOKE.Model_numberOfCroSecs(swigCPtr);
    return ret;
  }

  public ElementCroSec elemCroSec(uint ind) {
    ElementCroSec ret = new ElementCroSec(quadariaPINVOKE.Model_elemCroSec(swigCPtr, ind), false);
    return ret;
  }

  public VectCroSec elemCroSecs() {
    VectCroSec ret = new VectCroSec(quadariaPINVOKE.Model_elemCroSecs(swigCPtr), false);
    return ret;
  }

  public uint numberOfMaterials() {
    uint ret = quadariaPINVOKE.Model_numberOfMaterials(swigCPtr);
    return ret;
  }

  public Material material(uint ind) {
    Material ret = new Material(quadariaPINVOKE.Model_material(swigCPtr, ind), false);
    return ret;
  }

  public VectMaterial materials() {
    VectMaterial ret = new VectMaterial(quadariaPINVOKE.Model_materials(swigCPtr), false);
    return ret;
  }

  public uint numberOfTriMeshes() {
    uint ret = quadariaPINVOKE.Model_numberOfTriMeshes(swigCPtr);
    return ret;
  }

  public ShellMesh triMesh(uint ind) {
    ShellMesh ret = new ShellMesh(quadariaPINVOKE.Model_triMesh(swigCPtr, ind), false);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_ShellMesh_p_t triMeshes() {
    SWIGTYPE_p_std__vectorT_ShellMesh_p_t ret = new SWIGTYPE_p_std__vectorT_ShellMesh_p_t(quadariaPINVOKE.Model_triMeshes(swigCPtr), false);
    return ret;
  }

  public uint numberOfTriShells() {
    uint ret = quadariaPINVOKE.Model_numberOfTriShells(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Only the Vec3d overloads check SWIGPendingException. The x, y, z overloads pass plain doubles
  /// and never rethrow a native error.
  /// </summary>
  public void gravity(Vec3d _gravity, int lc) {
    quadariaPINVOKE.Model_gravity__SWIG_0(swigCPtr, Vec3d.getCPtr(_gravity), lc);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void gravity(Vec3d _gravity) {
    quadariaPINVOKE.Model_gravity__SWIG_1(swigCPtr, Vec3d.getCPtr(_gravity));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void gravity(double x, double y, double z, int lc) {
    quadariaPINVOKE.Model_gravity__SWIG_2(swigCPtr, x, y, z, lc);
  }

  public void gravity(double x, double y, double z) {
    quadariaPINVOKE.Model_gravity__SWIG_3(swigCPtr, x, y, z);
  }

  /// <summary>
  /// The overloads with and without lc call distinct native entry points, and the version without
  /// lc passes no load case at all.
  /// </summary>
  public double g_resultant(int lc) {
    double ret = quadariaPINVOKE.Model_g_resultant__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public double g_resultant() {
    double ret = quadariaPINVOKE.Model_g_resultant__SWIG_1(swigCPtr);
    return ret;
  }

  public void remove_gravity() {
    quadariaPINVOKE.Model_remove_gravity(swigCPtr);
  }

  /// <summary>
  /// initState and the update calls through updateFint run entirely on the native side. None of
  /// them checks SWIGPendingException, so this wrapper does not rethrow an error from them.
  /// </summary>
  public void initState() {
    quadariaPINVOKE.Model_initState(swigCPtr);
  }

  public void updateFext(double lambda) {
    quadariaPINVOKE.Model_updateFext__SWIG_0(swigCPtr, lambda);
  }

  public void updateFext() {
    quadariaPINVOKE.Model_updateFext__SWIG_1(swigCPtr);
  }

  public void updateElementDisplacements() {
    quadariaPINVOKE.Model_updateElementDisplacements(swigCPtr);
  }

  public void updateFint() {
    quadariaPINVOKE.Model_updateFint(swigCPtr);
  }

  /// <summary>
  /// Passes another model's handle together with the factor, sending a null model as a zero handle.
  /// Both overloads rethrow a recorded native error, and only this one forwards lc_num.
  /// </summary>
  public void updatePosition(Model model, double factor, int lc_num) {
    quadariaPINVOKE.Model_updatePosition__SWIG_0(swigCPtr, Model.getCPtr(model), factor, lc_num);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model model, double factor) {
    quadariaPINVOKE.Model_updatePosition__SWIG_1(swigCPtr, Model.getCPtr(model), factor);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updateDeadWeight() {
    quadariaPINVOKE.Model_updateDeadWeight(swigCPtr);
  }
}

}
