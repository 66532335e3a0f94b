/*
 * Holds a native sparse vector through a HandleRef and releases it with the standard Dispose
 * pattern, deleting it through quadariafebPINVOKE only when constructed with cMemoryOwn true.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VecSparse : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VecSparse(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VecSparse obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VecSparse() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Clears ownership before deleting, so a repeated Dispose never deletes twice.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VecSparse(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

}
