/*
 * Wraps one native structure held behind a pointer and exposes each of its numeric fields as a
 * property whose getter and setter call straight into native functions through quadariaPINVOKE.
 * The public constructor has native code allocate a fresh instance and marks this wrapper as its
 * owner. The internal constructor instead adopts an existing pointer with the ownership it is
 * given. Dispose, called directly or from the finalizer, frees the native instance only when owned
 * and then zeroes the handle, so property access after disposal passes a zero pointer to native
 * code.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CalcDetailsEC3 : global::System.IDisposable {
  /// <summary>
  /// Native address of the wrapped structure; HandleRef keeps this wrapper from being collected
  /// while a native call using the pointer is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must free the native object; being public, other code can clear it so
  /// Dispose leaves the native object alone.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts a pointer created elsewhere; with cMemoryOwn false, Dispose only drops the handle and
  /// never frees the native object.
  /// </summary>
  internal CalcDetailsEC3(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native calls receive a null pointer rather than the
  /// caller hitting a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(CalcDetailsEC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Routes to Dispose so an owned instance that was never disposed is still freed once collected.
  /// </summary>
  ~CalcDetailsEC3() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises concurrent Dispose calls, including one from the finalizer thread.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete call, so a repeated Dispose cannot free the same native
          // object twice.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_CalcDetailsEC3(swigCPtr);
        }
        // A zero handle makes every later Dispose skip the free, so repeated calls are harmless.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Stops the finalizer from calling Dispose again once cleanup has already happened.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// No value is cached in managed code: every get and set here and in the properties below reads
  /// or writes the native field directly, so changes made on the native side show up at once.
  /// </summary>
  public uint crosec_class {
    set {
      quadariaPINVOKE.CalcDetailsEC3_crosec_class_set(swigCPtr, value);
    } 
    get {
      uint ret = quadariaPINVOKE.CalcDetailsEC3_crosec_class_get(swigCPtr);
      return ret;
    } 
  }

  public double N_Rd {
    set {
      quadariaPINVOKE.CalcDetailsEC3_N_Rd_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_N_Rd_get(swigCPtr);
      return ret;
    } 
  }

  public double Vy_Rd {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Vy_Rd_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Vy_Rd_get(swigCPtr);
      return ret;
    } 
  }

  public double Vz_Rd {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Vz_Rd_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Vz_Rd_get(swigCPtr);
      return ret;
    } 
  }

  public double Mt_Rd {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Mt_Rd_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Mt_Rd_get(swigCPtr);
      return ret;
    } 
  }

  public double My_Rd {
    set {
      quadariaPINVOKE.CalcDetailsEC3_My_Rd_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_My_Rd_get(swigCPtr);
      return ret;
    } 
  }

  public double Mz_Rd {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Mz_Rd_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Mz_Rd_get(swigCPtr);
      return ret;
    } 
  }

  public double Mcr {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Mcr_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Mcr_get(swigCPtr);
      return ret;
    } 
  }

  public double Ncr_y {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Ncr_y_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Ncr_y_get(swigCPtr);
      return ret;
    } 
  }

  public double Ncr_z {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Ncr_z_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Ncr_z_get(swigCPtr);
      return ret;
    } 
  }

  public double psi_y {
    set {
      quadariaPINVOKE.CalcDetailsEC3_psi_y_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_psi_y_get(swigCPtr);
      return ret;
    } 
  }

  public double Cmy {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Cmy_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Cmy_get(swigCPtr);
      return ret;
    } 
  }

  public double Cmz {
    set {
      quadariaPINVOKE.CalcDetailsEC3_Cmz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_Cmz_get(swigCPtr);
      return ret;
    } 
  }

  public double CmLT {
    set {
      quadariaPINVOKE.CalcDetailsEC3_CmLT_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_CmLT_get(swigCPtr);
      return ret;
    } 
  }

  public double chi_y {
    set {
      quadariaPINVOKE.CalcDetailsEC3_chi_y_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_chi_y_get(swigCPtr);
      return ret;
    } 
  }

  public double chi_z {
    set {
      quadariaPINVOKE.CalcDetailsEC3_chi_z_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_chi_z_get(swigCPtr);
      return ret;
    } 
  }

  public double chi_LT_mod {
    set {
      quadariaPINVOKE.CalcDetailsEC3_chi_LT_mod_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_chi_LT_mod_get(swigCPtr);
      return ret;
    } 
  }

  public double kyy {
    set {
      quadariaPINVOKE.CalcDetailsEC3_kyy_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_kyy_get(swigCPtr);
      return ret;
    } 
  }

  public double kzz {
    set {
      quadariaPINVOKE.CalcDetailsEC3_kzz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_kzz_get(swigCPtr);
      return ret;
    } 
  }

  public double kyz {
    set {
      quadariaPINVOKE.CalcDetailsEC3_kyz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_kyz_get(swigCPtr);
      return ret;
    } 
  }

  public double kzy {
    set {
      quadariaPINVOKE.CalcDetailsEC3_kzy_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.CalcDetailsEC3_kzy_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Has native code allocate a new instance and passes true, so this wrapper owns it and frees it
  /// on Dispose.
  /// </summary>
  public CalcDetailsEC3() : this(quadariaPINVOKE.new_CalcDetailsEC3(), true) {
  }

}

}
