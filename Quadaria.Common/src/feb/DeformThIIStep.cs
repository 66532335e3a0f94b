/*
 * Wraps a native calculation step for a single load combination that can be merged with another
 * step and executed against a CalculationContext and a set of displacement projectors. It
 * overrides only try_merge and try_execute. All other queries are inherited from the DeformThIStep
 * wrapper. Ownership and disposal follow the same one-handle-per-level scheme as its base.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformThIIStep : DeformThIStep {
  private HandleRef swigCPtr;

  internal DeformThIIStep(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformThIIStep_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformThIIStep obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DeformThIIStep obj) {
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
          quadariafebPINVOKE.delete_DeformThIIStep(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Takes one lc_combination_ind, whereas the base constructor takes a VectIndexes. This
  /// constructor does not check for a pending native exception.
  /// </summary>
  public DeformThIIStep(int lc_combination_ind, bool use_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit, double tolerance, int max_iter, int n_interior_displacement_samples) : this(quadariafebPINVOKE.new_DeformThIIStep(lc_combination_ind, use_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit, tolerance, max_iter, n_interior_displacement_samples), true) {
  }
  /// <summary>
  /// other is passed through CalculationStep.getCPtr, so a null argument reaches the native side as
  /// a zero pointer.
  /// </summary>
  public override bool try_merge(CalculationStep other) {
    bool ret = quadariafebPINVOKE.DeformThIIStep_try_merge(swigCPtr, CalculationStep.getCPtr(other));
    return ret;
  }

  /// <summary>
  /// A pending native exception is rethrown before the boolean result is returned, so the caller
  /// never sees a result from a failed call.
  /// </summary>
  public override bool try_execute(CalculationContext context, VectVec3dProjector displacement_projectors) {
    bool ret = quadariafebPINVOKE.DeformThIIStep_try_execute(swigCPtr, CalculationContext.getCPtr(context), VectVec3dProjector.getCPtr(displacement_projectors));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
