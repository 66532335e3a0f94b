/*
 * Wraps a native model object behind a HandleRef and forwards every public call to a
 * quadariafebPINVOKE entry point, passing swigCPtr as the target and the getCPtr handles of any
 * wrapper arguments. The public constructors create a native object that this wrapper owns. The
 * internal constructor lets methods here wrap pointers they get back without taking ownership.
 * That ownership flag decides whether Dispose deletes the native object, and swigRelease hands the
 * object over to a caller instead. Calls that can raise native errors check the pending-exception
 * slot right after the call and rethrow it as a managed exception.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class Model : DeepCloneable {
  /// <summary>
  /// Handle to the Model-typed native pointer; the base class is given the pointer returned by
  /// Model_SWIGUpcast instead, which need not be the same value.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn true makes Dispose delete the native object; false wraps a pointer whose deletion
  /// is left to others.
  /// </summary>
  internal Model(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Model_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Model obj) {
    // A null wrapper maps to a zero handle, so the native side receives a null pointer instead of
    // this line throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Detaches the native object from its wrapper and returns its handle, so the caller becomes
  /// responsible for it; a null wrapper yields a zero handle and a non-owning wrapper throws
  /// ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(Model obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // Clearing the flag first makes Dispose skip delete_Model, so the native object survives;
      // ptr was copied above because Dispose zeroes swigCPtr.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // Locking on the wrapper keeps a finalizer-driven call and an explicit call from deleting the
    // native object twice.
    lock(this) {
      // A zero handle means the wrapper was already disposed or released, so repeated calls delete
      // nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before delete_Model, so even a re-entrant call through the same
          // thread cannot reach the delete a second time.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Model(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base dispose runs whether or not the handle was already zero.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Every public constructor passes true, so a Model built from C# owns its native object and
  /// deletes it on Dispose.
  /// </summary>
  public Model() : this(quadariafebPINVOKE.new_Model__SWIG_0(), true) {
  }

  public Model(int lc_num) : this(quadariafebPINVOKE.new_Model__SWIG_1(lc_num), true) {
  }

  public Model(VectNode arg0, VectElem arg1, VectMaterial arg2, VectCroSec arg3, SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t arg4, int lc_num) : this(quadariafebPINVOKE.new_Model__SWIG_2(VectNode.getCPtr(arg0), VectElem.getCPtr(arg1), VectMaterial.getCPtr(arg2), VectCroSec.getCPtr(arg3), SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t.getCPtr(arg4), lc_num), true) {
    // The native constructor may leave an error pending instead of throwing across the boundary;
    // it is rethrown here after the wrapper is already built.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model(VectNode arg0, VectElem arg1, VectMaterial arg2, VectCroSec arg3, SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t arg4) : this(quadariafebPINVOKE.new_Model__SWIG_3(VectNode.getCPtr(arg0), VectElem.getCPtr(arg1), VectMaterial.getCPtr(arg2), VectCroSec.getCPtr(arg3), SWIGTYPE_p_std__vectorT_BoundaryCondition_p_t.getCPtr(arg4)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// mapDict is handed to the native copy unchanged; the same map type is accepted by clone and
  /// copy below.
  /// </summary>
  public Model(Model arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Model__SWIG_4(Model.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model(Model arg) : this(quadariafebPINVOKE.new_Model__SWIG_5(Model.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model assign(Model arg) {
    // The returned wrapper is created with ownership false, so disposing it does not delete the
    // native object it points to.
    Model ret = new Model(quadariafebPINVOKE.Model_assign(swigCPtr, Model.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native call becomes null; any other result is wrapped with ownership
  /// false, so disposing the clone wrapper leaves the native copy in place.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Model_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// Same null and ownership handling as the mapDict overload, through the native entry point
  /// without a map.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Model_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// Same null-on-zero and non-owning wrapping as clone.
  /// </summary>
  public override DeepCloneable deepclone() {
    IntPtr cPtr = quadariafebPINVOKE.Model_deepclone(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// Overwrites this model's native contents from orig; native errors are rethrown after the call.
  /// </summary>
  public virtual void copy(Model orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Model_copy__SWIG_0(swigCPtr, Model.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Model orig) {
    quadariafebPINVOKE.Model_copy__SWIG_1(swigCPtr, Model.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null when the native call yields a zero pointer; otherwise a non-owning wrapper.
  /// </summary>
  public Model shallow_clone() {
    IntPtr cPtr = quadariafebPINVOKE.Model_shallow_clone(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// No pending-exception check follows this call or shallow_clone_nodes, so a native error raised
  /// here is not rethrown at this point.
  /// </summary>
  public void shallow_clone_elements() {
    quadariafebPINVOKE.Model_shallow_clone_elements(swigCPtr);
  }

  public void shallow_clone_nodes() {
    quadariafebPINVOKE.Model_shallow_clone_nodes(swigCPtr);
  }

  public void init_states() {
    quadariafebPINVOKE.Model_init_states(swigCPtr);
  }

  /// <summary>
  /// Unlike most accessors here, the Mapper wrapper is created with ownership true, so disposing it
  /// deletes the native mapper object it was handed.
  /// </summary>
  public Mapper get_dof_mapper() {
    IntPtr cPtr = quadariafebPINVOKE.Model_get_dof_mapper(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Mapper(cPtr, true);
  }

  /// <summary>
  /// The shared-pointer wrapper is created with ownership true, so its Dispose releases this
  /// reference to the solver.
  /// </summary>
  public SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t get_solver() {
    return new SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t(quadariafebPINVOKE.Model_get_solver(swigCPtr), true);
  }

  public void acquire_cross_sections_ownership() {
    quadariafebPINVOKE.Model_acquire_cross_sections_ownership(swigCPtr);
  }

  public int numberOfLoadCases() {
    return quadariafebPINVOKE.Model_numberOfLoadCases__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Passes num_lc through and returns the native int; no exception check follows.
  /// </summary>
  public int numberOfLoadCases(int num_lc) {
    return quadariafebPINVOKE.Model_numberOfLoadCases__SWIG_1(swigCPtr, num_lc);
  }

  /// <summary>
  /// Wraps the returned pointer with ownership false and without a zero check, so a zero pointer
  /// still yields a wrapper around a zero handle.
  /// </summary>
  public LoadCaseModel load_case(int ind) {
    return new LoadCaseModel(quadariafebPINVOKE.Model_load_case(swigCPtr, ind), false);
  }

  public int numberOfLoadCaseCombinations() {
    return quadariafebPINVOKE.Model_numberOfLoadCaseCombinations(swigCPtr);
  }

  /// <summary>
  /// Returns the native int result; this overload does not rethrow pending native errors.
  /// </summary>
  public int add(LoadCaseCombination lc_combination) {
    return quadariafebPINVOKE.Model_add__SWIG_0(swigCPtr, LoadCaseCombination.getCPtr(lc_combination));
  }

  /// <summary>
  /// Each call returns a new owning iterator wrapper; the pair from begin and end are compared and
  /// advanced only through native calls.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator lc_combinations_begin() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator(quadariafebPINVOKE.Model_lc_combinations_begin(swigCPtr), true);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator lc_combinations_end() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_LoadCaseCombination_t_t__const_iterator(quadariafebPINVOKE.Model_lc_combinations_end(swigCPtr), true);
  }

  public LoadCaseCombination lc_combination(int ind) {
    return new LoadCaseCombination(quadariafebPINVOKE.Model_lc_combination(swigCPtr, ind), false);
  }

  /// <summary>
  /// Wraps the native return value for chaining: null when it is zero, otherwise a non-owning
  /// wrapper, so disposing it leaves this model alive.
  /// </summary>
  public Model clear_load_case_combinations() {
    IntPtr cPtr = quadariafebPINVOKE.Model_clear_load_case_combinations(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// Forwards to the native touch call with no result and no exception check.
  /// </summary>
  public void touch() {
    quadariafebPINVOKE.Model_touch(swigCPtr);
  }

  /// <summary>
  /// Passes flg through and returns the native bool; the no-argument overload below only reads.
  /// </summary>
  public bool displacementsReady(bool flg) {
    return quadariafebPINVOKE.Model_displacementsReady__SWIG_0(swigCPtr, flg);
  }

  public bool memberForcesReady(bool flg) {
    return quadariafebPINVOKE.Model_memberForcesReady__SWIG_0(swigCPtr, flg);
  }

  /// <summary>
  /// The single-item add overloads return the native int without an exception check, while those
  /// taking vectors rethrow native errors.
  /// </summary>
  public int add(Node my_node) {
    return quadariafebPINVOKE.Model_add__SWIG_1(swigCPtr, Node.getCPtr(my_node));
  }

  /// <summary>
  /// Native errors raised while adding the vector of nodes are rethrown after the result is read.
  /// </summary>
  public int add(VectNode my_nodes) {
    int ret = quadariafebPINVOKE.Model_add__SWIG_2(swigCPtr, VectNode.getCPtr(my_nodes));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int add(Element my_element) {
    return quadariafebPINVOKE.Model_add__SWIG_3(swigCPtr, Element.getCPtr(my_element));
  }

  public int add(VectElem my_elements) {
    int ret = quadariafebPINVOKE.Model_add__SWIG_4(swigCPtr, VectElem.getCPtr(my_elements));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int add(ShellMesh my_mesh) {
    return quadariafebPINVOKE.Model_add__SWIG_5(swigCPtr, ShellMesh.getCPtr(my_mesh));
  }

  public int add(SWIGTYPE_p_Constraint my_constraint) {
    return quadariafebPINVOKE.Model_add__SWIG_6(swigCPtr, SWIGTYPE_p_Constraint.getCPtr(my_constraint));
  }

  public int add(ElementCroSec my_crosecs) {
    return quadariafebPINVOKE.Model_add__SWIG_7(swigCPtr, ElementCroSec.getCPtr(my_crosecs));
  }

  public int add(Material material) {
    return quadariafebPINVOKE.Model_add__SWIG_8(swigCPtr, Material.getCPtr(material));
  }

  public int add(BoundaryCondition my_bc) {
    return quadariafebPINVOKE.Model_add__SWIG_9(swigCPtr, BoundaryCondition.getCPtr(my_bc));
  }

  public int add(Eccentricity my_excen) {
    return quadariafebPINVOKE.Model_add__SWIG_10(swigCPtr, Eccentricity.getCPtr(my_excen));
  }

  public int add(VectJoint my_joints) {
    int ret = quadariafebPINVOKE.Model_add__SWIG_11(swigCPtr, VectJoint.getCPtr(my_joints));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int add(Joint my_joints) {
    return quadariafebPINVOKE.Model_add__SWIG_12(swigCPtr, Joint.getCPtr(my_joints));
  }

  /// <summary>
  /// Returns the native double as computed by the model; no exception check follows.
  /// </summary>
  public double characteristicLength() {
    return quadariafebPINVOKE.Model_characteristicLength(swigCPtr);
  }

  public double line_element_length() {
    return quadariafebPINVOKE.Model_line_element_length(swigCPtr);
  }

  public bool displacementsReady() {
    return quadariafebPINVOKE.Model_displacementsReady__SWIG_1(swigCPtr);
  }

  public bool memberForcesReady() {
    return quadariafebPINVOKE.Model_memberForcesReady__SWIG_1(swigCPtr);
  }

  public int numberOfNodes() {
    return quadariafebPINVOKE.Model_numberOfNodes(swigCPtr);
  }

  /// <summary>
  /// const_node and node both return non-owning Node wrappers; the same holds for const_element and
  /// element below.
  /// </summary>
  public Node const_node(int ind) {
    return new Node(quadariafebPINVOKE.Model_const_node(swigCPtr, ind), false);
  }

  public Node node(int ind) {
    return new Node(quadariafebPINVOKE.Model_node(swigCPtr, ind), false);
  }

  /// <summary>
  /// The container wrapper is non-owning, like the other collection accessors below, so disposing
  /// it leaves the model's nodes in place.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t Nodes() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_Node_t_t(quadariafebPINVOKE.Model_Nodes(swigCPtr), false);
  }

  public int numberOfElements() {
    return quadariafebPINVOKE.Model_numberOfElements(swigCPtr);
  }

  public Element element(int ind) {
    return new Element(quadariafebPINVOKE.Model_element(swigCPtr, ind), false);
  }

  public Element const_element(int ind) {
    return new Element(quadariafebPINVOKE.Model_const_element(swigCPtr, ind), false);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elements() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t(quadariafebPINVOKE.Model_elements(swigCPtr), false);
  }

  public int numberOfEccentricities() {
    return quadariafebPINVOKE.Model_numberOfEccentricities(swigCPtr);
  }

  public Eccentricity eccentricity(int ind) {
    return new Eccentricity(quadariafebPINVOKE.Model_eccentricity(swigCPtr, ind), false);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t eccentricities() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_Eccentricity_t_t(quadariafebPINVOKE.Model_eccentricities(swigCPtr), false);
  }

  public int numberOfBoundaryConditions() {
    return quadariafebPINVOKE.Model_numberOfBoundaryConditions(swigCPtr);
  }

  public BoundaryCondition boundaryCondition(int ind) {
    return new BoundaryCondition(quadariafebPINVOKE.Model_boundaryCondition(swigCPtr, ind), false);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t boundaryConditions() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_BoundaryCondition_t_t(quadariafebPINVOKE.Model_boundaryConditions(swigCPtr), false);
  }

  /// <summary>
  /// Non-owning wrapper over the model's constraint container.
  /// </summary>
  public SWIGTYPE_p_UniqueVecConstraint constraints() {
    return new SWIGTYPE_p_UniqueVecConstraint(quadariafebPINVOKE.Model_constraints(swigCPtr), false);
  }

  public int numberOfCroSecs() {
    return quadariafebPINVOKE.Model_numberOfCroSecs(swigCPtr);
  }

  public ElementCroSec elemCroSec(int ind) {
    return new ElementCroSec(quadariafebPINVOKE.Model_elemCroSec(swigCPtr, ind), false);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t elemCroSecs() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_ElementCroSec_t_t(quadariafebPINVOKE.Model_elemCroSecs(swigCPtr), false);
  }

  public int numberOfMaterials() {
    return quadariafebPINVOKE.Model_numberOfMaterials(swigCPtr);
  }

  public Material material(int ind) {
    return new Material(quadariafebPINVOKE.Model_material(swigCPtr, ind), false);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t materials() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_Material_t_t(quadariafebPINVOKE.Model_materials(swigCPtr), false);
  }

  public int numberOfJoints() {
    return quadariafebPINVOKE.Model_numberOfJoints(swigCPtr);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t joints() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_Joint_const_t_t(quadariafebPINVOKE.Model_joints(swigCPtr), false);
  }

  public int numberOfTriMeshes() {
    return quadariafebPINVOKE.Model_numberOfTriMeshes(swigCPtr);
  }

  public ShellMesh triMesh(int ind) {
    return new ShellMesh(quadariafebPINVOKE.Model_triMesh(swigCPtr, ind), false);
  }

  public SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t triMeshes() {
    return new SWIGTYPE_p_std__vectorT_std__unique_ptrT_ShellMesh_t_t(quadariafebPINVOKE.Model_triMeshes(swigCPtr), false);
  }

  public int numberOfTriShells() {
    return quadariafebPINVOKE.Model_numberOfTriShells(swigCPtr);
  }

  /// <summary>
  /// state and const_state both return non-owning ModelState wrappers; no zero check is made on the
  /// returned pointer.
  /// </summary>
  public ModelState state(int ind) {
    return new ModelState(quadariafebPINVOKE.Model_state(swigCPtr, ind), false);
  }

  public ModelState const_state(int ind) {
    return new ModelState(quadariafebPINVOKE.Model_const_state(swigCPtr, ind), false);
  }

  public ModelStateCollection states_collection() {
    return new ModelStateCollection(quadariafebPINVOKE.Model_states_collection(swigCPtr), false);
  }

  public ModelStateCollection const_states_collection() {
    return new ModelStateCollection(quadariafebPINVOKE.Model_const_states_collection(swigCPtr), false);
  }

  /// <summary>
  /// Returns an owning shared-pointer wrapper, so disposing it releases only this reference and not
  /// the model's.
  /// </summary>
  public SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t get_model_states() {
    return new SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t(quadariafebPINVOKE.Model_get_model_states(swigCPtr), true);
  }

  /// <summary>
  /// The shared pointer is handed to the native setter by handle; native errors are rethrown after
  /// the call.
  /// </summary>
  public void set_model_states(SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t states) {
    quadariafebPINVOKE.Model_set_model_states(swigCPtr, SWIGTYPE_p_std__shared_ptrT_ModelStateCollection_t.getCPtr(states));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same chaining convention as clear_load_case_combinations: null on zero, otherwise non-owning.
  /// </summary>
  public Model clear_states_collection() {
    IntPtr cPtr = quadariafebPINVOKE.Model_clear_states_collection(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// Forwards to the native clear with no result and no exception check.
  /// </summary>
  public void clear_boundary_conditions() {
    quadariafebPINVOKE.Model_clear_boundary_conditions(swigCPtr);
  }

  /// <summary>
  /// The Vec3d overloads rethrow native errors; the overloads taking x, y and z as doubles do not
  /// check.
  /// </summary>
  public void gravity(Vec3d gravity, int lc) {
    quadariafebPINVOKE.Model_gravity__SWIG_0(swigCPtr, Vec3d.getCPtr(gravity), lc);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void gravity(Vec3d gravity) {
    quadariafebPINVOKE.Model_gravity__SWIG_1(swigCPtr, Vec3d.getCPtr(gravity));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// lcs and facs are passed as two separate native vectors; any native error about them is
  /// rethrown after the call.
  /// </summary>
  public void gravity(Vec3d gravity, VectIndexes lcs, VectReal facs) {
    quadariafebPINVOKE.Model_gravity__SWIG_2(swigCPtr, Vec3d.getCPtr(gravity), VectIndexes.getCPtr(lcs), VectReal.getCPtr(facs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void gravity(double x, double y, double z, int lc) {
    quadariafebPINVOKE.Model_gravity__SWIG_3(swigCPtr, x, y, z, lc);
  }

  public void gravity(double x, double y, double z) {
    quadariafebPINVOKE.Model_gravity__SWIG_4(swigCPtr, x, y, z);
  }

  /// <summary>
  /// Passes lc through and returns the native double; the overload without lc uses a different
  /// native entry point.
  /// </summary>
  public double weight(int lc) {
    return quadariafebPINVOKE.Model_weight__SWIG_0(swigCPtr, lc);
  }

  public double weight() {
    return quadariafebPINVOKE.Model_weight__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Forwards to the native removal with no result and no exception check.
  /// </summary>
  public void remove_gravity() {
    quadariafebPINVOKE.Model_remove_gravity(swigCPtr);
  }

  /// <summary>
  /// Passes the state by handle; native errors are rethrown after the call.
  /// </summary>
  public void initInitialState(ModelState state) {
    quadariafebPINVOKE.Model_initInitialState(swigCPtr, ModelState.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Every updatePosition overload rethrows native errors; they differ only in whether lc_num and a
  /// projector are passed.
  /// </summary>
  public void updatePosition(Model model, double factor, int lc_num) {
    quadariafebPINVOKE.Model_updatePosition__SWIG_0(swigCPtr, Model.getCPtr(model), factor, lc_num);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model model, double factor) {
    quadariafebPINVOKE.Model_updatePosition__SWIG_1(swigCPtr, Model.getCPtr(model), factor);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model model, double factor, Vec3dProjector projector, int lc_num) {
    quadariafebPINVOKE.Model_updatePosition__SWIG_2(swigCPtr, Model.getCPtr(model), factor, Vec3dProjector.getCPtr(projector), lc_num);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model model, double factor, Vec3dProjector projector) {
    quadariafebPINVOKE.Model_updatePosition__SWIG_3(swigCPtr, Model.getCPtr(model), factor, Vec3dProjector.getCPtr(projector));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes positions directly instead of reading them from another model and a factor.
  /// </summary>
  public void updatePosition(VectVec3d positions) {
    quadariafebPINVOKE.Model_updatePosition__SWIG_4(swigCPtr, VectVec3d.getCPtr(positions));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards to the native update with no result and no exception check.
  /// </summary>
  public void updateReactions() {
    quadariafebPINVOKE.Model_updateReactions(swigCPtr);
  }

  /// <summary>
  /// Getter form; the overload with v passes it through and returns the native double.
  /// </summary>
  public double force_to_mass_conversion_factor() {
    return quadariafebPINVOKE.Model_force_to_mass_conversion_factor__SWIG_0(swigCPtr);
  }

  public double force_to_mass_conversion_factor(double v) {
    return quadariafebPINVOKE.Model_force_to_mass_conversion_factor__SWIG_1(swigCPtr, v);
  }

  /// <summary>
  /// loads_active and loads_deactivate both return the native bool with no exception check.
  /// </summary>
  public bool loads_active() {
    return quadariafebPINVOKE.Model_loads_active(swigCPtr);
  }

  public bool loads_deactivate() {
    return quadariafebPINVOKE.Model_loads_deactivate(swigCPtr);
  }

  /// <summary>
  /// Same getter and valued-overload pair as force_to_mass_conversion_factor.
  /// </summary>
  public double softKillFactor() {
    return quadariafebPINVOKE.Model_softKillFactor__SWIG_0(swigCPtr);
  }

  public double softKillFactor(double v) {
    return quadariafebPINVOKE.Model_softKillFactor__SWIG_1(swigCPtr, v);
  }

}
}
