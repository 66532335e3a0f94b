/*
 * Wraps a native model state so managed code can drive it through the quadariafebPINVOKE entry
 * points; each method forwards the stored handle and its arguments, then returns or wraps the
 * result. A wrapper either allocates a new native object that it owns or adopts an existing
 * pointer with an ownership flag, and Dispose frees the native object only when that flag is set.
 * Calls that can raise native errors are followed by a check of the pending exception slot, which
 * rethrows the error on the managed side. Accessors for node, element, boundary and history data
 * hand back non-owning wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class ModelState : DeepCloneable {
  /// <summary>
  /// Pointer to the native ModelState; wrapping it in a HandleRef keeps this object reachable for
  /// the duration of each native call that uses it.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted by ModelState_SWIGUpcast while swigCPtr keeps
  /// the original, so both levels address the same native object; cMemoryOwn decides whether
  /// Dispose deletes it.
  /// </summary>
  internal ModelState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ModelState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native functions receive a null pointer instead of a
  /// managed NullReferenceException being raised here.
  /// </summary>
  internal static HandleRef getCPtr(ModelState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership to the caller. The flag is cleared before Dispose, so Dispose only zeroes
  /// the handle without deleting, and the handle captured beforehand is returned; a wrapper that
  /// never owned the object throws instead.
  /// </summary>
  internal static HandleRef swigRelease(ModelState obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The lock serializes concurrent disposal. Clearing the flag before delete and zeroing the
  /// handle afterwards make any later call a no-op, so the native delete runs at most once.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ModelState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Public constructors pass true, so the new native object belongs to this wrapper and is freed
  /// on Dispose.
  /// </summary>
  public ModelState() : this(quadariafebPINVOKE.new_ModelState__SWIG_0(), true) {
  }

  public ModelState(CalculationContext context) : this(quadariafebPINVOKE.new_ModelState__SWIG_1(CalculationContext.getCPtr(context)), true) {
    // An error recorded by the native constructor is thrown here, after the wrapper has already
    // been built.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies arg on the native side; a null arg reaches native code as a null pointer through
  /// getCPtr.
  /// </summary>
  public ModelState(ModelState arg) : this(quadariafebPINVOKE.new_ModelState__SWIG_2(ModelState.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ModelState assign(ModelState arg) {
    // The result is wrapped with ownership false, so disposing the returned wrapper never deletes
    // the native object it refers to.
    ModelState ret = new ModelState(quadariafebPINVOKE.ModelState_assign(swigCPtr, ModelState.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.ModelState_clone(swigCPtr);
    // A zero native pointer becomes null; any other pointer gets a non-owning wrapper.
    return (cPtr == IntPtr.Zero) ? null : new ModelState(cPtr, false);
  }

  public virtual void copy(ModelState orig) {
    quadariafebPINVOKE.ModelState_copy(swigCPtr, ModelState.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a view over the native node state vector; the view does not own it, so disposing the
  /// view leaves the data intact.
  /// </summary>
  public VectNodeState const_nodeStates() {
    VectNodeState ret = new VectNodeState(quadariafebPINVOKE.ModelState_const_nodeStates(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Both node accessors turn a zero native pointer into null rather than an empty wrapper; ind is
  /// passed through without a range check here.
  /// </summary>
  public NodeState nodeState(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.ModelState_nodeState(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
  }

  public NodeState const_nodeState(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.ModelState_const_nodeState(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
  }

  public SWIGTYPE_p_VecBoundaryState boundaryStates() {
    SWIGTYPE_p_VecBoundaryState ret = new SWIGTYPE_p_VecBoundaryState(quadariafebPINVOKE.ModelState_boundaryStates(swigCPtr), false);
    return ret;
  }

  public ElementStateData elem_state_data() {
    ElementStateData ret = new ElementStateData(quadariafebPINVOKE.ModelState_elem_state_data(swigCPtr), false);
    return ret;
  }

  public void clearNII() {
    quadariafebPINVOKE.ModelState_clearNII(swigCPtr);
  }

  public void copyNII(ModelState other) {
    quadariafebPINVOKE.ModelState_copyNII(swigCPtr, ModelState.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updateNII(ModelState other) {
    quadariafebPINVOKE.ModelState_updateNII(swigCPtr, ModelState.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload receives the element list; the parameterless one below leaves the source of
  /// elements to native code.
  /// </summary>
  public void InitializeNII(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elements) {
    quadariafebPINVOKE.ModelState_InitializeNII__SWIG_0(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elements));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InitializeNII() {
    quadariafebPINVOKE.ModelState_InitializeNII__SWIG_1(swigCPtr);
  }

  public bool has_nonzero_NII() {
    bool ret = quadariafebPINVOKE.ModelState_has_nonzero_NII(swigCPtr);
    return ret;
  }

  public bool has_updated_NII() {
    bool ret = quadariafebPINVOKE.ModelState_has_updated_NII(swigCPtr);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t loadCaseHistory() {
    SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t ret = new SWIGTYPE_p_std__vectorT_LoadCaseHistoryEntry_t(quadariafebPINVOKE.ModelState_loadCaseHistory(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// The overload without lc_fac leaves the factor to native code.
  /// </summary>
  public void addLoadCaseHistoryEntry(int lc_ind, double lc_fac) {
    quadariafebPINVOKE.ModelState_addLoadCaseHistoryEntry__SWIG_0(swigCPtr, lc_ind, lc_fac);
  }

  public void addLoadCaseHistoryEntry(int lc_ind) {
    quadariafebPINVOKE.ModelState_addLoadCaseHistoryEntry__SWIG_1(swigCPtr, lc_ind);
  }

  public void clearLoadCaseHistory() {
    quadariafebPINVOKE.ModelState_clearLoadCaseHistory(swigCPtr);
  }

  public int numberOfElementStates() {
    int ret = quadariafebPINVOKE.ModelState_numberOfElementStates(swigCPtr);
    return ret;
  }

  public int numberOfNodeStates() {
    int ret = quadariafebPINVOKE.ModelState_numberOfNodeStates(swigCPtr);
    return ret;
  }

  public void init() {
    quadariafebPINVOKE.ModelState_init(swigCPtr);
  }

  public void initElementStates() {
    quadariafebPINVOKE.ModelState_initElementStates(swigCPtr);
  }

  public void set_BoundaryFextInc() {
    quadariafebPINVOKE.ModelState_set_BoundaryFextInc(swigCPtr);
  }

  public void set_BoundaryFextFintInc() {
    quadariafebPINVOKE.ModelState_set_BoundaryFextFintInc(swigCPtr);
  }

  public void clear_BoundaryFextIte_DispNatIte() {
    quadariafebPINVOKE.ModelState_clear_BoundaryFextIte_DispNatIte(swigCPtr);
  }

  public void clear_DispNatIte() {
    quadariafebPINVOKE.ModelState_clear_DispNatIte(swigCPtr);
  }

  public void incrementElementForces() {
    quadariafebPINVOKE.ModelState_incrementElementForces(swigCPtr);
  }

  public void clearElemStateIte() {
    quadariafebPINVOKE.ModelState_clearElemStateIte(swigCPtr);
  }

  public void clearFintFextIteBoundaryStates() {
    quadariafebPINVOKE.ModelState_clearFintFextIteBoundaryStates(swigCPtr);
  }

  public void clearFintFextNodeStates() {
    quadariafebPINVOKE.ModelState_clearFintFextNodeStates(swigCPtr);
  }

  public void clearFintIteBoundaryStates() {
    quadariafebPINVOKE.ModelState_clearFintIteBoundaryStates(swigCPtr);
  }

  public void clearFintIteDispIteBoundaryStates() {
    quadariafebPINVOKE.ModelState_clearFintIteDispIteBoundaryStates(swigCPtr);
  }

  public void clearFintFextNodal() {
    quadariafebPINVOKE.ModelState_clearFintFextNodal(swigCPtr);
  }

  /// <summary>
  /// Sets the flag that getMemberForcesReady reads back from the native object.
  /// </summary>
  public void setMemberForcesReady() {
    quadariafebPINVOKE.ModelState_setMemberForcesReady(swigCPtr);
  }

  public bool getMemberForcesReady() {
    bool ret = quadariafebPINVOKE.ModelState_getMemberForcesReady(swigCPtr);
    return ret;
  }

}
}
