/*
 * Wraps a native details record whose members are read and written through quadariafebPINVOKE. It
 * owns the native record only when created by its public constructor or by a caller passing
 * ownership. The finalizer and Dispose share one cleanup path that deletes the record once while
 * owning.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class UtilDetailsEC3 : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// The ownership flag is public, so code outside the class can change whether disposal deletes
  /// the native record.
  /// </summary>
  public bool swigCMemOwn;
  internal UtilDetailsEC3(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilDetailsEC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false. Cleanup is the same either way, because the flag is not consulted.
  /// </summary>
  ~UtilDetailsEC3() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Under the instance lock, the record is deleted only when the handle is non-zero and the flag
  /// is set. The flag and handle are then cleared, so a second call does nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilDetailsEC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public UtilDetailsEC3 assign(UtilDetailsEC3 arg) {
    UtilDetailsEC3 ret = new UtilDetailsEC3(quadariafebPINVOKE.UtilDetailsEC3_assign(swigCPtr, UtilDetailsEC3.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void copy(UtilDetailsEC3 orig) {
    quadariafebPINVOKE.UtilDetailsEC3_copy(swigCPtr, UtilDetailsEC3.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The setter passes the value's handle, which is zero for null. The getter returns null for a
  /// zero pointer and otherwise a wrapper without ownership.
  /// </summary>
  public UtilBendingBeam bending_Y {
    set {
      quadariafebPINVOKE.UtilDetailsEC3_bending_Y_set(swigCPtr, UtilBendingBeam.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.UtilDetailsEC3_bending_Y_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new UtilBendingBeam(cPtr, false);
    } 
  }

  public UtilBendingBeam bending_Z {
    set {
      quadariafebPINVOKE.UtilDetailsEC3_bending_Z_set(swigCPtr, UtilBendingBeam.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.UtilDetailsEC3_bending_Z_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new UtilBendingBeam(cPtr, false);
    } 
  }

  public UtilShearBeam shear {
    set {
      quadariafebPINVOKE.UtilDetailsEC3_shear_set(swigCPtr, UtilShearBeam.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.UtilDetailsEC3_shear_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new UtilShearBeam(cPtr, false);
    } 
  }

  public StressesBeam stresses {
    set {
      quadariafebPINVOKE.UtilDetailsEC3_stresses_set(swigCPtr, StressesBeam.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.UtilDetailsEC3_stresses_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new StressesBeam(cPtr, false);
    } 
  }

  /// <summary>
  /// Read directly from the native record, with no pending-exception check.
  /// </summary>
  public double util() {
    return quadariafebPINVOKE.UtilDetailsEC3_util(swigCPtr);
  }

  /// <summary>
  /// Creates a new native record and owns it.
  /// </summary>
  public UtilDetailsEC3() : this(quadariafebPINVOKE.new_UtilDetailsEC3(), true) {
  }

}

}
