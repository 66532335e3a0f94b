/*
 * Keeps a native list of point loads for a node. Callers can add and read those loads and update
 * them with a local-to-global matrix. A global load vector is obtained from load_global, either
 * directly or with a nodal CooSys. LoadPoint wrappers passed in or returned are never given native
 * ownership here. Each load_global result is owned by its wrapper.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadCaseNode : DeepCloneable {
  private HandleRef swigCPtr;

  internal LoadCaseNode(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadCaseNode_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadCaseNode obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership by clearing the flag before Dispose, leaving the native object alive for
  /// the caller. Throws if this wrapper does not own it.
  /// </summary>
  internal static HandleRef swigRelease(LoadCaseNode obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      // Only an owning wrapper deletes the native node. The zeroed handle stops a second delete.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadCaseNode(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public LoadCaseNode() : this(quadariafebPINVOKE.new_LoadCaseNode__SWIG_0(), true) {
  }

  public LoadCaseNode(LoadCaseNode arg) : this(quadariafebPINVOKE.new_LoadCaseNode__SWIG_1(LoadCaseNode.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the pointer returned by the native assignment without ownership.
  /// </summary>
  public LoadCaseNode assign(LoadCaseNode arg) {
    LoadCaseNode ret = new LoadCaseNode(quadariafebPINVOKE.LoadCaseNode_assign(swigCPtr, LoadCaseNode.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseNode_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseNode(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseNode_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseNode(cPtr, false);
  }

  public virtual void copy(LoadCaseNode orig) {
    quadariafebPINVOKE.LoadCaseNode_copy(swigCPtr, LoadCaseNode.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the local-to-global matrix by handle. A native error during the update is rethrown
  /// here.
  /// </summary>
  public void update(SWIGTYPE_p_Mat33_GloLoc tmat_l2g) {
    quadariafebPINVOKE.LoadCaseNode_update(swigCPtr, SWIGTYPE_p_Mat33_GloLoc.getCPtr(tmat_l2g));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The LoadPoint keeps its own ownership flag because swigRelease is not called, so its Dispose
  /// still governs whether the native object is deleted.
  /// </summary>
  public void add(LoadPoint load) {
    quadariafebPINVOKE.LoadCaseNode_add(swigCPtr, LoadPoint.getCPtr(load));
  }

  public SWIGTYPE_p_std__vectorT_LoadPoint_p_t loads() {
    return new SWIGTYPE_p_std__vectorT_LoadPoint_p_t(quadariafebPINVOKE.LoadCaseNode_loads(swigCPtr), false);
  }

  /// <summary>
  /// Wraps the pointer at ind without ownership. A zero pointer gives null.
  /// </summary>
  public LoadPoint load(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseNode_load(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new LoadPoint(cPtr, false);
  }

  /// <summary>
  /// Both overloads return an owning VecReal. Each call yields a native vector that its wrapper
  /// frees on Dispose, and only the CooSys overload checks for a native error.
  /// </summary>
  public SWIGTYPE_p_VecReal load_global() {
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.LoadCaseNode_load_global__SWIG_0(swigCPtr), true);
  }

  public SWIGTYPE_p_VecReal load_global(CooSys nodal_coosys) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.LoadCaseNode_load_global__SWIG_1(swigCPtr, CooSys.getCPtr(nodal_coosys)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int size() {
    return quadariafebPINVOKE.LoadCaseNode_size(swigCPtr);
  }

  public virtual void init() {
    quadariafebPINVOKE.LoadCaseNode_init(swigCPtr);
  }

}

}
