/*
 * Wraps a native StressesBeam and exposes three double values, sig_xx_max, sig_xx_min and tau_max,
 * each read and written directly in native memory by its property accessors. Having no base class,
 * it declares its own ownership flag, finalizer and public Dispose.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class StressesBeam : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True means Dispose deletes the native object; being public, any code can change it.
  /// </summary>
  public bool swigCMemOwn;

  internal StressesBeam(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StressesBeam obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, yet an owned object that was never disposed is still deleted here.
  /// </summary>
  ~StressesBeam() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit Dispose the finalizer is skipped, since the handle is already zero.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_StressesBeam(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Owns the new native object.
  /// </summary>
  public StressesBeam() : this(quadariafebPINVOKE.new_StressesBeam(), true) {
  }

  public StressesBeam assign(StressesBeam arg) {
    StressesBeam ret = new StressesBeam(quadariafebPINVOKE.StressesBeam_assign(swigCPtr, StressesBeam.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void copy(StressesBeam orig) {
    quadariafebPINVOKE.StressesBeam_copy(swigCPtr, StressesBeam.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each get and set calls into native code with no managed copy, so reads after assign or copy
  /// see the current native value.
  /// </summary>
  public double sig_xx_max {
    set {
      quadariafebPINVOKE.StressesBeam_sig_xx_max_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.StressesBeam_sig_xx_max_get(swigCPtr);
    } 
  }

  public double sig_xx_min {
    set {
      quadariafebPINVOKE.StressesBeam_sig_xx_min_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.StressesBeam_sig_xx_min_get(swigCPtr);
    } 
  }

  public double tau_max {
    set {
      quadariafebPINVOKE.StressesBeam_tau_max_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.StressesBeam_tau_max_get(swigCPtr);
    } 
  }

}

}
