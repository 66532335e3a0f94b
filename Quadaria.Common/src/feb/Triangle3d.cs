/*
 * Wraps a native Triangle3d derived from Plane3d and forwards geometry queries to P/Invoke
 * functions: bounding vertices, point containment, centroid and intersections. It keeps its own
 * pointer alongside the base's upcast pointer. After most calls it checks SWIGPendingException, so
 * native errors surface as managed exceptions.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Triangle3d : Plane3d {
  /// <summary>
  /// Separate from the pointer held by the base class, which comes from Triangle3d_SWIGUpcast and
  /// may differ. Calls specific to Triangle3d use this one.
  /// </summary>
  private HandleRef swigCPtr;

  internal Triangle3d(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Triangle3d_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Triangle3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner. It throws if this wrapper does not own the object, and
  /// clears the flag before Dispose so that Dispose only zeroes the handles without deleting
  /// anything. It then returns the handle captured beforehand, or a zero handle for null.
  /// </summary>
  internal static HandleRef swigRelease(Triangle3d obj) {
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
  /// Deletes through delete_Triangle3d only when the object is owned. It clears the inherited
  /// swigCMemOwn flag first, so the flag is already false when base.Dispose runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Triangle3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The handles of the three vertices go to the native constructor, and the new object is owned. A
  /// native failure is rethrown after the constructor returns.
  /// </summary>
  public Triangle3d(Vec3d p0, Vec3d p1, Vec3d p2) : this(quadariafebPINVOKE.new_Triangle3d(Vec3d.getCPtr(p0), Vec3d.getCPtr(p1), Vec3d.getCPtr(p2)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void minMaxVerts(Vec3d min, Vec3d max) {
    quadariafebPINVOKE.Triangle3d_minMaxVerts(swigCPtr, Vec3d.getCPtr(min), Vec3d.getCPtr(max));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool isInside(Vec3d point, double tol) {
    bool ret = quadariafebPINVOKE.Triangle3d_isInside__SWIG_0(swigCPtr, Vec3d.getCPtr(point), tol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isInside(Vec3d point) {
    bool ret = quadariafebPINVOKE.Triangle3d_isInside__SWIG_1(swigCPtr, Vec3d.getCPtr(point));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// There is no null check and no ownership here: the Vec3d wraps whatever pointer the native call
  /// returns. min below works the same way.
  /// </summary>
  public Vec3d max() {
    return new Vec3d(quadariafebPINVOKE.Triangle3d_max(swigCPtr), false);
  }

  public Vec3d min() {
    return new Vec3d(quadariafebPINVOKE.Triangle3d_min(swigCPtr), false);
  }

  public override double centroid(int i) {
    return quadariafebPINVOKE.Triangle3d_centroid(swigCPtr, i);
  }

  public override AABox aaBox() {
    return new AABox(quadariafebPINVOKE.Triangle3d_aaBox(swigCPtr), false);
  }

  /// <summary>
  /// A zero pointer from native code becomes null. The other three intersect overloads follow the
  /// same steps with their own argument types.
  /// </summary>
  public override Vec3d intersect(Point3d point) {
    IntPtr cPtr = quadariafebPINVOKE.Triangle3d_intersect__SWIG_0(swigCPtr, Point3d.getCPtr(point));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Seg3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.Triangle3d_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Line3d line) {
    IntPtr cPtr = quadariafebPINVOKE.Triangle3d_intersect__SWIG_2(swigCPtr, Line3d.getCPtr(line));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d intersect(Triangle3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.Triangle3d_intersect__SWIG_3(swigCPtr, Triangle3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
