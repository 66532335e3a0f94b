/*
 * Represents a plane, built from an origin and a normal vector, as a native object usable wherever
 * an aabbItem is expected. intersects tests the plane against an axis-aligned box. The intersect
 * overloads pass the other shape to native code and wrap the returned point, giving null when
 * native code returns a zero pointer. An ownership flag decides whether Dispose deletes the native
 * plane, and swigRelease can move that ownership to a caller.
 */
namespace feb
{

using System;
using System.Runtime.InteropServices;

public class Plane3d : aabbItem {
  private HandleRef swigCPtr;

  internal Plane3d(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Plane3d_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Plane3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Plane3d obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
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
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Plane3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The public constructor always owns the new native plane, so disposing the wrapper frees that
  /// plane; an exception raised natively during construction is rethrown here.
  /// </summary>
  public Plane3d(Vec3d orig, Vec3d normal) : this(quadariafebPINVOKE.new_Plane3d__SWIG_1(Vec3d.getCPtr(orig), Vec3d.getCPtr(normal)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool intersects(AABox box) {
    bool ret = quadariafebPINVOKE.Plane3d_intersects(swigCPtr, AABox.getCPtr(box));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Line3d line) {
    IntPtr cPtr = quadariafebPINVOKE.Plane3d_intersect__SWIG_0(swigCPtr, Line3d.getCPtr(line));
    // The pointer is wrapped before the pending-exception check, so on a native failure the new
    // wrapper is discarded and the exception propagates. A zero pointer yields null.
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Point3d point) {
    IntPtr cPtr = quadariafebPINVOKE.Plane3d_intersect__SWIG_1(swigCPtr, Point3d.getCPtr(point));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Seg3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.Plane3d_intersect__SWIG_2(swigCPtr, Seg3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d orig() {
    // No zero check is made here. The returned Vec3d does not own its native vector, so disposing
    // it frees nothing.
    return new Vec3d(quadariafebPINVOKE.Plane3d_orig(swigCPtr), false);
  }

  public Vec3d normal() {
    return new Vec3d(quadariafebPINVOKE.Plane3d_normal(swigCPtr), false);
  }

}

}
