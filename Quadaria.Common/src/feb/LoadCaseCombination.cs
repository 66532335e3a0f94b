/*
 * Wraps a native combination of load-case indexes, built either from two index bounds or from a
 * VectIndexes list. Callers can walk, count and query those indexes. lc_ind reads one entry.
 * lc_ind_max and numberOfLoadCases give native summaries of the set. isActive answers for a single
 * load-case index. calc_case_inds derives an index vector for a given case. Returned objects
 * differ in ownership, and that ownership decides whether their Dispose frees native memory.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadCaseCombination : DeepCloneable {
  private HandleRef swigCPtr;

  internal LoadCaseCombination(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadCaseCombination_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadCaseCombination obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out. The flag is cleared first so the following Dispose only zeroes the
  /// handle, and the returned pointer is still live. Non-owning wrappers throw, and null returns a
  /// zero handle.
  /// </summary>
  internal static HandleRef swigRelease(LoadCaseCombination obj) {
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
      // Deletes only when owned and then zeroes the handle, so later Dispose calls skip the native
      // delete before chaining to the base.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadCaseCombination(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Both bounds are passed unchanged to native code. The second is named as exclusive, so a start
  /// of 2 and an end of 5 name the cases 2, 3 and 4 if the native side follows that name.
  /// </summary>
  public LoadCaseCombination(int lc_ind_start, int lc_ind_end_excl) : this(quadariafebPINVOKE.new_LoadCaseCombination__SWIG_0(lc_ind_start, lc_ind_end_excl), true) {
  }

  /// <summary>
  /// The index list is passed by handle. A native error during construction is rethrown after the
  /// wrapper has been built around the returned pointer.
  /// </summary>
  public LoadCaseCombination(VectIndexes lc_inds) : this(quadariafebPINVOKE.new_LoadCaseCombination__SWIG_1(VectIndexes.getCPtr(lc_inds)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadCaseCombination(LoadCaseCombination arg) : this(quadariafebPINVOKE.new_LoadCaseCombination__SWIG_2(LoadCaseCombination.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result wraps the native assignment's return value without ownership, so disposing it
  /// leaves the native combination alone.
  /// </summary>
  public LoadCaseCombination assign(LoadCaseCombination arg) {
    LoadCaseCombination ret = new LoadCaseCombination(quadariafebPINVOKE.LoadCaseCombination_assign(swigCPtr, LoadCaseCombination.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseCombination_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseCombination(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseCombination_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseCombination(cPtr, false);
  }

  public virtual void copy(LoadCaseCombination orig) {
    quadariafebPINVOKE.LoadCaseCombination_copy(swigCPtr, LoadCaseCombination.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each iterator is wrapped with ownership. Every call therefore produces a separate native
  /// iterator object that its wrapper deletes on Dispose.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_int_t__const_iterator lc_inds_begin() {
    return new SWIGTYPE_p_std__vectorT_int_t__const_iterator(quadariafebPINVOKE.LoadCaseCombination_lc_inds_begin(swigCPtr), true);
  }

  public SWIGTYPE_p_std__vectorT_int_t__const_iterator lc_inds_end() {
    return new SWIGTYPE_p_std__vectorT_int_t__const_iterator(quadariafebPINVOKE.LoadCaseCombination_lc_inds_end(swigCPtr), true);
  }

  /// <summary>
  /// Reads the entry at position ind through native code, with no range check in managed code.
  /// </summary>
  public int lc_ind(int ind) {
    return quadariafebPINVOKE.LoadCaseCombination_lc_ind(swigCPtr, ind);
  }

  public int lc_ind_max() {
    return quadariafebPINVOKE.LoadCaseCombination_lc_ind_max(swigCPtr);
  }

  public int numberOfLoadCases() {
    return quadariafebPINVOKE.LoadCaseCombination_numberOfLoadCases(swigCPtr);
  }

  public bool isActive(int load_case_ind) {
    return quadariafebPINVOKE.LoadCaseCombination_isActive(swigCPtr, load_case_ind);
  }

  /// <summary>
  /// Returns an owning VectIndexes, so the native vector is freed when that wrapper is disposed.
  /// </summary>
  public VectIndexes calc_case_inds(int lc_ind) {
    return new VectIndexes(quadariafebPINVOKE.LoadCaseCombination_calc_case_inds(swigCPtr, lc_ind), true);
  }

  /// <summary>
  /// Returns a non-owning VectIndexes, so disposing it does not delete the native vector.
  /// </summary>
  public VectIndexes loadCaseIndexes() {
    return new VectIndexes(quadariafebPINVOKE.LoadCaseCombination_loadCaseIndexes(swigCPtr), false);
  }

}

}
