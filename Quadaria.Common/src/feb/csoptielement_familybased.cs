/*
 * Wrapper for a family-based cross-section element that sends optimize and check_utilization to
 * its own native entry points and inherits the rest through DeformOptiElement_FamilyBased. It
 * keeps its own pointer here while the base holds an upcast pointer to the same native object.
 * Disposal therefore frees this level first and then lets the base clear its handle.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiElement_FamilyBased : DeformOptiElement_FamilyBased {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, while swigCPtr keeps the derived one for this class's
  /// native calls. The ownership flag is the inherited swigCMemOwn.
  /// </summary>
  internal CSOptiElement_FamilyBased(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CSOptiElement_FamilyBased_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiElement_FamilyBased obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner. It throws for a non-owning wrapper, and clears
  /// ownership before Dispose so nothing is deleted. It then returns the still-valid pointer. A
  /// null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(CSOptiElement_FamilyBased obj) {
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

  /// <summary>
  /// Frees at this level when owning and clears the shared flag before base.Dispose runs, so the
  /// base sees the object as no longer owned.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiElement_FamilyBased(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override void optimize(CSForceCollection action, SWIGTYPE_p_int n_changes, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t insufficientElems, SWIGTYPE_p_double expected_util) {
    quadariafebPINVOKE.CSOptiElement_FamilyBased_optimize(swigCPtr, CSForceCollection.getCPtr(action), SWIGTYPE_p_int.getCPtr(n_changes), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(insufficientElems), SWIGTYPE_p_double.getCPtr(expected_util));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void check_utilization(CSForceCollection action, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t insufficientElems, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t unconvergedElems) {
    quadariafebPINVOKE.CSOptiElement_FamilyBased_check_utilization(swigCPtr, CSForceCollection.getCPtr(action), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(insufficientElems), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(unconvergedElems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
