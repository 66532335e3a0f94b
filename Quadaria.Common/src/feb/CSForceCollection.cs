/*
 * Wraps a native collection of cross-section forces, built from a Model and a vector of state
 * indexes, optionally with an element list, a sample count and a factor. Each constructor overload
 * maps to its own native entry point and rethrows any native exception afterwards. After creation,
 * update refreshes the collection in place. Per-element const_CSForceIterator positions are read
 * with the Begin, End, Last and Middle accessors, alongside the load case queries. Returned
 * iterators and factor vectors are owned by their wrappers; the single-factor pointer is not.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CSForceCollection : System.IDisposable {
  /// <summary>
  /// Native collection pointer; HandleRef keeps this wrapper alive during each native call.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CSForceCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSForceCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSForceCollection() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The zero check makes repeated Dispose calls no-ops, and the flag is cleared before the
      // single native delete.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSForceCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The nine model overloads fall into three argument lists: state_inds then elems, elems then
  /// state_inds, or state_inds alone. Each list comes in three forms: with n_samples and lc_fac,
  /// with n_samples only, or with neither. No defaults are filled in on the managed side; each
  /// shorter form calls a separate native entry point.
  /// </summary>
  public CSForceCollection(Model model, VectIndexes state_inds, VectElem elems, int n_samples, double lc_fac) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_0(Model.getCPtr(model), VectIndexes.getCPtr(state_inds), VectElem.getCPtr(elems), n_samples, lc_fac), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceCollection(Model model, VectIndexes state_inds, VectElem elems, int n_samples) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_1(Model.getCPtr(model), VectIndexes.getCPtr(state_inds), VectElem.getCPtr(elems), n_samples), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceCollection(Model model, VectIndexes state_inds, VectElem elems) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_2(Model.getCPtr(model), VectIndexes.getCPtr(state_inds), VectElem.getCPtr(elems)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same parameters as the first group but with elems before state_inds; C# picks this overload
  /// from the static argument types, and it calls a different native function.
  /// </summary>
  public CSForceCollection(Model model, VectElem elems, VectIndexes state_inds, int n_samples, double lc_fac) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_3(Model.getCPtr(model), VectElem.getCPtr(elems), VectIndexes.getCPtr(state_inds), n_samples, lc_fac), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceCollection(Model model, VectElem elems, VectIndexes state_inds, int n_samples) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_4(Model.getCPtr(model), VectElem.getCPtr(elems), VectIndexes.getCPtr(state_inds), n_samples), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceCollection(Model model, VectElem elems, VectIndexes state_inds) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_5(Model.getCPtr(model), VectElem.getCPtr(elems), VectIndexes.getCPtr(state_inds)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Without elems, only the model and state_inds reach the native side, plus the optional count
  /// and factor.
  /// </summary>
  public CSForceCollection(Model model, VectIndexes state_inds, int n_samples, double lc_fac) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_6(Model.getCPtr(model), VectIndexes.getCPtr(state_inds), n_samples, lc_fac), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceCollection(Model model, VectIndexes state_inds, int n_samples) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_7(Model.getCPtr(model), VectIndexes.getCPtr(state_inds), n_samples), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSForceCollection(Model model, VectIndexes state_inds) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_8(Model.getCPtr(model), VectIndexes.getCPtr(state_inds)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result owns whatever native object this entry point returns, regardless of other's
  /// ownership flag.
  /// </summary>
  public CSForceCollection(CSForceCollection other) : this(quadariafebPINVOKE.new_CSForceCollection__SWIG_9(CSForceCollection.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void update() {
    // Unlike the constructors and per-element accessors, this call does not check for a pending
    // native exception.
    quadariafebPINVOKE.CSForceCollection_update(swigCPtr);
  }

  public const_CSForceIterator const_csForceIteratorBegin(Element elem) {
    // The returned iterator wrapper owns its native object, so dispose it when done. Only this
    // element-only form has a matching End accessor; the lc_ind forms offer Begin, Last and
    // Middle.
    const_CSForceIterator ret = new const_CSForceIterator(quadariafebPINVOKE.CSForceCollection_const_csForceIteratorBegin__SWIG_0(swigCPtr, Element.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public const_CSForceIterator const_csForceIteratorEnd(Element elem) {
    const_CSForceIterator ret = new const_CSForceIterator(quadariafebPINVOKE.CSForceCollection_const_csForceIteratorEnd(swigCPtr, Element.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same name as the element-only Begin, but passing lc_ind selects a separate native entry point.
  /// </summary>
  public const_CSForceIterator const_csForceIteratorBegin(Element elem, int lc_ind) {
    const_CSForceIterator ret = new const_CSForceIterator(quadariafebPINVOKE.CSForceCollection_const_csForceIteratorBegin__SWIG_1(swigCPtr, Element.getCPtr(elem), lc_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public const_CSForceIterator const_csForceIteratorLast(Element elem, int lc_ind) {
    const_CSForceIterator ret = new const_CSForceIterator(quadariafebPINVOKE.CSForceCollection_const_csForceIteratorLast(swigCPtr, Element.getCPtr(elem), lc_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public const_CSForceIterator const_csForceIteratorMiddle(Element elem, int lc_ind) {
    const_CSForceIterator ret = new const_CSForceIterator(quadariafebPINVOKE.CSForceCollection_const_csForceIteratorMiddle(swigCPtr, Element.getCPtr(elem), lc_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int numberOfLoadCases() {
    // Like modelLoadCaseInd and modelLoadCaseFac, this is not checked for a pending native
    // exception, so out-of-range input is not turned into a managed exception here.
    int ret = quadariafebPINVOKE.CSForceCollection_numberOfLoadCases(swigCPtr);
    return ret;
  }

  public int modelLoadCaseInd(int ind) {
    int ret = quadariafebPINVOKE.CSForceCollection_modelLoadCaseInd(swigCPtr, ind);
    return ret;
  }

  public SWIGTYPE_p_double modelLoadCaseFac(int ind) {
    // Non-owning wrapper over a native double pointer; disposing it frees nothing.
    SWIGTYPE_p_double ret = new SWIGTYPE_p_double(quadariafebPINVOKE.CSForceCollection_modelLoadCaseFac(swigCPtr, ind), false);
    return ret;
  }

  public VectReal modelLoadCaseFacs() {
    // Unlike modelLoadCaseFac, this returns an owning VectReal, so disposing it deletes that
    // vector.
    VectReal ret = new VectReal(quadariafebPINVOKE.CSForceCollection_modelLoadCaseFacs(swigCPtr), true);
    return ret;
  }

  public int nSamples(Element elem) {
    int ret = quadariafebPINVOKE.CSForceCollection_nSamples(swigCPtr, Element.getCPtr(elem));
    // A recorded native exception is rethrown here, discarding the returned count.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
