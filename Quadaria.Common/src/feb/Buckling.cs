/*
 * Wraps a native buckling analysis that derives from Eigenform. The constructors forward a model,
 * the eigen-range and solver settings, and optionally either a set of load-case-combination
 * indices or a single index followed by lt0/gt0 flags and limits. Each constructor checks
 * SWIGPendingException, so a native failure during setup becomes a managed exception. The analyze
 * overloads return the native int result, and loadFactors returns the computed factors. The
 * wrapper keeps its own handle next to the base's upcast handle, and releases both in Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Buckling : Eigenform {
  /// <summary>
  /// Handle to the derived native pointer; the Eigenform base keeps its own handle to the upcast
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  internal Buckling(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Buckling_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Buckling obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when this wrapper does not own the memory; otherwise it clears ownership so Dispose
  /// only zeroes the handles, and then returns the original handle for the native side to keep.
  /// </summary>
  internal static HandleRef swigRelease(Buckling obj) {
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
        // The flag is cleared before the delete, so the delete in this class runs at most once per
        // wrapper.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Buckling(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base disposes inside the same lock, after this class's handle has been reset.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The longest overload of the VectIndexes form. Each shorter overload below drops trailing
  /// arguments, one at a time, down to nii_load_case_combination_inds, and the native side supplies
  /// whatever was omitted.
  /// </summary>
  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_Buckling__SWIG_0(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
    // The native constructor may record an error instead of returning normally; here that error is
    // rethrown, and the wrapper built around the returned pointer is left unused.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_Buckling__SWIG_1(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), nii_lt0, nii_lt0_limit, nii_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// For example, this overload omits nii_gt0 and nii_gt0_limit, and passes 10 model and option
  /// arguments natively.
  /// </summary>
  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_Buckling__SWIG_2(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds, bool nii_lt0) : this(quadariafebPINVOKE.new_Buckling__SWIG_3(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds), nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, VectIndexes nii_load_case_combination_inds) : this(quadariafebPINVOKE.new_Buckling__SWIG_4(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, VectIndexes.getCPtr(nii_load_case_combination_inds)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument sequence as the VectIndexes form, except that it takes a single combination
  /// index as a plain int instead of a vector.
  /// </summary>
  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool nii_lt0, double nii_lt0_limit, bool nii_gt0, double nii_gt0_limit) : this(quadariafebPINVOKE.new_Buckling__SWIG_5(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, nii_lt0, nii_lt0_limit, nii_gt0, nii_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool nii_lt0, double nii_lt0_limit, bool nii_gt0) : this(quadariafebPINVOKE.new_Buckling__SWIG_6(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, nii_lt0, nii_lt0_limit, nii_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_Buckling__SWIG_7(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Omits nii_lt0_limit, nii_gt0 and nii_gt0_limit; the native side handles those defaults.
  /// </summary>
  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind, bool nii_lt0) : this(quadariafebPINVOKE.new_Buckling__SWIG_8(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind, nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac, int nii_load_case_combination_ind) : this(quadariafebPINVOKE.new_Buckling__SWIG_9(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac, nii_load_case_combination_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest overload: it passes no load-case-combination argument at all, only the model and the
  /// solver settings.
  /// </summary>
  public Buckling(Model model, int buckle_il, int buckle_iu, int max_iter, double eps, int sign, double eigen_fac) : this(quadariafebPINVOKE.new_Buckling__SWIG_10(Model.getCPtr(model), buckle_il, buckle_iu, max_iter, eps, sign, eigen_fac), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native return value is passed back unchanged, and no SWIGPendingException check follows,
  /// unlike the constructors.
  /// </summary>
  public override int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
    return quadariafebPINVOKE.Buckling_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
  }

  public override int analyze(int lc_combination_ind) {
    return quadariafebPINVOKE.Buckling_analyze__SWIG_1(swigCPtr, lc_combination_ind);
  }

  /// <summary>
  /// Calls the native analyze with no arguments, leaving lc_combination_ind and keepStiffnessMatrix
  /// to the native side.
  /// </summary>
  public override int analyze() {
    return quadariafebPINVOKE.Buckling_analyze__SWIG_2(swigCPtr);
  }

  public VectReal loadFactors() {
    // Wrapped with ownership set to true, unlike the non-owning vectors returned elsewhere, so the
    // returned VectReal is responsible for freeing its native vector.
    VectReal ret = new VectReal(quadariafebPINVOKE.Buckling_loadFactors(swigCPtr), true);
    return ret;
  }

}

}
