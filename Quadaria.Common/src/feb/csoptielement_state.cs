/*
 * Wrapper for a native element-state snapshot, made either empty and owning through the public
 * constructor or as a non-owning view returned by an element's getState. It offers native equality
 * and hashing so two snapshots can be compared.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiElement_State : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CSOptiElement_State(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiElement_State obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSOptiElement_State() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes only when owning. The lock and the zeroed handle make repeated or concurrent disposal
  /// a no-op.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiElement_State(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CSOptiElement_State() : this(quadariafebPINVOKE.new_CSOptiElement_State(), true) {
  }

  /// <summary>
  /// Compares in native code; a null other is sent as a zero handle. Any pending native exception
  /// is rethrown.
  /// </summary>
  public bool equals(CSOptiElement_State other) {
    bool ret = quadariafebPINVOKE.CSOptiElement_State_equals(swigCPtr, CSOptiElement_State.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native hash unchanged as a uint; no exception check follows.
  /// </summary>
  public uint hash() {
    uint ret = quadariafebPINVOKE.CSOptiElement_State_hash(swigCPtr);
    return ret;
  }

}

}
