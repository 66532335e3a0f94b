namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Keeps its own native pointer next to the base class's upcast pointer. Each is cleared by its own
/// Dispose.
/// </summary>
public class CalculationFlow : CalculationStep {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by SWIGUpcast, because the base part may sit at
  /// another address. Calls made here use the original pointer.
  /// </summary>
  internal CalculationFlow(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CalculationFlow_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CalculationFlow obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native pointer to a new owner. It throws if this wrapper does not own it, and a null
  /// argument yields a zero handle. The ownership flag is cleared before Dispose, so the native
  /// object survives.
  /// </summary>
  internal static HandleRef swigRelease(CalculationFlow obj) {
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
  /// The derived part is deleted first. swigCMemOwn is then false, so base.Dispose only clears its
  /// handle and does not delete a second time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CalculationFlow(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CalculationFlow() : this(quadariafebPINVOKE.new_CalculationFlow(), true) {
  }

  public SWIGTYPE_p_std__vectorT_CalculationStep_p_t steps() {
    // The returned vector wrapper owns its native pointer and deletes it when disposed.
    return new SWIGTYPE_p_std__vectorT_CalculationStep_p_t(quadariafebPINVOKE.CalculationFlow_steps(swigCPtr), true);
  }

  public override SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t max_displacements() {
    return new SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t(quadariafebPINVOKE.CalculationFlow_max_displacements(swigCPtr), true);
  }

  public override SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t max_displacement_infos() {
    return new SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t(quadariafebPINVOKE.CalculationFlow_max_displacement_infos(swigCPtr), true);
  }

  public override VectVec3d resultant_forces() {
    return new VectVec3d(quadariafebPINVOKE.CalculationFlow_resultant_forces(swigCPtr), true);
  }

  public override VectReal compliances() {
    return new VectReal(quadariafebPINVOKE.CalculationFlow_compliances(swigCPtr), true);
  }

  public override bool try_merge(CalculationStep other) {
    return quadariafebPINVOKE.CalculationFlow_try_merge(swigCPtr, CalculationStep.getCPtr(other));
  }

  public override bool try_execute(CalculationContext context, VectVec3dProjector displacement_projectors) {
    // A failure inside native execution surfaces as a rethrown exception, not as a false return.
    bool ret = quadariafebPINVOKE.CalculationFlow_try_execute(swigCPtr, CalculationContext.getCPtr(context), VectVec3dProjector.getCPtr(displacement_projectors));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectIndexes message_info() {
    return new VectIndexes(quadariafebPINVOKE.CalculationFlow_message_info(swigCPtr), true);
  }

  public override VectIndexes load_case_inds(Model model) {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.CalculationFlow_load_case_inds(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override MatSymCSR triangulated_stiffness() {
    IntPtr cPtr = quadariafebPINVOKE.CalculationFlow_triangulated_stiffness(swigCPtr);
    // Null when the native side returns no matrix. Otherwise the caller owns the matrix.
    return (cPtr == IntPtr.Zero) ? null : new MatSymCSR(cPtr, true);
}

}

}
