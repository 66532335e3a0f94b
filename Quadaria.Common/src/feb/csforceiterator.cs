/*
 * Wraps a native force-iterator object behind a HandleRef and frees it through quadariafebPINVOKE
 * only when this wrapper owns it. The copy constructor creates a native copy that this wrapper
 * owns. The object returned by assign does not own its pointer, so disposing it leaves the native
 * object alive. After each native call other than delete, a pending native exception is rethrown
 * as a managed one.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSForceIterator : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CSForceIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSForceIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSForceIterator() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock stops concurrent calls from deleting twice. Clearing swigCMemOwn before
  /// delete_CSForceIterator and zeroing the handle afterwards makes any later Dispose or finalizer
  /// run a no-op.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSForceIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CSForceIterator(CSForceIterator other) : this(quadariafebPINVOKE.new_CSForceIterator(CSForceIterator.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceIterator assign(CSForceIterator other) {
    CSForceIterator ret = new CSForceIterator(quadariafebPINVOKE.CSForceIterator_assign(swigCPtr, CSForceIterator.getCPtr(other)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void copy(CSForceIterator other) {
    quadariafebPINVOKE.CSForceIterator_copy(swigCPtr, CSForceIterator.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
