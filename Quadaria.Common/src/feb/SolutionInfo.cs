/*
 * Wraps a native object that holds a set of numeric fields. Each field is exposed as a property
 * whose getter and setter call straight into quadariafebPINVOKE, so nothing is cached on the
 * managed side and each read returns the native value at that moment. When swigCMemOwn is true,
 * Dispose, or the finalizer if Dispose was never called, deletes the native object once and then
 * zeroes the handle.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class SolutionInfo : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// The field is public, so outside code can change ownership. When it is false, Dispose zeroes
  /// the handle without deleting the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal SolutionInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SolutionInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose() was not called, because Dispose suppresses finalization.
  /// </summary>
  ~SolutionInfo() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zero-handle test together make the native delete run at most once across
  /// Dispose and the finalizer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_SolutionInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a native object owned by this wrapper.
  /// </summary>
  public SolutionInfo() : this(quadariafebPINVOKE.new_SolutionInfo(), true) {
  }

  /// <summary>
  /// Each access crosses into native code. After Dispose the handle is zero, and that null pointer
  /// is what these calls pass.
  /// </summary>
  public double load_fac {
    set {
      quadariafebPINVOKE.SolutionInfo_load_fac_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_load_fac_get(swigCPtr);
    } 
  }

  public int n_iter {
    set {
      quadariafebPINVOKE.SolutionInfo_n_iter_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_n_iter_get(swigCPtr);
    } 
  }

  public double overall_err {
    set {
      quadariafebPINVOKE.SolutionInfo_overall_err_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_overall_err_get(swigCPtr);
    } 
  }

  public double conv_rate {
    set {
      quadariafebPINVOKE.SolutionInfo_conv_rate_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_conv_rate_get(swigCPtr);
    } 
  }

  public int load_step_ind {
    set {
      quadariafebPINVOKE.SolutionInfo_load_step_ind_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_load_step_ind_get(swigCPtr);
    } 
  }

  public double force_abs {
    set {
      quadariafebPINVOKE.SolutionInfo_force_abs_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_force_abs_get(swigCPtr);
    } 
  }

  public double force_err {
    set {
      quadariafebPINVOKE.SolutionInfo_force_err_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_force_err_get(swigCPtr);
    } 
  }

  public double force_err_rel {
    set {
      quadariafebPINVOKE.SolutionInfo_force_err_rel_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_force_err_rel_get(swigCPtr);
    } 
  }

  public double disp_abs {
    set {
      quadariafebPINVOKE.SolutionInfo_disp_abs_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_disp_abs_get(swigCPtr);
    } 
  }

  public double disp_err {
    set {
      quadariafebPINVOKE.SolutionInfo_disp_err_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_disp_err_get(swigCPtr);
    } 
  }

  public double disp_err_rel {
    set {
      quadariafebPINVOKE.SolutionInfo_disp_err_rel_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.SolutionInfo_disp_err_rel_get(swigCPtr);
    } 
  }

}

}
