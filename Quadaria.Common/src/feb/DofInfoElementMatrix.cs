/*
 * Wraps a native record holding a vector of blocks and an opaque index vector, which are reached
 * through two properties. It is a root wrapper. It declares swigCMemOwn itself, its finalizer
 * calls Dispose(false), and Dispose() releases the object and then suppresses finalization so the
 * object is not released twice. The default constructor always creates an owning wrapper.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DofInfoElementMatrix : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public and writable. Setting it to false from outside makes Dispose zero the handle without
  /// deleting the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal DofInfoElementMatrix(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DofInfoElementMatrix obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path for wrappers that were never disposed explicitly. It uses the same locked,
  /// delete-once logic as explicit disposal.
  /// </summary>
  ~DofInfoElementMatrix() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DofInfoElementMatrix(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The getter wraps the native member without ownership and returns null for a zero pointer. The
  /// setter passes value's native pointer, which is zero if value is null.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t blocks {
    set {
      quadariafebPINVOKE.DofInfoElementMatrix_blocks_set(swigCPtr, SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.DofInfoElementMatrix_blocks_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_DofInfoElementMatrixBlock_t(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Unlike blocks, the getter returns an owning wrapper. Both accessors rethrow a pending native
  /// exception.
  /// </summary>
  public SWIGTYPE_p_VecIndexes equ_num_sys_nodes {
    set {
      quadariafebPINVOKE.DofInfoElementMatrix_equ_num_sys_nodes_set(swigCPtr, SWIGTYPE_p_VecIndexes.getCPtr(value));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.DofInfoElementMatrix_equ_num_sys_nodes_get(swigCPtr), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public DofInfoElementMatrix() : this(quadariafebPINVOKE.new_DofInfoElementMatrix(), true) {
  }

}

}
