/*
 * Wraps a native IterativePointState built from a PointState and exposes its primary displacement
 * and force vectors through PointStateAdapter. It uses the same internal-constructor and ownership
 * scheme as the other wrappers.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IterativePointState : PointStateAdapter {
  private HandleRef swigCPtr;

  internal IterativePointState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.IterativePointState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IterativePointState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(IterativePointState obj) {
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
  /// Deletes the native object only while it is owned, then zeroes the handle so repeated calls
  /// skip the delete.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_IterativePointState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The pending-exception check rethrows any native error raised while building from point_state.
  /// </summary>
  public IterativePointState(PointState point_state) : this(quadariafebPINVOKE.new_IterativePointState(PointState.getCPtr(point_state)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both vectors are wrapped without ownership, so disposing them leaves the native memory in
  /// place.
  /// </summary>
  public override SWIGTYPE_p_VecReal8 disp_pri() {
    return new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.IterativePointState_disp_pri(swigCPtr), false);
  }

  public override SWIGTYPE_p_VecReal8 force_pri() {
    return new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.IterativePointState_force_pri(swigCPtr), false);
  }

}

}
