/*
 * Wraps the native linear iterator, a CSFamilyIterator subtype that keeps its own handle alongside
 * the upcast handle held by the base. It is built from the item vector returned by
 * CSFamily.croSecItems or from another iterator. It is stepped with next, restart_iteration and
 * rebase_iteration, with is_done and currentItem read between steps. Unlike the bisection
 * iterator, it has no constructor taking its own type, but it can return the item at the current
 * position.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CSFamilyLinearIterator : CSFamilyIterator {
  /// <summary>
  /// Holds the derived-type pointer; the base's private handle holds the upcast pointer to the same
  /// object.
  /// </summary>
  private HandleRef swigCPtr;

  internal CSFamilyLinearIterator(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CSFamilyLinearIterator_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSFamilyLinearIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Passes ownership of the native pointer out. The flag is cleared before Dispose so nothing is
  /// deleted, then the pointer is returned. A null argument gives a zero handle, and a non-owning
  /// wrapper throws ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(CSFamilyLinearIterator obj) {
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
        // The derived delete clears the shared flag first, so base.Dispose only zeroes its handle
        // and does not delete again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSFamilyLinearIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CSFamilyLinearIterator(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t vec) : this(quadariafebPINVOKE.new_CSFamilyLinearIterator__SWIG_0(SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t.getCPtr(vec)), true) {
  }

  public CSFamilyLinearIterator(CSFamilyIterator other) : this(quadariafebPINVOKE.new_CSFamilyLinearIterator__SWIG_1(CSFamilyIterator.getCPtr(other)), true) {
    // A native exception recorded during conversion from the other iterator is rethrown here.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSFamilyLinearIterator clone() {
    IntPtr cPtr = quadariafebPINVOKE.CSFamilyLinearIterator_clone(swigCPtr);
    // Non-owning clone wrapper: disposing it deletes nothing, and a zero pointer gives null.
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyLinearIterator(cPtr, false);
  }

  /// <summary>
  /// Hides rather than overrides CSFamilyIterator.copy, so a base-typed reference calls the base
  /// entry point.
  /// </summary>
  public void copy(SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t orig) {
    quadariafebPINVOKE.CSFamilyLinearIterator_copy(swigCPtr, SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void restart_iteration() {
    quadariafebPINVOKE.CSFamilyLinearIterator_restart_iteration(swigCPtr);
  }

  public override void rebase_iteration() {
    quadariafebPINVOKE.CSFamilyLinearIterator_rebase_iteration(swigCPtr);
  }

  public override void next() {
    quadariafebPINVOKE.CSFamilyLinearIterator_next__SWIG_0(swigCPtr);
  }

  public override void next(bool is_sufficient) {
    quadariafebPINVOKE.CSFamilyLinearIterator_next__SWIG_1(swigCPtr, is_sufficient);
  }

  /// <summary>
  /// Not virtual in the base, so it needs a reference typed as this class.
  /// </summary>
  public bool is_done() {
    bool ret = quadariafebPINVOKE.CSFamilyLinearIterator_is_done(swigCPtr);
    return ret;
  }

  public CSFamilyItem currentItem() {
    // The item wrapper owns its native object, and each call produces a new owning wrapper, so
    // each returned item must be disposed separately.
    CSFamilyItem ret = new CSFamilyItem(quadariafebPINVOKE.CSFamilyLinearIterator_currentItem(swigCPtr), true);
    return ret;
  }

  public override bool is_insufficient() {
    bool ret = quadariafebPINVOKE.CSFamilyLinearIterator_is_insufficient(swigCPtr);
    return ret;
  }

}
}
