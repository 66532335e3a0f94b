namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native collision analysis over a model. Instances from constructors own their native
/// object. Those from assign and clone do not.
/// </summary>
public class CollisionAnalysis : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CollisionAnalysis(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CollisionAnalysis obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CollisionAnalysis() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CollisionAnalysis(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// start_ind is passed to the native constructor unchanged. The one-argument overload leaves it
  /// to the native default.
  /// </summary>
  public CollisionAnalysis(Model model, int start_ind) : this(quadariafebPINVOKE.new_CollisionAnalysis__SWIG_0(Model.getCPtr(model), start_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CollisionAnalysis(Model model) : this(quadariafebPINVOKE.new_CollisionAnalysis__SWIG_1(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CollisionAnalysis(CollisionAnalysis arg) : this(quadariafebPINVOKE.new_CollisionAnalysis__SWIG_2(CollisionAnalysis.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CollisionAnalysis assign(CollisionAnalysis arg) {
    // The result is a non-owning wrapper, so disposing it never deletes anything.
    CollisionAnalysis ret = new CollisionAnalysis(quadariafebPINVOKE.CollisionAnalysis_assign(swigCPtr, CollisionAnalysis.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The clone is wrapped without ownership, so disposing this wrapper leaves the native clone in
  /// place. Returns null when the native side returns a zero pointer.
  /// </summary>
  public virtual CollisionAnalysis clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CollisionAnalysis_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CollisionAnalysis(cPtr, false);
}

  public virtual CollisionAnalysis clone() {
    IntPtr cPtr = quadariafebPINVOKE.CollisionAnalysis_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CollisionAnalysis(cPtr, false);
}

  public virtual void copy(CollisionAnalysis orig) {
    quadariafebPINVOKE.CollisionAnalysis_copy(swigCPtr, CollisionAnalysis.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No pending-exception check follows this call. A null item reaches native code as a zero
  /// handle.
  /// </summary>
  public void add(CollisionItem _collItem) {
    quadariafebPINVOKE.CollisionAnalysis_add(swigCPtr, CollisionItem.getCPtr(_collItem));
  }

  public int nCollisions() {
    return quadariafebPINVOKE.CollisionAnalysis_nCollisions__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Count restricted to one item. A null item is passed as a zero handle.
  /// </summary>
  public int nCollisions(CollisionItem collItem) {
    return quadariafebPINVOKE.CollisionAnalysis_nCollisions__SWIG_1(swigCPtr, CollisionItem.getCPtr(collItem));
  }

}

}
