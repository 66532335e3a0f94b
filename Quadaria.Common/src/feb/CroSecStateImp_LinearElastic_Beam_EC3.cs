/*
 * Wraps a native linear-elastic beam cross-section state so managed code can build it, copy it,
 * dispatch a visitor on it, compute a utilization value and read detail records. Every call
 * forwards the held native pointer through quadariafebPINVOKE. Calls that can fail on the native
 * side rethrow any pending exception when they return. Ownership is tracked by swigCMemOwn: the
 * public constructors own their native object, while clones and detail records wrap pointers with
 * ownership false. Dispose releases this class's pointer first and then runs the base Dispose, so
 * each level of the hierarchy drops its own handle.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateImp_LinearElastic_Beam_EC3 : CroSecStateImp {
  /// <summary>
  /// Native pointer for this derived type, kept apart from the base's upcast pointer; the HandleRef
  /// keeps this wrapper reachable for the length of each native call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer after the native upcast, which may differ from cPtr, so each
  /// level holds the address that suits its own native entry points.
  /// </summary>
  internal CroSecStateImp_LinearElastic_Beam_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so native calls receive a null pointer instead of the wrapper
  /// throwing.
  /// </summary>
  internal static HandleRef getCPtr(CroSecStateImp_LinearElastic_Beam_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner. It throws if this wrapper does not own the object,
  /// clears ownership so Dispose only drops the handle without deleting, and returns the pointer
  /// captured beforehand.
  /// </summary>
  internal static HandleRef swigRelease(CroSecStateImp_LinearElastic_Beam_EC3 obj) {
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
  /// Under a lock on this instance, deletes the native object at most once and only when owned. The
  /// flag is cleared first, so a repeated call or the base Dispose does not delete it again, and
  /// the handle is zeroed even when it was not owned.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateImp_LinearElastic_Beam_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The overloads pass zero to four arguments to separate native constructors, so omitted trailing
  /// values are left to the native side; each new object is owned by this wrapper.
  /// </summary>
  public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariafebPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_0(gamma_m0, gamma_m1, zg, eps), true) {
  }

  public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg) : this(quadariafebPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_1(gamma_m0, gamma_m1, zg), true) {
  }

  public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_2(gamma_m0, gamma_m1), true) {
  }

  public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0) : this(quadariafebPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_3(gamma_m0), true) {
  }

  public CroSecStateImp_LinearElastic_Beam_EC3() : this(quadariafebPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_4(), true) {
  }

  /// <summary>
  /// Returns null when the native clone yields a null pointer. Otherwise it wraps the copy with
  /// ownership false, so disposing the result does not delete the copy.
  /// </summary>
  public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Beam_EC3(cPtr, false);
  }

  public override CroSecStateImp clone() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Beam_EC3(cPtr, false);
  }

  public override void accept(CroSecStateVisitor visitor) {
    quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    // A native error raised during the visit is rethrown here as a managed exception.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override double utilization(Element elem, ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec, bool can_buckle) {
    double ret = quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_utilization(swigCPtr, Element.getCPtr(elem), ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The record is wrapped with ownership false, so disposing it does not delete the native data it
  /// points to.
  /// </summary>
  public UtilDetailsEC3 utilization_details() {
    return new UtilDetailsEC3(quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_utilization_details(swigCPtr), false);
  }

  public CalcDetailsEC3 calculation_details() {
    return new CalcDetailsEC3(quadariafebPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_calculation_details(swigCPtr), false);
  }

}

}
