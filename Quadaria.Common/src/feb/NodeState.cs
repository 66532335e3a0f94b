/*
 * Wraps a native node-state object behind a managed handle and forwards each public call to a
 * quadariafebPINVOKE entry point, with swigCPtr as the receiver. A new native object is either
 * allocated and owned, or an existing pointer is adopted with an ownership flag. Dispose deletes
 * the native object only while that flag is set. Calls that can raise native errors check
 * SWIGPendingException straight afterwards and rethrow in managed code. Each method decides
 * whether the Vec3d, VecReal, CooSys or Quaternion wrapper it returns is owned or unowned, through
 * the flag it passes to that wrapper's constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class NodeState : DeepCloneable {
  /// <summary>
  /// Pointer to the native object as this derived type. The base constructor receives a separately
  /// upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Adopts an existing native pointer. The base gets the pointer converted by
  /// NodeState_SWIGUpcast, while swigCPtr keeps the unconverted one. When cMemoryOwn is true,
  /// Dispose deletes the native object.
  /// </summary>
  internal NodeState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.NodeState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so a null argument reaches native code as a null pointer
  /// instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(NodeState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Passes responsibility for the native object to the caller. It throws ApplicationException if
  /// this wrapper does not own the object, and returns a zero handle for null.
  /// </summary>
  internal static HandleRef swigRelease(NodeState obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // The handle is captured before Dispose, because Dispose resets swigCPtr to zero.
      HandleRef ptr = obj.swigCPtr;
      // The flag is cleared first, so the Dispose below detaches the wrapper without deleting the
      // native object.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Locks on the instance and acts only while the handle is non-zero. A repeated Dispose, or a
  /// Dispose after swigRelease, therefore does nothing here except call the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the native delete, so no later Dispose of this wrapper treats the
          // object as owned.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_NodeState(swigCPtr);
        }
        // Zeroing the handle marks the wrapper as disposed for the check above.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Allocates a new native node state from the two DOF counts and takes ownership of it.
  /// </summary>
  public NodeState(int n_total_dofs, int n_global_dofs) : this(quadariafebPINVOKE.new_NodeState__SWIG_0(n_total_dofs, n_global_dofs), true) {
  }

  /// <summary>
  /// Copy constructor that also takes a map argument. Either argument may be null and is then
  /// passed as a null pointer. The new native object is owned by this wrapper.
  /// </summary>
  public NodeState(NodeState arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_NodeState__SWIG_1(NodeState.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    // Native errors are stored as a pending exception rather than crossing the boundary. This
    // check rethrows that exception from the constructor.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NodeState(NodeState arg) : this(quadariafebPINVOKE.new_NodeState__SWIG_2(NodeState.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NodeState assign(NodeState arg) {
    // Wraps the pointer returned by the native assignment with ownership false, so disposing the
    // result never deletes anything.
    NodeState ret = new NodeState(quadariafebPINVOKE.NodeState_assign(swigCPtr, NodeState.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from native code yields null. Otherwise the clone is wrapped with ownership
  /// false, so disposing the returned wrapper does not delete it. The static type is DeepCloneable,
  /// so callers cast it.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.NodeState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.NodeState_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
  }

  public virtual void copy(NodeState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.NodeState_copy__SWIG_0(swigCPtr, NodeState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(NodeState orig) {
    quadariafebPINVOKE.NodeState_copy__SWIG_1(swigCPtr, NodeState.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d disp_trans_global() {
    // The returned vector is owned and is freed when that wrapper is disposed.
    return new Vec3d(quadariafebPINVOKE.NodeState_disp_trans_global__SWIG_0(swigCPtr), true); 
  }

  public Vec3d disp_rotat_global() {
    return new Vec3d(quadariafebPINVOKE.NodeState_disp_rotat_global(swigCPtr), true); 
  }

  public Vec3d disp_trans_global(double ite_factor) {
    return new Vec3d(quadariafebPINVOKE.NodeState_disp_trans_global__SWIG_1(swigCPtr, ite_factor), true); 
  }

  public Vec3d disp_trans_global_inc() {
    // Unlike the neighbouring displacement accessors, this result is wrapped without ownership:
    // disposing it frees nothing.
    return new Vec3d(quadariafebPINVOKE.NodeState_disp_trans_global_inc(swigCPtr), false); 
  }

  public double disp_trans_squared() {
    return quadariafebPINVOKE.NodeState_disp_trans_squared(swigCPtr);
  }

  public Vec3d disp_rotat_global_ite() {
    return new Vec3d(quadariafebPINVOKE.NodeState_disp_rotat_global_ite(swigCPtr), true); 
  }

  public Vec3d disp_trans_global_ite() {
    return new Vec3d(quadariafebPINVOKE.NodeState_disp_trans_global_ite(swigCPtr), true); 
  }

  public Vec3d disp_trans_nodal(Node node) {
    // A null node is passed as a null pointer. Any native error is rethrown only after the result
    // has been wrapped.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.NodeState_disp_trans_nodal(swigCPtr, Node.getCPtr(node)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards the vector pointer unchanged; this wrapper does no size check of its own.
  /// </summary>
  public void addDispIte(SWIGTYPE_p_VecReal dofs) {
    quadariafebPINVOKE.NodeState_addDispIte(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(dofs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clearDispIte() {
    quadariafebPINVOKE.NodeState_clearDispIte(swigCPtr);
  }

  public void incrementDisp() {
    quadariafebPINVOKE.NodeState_incrementDisp(swigCPtr);
  }

  public void clearFintFext() {
    quadariafebPINVOKE.NodeState_clearFintFext(swigCPtr);
  }

  public void clearFint() {
    quadariafebPINVOKE.NodeState_clearFint(swigCPtr);
  }

  public void IncFextGlobal(SWIGTYPE_p_VecReal v) {
    quadariafebPINVOKE.NodeState_IncFextGlobal(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_VecReal const_fext_global() {
    // Wrapped without ownership, unlike the owned vector that fext_nodal returns.
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.NodeState_const_fext_global(swigCPtr), false);
  }

  public SWIGTYPE_p_VecReal fext_nodal(Node node) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.NodeState_fext_nodal(swigCPtr, Node.getCPtr(node)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void IncFintGlobal(SWIGTYPE_p_VecReal v) {
    quadariafebPINVOKE.NodeState_IncFintGlobal(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_VecReal const_fint_global() {
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.NodeState_const_fint_global(swigCPtr), false);
  }

  public SWIGTYPE_p_VecReal fint_nodal(Node node) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.NodeState_fint_nodal(swigCPtr, Node.getCPtr(node)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CooSys coosys() {
    // The CooSys is returned unowned, so disposing it frees nothing.
    return new CooSys(quadariafebPINVOKE.NodeState_coosys(swigCPtr), false);
  }

  public Quaternion rotation() {
    // The parameterless overload returns an unowned Quaternion, whereas the overload taking fac
    // returns an owned one.
    return new Quaternion(quadariafebPINVOKE.NodeState_rotation__SWIG_0(swigCPtr), false); 
  }

  public Quaternion rotation(double fac) {
    return new Quaternion(quadariafebPINVOKE.NodeState_rotation__SWIG_1(swigCPtr, fac), true); 
  }

  public void init() {
    quadariafebPINVOKE.NodeState_init(swigCPtr);
  }

  public bool hasRotationDofs() {
    return quadariafebPINVOKE.NodeState_hasRotationDofs(swigCPtr);
  }

}

}
