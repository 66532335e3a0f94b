/*
 * Wraps a native projector onto a vector behind the managed Vec3dProjector API, each override
 * calling the matching native function with the stored derived handle. The base class is built
 * from an upcast pointer and stores the shared ownership flag, so both levels refer to a single
 * native object. Calls that take arguments check for a pending native exception and rethrow it.
 * Dispose frees the native object only while owned, and always finishes by calling the base
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Vec3DProjectorOnVec3d : Vec3dProjector {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer and the ownership flag, and swigCPtr keeps the derived
  /// pointer that every override in this class passes to native code.
  /// </summary>
  internal Vec3DProjectorOnVec3d(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Vec3DProjectorOnVec3d_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vec3DProjectorOnVec3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives the native object to the caller: ownership is cleared first so Dispose leaves the object
  /// alive, then the pointer is returned. Not owning the memory throws; a null argument returns a
  /// zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Vec3DProjectorOnVec3d obj) {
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
        // Resetting the flag before deleting keeps base.Dispose, called at the end, from deleting
        // the same native object again through its own handle.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Vec3DProjectorOnVec3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The wrapper owns the native projector created from proj; a native exception pending after
  /// construction is thrown here.
  /// </summary>
  public Vec3DProjectorOnVec3d(Vec3d proj) : this(quadariafebPINVOKE.new_Vec3DProjectorOnVec3d__SWIG_0(Vec3d.getCPtr(proj)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3DProjectorOnVec3d(Vec3DProjectorOnVec3d arg) : this(quadariafebPINVOKE.new_Vec3DProjectorOnVec3d__SWIG_1(Vec3DProjectorOnVec3d.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3dProjector clone() {
    IntPtr cPtr = quadariafebPINVOKE.Vec3DProjectorOnVec3d_clone(swigCPtr);
    // The clone comes back as a non-owned wrapper, so its native memory is not freed by that
    // wrapper; a zero pointer becomes null.
    return (cPtr == IntPtr.Zero) ? null : new Vec3DProjectorOnVec3d(cPtr, false);
  }

  public override void copy(Vec3dProjector orig) {
    quadariafebPINVOKE.Vec3DProjectorOnVec3d_copy(swigCPtr, Vec3dProjector.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override double length(Vec3d vec) {
    double ret = quadariafebPINVOKE.Vec3DProjectorOnVec3d_length(swigCPtr, Vec3d.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d dir(Vec3d vec) {
    // The returned Vec3d owns its native vector and frees it when disposed or finalized.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Vec3DProjectorOnVec3d_dir(swigCPtr, Vec3d.getCPtr(vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint hash() {
    return quadariafebPINVOKE.Vec3DProjectorOnVec3d_hash(swigCPtr);
  }
}

}
