/*
 * Managed handle for a native optimisation element that groups model elements and holds a chosen
 * cross-section. Callers run it through optimize and check_utilization with a force collection and
 * native containers passed as raw pointers. They can read or set the cross-section, and can
 * snapshot, update or compare state through CSOptiElement_State objects. optiCrosec, elems and
 * getState all return wrappers that do not own their native data, so disposing those results never
 * frees it. Disposing this element deletes the native object only while swigCMemOwn is set.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiElement : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object on dispose. It is public so derived
  /// wrappers' swigRelease can clear it before handing the pointer on.
  /// </summary>
  public bool swigCMemOwn;

  internal CSOptiElement(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiElement obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSOptiElement() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiElement(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Returns nothing itself. n_changes, insufficientElems and expected_elem_util are passed as raw
  /// pointers so native code can write through them. A native exception raised during the call is
  /// rethrown here.
  /// </summary>
  public virtual void optimize(CSForceCollection action, SWIGTYPE_p_int n_changes, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t insufficientElems, SWIGTYPE_p_double expected_elem_util) {
    quadariafebPINVOKE.CSOptiElement_optimize(swigCPtr, CSForceCollection.getCPtr(action), SWIGTYPE_p_int.getCPtr(n_changes), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(insufficientElems), SWIGTYPE_p_double.getCPtr(expected_elem_util));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// action is read through its pointer, and the two concurrent vectors are handed over as raw
  /// pointers for native code to fill. A pending native exception is rethrown after the call.
  /// </summary>
  public virtual void check_utilization(CSForceCollection action, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t insufficientElems, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t unconvergedElems) {
    quadariafebPINVOKE.CSOptiElement_check_utilization(swigCPtr, CSForceCollection.getCPtr(action), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(insufficientElems), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(unconvergedElems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer from native code becomes null; otherwise the result is a non-owning view of the
  /// element's cross-section.
  /// </summary>
  public virtual ElementCroSec optiCrosec() {
    IntPtr cPtr = quadariafebPINVOKE.CSOptiElement_optiCrosec(swigCPtr);
    ElementCroSec ret = (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
    return ret;
  }

  /// <summary>
  /// This overload checks for a pending native exception after the call; the parameterless overload
  /// below makes no such check.
  /// </summary>
  public virtual void setOptiCrosec(ElementCroSec crosec) {
    quadariafebPINVOKE.CSOptiElement_setOptiCrosec__SWIG_0(swigCPtr, ElementCroSec.getCPtr(crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setOptiCrosec() {
    quadariafebPINVOKE.CSOptiElement_setOptiCrosec__SWIG_1(swigCPtr);
  }

  public virtual int optiCrosecUid() {
    return quadariafebPINVOKE.CSOptiElement_optiCrosecUid(swigCPtr);
  }

  /// <summary>
  /// Wraps the native element vector without taking ownership, so disposing the result leaves the
  /// vector intact.
  /// </summary>
  public VectElem elems() {
    VectElem ret = new VectElem(quadariafebPINVOKE.CSOptiElement_elems(swigCPtr), false);
    return ret;
  }

  public virtual void setModelElementCroSec(ElementCroSec _crosec) {
    quadariafebPINVOKE.CSOptiElement_setModelElementCroSec(swigCPtr, ElementCroSec.getCPtr(_crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool crosecHasChanged() {
    bool ret = quadariafebPINVOKE.CSOptiElement_crosecHasChanged(swigCPtr);
    return ret;
  }

  public int Uid() {
    return quadariafebPINVOKE.CSOptiElement_Uid(swigCPtr);
  }

  /// <summary>
  /// A zero native pointer becomes null. getState, updateState, setState and stateEquals all pass
  /// state by pointer and none of them checks for a pending native exception.
  /// </summary>
  public virtual CSOptiElement_State getState() {
    IntPtr cPtr = quadariafebPINVOKE.CSOptiElement_getState(swigCPtr);
    CSOptiElement_State ret = (cPtr == IntPtr.Zero) ? null : new CSOptiElement_State(cPtr, false);
    return ret;
  }

  public virtual void updateState(CSOptiElement_State state) {
    quadariafebPINVOKE.CSOptiElement_updateState(swigCPtr, CSOptiElement_State.getCPtr(state));
  }

  public virtual void setState(CSOptiElement_State state) {
    quadariafebPINVOKE.CSOptiElement_setState(swigCPtr, CSOptiElement_State.getCPtr(state));
  }

  public virtual bool stateEquals(CSOptiElement_State state) {
    bool ret = quadariafebPINVOKE.CSOptiElement_stateEquals(swigCPtr, CSOptiElement_State.getCPtr(state));
    return ret;
  }

}

}
