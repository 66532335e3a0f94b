/*
 * Holds a native record of per-check values, with an int class number, a sample point index and a
 * series of doubles. Each one is exposed as a property whose getter and setter read or write the
 * native field directly. No value is cached on the managed side, so every property access makes
 * one native call. After Dispose the handle is zero, and any later access passes a null pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CalcDetailsEC3 : IDisposable {
  /// <summary>
  /// The only link to the native record; every property below reads or writes through this handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Public, so other code can clear it and take over the freeing of the native record.
  /// </summary>
  public bool swigCMemOwn;

  internal CalcDetailsEC3(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CalcDetailsEC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CalcDetailsEC3() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the delete, so a second Dispose or the finalizer cannot free
        // the record again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CalcDetailsEC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Both the getter and the setter go straight to native code, so a value that is set is visible
  /// at once to native code that reads the same record.
  /// </summary>
  public int crosec_class {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_crosec_class_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_crosec_class_get(swigCPtr);
    } 
  }

  /// <summary>
  /// A stored int index; this wrapper does no range checking, so the native side decides what
  /// values are valid.
  /// </summary>
  public int sample_point_ind {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_sample_point_ind_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_sample_point_ind_get(swigCPtr);
    } 
  }

  /// <summary>
  /// The double properties from here on all follow the same pattern: one native setter call and one
  /// native getter call, with no validation or conversion in between.
  /// </summary>
  public double N_Rd {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_N_Rd_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_N_Rd_get(swigCPtr);
    } 
  }

  public double Vy_Rd {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Vy_Rd_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Vy_Rd_get(swigCPtr);
    } 
  }

  public double Vz_Rd {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Vz_Rd_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Vz_Rd_get(swigCPtr);
    } 
  }

  public double Mt_Rd {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Mt_Rd_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Mt_Rd_get(swigCPtr);
    } 
  }

  public double My_Rd {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_My_Rd_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_My_Rd_get(swigCPtr);
    } 
  }

  public double Mz_Rd {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Mz_Rd_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Mz_Rd_get(swigCPtr);
    } 
  }

  /// <summary>
  /// Written and read through the native field in the same way as the values above.
  /// </summary>
  public double Mcr {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Mcr_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Mcr_get(swigCPtr);
    } 
  }

  public double Ncr_y {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Ncr_y_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Ncr_y_get(swigCPtr);
    } 
  }

  public double Ncr_z {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Ncr_z_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Ncr_z_get(swigCPtr);
    } 
  }

  public double psi_y {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_psi_y_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_psi_y_get(swigCPtr);
    } 
  }

  public double Cmy {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Cmy_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Cmy_get(swigCPtr);
    } 
  }

  public double Cmz {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_Cmz_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_Cmz_get(swigCPtr);
    } 
  }

  public double CmLT {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_CmLT_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_CmLT_get(swigCPtr);
    } 
  }

  /// <summary>
  /// Like every property here, it adds no pending-exception check, so a native error raised during
  /// access is not rethrown.
  /// </summary>
  public double chi_y {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_chi_y_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_chi_y_get(swigCPtr);
    } 
  }

  public double chi_z {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_chi_z_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_chi_z_get(swigCPtr);
    } 
  }

  public double chi_LT_mod {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_chi_LT_mod_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_chi_LT_mod_get(swigCPtr);
    } 
  }

  /// <summary>
  /// This property and kzz, kyz and kzy each map to their own native field; setting one of them
  /// leaves the others unchanged.
  /// </summary>
  public double kyy {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_kyy_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_kyy_get(swigCPtr);
    } 
  }

  public double kzz {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_kzz_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_kzz_get(swigCPtr);
    } 
  }

  public double kyz {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_kyz_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_kyz_get(swigCPtr);
    } 
  }

  public double kzy {
    set {
      quadariafebPINVOKE.CalcDetailsEC3_kzy_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.CalcDetailsEC3_kzy_get(swigCPtr);
    } 
  }

  /// <summary>
  /// Creates and owns a fresh native record; the starting values of its fields are set on the
  /// native side.
  /// </summary>
  public CalcDetailsEC3() : this(quadariafebPINVOKE.new_CalcDetailsEC3(), true) {
  }

}

}
