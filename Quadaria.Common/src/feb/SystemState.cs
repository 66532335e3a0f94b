/*
 * Wraps a native SystemState and exposes its two fields as properties that read and write through
 * P/Invoke getters and setters. The public constructor creates the native object and marks it
 * owned, so Dispose or the finalizer deletes it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SystemState : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal SystemState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SystemState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SystemState() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zeroed handle make a second call, such as Dispose followed by the finalizer,
  /// do nothing. The delete runs only when this wrapper owns the memory.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_SystemState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public ModelState state {
    set {
      quadariafebPINVOKE.SystemState_state_set(swigCPtr, ModelState.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.SystemState_state_get(swigCPtr);
      // A zero pointer becomes null. Otherwise every read returns a fresh wrapper created with
      // false.
      return (cPtr == IntPtr.Zero) ? null : new ModelState(cPtr, false);
    } 
  }

  public SWIGTYPE_p_MatReal disp {
    set {
      quadariafebPINVOKE.SystemState_disp_set(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(value));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read builds a new wrapper, and any queued native error is rethrown only after that
      // wrapper exists.
      SWIGTYPE_p_MatReal ret = new SWIGTYPE_p_MatReal(quadariafebPINVOKE.SystemState_disp_get(swigCPtr), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SystemState() : this(quadariafebPINVOKE.new_SystemState(), true) {
  }

}

}
