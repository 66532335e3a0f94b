/*
 * Wraps a native deformation target whose only exposed query is its target value. The wrapper
 * deletes the native object on Dispose or finalization when it was constructed as owner.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class DeformTarget : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal DeformTarget(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformTarget obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeformTarget() {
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
          quadariafebPINVOKE.delete_DeformTarget(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Virtual so that DeformTargetDisp can route the call to its own native entry point.
  /// </summary>
  public virtual double target() {
    return quadariafebPINVOKE.DeformTarget_target(swigCPtr);
  }

}

}
