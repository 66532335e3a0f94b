/*
 * Managed handle to a native MatrixNotPositiveDefinite object with no members beyond construction
 * and disposal. Its native calls go through quadariafebPINVOKE rather than quadariaPINVOKE.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class MatrixNotPositiveDefinite : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal MatrixNotPositiveDefinite(IntPtr cPtr, bool cMemoryOwn) {
    this.swigCMemOwn = cMemoryOwn;
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MatrixNotPositiveDefinite obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MatrixNotPositiveDefinite() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The delete runs only while the handle is non-zero and owned, then the handle is zeroed so
      // repeat calls do nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_MatrixNotPositiveDefinite(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public MatrixNotPositiveDefinite() : this(quadariafebPINVOKE.new_MatrixNotPositiveDefinite(), true) {
  }
}

}
