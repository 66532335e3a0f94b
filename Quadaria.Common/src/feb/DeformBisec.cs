/*
 * Wraps a native DeformBisec analysis, a DeformNonLin subtype. It adds getters and setters for
 * nLoadSteps, loadFactorTolerance and maxLimitIter, and read access to loadFactors and
 * solutionInfo. It keeps its own pointer to the derived native type, while DeformNonLin and Deform
 * hold the upcast pointer. Each level therefore calls its native entries with the pointer they
 * expect. Disposal runs from this class down to Deform, and swigRelease takes the native object
 * out of managed ownership.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformBisec : DeformNonLin {
  /// <summary>
  /// Derived-type pointer, stored apart from the upcast pointer given to the base classes; the two
  /// must not be swapped between native entries.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The ownership flag goes to the base constructor; this class only stores its own pointer.
  /// </summary>
  internal DeformBisec(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformBisec_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformBisec obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if the wrapper does not own its native object. Otherwise it takes the pointer and
  /// clears the flag, so the Dispose below zeroes every handle without deleting. It then returns
  /// the still-live pointer. A null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(DeformBisec obj) {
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
  /// Deletes through delete_DeformBisec when owned, clearing the shared flag first so DeformNonLin
  /// and Deform only zero their handles. base.Dispose runs even when this handle is already zero.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformBisec(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Nine constructors, each dropping one more trailing parameter down to the model alone, map to
  /// nine native variants. Each creates an owning wrapper and rethrows any pending native
  /// exception.
  /// </summary>
  public DeformBisec(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int max_load_inc, double limit_tol, int max_limit_iter, bool with_ThII, bool with_shallow_arch_displacement_terms) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_0(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, max_load_inc, limit_tol, max_limit_iter, with_ThII, with_shallow_arch_displacement_terms), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int max_load_inc, double limit_tol, int max_limit_iter, bool with_ThII) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_1(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, max_load_inc, limit_tol, max_limit_iter, with_ThII), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int max_load_inc, double limit_tol, int max_limit_iter) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_2(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, max_load_inc, limit_tol, max_limit_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int max_load_inc, double limit_tol) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_3(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, max_load_inc, limit_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int max_load_inc) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_4(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, max_load_inc), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps, double equi_tol, int max_equi_iter) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_5(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps, double equi_tol) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_6(Model.getCPtr(model), n_load_steps, equi_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model, int n_load_steps) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_7(Model.getCPtr(model), n_load_steps), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformBisec(Model model) : this(quadariafebPINVOKE.new_DeformBisec__SWIG_8(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public int nLoadSteps() {
    int ret = quadariafebPINVOKE.DeformBisec_nLoadSteps__SWIG_0(swigCPtr);
    return ret;
  }

  public void nLoadSteps(int val) {
    quadariafebPINVOKE.DeformBisec_nLoadSteps__SWIG_1(swigCPtr, val);
  }

  public double loadFactorTolerance() {
    double ret = quadariafebPINVOKE.DeformBisec_loadFactorTolerance__SWIG_0(swigCPtr);
    return ret;
  }

  public void loadFactorTolerance(double val) {
    quadariafebPINVOKE.DeformBisec_loadFactorTolerance__SWIG_1(swigCPtr, val);
  }

  public int maxLimitIter() {
    int ret = quadariafebPINVOKE.DeformBisec_maxLimitIter__SWIG_0(swigCPtr);
    return ret;
  }

  public void maxLimitIter(int val) {
    quadariafebPINVOKE.DeformBisec_maxLimitIter__SWIG_1(swigCPtr, val);
  }

  /// <summary>
  /// Both results are created without ownership, so disposing them never frees the native vectors.
  /// </summary>
  public VectReal loadFactors() {
    VectReal ret = new VectReal(quadariafebPINVOKE.DeformBisec_loadFactors(swigCPtr), false);
    return ret;
  }

  public VectSolutionInfo solutionInfo() {
    VectSolutionInfo ret = new VectSolutionInfo(quadariafebPINVOKE.DeformBisec_solutionInfo(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// The overrides call DeformBisec's own native entries with the derived pointer, so calls made
  /// through Deform or DeformNonLin references reach them too.
  /// </summary>
  public override int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
    int ret = quadariafebPINVOKE.DeformBisec_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
    return ret;
  }

  public override int analyze(int lc_combination_ind) {
    int ret = quadariafebPINVOKE.DeformBisec_analyze__SWIG_1(swigCPtr, lc_combination_ind);
    return ret;
  }

  public override int analyze() {
    int ret = quadariafebPINVOKE.DeformBisec_analyze__SWIG_2(swigCPtr);
    return ret;
  }

}

}
