/*
 * Wraps a native axis-aligned box with min and max corners, a point-containment test, an in-place
 * add of another box and an overlap test. Corner getters return non-owning views into the box, so
 * changes made through them affect this box directly. Disposal follows the owning-flag pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class AABox : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing pointer; boxes returned from aabbItem.aaBox are wrapped here as non-owning.
  /// </summary>
  internal AABox(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AABox obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AABox() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locked deletion that runs only while owning, then zeroes the handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_AABox(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a native box owned by this wrapper.
  /// </summary>
  public AABox() : this(quadariafebPINVOKE.new_AABox(), true) {
  }

  /// <summary>
  /// The getter returns a non-owning view of the stored corner; the setter passes the value's
  /// handle to native code.
  /// </summary>
  public Vec3d min {
    set {
      quadariafebPINVOKE.AABox_min_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.AABox_min_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    } 
  }

  public Vec3d max {
    set {
      quadariafebPINVOKE.AABox_max_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.AABox_max_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    } 
  }

  public bool isInside(Vec3d pt) {
    bool ret = quadariafebPINVOKE.AABox_isInside(swigCPtr, Vec3d.getCPtr(pt));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes this box in place using other; a pending native exception is rethrown afterwards.
  /// </summary>
  public void add(AABox other) {
    quadariafebPINVOKE.AABox_add(swigCPtr, AABox.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native overlap result; any pending native exception is thrown before the result is
  /// returned.
  /// </summary>
  public bool intersects(AABox box) {
    bool ret = quadariafebPINVOKE.AABox_intersects(swigCPtr, AABox.getCPtr(box));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
