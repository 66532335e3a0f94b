namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base wrapper for analysis steps. Derived wrappers override these virtuals to call their own
/// native entry points.
/// </summary>
public class CalculationStep : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CalculationStep(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CalculationStep obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CalculationStep() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes only when owned. The handle is cleared either way, so repeated calls do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CalculationStep(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each returned result wrapper owns its native pointer, so disposing it deletes that object.
  /// </summary>
  public virtual SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t max_displacements() {
    return new SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t(quadariafebPINVOKE.CalculationStep_max_displacements(swigCPtr), true);
  }

  public virtual SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t max_displacement_infos() {
    return new SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t(quadariafebPINVOKE.CalculationStep_max_displacement_infos(swigCPtr), true);
  }

  public virtual VectVec3d resultant_forces() {
    return new VectVec3d(quadariafebPINVOKE.CalculationStep_resultant_forces(swigCPtr), true);
  }

  public virtual VectReal compliances() {
    return new VectReal(quadariafebPINVOKE.CalculationStep_compliances(swigCPtr), true);
  }

  /// <summary>
  /// A null other is passed as a zero handle.
  /// </summary>
  public virtual bool try_merge(CalculationStep other) {
    return quadariafebPINVOKE.CalculationStep_try_merge(swigCPtr, CalculationStep.getCPtr(other));
  }

  public virtual bool try_execute(CalculationContext context, VectVec3dProjector displacement_projectors) {
    bool ret = quadariafebPINVOKE.CalculationStep_try_execute(swigCPtr, CalculationContext.getCPtr(context), VectVec3dProjector.getCPtr(displacement_projectors));
    // An exception recorded by the native call is rethrown before the result is returned.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectIndexes message_info() {
    return new VectIndexes(quadariafebPINVOKE.CalculationStep_message_info(swigCPtr), true);
  }

  public virtual VectIndexes load_case_inds(Model model) {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.CalculationStep_load_case_inds(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual MatSymCSR triangulated_stiffness() {
    IntPtr cPtr = quadariafebPINVOKE.CalculationStep_triangulated_stiffness(swigCPtr);
    // Null when the native side has no stiffness matrix.
    return (cPtr == IntPtr.Zero) ? null : new MatSymCSR(cPtr, true);
}

}

}
