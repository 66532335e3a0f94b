/*
 * Wraps a native record of three integers: a node index, an offset into the system equation
 * numbering, and a degree-of-freedom count. Each property get or set is one native call, and
 * nothing is cached on the managed side. It is a root wrapper with its own ownership flag and
 * finalizer, and disposing it deletes the native record only while swigCMemOwn is true.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DofInfoElementMatrixBlock : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public flag that Dispose checks before deleting. Clearing it makes the wrapper only a
  /// borrower.
  /// </summary>
  public bool swigCMemOwn;

  internal DofInfoElementMatrixBlock(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DofInfoElementMatrixBlock obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DofInfoElementMatrixBlock() {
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
          quadariafebPINVOKE.delete_DofInfoElementMatrixBlock(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Arguments are passed to the native constructor in order, and the wrapper owns the result. No
  /// pending-exception check follows.
  /// </summary>
  public DofInfoElementMatrixBlock(int node_ind_, int equ_num_sys_offset_, int ndofs_) : this(quadariafebPINVOKE.new_DofInfoElementMatrixBlock(node_ind_, equ_num_sys_offset_, ndofs_), true) {
  }

  /// <summary>
  /// Reads and writes go straight to the native field, so a change made through any wrapper of the
  /// same native record is seen here.
  /// </summary>
  public int node_ind {
    set {
      quadariafebPINVOKE.DofInfoElementMatrixBlock_node_ind_set(swigCPtr, value);
    } 
    get {
      int ret = quadariafebPINVOKE.DofInfoElementMatrixBlock_node_ind_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Read and written through native calls with no range check on the managed side.
  /// </summary>
  public int equ_num_sys_offset {
    set {
      quadariafebPINVOKE.DofInfoElementMatrixBlock_equ_num_sys_offset_set(swigCPtr, value);
    } 
    get {
      int ret = quadariafebPINVOKE.DofInfoElementMatrixBlock_equ_num_sys_offset_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Like the other fields, it is not cached. Each get makes a fresh native call on the stored
  /// pointer.
  /// </summary>
  public int ndofs {
    set {
      quadariafebPINVOKE.DofInfoElementMatrixBlock_ndofs_set(swigCPtr, value);
    } 
    get {
      int ret = quadariafebPINVOKE.DofInfoElementMatrixBlock_ndofs_get(swigCPtr);
      return ret;
    } 
  }

}

}
