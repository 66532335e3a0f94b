/*
 * Wraps a native nonlinear deformation analysis behind a managed handle. It can be built from a
 * Model or from a CalculationContext, and it offers three analyze overloads plus an error_flags
 * query. Every call passes the stored native pointer to quadariafebPINVOKE. The public
 * constructors rethrow any exception the native side left pending. Public constructors create an
 * owning wrapper, and only an owning wrapper deletes the native object in Dispose. After Dispose
 * the handle is zero, so any later call sends a null pointer to the native side.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformThII : DeformNonLin {
  /// <summary>
  /// Pointer typed for this class's native calls. The base class gets its own pointer, converted by
  /// DeformThII_SWIGUpcast, so each level of the hierarchy keeps a pointer of its own type.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn sets the inherited swigCMemOwn flag, which decides whether Dispose deletes the
  /// native object or only forgets it.
  /// </summary>
  internal DeformThII(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformThII_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle. The native call then receives a null pointer instead of
  /// the managed side throwing NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(DeformThII obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object over to a new owner. swigCMemOwn is cleared before Dispose, so Dispose
  /// zeroes the handle without deleting, and the pointer captured beforehand is returned. It throws
  /// if this wrapper was only borrowing, and a null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(DeformThII obj) {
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
  /// The lock on the instance and the order of steps mean delete_DeformThII runs at most once, even
  /// if explicit disposal and finalization overlap. The flag is cleared before the delete and the
  /// handle is zeroed afterwards, so a second call skips both. base.Dispose still runs to clear the
  /// base level's handle, and by then the shared ownership flag is already false.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformThII(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }
  /// <summary>
  /// Full-argument constructor from a Model. Each shorter overload below drops one trailing
  /// argument and calls its own native entry point with only the arguments it has. The
  /// pending-exception check runs after this(...) has already wrapped the returned pointer with
  /// ownership.
  /// </summary>
  public DeformThII(Model model, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_DeformThII__SWIG_0(Model.getCPtr(model), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_DeformThII__SWIG_1(Model.getCPtr(model), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0, nii_lt0_limit, nii_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_DeformThII__SWIG_2(Model.getCPtr(model), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0) : this(quadariafebPINVOKE.new_DeformThII__SWIG_3(Model.getCPtr(model), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc_ind_thII, double equi_tol, int max_equi_iter) : this(quadariafebPINVOKE.new_DeformThII__SWIG_4(Model.getCPtr(model), lc_ind_thII, equi_tol, max_equi_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc_ind_thII, double equi_tol) : this(quadariafebPINVOKE.new_DeformThII__SWIG_5(Model.getCPtr(model), lc_ind_thII, equi_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc_ind_thII) : this(quadariafebPINVOKE.new_DeformThII__SWIG_6(Model.getCPtr(model), lc_ind_thII), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model) : this(quadariafebPINVOKE.new_DeformThII__SWIG_7(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same ladder of eight overloads, but built from a CalculationContext. These reach native entry
  /// points SWIG_8 through SWIG_15 instead of SWIG_0 through SWIG_7.
  /// </summary>
  public DeformThII(CalculationContext context, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_DeformThII__SWIG_8(CalculationContext.getCPtr(context), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_DeformThII__SWIG_9(CalculationContext.getCPtr(context), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0, nii_lt0_limit, nii_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_DeformThII__SWIG_10(CalculationContext.getCPtr(context), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context, int lc_ind_thII, double equi_tol, int max_equi_iter, bool nii_lt0) : this(quadariafebPINVOKE.new_DeformThII__SWIG_11(CalculationContext.getCPtr(context), lc_ind_thII, equi_tol, max_equi_iter, nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context, int lc_ind_thII, double equi_tol, int max_equi_iter) : this(quadariafebPINVOKE.new_DeformThII__SWIG_12(CalculationContext.getCPtr(context), lc_ind_thII, equi_tol, max_equi_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context, int lc_ind_thII, double equi_tol) : this(quadariafebPINVOKE.new_DeformThII__SWIG_13(CalculationContext.getCPtr(context), lc_ind_thII, equi_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context, int lc_ind_thII) : this(quadariafebPINVOKE.new_DeformThII__SWIG_14(CalculationContext.getCPtr(context), lc_ind_thII), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(CalculationContext context) : this(quadariafebPINVOKE.new_DeformThII__SWIG_15(CalculationContext.getCPtr(context)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native integer result unchanged. Unlike the constructors, none of the analyze
  /// overloads checks for a pending native exception afterwards.
  /// </summary>
  public override int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
    int ret = quadariafebPINVOKE.DeformThII_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
    return ret;
  }

  public override int analyze(int lc_combination_ind) {
    int ret = quadariafebPINVOKE.DeformThII_analyze__SWIG_1(swigCPtr, lc_combination_ind);
    return ret;
  }

  public override int analyze() {
    int ret = quadariafebPINVOKE.DeformThII_analyze__SWIG_2(swigCPtr);
    return ret;
  }
  /// <summary>
  /// The VectIndexes is created as owner of the returned native value, so disposing it frees that
  /// value.
  /// </summary>
  public VectIndexes error_flags() {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.DeformThII_error_flags(swigCPtr), true);
    return ret;
  }

}

}
