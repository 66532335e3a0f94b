/*
 * Wraps a native incremented point state built from an existing PointState. It forwards swigCPtr
 * to quadariafebPINVOKE to read the primary displacement and force vectors, and both accessors
 * return non-owning VecReal8 wrappers. Dispose deletes the native object only while this wrapper
 * owns it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IncrementedPointState : PointStateAdapter {
  private HandleRef swigCPtr;

  internal IncrementedPointState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.IncrementedPointState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IncrementedPointState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(IncrementedPointState obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The lock plus the zeroed handle mean this wrapper deletes its native object at most once, even
  /// with repeated calls.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_IncrementedPointState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A null point_state is sent as a zero handle; any exception left pending by the native
  /// constructor is rethrown after the call.
  /// </summary>
  public IncrementedPointState(PointState point_state) : this(quadariafebPINVOKE.new_IncrementedPointState(PointState.getCPtr(point_state)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override SWIGTYPE_p_VecReal8 disp_pri() {
    return new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.IncrementedPointState_disp_pri(swigCPtr), false);
  }

  public override SWIGTYPE_p_VecReal8 force_pri() {
    return new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.IncrementedPointState_force_pri(swigCPtr), false);
  }

}

}
