/*
 * Exposes a native settings object holding the limit_parallel value. getInstance wraps the native
 * instance without taking ownership, so disposing a returned wrapper leaves the native object
 * alive. The property reads and writes the native field on every access.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class CooSysConst : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CooSysConst(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CooSysConst obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CooSysConst() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Shared by Dispose and the finalizer; the zero-handle check makes a second call do nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CooSysConst(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static CooSysConst getInstance() {
    return new CooSysConst(quadariafebPINVOKE.CooSysConst_getInstance(), false);
  }

  public double limit_parallel {
    set {
      quadariafebPINVOKE.CooSysConst_limit_parallel_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CooSysConst_limit_parallel_get(swigCPtr);
    } 
  }

}
}
