/*
 * Wraps a native implementation object for a cross-section state. It can be deep-cloned with or
 * without a map argument, computes utilization for one element, action, buckling length and
 * cross-section, and accepts a visitor. Dispose deletes native memory only when swigCMemOwn is
 * true, as with the other wrappers.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class CroSecStateImp : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecStateImp(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateImp obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecStateImp() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateImp(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // mapDict is a native map handle passed through unchanged. A null result gives null, and any
    // clone is wrapped without ownership.
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp(cPtr, false);
  }

  public virtual CroSecStateImp clone() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp(cPtr, false);
  }

  public virtual double utilization(Element elem, ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec, bool can_buckle) {
    // Unlike CroSecState.utilization, the element and the can_buckle flag are passed explicitly.
    double ret = quadariafebPINVOKE.CroSecStateImp_utilization(swigCPtr, Element.getCPtr(elem), ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void accept(CroSecStateVisitor visitor) {
    quadariafebPINVOKE.CroSecStateImp_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
