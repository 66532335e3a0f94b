namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Only creation and disposal are exposed. A constructed instance owns its native object and
/// deletes it on Dispose or finalization.
/// </summary>
public class ConflictingConstraints : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal ConflictingConstraints(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConflictingConstraints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ConflictingConstraints() {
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
          quadariafebPINVOKE.delete_ConflictingConstraints(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// No pending-exception check follows this constructor.
  /// </summary>
  public ConflictingConstraints() : this(quadariafebPINVOKE.new_ConflictingConstraints(), true) {
  }

}

}
