/*
 * Base wrapper for native vector projectors: it holds a native handle and ownership flag, frees
 * the native object through Dispose or the finalizer, and forwards clone, copy, length, dir and
 * hash to native code. Subclasses hand it an upcast pointer and override the virtual methods with
 * their own native entry points. They delete the native object themselves and then call this
 * Dispose, relying on swigCMemOwn already being false so the delete is not repeated.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Vec3dProjector : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public so derived wrappers can clear it in swigRelease and their Dispose; it must be false
  /// before this Dispose runs once a subclass has deleted the object.
  /// </summary>
  public bool swigCMemOwn;

  internal Vec3dProjector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vec3dProjector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vec3dProjector() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Reached last from every subclass Dispose; with ownership already cleared it only resets this
  /// handle to zero.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Vec3dProjector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Vec3dProjector() : this(quadariafebPINVOKE.new_Vec3dProjector__SWIG_0(), true) {
  }

  public Vec3dProjector(Vec3dProjector arg) : this(quadariafebPINVOKE.new_Vec3dProjector__SWIG_1(Vec3dProjector.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual Vec3dProjector clone() {
    IntPtr cPtr = quadariafebPINVOKE.Vec3dProjector_clone(swigCPtr);
    // Wraps the clone as a base Vec3dProjector without ownership; subclasses override this to
    // return their own type.
    return (cPtr == IntPtr.Zero) ? null : new Vec3dProjector(cPtr, false);
  }

  public virtual void copy(Vec3dProjector orig) {
    quadariafebPINVOKE.Vec3dProjector_copy(swigCPtr, Vec3dProjector.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual double length(Vec3d vec) {
    double ret = quadariafebPINVOKE.Vec3dProjector_length(swigCPtr, Vec3d.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d dir(Vec3d vec) {
    // The caller's Vec3d owns the returned native vector.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Vec3dProjector_dir(swigCPtr, Vec3d.getCPtr(vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint hash() {
    return quadariafebPINVOKE.Vec3dProjector_hash(swigCPtr);
  }
}

}
