/*
 * Wraps a native fixed projector behind the managed Vec3dProjector API, forwarding each operation
 * through quadariafebPINVOKE with the stored native handle. The constructor gives the base class
 * an upcast pointer and keeps its own derived pointer, so one native object is reached through two
 * handles. After most native calls, a pending native exception is rethrown as a managed one before
 * any result is returned. Disposal deletes the native object only when this wrapper owns it, then
 * lets the base clear its own handle.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Vec3DProjectorFixed : Vec3dProjector {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to the base type, while swigCPtr keeps the derived
  /// pointer; cMemoryOwn, stored by the base, decides whether anyone deletes the shared native
  /// object.
  /// </summary>
  internal Vec3DProjectorFixed(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Vec3DProjectorFixed_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vec3DProjectorFixed obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller: the flag is cleared before Dispose so Dispose only drops
  /// the handle, and the still-valid pointer is returned. Throws if this wrapper never owned the
  /// memory; null yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Vec3DProjectorFixed obj) {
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
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Clearing ownership before the delete means the base Dispose called afterwards finds
        // swigCMemOwn false and does not delete the same object again through its upcast handle.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Vec3DProjectorFixed(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a native projector owned by this wrapper; a native exception raised during
  /// construction surfaces here, after the wrapper exists.
  /// </summary>
  public Vec3DProjectorFixed(SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t projector, Vec3d proj) : this(quadariafebPINVOKE.new_Vec3DProjectorFixed__SWIG_0(SWIGTYPE_p_std__shared_ptrT_geom__Vec3dProjector_const_t.getCPtr(projector), Vec3d.getCPtr(proj)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3DProjectorFixed(Vec3DProjectorFixed arg) : this(quadariafebPINVOKE.new_Vec3DProjectorFixed__SWIG_1(Vec3DProjectorFixed.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3dProjector clone() {
    IntPtr cPtr = quadariafebPINVOKE.Vec3DProjectorFixed_clone(swigCPtr);
    // The clone is wrapped as non-owned, so disposing it never deletes the native copy; a zero
    // pointer becomes null.
    return (cPtr == IntPtr.Zero) ? null : new Vec3DProjectorFixed(cPtr, false);
  }

  public override void copy(Vec3dProjector orig) {
    quadariafebPINVOKE.Vec3DProjectorFixed_copy(swigCPtr, Vec3dProjector.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override double length(Vec3d vec) {
    double ret = quadariafebPINVOKE.Vec3DProjectorFixed_length(swigCPtr, Vec3d.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d dir(Vec3d vec) {
    // The result vector is wrapped as owned, so its Vec3d wrapper frees it on Dispose or
    // finalization.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Vec3DProjectorFixed_dir(swigCPtr, Vec3d.getCPtr(vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint hash() {
    return quadariafebPINVOKE.Vec3DProjectorFixed_hash(swigCPtr);
  }
}

}
