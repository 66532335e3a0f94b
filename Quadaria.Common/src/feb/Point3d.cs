/*
 * Represents a point with a tolerance as a native object usable wherever an aabbItem is expected.
 * A point is built from a position and, optionally, a tolerance; the single-argument form leaves
 * the tolerance to native code. intersects tests the point against an axis-aligned box. Five
 * intersect overloads test it against a point, segment, line, triangle or plane, returning a
 * non-owning Vec3d, or null when native code gives a zero pointer. The ownership flag set by the
 * public constructors decides whether Dispose deletes the native point.
 */
namespace feb
{

using System;
using System.Runtime.InteropServices;

public class Point3d : aabbItem {
  private HandleRef swigCPtr;

  internal Point3d(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Point3d_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Point3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Point3d obj) {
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
          quadariafebPINVOKE.delete_Point3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Both public constructors create a native point owned by this wrapper and rethrow any native
  /// exception raised while building it.
  /// </summary>
  public Point3d(Vec3d pos, double tolerance) : this(quadariafebPINVOKE.new_Point3d__SWIG_0(Vec3d.getCPtr(pos), tolerance), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Point3d(Vec3d pos) : this(quadariafebPINVOKE.new_Point3d__SWIG_1(Vec3d.getCPtr(pos)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d pos() {
    // The position comes back as a non-owning Vec3d with no zero check, so disposing it leaves the
    // native vector alone.
    return new Vec3d(quadariafebPINVOKE.Point3d_pos(swigCPtr), false);
  }

  public double tolerance() {
    return quadariafebPINVOKE.Point3d_tolerance(swigCPtr);
  }

  public override bool intersects(AABox box) {
    bool ret = quadariafebPINVOKE.Point3d_intersects(swigCPtr, AABox.getCPtr(box));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Point3d point) {
    IntPtr cPtr = quadariafebPINVOKE.Point3d_intersect__SWIG_0(swigCPtr, Point3d.getCPtr(point));
    // Each intersect overload wraps the result before checking for a pending exception; a zero
    // pointer gives null.
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Seg3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.Point3d_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Line3d line) {
    IntPtr cPtr = quadariafebPINVOKE.Point3d_intersect__SWIG_2(swigCPtr, Line3d.getCPtr(line));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Triangle3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.Point3d_intersect__SWIG_3(swigCPtr, Triangle3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload takes a Plane3d even though the parameter is named tri; a null plane is sent to
  /// native code as a zero pointer.
  /// </summary>
  public override Vec3d intersect(Plane3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.Point3d_intersect__SWIG_4(swigCPtr, Plane3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
