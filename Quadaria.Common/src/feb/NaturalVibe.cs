/*
 * Wraps a native NaturalVibe analysis object, derived from Eigenform, that is driven only through
 * P/Invoke calls on quadariafebPINVOKE. A constructor passes the model, index bounds nat_il and
 * nat_iu, max_iter, eps, sign and nat_fac. It can add a load case combination, either as a
 * VectIndexes list or as a single int index, followed by optional flags and limits. After analyze
 * returns its int status, the accessor methods wrap native vectors as VectReal or VectVec3d. Some
 * of these wrappers own their vector and some do not, which decides who frees the memory. set_R
 * passes a VectReal to the native object before partCoeff_R is read.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class NaturalVibe : Eigenform {
  /// <summary>
  /// Handle to the native object as NaturalVibe. The base holds an upcast Eigenform pointer
  /// instead.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to the base and the raw pointer is kept here. cMemoryOwn sets whether
  /// disposal deletes the native object.
  /// </summary>
  internal NaturalVibe(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.NaturalVibe_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code sees a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(NaturalVibe obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out of this wrapper. It throws if the wrapper never owned the object, and
  /// returns a zero handle for null.
  /// </summary>
  internal static HandleRef swigRelease(NaturalVibe obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // This is a struct copy, so it keeps the pointer after Dispose zeroes swigCPtr.
      HandleRef ptr = obj.swigCPtr;
      // Clearing the flag before Dispose stops delete_NaturalVibe from running, so the returned
      // pointer stays valid.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // The lock keeps concurrent Dispose calls from both deleting the same native object.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before deleting, so a re-entrant call cannot delete twice.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_NaturalVibe(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip this block. The base cleanup below
        // still runs each time.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Full form with a list of load case combination indices. Every argument goes to
  /// new_NaturalVibe__SWIG_0, and the wrapper owns the result.
  /// </summary>
  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_0(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
    // Rethrows any error that native construction recorded, so a failed build surfaces as a
    // managed exception.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The overloads down to _SWIG_6 each drop one more trailing argument from the list form, and
  /// each calls its own native constructor.
  /// </summary>
  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_1(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_2(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_3(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii, nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii, bool with_initial_nii) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_4(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii, with_initial_nii), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds, bool with_lccombi_nii) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_5(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), with_lccombi_nii), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest list form: only the combination index list follows the solver settings.
  /// </summary>
  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, VectIndexes nii_load_case_combination_inds) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_6(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, VectIndexes.getCPtr(nii_load_case_combination_inds)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Single-index family. One int replaces the VectIndexes list, and the native entry points run
  /// from _SWIG_7 to _SWIG_13 as trailing arguments are dropped.
  /// </summary>
  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_7(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_8(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit, nii_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_9(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii, bool nii_lt0) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_10(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii, nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind, bool with_lccombi_nii, bool with_initial_nii) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_11(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind, with_lccombi_nii, with_initial_nii), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind, bool with_lccombi_nii) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_12(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind, with_lccombi_nii), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac, int nii_load_case_combination_ind) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_13(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac, nii_load_case_combination_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no load case combination at all, only the model and solver settings.
  /// </summary>
  public NaturalVibe(Model model, int nat_il, int nat_iu, int max_iter, double eps, int sign, double nat_fac) : this(quadariafebPINVOKE.new_NaturalVibe__SWIG_14(Model.getCPtr(model), nat_il, nat_iu, max_iter, eps, sign, nat_fac), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native int result directly. There is no pending-exception check here, unlike the
  /// constructors.
  /// </summary>
  public override int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
    return quadariafebPINVOKE.NaturalVibe_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
  }

  /// <summary>
  /// Omits keepStiffnessMatrix and calls a separate native overload. The managed side supplies no
  /// value for it.
  /// </summary>
  public override int analyze(int lc_combination_ind) {
    return quadariafebPINVOKE.NaturalVibe_analyze__SWIG_1(swigCPtr, lc_combination_ind);
  }

  /// <summary>
  /// Omits both arguments and calls the third native overload.
  /// </summary>
  public override int analyze() {
    return quadariafebPINVOKE.NaturalVibe_analyze__SWIG_2(swigCPtr);
  }

  public VectReal naturalFrequencies() {
    // Ownership true: the returned VectReal deletes its native vector when disposed, independently
    // of this object.
    VectReal ret = new VectReal(quadariafebPINVOKE.NaturalVibe_naturalFrequencies(swigCPtr), true);
    return ret;
  }

  public VectReal modalMass() {
    // Ownership false: the returned wrapper never frees the vector, so disposing it does not
    // release the memory.
    VectReal ret = new VectReal(quadariafebPINVOKE.NaturalVibe_modalMass(swigCPtr), false);
    return ret;
  }

  public VectVec3d partCoeff() {
    // Also not owned. The caller's VectVec3d refers to a native vector it will not free.
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.NaturalVibe_partCoeff(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Passes r's handle to the native object. A null r is sent as a null pointer, and any native
  /// error is rethrown.
  /// </summary>
  public void set_R(VectReal r) {
    quadariafebPINVOKE.NaturalVibe_set_R(swigCPtr, VectReal.getCPtr(r));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectReal partCoeff_R() {
    // Not owned by the returned wrapper.
    VectReal ret = new VectReal(quadariafebPINVOKE.NaturalVibe_partCoeff_R(swigCPtr), false);
    return ret;
  }

  public VectVec3d nodalLumpedTranslationalMass() {
    // Owned by the returned wrapper, like naturalFrequencies, so it is freed when that wrapper is
    // disposed.
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.NaturalVibe_nodalLumpedTranslationalMass(swigCPtr), true);
    return ret;
  }

}
}
