/*
 * Wraps a native bisection iterator that derives from CSFamilyIterator. It keeps two handles: its
 * own pointer for the calls declared here, and an upcast pointer handed to the base so that
 * inherited calls reach the base part of the same object. It can be built from a CSFamily item
 * vector, converted from any CSFamilyIterator, or copied from another bisection iterator. It is
 * then stepped with next, restarted or rebased, and queried with is_done and is_insufficient.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CSFamilyBisectionIterator : CSFamilyIterator {
  /// <summary>
  /// Holds the derived-type pointer; the base's private handle holds the upcast pointer to the same
  /// object.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast runs before the base constructor, which also stores cMemoryOwn in the inherited
  /// swigCMemOwn field that both Dispose levels read.
  /// </summary>
  internal CSFamilyBisectionIterator(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CSFamilyBisectionIterator_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSFamilyBisectionIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Passes the native pointer to a new owner. The flag is cleared before Dispose so nothing is
  /// deleted, then the still-valid pointer is returned. A null argument yields a zero handle, and a
  /// non-owning wrapper throws ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(CSFamilyBisectionIterator obj) {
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
        // The derived delete runs first and clears the shared flag, so base.Dispose only zeroes
        // its own handle and never deletes the object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSFamilyBisectionIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CSFamilyBisectionIterator(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t vec) : this(quadariafebPINVOKE.new_CSFamilyBisectionIterator__SWIG_0(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t.getCPtr(vec)), true) {
  }

  public CSFamilyBisectionIterator(CSFamilyIterator other) : this(quadariafebPINVOKE.new_CSFamilyBisectionIterator__SWIG_1(CSFamilyIterator.getCPtr(other)), true) {
    // A native exception recorded while converting from the other iterator is rethrown here.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSFamilyBisectionIterator clone() {
    IntPtr cPtr = quadariafebPINVOKE.CSFamilyBisectionIterator_clone(swigCPtr);
    // The clone is wrapped as non-owning, so disposing it deletes nothing; a zero pointer gives
    // null.
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyBisectionIterator(cPtr, false);
  }

  public CSFamilyBisectionIterator(CSFamilyBisectionIterator other) : this(quadariafebPINVOKE.new_CSFamilyBisectionIterator__SWIG_2(CSFamilyBisectionIterator.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Not an override: it hides CSFamilyIterator.copy, so a call through a base-typed reference uses
  /// the base entry point.
  /// </summary>
  public void copy(SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t orig) {
    quadariafebPINVOKE.CSFamilyBisectionIterator_copy(swigCPtr, SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void restart_iteration() {
    quadariafebPINVOKE.CSFamilyBisectionIterator_restart_iteration(swigCPtr);
  }

  public override void rebase_iteration() {
    quadariafebPINVOKE.CSFamilyBisectionIterator_rebase_iteration(swigCPtr);
  }

  public override void next() {
    quadariafebPINVOKE.CSFamilyBisectionIterator_next__SWIG_0(swigCPtr);
  }

  public override void next(bool isSufficient) {
    quadariafebPINVOKE.CSFamilyBisectionIterator_next__SWIG_1(swigCPtr, isSufficient);
  }

  /// <summary>
  /// Not virtual in the base, so it is reachable only through a reference typed as this class.
  /// </summary>
  public bool is_done() {
    bool ret = quadariafebPINVOKE.CSFamilyBisectionIterator_is_done(swigCPtr);
    return ret;
  }

  public override bool is_insufficient() {
    bool ret = quadariafebPINVOKE.CSFamilyBisectionIterator_is_insufficient(swigCPtr);
    return ret;
  }

}
}
