/*
 * Exposes a native optimization element that works with a cross-section family and overrides the
 * cross-section and state members of the CSOptiElement wrapper. Each call forwards the stored
 * handle to a native entry point. Returned objects are wrapped with false as the ownership flag,
 * so their native lifetime stays outside the returned wrapper. A state can be read with getState,
 * compared with stateEquals, and written back with setState or updateState.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class DeformOptiElement_FamilyBased : CSOptiElement {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives an upcast pointer while this class keeps the original one, so each level of
  /// the hierarchy calls native code with the handle matching its own type.
  /// </summary>
  internal DeformOptiElement_FamilyBased(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformOptiElement_FamilyBased_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformOptiElement_FamilyBased obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DeformOptiElement_FamilyBased obj) {
    if (obj != null) {
      // Only an owning wrapper can be released. The handle is returned and ownership is cleared
      // first, so the following Dispose only zeroes the handles and does not delete the native
      // object.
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
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the shared ownership flag before the delete means the base Dispose, which
          // runs next, sees a non-owning wrapper and does not delete the same object a second
          // time.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformOptiElement_FamilyBased(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CSFamily cs_family() {
    return new CSFamily(quadariafebPINVOKE.DeformOptiElement_FamilyBased_cs_family(swigCPtr), false);
  }

  public CSFamilyIterator getCroSecIterator() {
    IntPtr cPtr = quadariafebPINVOKE.DeformOptiElement_FamilyBased_getCroSecIterator(swigCPtr);
    // A null native iterator maps to a null wrapper rather than to a wrapper around a zero handle.
    return (cPtr == IntPtr.Zero) ? null : new CSFamilyIterator(cPtr, false);
  }

  public void setCroSecIterator(CSFamilyIterator iter) {
    quadariafebPINVOKE.DeformOptiElement_FamilyBased_setCroSecIterator(swigCPtr, CSFamilyIterator.getCPtr(iter));
  }

  public override int optiCrosecUid() {
    return quadariafebPINVOKE.DeformOptiElement_FamilyBased_optiCrosecUid(swigCPtr);
  }

  public override void setOptiCrosec(ElementCroSec crosec) {
    quadariafebPINVOKE.DeformOptiElement_FamilyBased_setOptiCrosec__SWIG_0(swigCPtr, ElementCroSec.getCPtr(crosec));
    // Only this overload checks for a pending native exception; the parameterless overload below
    // does not.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setOptiCrosec() {
    quadariafebPINVOKE.DeformOptiElement_FamilyBased_setOptiCrosec__SWIG_1(swigCPtr);
  }

  public override ElementCroSec optiCrosec() {
    IntPtr cPtr = quadariafebPINVOKE.DeformOptiElement_FamilyBased_optiCrosec(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
  }

  public override CSOptiElement_State getState() {
    IntPtr cPtr = quadariafebPINVOKE.DeformOptiElement_FamilyBased_getState(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CSOptiElement_State(cPtr, false);
  }

  public override void updateState(CSOptiElement_State state) {
    quadariafebPINVOKE.DeformOptiElement_FamilyBased_updateState(swigCPtr, CSOptiElement_State.getCPtr(state));
  }

  public override void setState(CSOptiElement_State state) {
    quadariafebPINVOKE.DeformOptiElement_FamilyBased_setState(swigCPtr, CSOptiElement_State.getCPtr(state));
  }

  public override bool stateEquals(CSOptiElement_State state) {
    return quadariafebPINVOKE.DeformOptiElement_FamilyBased_stateEquals(swigCPtr, CSOptiElement_State.getCPtr(state));
  }

}

}
