/*
 * Base wrapper for the native iterator over a family's items, shared by the linear and bisection
 * iterators. Its virtual members dispatch in C# to a subclass override, which calls that
 * subclass's own native entry point; without an override the base entry point is used. It has no
 * public constructor, so instances come from CSFamily or from subclasses.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CSFamilyIterator : System.IDisposable {
  /// <summary>
  /// For a subclass instance this holds the upcast pointer supplied by the subclass constructor.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Public so subclasses and swigRelease can clear it before disposal; the derived Dispose relies
  /// on this to keep the native delete to one call.
  /// </summary>
  public bool swigCMemOwn;

  internal CSFamilyIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSFamilyIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSFamilyIterator() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSFamilyIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void copy(SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t orig) {
    quadariafebPINVOKE.CSFamilyIterator_copy(swigCPtr, SWIGTYPE_p_VectorIteratorT_CroSecDesign__CSFamilyItem_t.getCPtr(orig));
    // Any exception recorded by the native copy is rethrown here.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void restart_iteration() {
    quadariafebPINVOKE.CSFamilyIterator_restart_iteration(swigCPtr);
  }

  public virtual void rebase_iteration() {
    quadariafebPINVOKE.CSFamilyIterator_rebase_iteration(swigCPtr);
  }

  public virtual void next() {
    quadariafebPINVOKE.CSFamilyIterator_next__SWIG_0(swigCPtr);
  }

  public virtual void next(bool is_sufficient) {
    quadariafebPINVOKE.CSFamilyIterator_next__SWIG_1(swigCPtr, is_sufficient);
  }

  public virtual bool is_insufficient() {
    bool ret = quadariafebPINVOKE.CSFamilyIterator_is_insufficient(swigCPtr);
    return ret;
  }

  public bool setCurrentItemTo(ElementCroSec crosec) {
    // A recorded native exception is rethrown before return, discarding the bool.
    bool ret = quadariafebPINVOKE.CSFamilyIterator_setCurrentItemTo(swigCPtr, ElementCroSec.getCPtr(crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
