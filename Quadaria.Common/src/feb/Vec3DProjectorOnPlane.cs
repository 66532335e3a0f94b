/*
 * Wraps a native on-plane projector behind the managed Vec3dProjector API, sending each call to
 * its own native entry points through quadariafebPINVOKE. The base class holds an upcast pointer
 * and the ownership flag, while this class keeps the derived pointer used for its calls. Native
 * exceptions left pending by a call are rethrown before the result is used. Dispose deletes the
 * native object once, when owned, and then defers to the base for the rest of the cleanup.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Vec3DProjectorOnPlane : Vec3dProjector {
  private HandleRef swigCPtr;

  /// <summary>
  /// Both handles point at one native object; only the derived pointer is used for this class's own
  /// calls, and ownership lives in the base's swigCMemOwn.
  /// </summary>
  internal Vec3DProjectorOnPlane(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Vec3DProjectorOnPlane_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vec3DProjectorOnPlane obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases ownership to the caller by clearing the flag before Dispose, so the native object
  /// survives and its pointer is returned; throws when the memory was not owned, and maps null to a
  /// zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Vec3DProjectorOnPlane obj) {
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
        // Ownership is dropped before the native delete so that base.Dispose, which runs next,
        // only resets its handle instead of deleting the object a second time.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Vec3DProjectorOnPlane(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The new native projector is built from proj and owned by this wrapper; any pending native
  /// exception is thrown once the wrapper is set up.
  /// </summary>
  public Vec3DProjectorOnPlane(Vec3d proj) : this(quadariafebPINVOKE.new_Vec3DProjectorOnPlane__SWIG_0(Vec3d.getCPtr(proj)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3DProjectorOnPlane(Vec3DProjectorOnPlane arg) : this(quadariafebPINVOKE.new_Vec3DProjectorOnPlane__SWIG_1(Vec3DProjectorOnPlane.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3dProjector clone() {
    IntPtr cPtr = quadariafebPINVOKE.Vec3DProjectorOnPlane_clone(swigCPtr);
    // A non-owned wrapper is returned for the clone, so its native memory is not freed by this
    // wrapper's Dispose; zero gives null.
    return (cPtr == IntPtr.Zero) ? null : new Vec3DProjectorOnPlane(cPtr, false);
  }

  public override void copy(Vec3dProjector orig) {
    quadariafebPINVOKE.Vec3DProjectorOnPlane_copy(swigCPtr, Vec3dProjector.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override double length(Vec3d vec) {
    double ret = quadariafebPINVOKE.Vec3DProjectorOnPlane_length(swigCPtr, Vec3d.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d dir(Vec3d vec) {
    // Owned result: the returned Vec3d deletes its native vector when disposed or finalized.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Vec3DProjectorOnPlane_dir(swigCPtr, Vec3d.getCPtr(vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint hash() {
    return quadariafebPINVOKE.Vec3DProjectorOnPlane_hash(swigCPtr);
  }
}

}
