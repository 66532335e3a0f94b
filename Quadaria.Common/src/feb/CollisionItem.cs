namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native collision item built from triangles. Only constructor-made instances own their
/// native object.
/// </summary>
public class CollisionItem : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CollisionItem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CollisionItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CollisionItem() {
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
          quadariafebPINVOKE.delete_CollisionItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The default constructor does no pending-exception check.
  /// </summary>
  public CollisionItem() : this(quadariafebPINVOKE.new_CollisionItem__SWIG_0(), true) {
  }

  public CollisionItem(CollisionItem arg) : this(quadariafebPINVOKE.new_CollisionItem__SWIG_1(CollisionItem.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Non-owning result, so disposing it never deletes the native item.
  /// </summary>
  public CollisionItem assign(CollisionItem arg) {
    CollisionItem ret = new CollisionItem(quadariafebPINVOKE.CollisionItem_assign(swigCPtr, CollisionItem.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CollisionItem clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CollisionItem_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CollisionItem(cPtr, false);
}

  public virtual CollisionItem clone() {
    IntPtr cPtr = quadariafebPINVOKE.CollisionItem_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CollisionItem(cPtr, false);
}

  public void copy(CollisionItem orig) {
    quadariafebPINVOKE.CollisionItem_copy(swigCPtr, CollisionItem.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Deep clones are wrapped without ownership, and a zero pointer gives null.
  /// </summary>
  public virtual CollisionItem deepclone() {
    IntPtr cPtr = quadariafebPINVOKE.CollisionItem_deepclone__SWIG_0(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CollisionItem(cPtr, false);
}

  public virtual CollisionItem deepclone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CollisionItem_deepclone__SWIG_1(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The wrapper is built before the exception check. If an exception is pending, it is
    // discarded, and since it owns nothing, nothing is deleted.
    CollisionItem ret = (cPtr == IntPtr.Zero) ? null : new CollisionItem(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three vertices in order: (x1,y1,z1), (x2,y2,z2), (x3,y3,z3). They are passed straight through.
  /// </summary>
  public void addTriangle(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3) {
    quadariafebPINVOKE.CollisionItem_addTriangle(swigCPtr, x1, y1, z1, x2, y2, z2, x3, y3, z3);
  }

  /// <summary>
  /// A null tree reaches native code as a zero handle. Any native error is rethrown after the call.
  /// </summary>
  public int numberOfCollisions(AABBTree tree) {
    int ret = quadariafebPINVOKE.CollisionItem_numberOfCollisions(swigCPtr, AABBTree.getCPtr(tree));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
