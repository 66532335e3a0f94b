/*
 * Wraps a native displacement target made from a target value with an optional tolerance and
 * projector. Objectives can be created from it for a given calculation flow. It extends
 * DeformTarget by passing it an upcast pointer, and on Dispose it deletes the native object itself
 * before the base runs.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class DeformTargetDisp : DeformTarget {
  private HandleRef swigCPtr;

  internal DeformTargetDisp(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformTargetDisp_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformTargetDisp obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DeformTargetDisp obj) {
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
  /// Clearing the ownership flag before the delete keeps DeformTarget.Dispose from deleting the
  /// same native object again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformTargetDisp(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The three constructors differ only in which trailing arguments they pass, and each calls its
  /// own native constructor. Unlike most constructors here, none of them checks for a pending
  /// native exception.
  /// </summary>
  public DeformTargetDisp(double target_, double target_tol_, Vec3dProjector projector_) : this(quadariafebPINVOKE.new_DeformTargetDisp__SWIG_0(target_, target_tol_, Vec3dProjector.getCPtr(projector_)), true) {
  }

  public DeformTargetDisp(double target_, double target_tol_) : this(quadariafebPINVOKE.new_DeformTargetDisp__SWIG_1(target_, target_tol_), true) {
  }

  public DeformTargetDisp(double target_) : this(quadariafebPINVOKE.new_DeformTargetDisp__SWIG_2(target_), true) {
  }

  public SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t projector() {
    return new SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_t(quadariafebPINVOKE.DeformTargetDisp_projector(swigCPtr), true);
  }

  public override double target() {
    return quadariafebPINVOKE.DeformTargetDisp_target(swigCPtr);
  }

  /// <summary>
  /// The objective vector is owned by the returned wrapper. A native error during creation is
  /// rethrown after that wrapper has been made.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t createObjectives(CalculationFlow calc_flow) {
    SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t tmpRet = new SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t(quadariafebPINVOKE.DeformTargetDisp_createObjectives(swigCPtr, CalculationFlow.getCPtr(calc_flow)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

}

}
