/*
 * Wraps a native cross-section state tied to a group of elements. init sets it up from an element
 * vector and a buckling flag. utilization and isSufficient evaluate it for an action, a buckling
 * length and a cross-section, and accept hands it to a visitor. There is no public constructor
 * here, so instances come only from internal code wrapping an existing native pointer. Wrappers
 * returned by assign, getElementCroSec and elems do not own their native objects.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class CroSecState : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecState() {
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
          quadariafebPINVOKE.delete_CroSecState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CroSecState assign(CroSecState arg) {
    // The returned wrapper does not own its object, so disposing it deletes nothing.
    CroSecState ret = new CroSecState(quadariafebPINVOKE.CroSecState_assign(swigCPtr, CroSecState.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overwrites this state from orig in place.
  /// </summary>
  public void copy(CroSecState orig) {
    quadariafebPINVOKE.CroSecState_copy(swigCPtr, CroSecState.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public double utilization(ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec) {
    double ret = quadariafebPINVOKE.CroSecState_utilization(swigCPtr, ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes the same arguments as utilization and returns the native verdict after rethrowing any
  /// pending native error.
  /// </summary>
  public bool isSufficient(ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec) {
    bool ret = quadariafebPINVOKE.CroSecState_isSufficient(swigCPtr, ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ElementCroSec getElementCroSec() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecState_getElementCroSec(swigCPtr);
    // A null native pointer maps to null; otherwise the result is a non-owning wrapper.
    return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
  }

  public void setElementCroSec(ElementCroSec _crosec) {
    quadariafebPINVOKE.CroSecState_setElementCroSec(swigCPtr, ElementCroSec.getCPtr(_crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectElem elems() {
    // There is no null check here, so the vector wrapper is created even for a zero pointer.
    return new VectElem(quadariafebPINVOKE.CroSecState_elems(swigCPtr), false);
  }

  /// <summary>
  /// Virtual, so a derived wrapper can replace how the visitor call is forwarded.
  /// </summary>
  public virtual void accept(CroSecStateVisitor visitor) {
    quadariafebPINVOKE.CroSecState_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void init(VectElem elems, bool can_buckle) {
    quadariafebPINVOKE.CroSecState_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
