/*
 * Wraps a native cross-section family object behind a managed handle and forwards each member to a
 * quadariafebPINVOKE entry point. Items can be added one at a time or as a pair of vectors. They
 * are exposed through croSecItems, and the family hands out linear or bisection iterators over
 * them. The public constructor owns the native object, and the first Dispose or the finalizer
 * deletes it.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CSFamily : System.IDisposable {
  /// <summary>
  /// Native family pointer. HandleRef keeps this wrapper reachable for the duration of each native
  /// call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, disposing this wrapper deletes the native object; wrappers built with false only
  /// borrow the pointer.
  /// </summary>
  public bool swigCMemOwn;

  internal CSFamily(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSFamily obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of
    // failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSFamily() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The zero check makes a second Dispose, or the finalizer after an explicit Dispose, a
      // no-op. Clearing the flag before deleting limits the delete to one call.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSFamily(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CSFamily() : this(quadariafebPINVOKE.new_CSFamily(), true) {
  }

  public CSFamilyIterator croSecIterLinear(CSFamilyIterator other_iter) {
    IntPtr cPtr = quadariafebPINVOKE.CSFamily_croSecIterLinear__SWIG_0(swigCPtr, CSFamilyIterator.getCPtr(other_iter));
    // The returned base-typed iterator does not own its native object, so disposing it deletes
    // nothing; a zero pointer comes back as null.
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyIterator(cPtr, false);
  }

  public CSFamilyIterator croSecIterLinear() {
    IntPtr cPtr = quadariafebPINVOKE.CSFamily_croSecIterLinear__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyIterator(cPtr, false);
  }

  public CSFamilyIterator croSecIterBisec(CSFamilyIterator other_iter) {
    IntPtr cPtr = quadariafebPINVOKE.CSFamily_croSecIterBisec__SWIG_0(swigCPtr, CSFamilyIterator.getCPtr(other_iter));
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyIterator(cPtr, false);
  }

  public CSFamilyIterator croSecIterBisec() {
    IntPtr cPtr = quadariafebPINVOKE.CSFamily_croSecIterBisec__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyIterator(cPtr, false);
  }

  public SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t croSecItems() {
    // Non-owning vector wrapper; it is the argument type of the CSFamilyLinearIterator and
    // CSFamilyBisectionIterator constructors.
    SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t ret = new SWIGTYPE_p_std__vectorT_CroSecDesign__CSFamilyItem_t(quadariafebPINVOKE.CSFamily_croSecItems(swigCPtr), false);
    return ret;
  }

  public void add(ElementCroSec crosec, int crosec_uid) {
    quadariafebPINVOKE.CSFamily_add__SWIG_0(swigCPtr, ElementCroSec.getCPtr(crosec), crosec_uid);
  }

  public void add(VectCroSec crosecs, VectLong crosecs_uid) {
    quadariafebPINVOKE.CSFamily_add__SWIG_1(swigCPtr, VectCroSec.getCPtr(crosecs), VectLong.getCPtr(crosecs_uid));
    // Only this overload of add checks for an exception recorded by the native side and rethrows
    // it here.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public int size() {
    int ret = quadariafebPINVOKE.CSFamily_size(swigCPtr);
    return ret;
  }

  public virtual void setLowerBoundCroSec() {
    quadariafebPINVOKE.CSFamily_setLowerBoundCroSec(swigCPtr);
  }

}
}
