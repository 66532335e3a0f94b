/*
 * Wraps a native elastic checker object in a managed class and forwards every call through
 * quadariafebPINVOKE using the handle it holds. A public constructor creates a native object and
 * owns it. The internal constructor wraps an existing pointer with whatever ownership the caller
 * gives. Disposal deletes the native object only while ownership is held, then passes down to the
 * base levels so each clears its own handle. Several calls are followed by a check that rethrows
 * any exception the native side left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class UtilChecker_EC3_Elastic : UtilChecker_EC3_Simple_Elastic {
  /// <summary>
  /// This handle is typed for this class. Each base level keeps its own private handle, built from
  /// the upcast pointer, so every level passes the pointer its native type expects.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the native upcast call, while this level stores the
  /// pointer unchanged.
  /// </summary>
  internal UtilChecker_EC3_Elastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.UtilChecker_EC3_Elastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilChecker_EC3_Elastic obj) {
    // A null wrapper becomes a zero handle, so the native call receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Detaches the native object without deleting it. Ownership is cleared before Dispose, so
  /// Dispose only zeroes the handles, and the caller gets the pointer. A wrapper that does not own
  /// its object throws.
  /// </summary>
  internal static HandleRef swigRelease(UtilChecker_EC3_Elastic obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Runs under a lock on the instance. Because the flag is already false when
  /// UtilChecker_EC3_Simple_Elastic's Dispose runs, that level only clears its handle, so the
  /// object is deleted once. A second Dispose finds a zero handle and does nothing here.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilChecker_EC3_Elastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each public constructor calls its own native constructor and takes ownership.
  /// </summary>
  public UtilChecker_EC3_Elastic() : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_0(), true) {
  }

  public UtilChecker_EC3_Elastic(BucklingLength bkl_len, double gamma_m0, double gamma_m1, bool sway_frame, bool unsignedUtilValues) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_1(BucklingLength.getCPtr(bkl_len), gamma_m0, gamma_m1, sway_frame, unsignedUtilValues), true) {
  }

  public UtilChecker_EC3_Elastic(BucklingLength bkl_len, double gamma_m0, double gamma_m1, bool sway_frame) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_2(BucklingLength.getCPtr(bkl_len), gamma_m0, gamma_m1, sway_frame), true) {
  }

  public UtilChecker_EC3_Elastic(BucklingLength bkl_len, double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_3(BucklingLength.getCPtr(bkl_len), gamma_m0, gamma_m1), true) {
  }

  public UtilChecker_EC3_Elastic(BucklingLength bkl_len, double gamma_m0) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_4(BucklingLength.getCPtr(bkl_len), gamma_m0), true) {
  }

  public UtilChecker_EC3_Elastic(BucklingLength bkl_len) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_5(BucklingLength.getCPtr(bkl_len)), true) {
  }

  public UtilChecker_EC3_Elastic(UtilChecker_EC3_Elastic arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_6(UtilChecker_EC3_Elastic.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilChecker_EC3_Elastic(UtilChecker_EC3_Elastic arg) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Elastic__SWIG_7(UtilChecker_EC3_Elastic.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilChecker_EC3_Elastic assign(UtilChecker_EC3_Elastic arg) {
    // The result is wrapped without ownership, so disposing it never deletes the object whose
    // pointer the native assign returned.
    UtilChecker_EC3_Elastic ret = new UtilChecker_EC3_Elastic(quadariafebPINVOKE.UtilChecker_EC3_Elastic_assign(swigCPtr, UtilChecker_EC3_Elastic.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UtilChecker clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_EC3_Elastic_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer yields null. Otherwise the clone is wrapped without ownership, typed as
    // UtilChecker but created as this class.
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker_EC3_Elastic(cPtr, false);
  }

  public override UtilChecker clone() {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_EC3_Elastic_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker_EC3_Elastic(cPtr, false);
  }

  public void copy(UtilChecker orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.UtilChecker_EC3_Elastic_copy__SWIG_0(swigCPtr, UtilChecker.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(UtilChecker orig) {
    quadariafebPINVOKE.UtilChecker_EC3_Elastic_copy__SWIG_1(swigCPtr, UtilChecker.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void accept(UtilCheckerVisitor visitor) {
    quadariafebPINVOKE.UtilChecker_EC3_Elastic_accept(swigCPtr, UtilCheckerVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilDetailsEC3 utilization_details() {
    // The details are wrapped without ownership, so disposing them only zeroes that wrapper's
    // handle.
    return new UtilDetailsEC3(quadariafebPINVOKE.UtilChecker_EC3_Elastic_utilization_details(swigCPtr), false);
  }

  public CalcDetailsEC3 calculation_details() {
    return new CalcDetailsEC3(quadariafebPINVOKE.UtilChecker_EC3_Elastic_calculation_details(swigCPtr), false);
  }

}

}
