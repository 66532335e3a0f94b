/*
 * Wraps a native record of three double fields and a util value, plus assign and copy. The wrapper
 * owns the record only when created by its public constructor or given ownership. Dispose and the
 * finalizer delete it at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class UtilShearBeam : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;
  /// <summary>
  /// Stores the flag and pointer as given. Getters elsewhere pass false so their results never
  /// delete the native record.
  /// </summary>
  internal UtilShearBeam(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilShearBeam obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UtilShearBeam() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes only while owning and then zeroes the handle, so repeated calls are harmless.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilShearBeam(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public UtilShearBeam() : this(quadariafebPINVOKE.new_UtilShearBeam(), true) {
  }

  /// <summary>
  /// Each property reads or writes the native field on every access, and no value is cached in the
  /// wrapper.
  /// </summary>
  public double fac_Vy {
    set {
      quadariafebPINVOKE.UtilShearBeam_fac_Vy_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.UtilShearBeam_fac_Vy_get(swigCPtr);
    } 
  }

  public double fac_Vz {
    set {
      quadariafebPINVOKE.UtilShearBeam_fac_Vz_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.UtilShearBeam_fac_Vz_get(swigCPtr);
    } 
  }

  public double fac_Mt {
    set {
      quadariafebPINVOKE.UtilShearBeam_fac_Mt_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.UtilShearBeam_fac_Mt_get(swigCPtr);
    } 
  }

  public double util() {
    return quadariafebPINVOKE.UtilShearBeam_util(swigCPtr);
  }

  public UtilShearBeam assign(UtilShearBeam arg) {
    // Returns a non-owning wrapper of the native result and rethrows any pending native exception.
    UtilShearBeam ret = new UtilShearBeam(quadariafebPINVOKE.UtilShearBeam_assign(swigCPtr, UtilShearBeam.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void copy(UtilShearBeam orig) {
    quadariafebPINVOKE.UtilShearBeam_copy(swigCPtr, UtilShearBeam.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
