/*
 * Wraps a native calculation step built from a list of load-combination indices. Once executed, it
 * exposes maximum displacements and their per-projector info, resultant forces, compliances,
 * message info, load-case indices for a model and a stiffness matrix. Each member is one native
 * call on the stored pointer. Every query except triangulated_stiffness wraps its result as an
 * owner, so the caller frees it by disposing. Only the constructor, try_execute and load_case_inds
 * check for and rethrow a pending native exception.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformThIStep : CalculationStep {
  /// <summary>
  /// Pointer typed for DeformThIStep calls, kept apart from the upcast pointer the CalculationStep
  /// base holds.
  /// </summary>
  private HandleRef swigCPtr;

  internal DeformThIStep(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformThIStep_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformThIStep obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DeformThIStep obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformThIStep(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A null lc_combination_inds reaches the native side as a zero pointer through getCPtr.
  /// use_initial_nii and n_interior_displacement_samples are passed through unchanged.
  /// </summary>
  public DeformThIStep(VectIndexes lc_combination_inds, bool use_initial_nii, int n_interior_displacement_samples) : this(quadariafebPINVOKE.new_DeformThIStep(VectIndexes.getCPtr(lc_combination_inds), use_initial_nii, n_interior_displacement_samples), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning wrapper around an opaque native vector-of-vectors type. The wrapper has no
  /// managed accessors for its elements.
  /// </summary>
  public override SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t max_displacements() {
    SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t ret = new SWIGTYPE_p_std__vectorT_std__vectorT_real_t_t(quadariafebPINVOKE.DeformThIStep_max_displacements(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Opaque owning wrapper for a native map whose key is a projector pointer and whose value is a
  /// map from int to MaxDisplacementInfo.
  /// </summary>
  public override SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t max_displacement_infos() {
    SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t ret = new SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t(quadariafebPINVOKE.DeformThIStep_max_displacement_infos(swigCPtr), true);
    return ret;
  }

  public override VectVec3d resultant_forces() {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.DeformThIStep_resultant_forces(swigCPtr), true);
    return ret;
  }

  public override VectReal compliances() {
    VectReal ret = new VectReal(quadariafebPINVOKE.DeformThIStep_compliances(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Returns the native boolean unchanged and does not check for a pending exception.
  /// </summary>
  public override bool try_merge(CalculationStep other) {
    bool ret = quadariafebPINVOKE.DeformThIStep_try_merge(swigCPtr, CalculationStep.getCPtr(other));
    return ret;
  }

  /// <summary>
  /// The result is returned only after any pending native exception has been rethrown.
  /// </summary>
  public override bool try_execute(CalculationContext context, VectVec3dProjector displacement_projectors) {
    bool ret = quadariafebPINVOKE.DeformThIStep_try_execute(swigCPtr, CalculationContext.getCPtr(context), VectVec3dProjector.getCPtr(displacement_projectors));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectIndexes message_info() {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.DeformThIStep_message_info(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Needs the Model to resolve the indices. A native error surfaces as a rethrown exception after
  /// the owning VectIndexes has already been created.
  /// </summary>
  public override VectIndexes load_case_inds(Model model) {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.DeformThIStep_load_case_inds(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero native pointer maps to null. Any other pointer is wrapped as owner, so disposing the
  /// MatSymCSR deletes that matrix.
  /// </summary>
  public override MatSymCSR triangulated_stiffness() {
    IntPtr cPtr = quadariafebPINVOKE.DeformThIStep_triangulated_stiffness(swigCPtr);
    MatSymCSR ret = (cPtr == IntPtr.Zero) ? null : new MatSymCSR(cPtr, true);
    return ret;
  }

}

}
