/*
 * Wraps a native element state object by holding its pointer and forwarding every call through
 * quadariafebPINVOKE, turning the pointers that come back into wrapper objects. The ownership flag
 * decides whether Dispose or the finalizer deletes the native object. getCPtr is how other
 * wrappers pass an instance into native calls, and a null instance goes across as a zero pointer.
 * Results come back either as owning wrappers (flag true) or as non-owning views (flag false) of
 * data held natively. Calls that take another wrapper rethrow any exception the native side left
 * pending.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElementState : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable, and is
  /// not finalized, while a native call that uses it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, disposing this wrapper deletes the native object. The field is public, so setting
  /// it to false hands deletion to other code and makes Dispose only drop the pointer.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer without copying it. cMemoryOwn chooses whether this wrapper
  /// becomes responsible for deleting it.
  /// </summary>
  internal ElementState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing, so the native function receives a
  /// null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ElementState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. It still
  /// deletes owned native memory.
  /// </summary>
  ~ElementState() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Called after cleanup so the finalizer does not run a second, redundant Dispose.
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes an explicit Dispose racing another thread on the same wrapper.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, and the handle is zeroed afterwards, so a
          // repeated Dispose finds a zero handle and does nothing.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each count is fetched from the native object on every call; nothing is cached on the managed
  /// side.
  /// </summary>
  public virtual int nodes_count() {
    int ret = quadariafebPINVOKE.ElementState_nodes_count(swigCPtr);
    return ret;
  }

  public virtual int dofs_nodal_count() {
    int ret = quadariafebPINVOKE.ElementState_dofs_nodal_count(swigCPtr);
    return ret;
  }

  public virtual int force_nat_count() {
    int ret = quadariafebPINVOKE.ElementState_force_nat_count(swigCPtr);
    return ret;
  }

  public virtual int disp_nat_count() {
    int ret = quadariafebPINVOKE.ElementState_disp_nat_count(swigCPtr);
    return ret;
  }

  public virtual int rigid_dofs_count() {
    int ret = quadariafebPINVOKE.ElementState_rigid_dofs_count(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns a non-owning view of the stored value, unlike disp_pri_ite and force_residual_loc,
  /// which pass true and get an owning wrapper.
  /// </summary>
  public SWIGTYPE_p_VecReal6 disp_loc_ite(int ind) {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_disp_loc_ite(swigCPtr, ind), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal6 disp_pri_ite() {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_disp_pri_ite(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal6 force_residual_loc(int ind) {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_force_residual_loc(swigCPtr, ind), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal6 fint_loc(int ind) {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_fint_loc(swigCPtr, ind), true);
    return ret;
  }

  public virtual SWIGTYPE_p_VecReal6 force_glo(int ind) {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_force_glo(swigCPtr, ind), true);
    return ret;
  }

  /// <summary>
  /// The argument is handed over as a raw pointer, and a null wrapper is sent as a zero pointer.
  /// Any exception the native side raised while storing it is rethrown right after the call.
  /// </summary>
  public void set_disp_pri_ite(int ind, SWIGTYPE_p_VecReal6 disp_loc_ite) {
    quadariafebPINVOKE.ElementState_set_disp_pri_ite(swigCPtr, ind, SWIGTYPE_p_VecReal6.getCPtr(disp_loc_ite));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d ecc_glo() {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.ElementState_ecc_glo(swigCPtr), true);
    return ret;
  }

  public bool is_eccentric() {
    bool ret = quadariafebPINVOKE.ElementState_is_eccentric(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Passes fac straight through; no range check is made here, so 0 or negative factors reach
  /// native code unchanged.
  /// </summary>
  public void scale(double fac) {
    quadariafebPINVOKE.ElementState_scale(swigCPtr, fac);
  }

  /// <summary>
  /// other is passed by pointer, and null becomes a zero pointer. The pending check rethrows a
  /// native error here instead of letting it surface on a later call.
  /// </summary>
  public void add(ElementState other) {
    quadariafebPINVOKE.ElementState_add(swigCPtr, ElementState.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual double force_axial() {
    double ret = quadariafebPINVOKE.ElementState_force_axial(swigCPtr);
    return ret;
  }

  public CooSys coosys_loc() {
    CooSys ret = new CooSys(quadariafebPINVOKE.ElementState_coosys_loc(swigCPtr), true);
    return ret;
  }

  public CooSys coosys_pri() {
    CooSys ret = new CooSys(quadariafebPINVOKE.ElementState_coosys_pri(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Both rotation accessors return non-owning Quaternion wrappers around native storage rather
  /// than copies.
  /// </summary>
  public Quaternion rotation() {
    Quaternion ret = new Quaternion(quadariafebPINVOKE.ElementState_rotation(swigCPtr), false);
    return ret;
  }

  public Quaternion nonconst_rotation() {
    Quaternion ret = new Quaternion(quadariafebPINVOKE.ElementState_nonconst_rotation(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Each begin/end call creates a new owning iterator wrapper, so a loop that takes one of each
  /// holds two separate objects.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator boundaryStates_itr_begin() {
    SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator ret = new SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator(quadariafebPINVOKE.ElementState_boundaryStates_itr_begin(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator boundaryStates_itr_end() {
    SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator ret = new SWIGTYPE_p_std__vectorT_BoundaryState_t__iterator(quadariafebPINVOKE.ElementState_boundaryStates_itr_end(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator boundaryStates_citr_begin() {
    SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator ret = new SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator(quadariafebPINVOKE.ElementState_boundaryStates_citr_begin(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator boundaryStates_citr_end() {
    SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator ret = new SWIGTYPE_p_std__vectorT_BoundaryState_t__const_iterator(quadariafebPINVOKE.ElementState_boundaryStates_citr_end(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Yields null when the native call returns a zero pointer. Otherwise the result is a non-owning
  /// wrapper around the stored boundary state.
  /// </summary>
  public SWIGTYPE_p_BoundaryState boundary_state(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.ElementState_boundary_state(swigCPtr, ind);
    SWIGTYPE_p_BoundaryState ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_BoundaryState(cPtr, false);
    return ret;
  }

  public SWIGTYPE_p_BoundaryState const_boundary_state(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.ElementState_const_boundary_state(swigCPtr, ind);
    SWIGTYPE_p_BoundaryState ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_BoundaryState(cPtr, false);
    return ret;
  }

  /// <summary>
  /// disp_nat and fint_nat pass true and return owning wrappers, while their _ite and _inc siblings
  /// pass false and expose stored vectors without taking ownership.
  /// </summary>
  public SWIGTYPE_p_VecReal12 disp_nat() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_disp_nat(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 const_disp_nat_ite() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_const_disp_nat_ite(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 disp_nat_ite() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_disp_nat_ite(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 const_disp_nat_inc() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_const_disp_nat_inc(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 disp_nat_inc() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_disp_nat_inc(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal6 const_disp_rig_ite() {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_const_disp_rig_ite(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal6 disp_rig_ite() {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementState_disp_rig_ite(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 fint_nat() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_fint_nat(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 const_fint_nat_ite() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_const_fint_nat_ite(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 fint_nat_ite() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_fint_nat_ite(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 const_fint_nat_inc() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_const_fint_nat_inc(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal12 fint_nat_inc() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementState_fint_nat_inc(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal3 const_nII() {
    SWIGTYPE_p_VecReal3 ret = new SWIGTYPE_p_VecReal3(quadariafebPINVOKE.ElementState_const_nII(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal3 nII() {
    SWIGTYPE_p_VecReal3 ret = new SWIGTYPE_p_VecReal3(quadariafebPINVOKE.ElementState_nII(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// nII_abs and nII_x return plain doubles, so no wrapper lifetime is involved.
  /// </summary>
  public double nII_abs() {
    double ret = quadariafebPINVOKE.ElementState_nII_abs(swigCPtr);
    return ret;
  }

  public double nII_x() {
    double ret = quadariafebPINVOKE.ElementState_nII_x(swigCPtr);
    return ret;
  }

  /// <summary>
  /// copy_nII and update_nII both read from other by pointer and rethrow any pending native
  /// exception after the call.
  /// </summary>
  public void copy_nII(ElementState other) {
    quadariafebPINVOKE.ElementState_copy_nII(swigCPtr, ElementState.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void update_nII(ElementState other) {
    quadariafebPINVOKE.ElementState_update_nII(swigCPtr, ElementState.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear_nII() {
    quadariafebPINVOKE.ElementState_clear_nII(swigCPtr);
  }

  public bool has_increment() {
    bool ret = quadariafebPINVOKE.ElementState_has_increment(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Unlike the other setters taking a wrapper, this one makes no pending-exception check after the
  /// native call.
  /// </summary>
  public void set_joint_state(SWIGTYPE_p_JointState joint_state) {
    quadariafebPINVOKE.ElementState_set_joint_state(swigCPtr, SWIGTYPE_p_JointState.getCPtr(joint_state));
  }

  public SWIGTYPE_p_JointState joint_state() {
    IntPtr cPtr = quadariafebPINVOKE.ElementState_joint_state(swigCPtr);
    // A zero native pointer yields null rather than a wrapper around a null handle.
    SWIGTYPE_p_JointState ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_JointState(cPtr, false);
    return ret;
  }

}

}
