/*
 * Wraps a native segment as a subclass of Line3d. The constructor gives the base class an upcast
 * pointer and keeps its own pointer, so each level holds its own view of the same native object.
 * Dispose deletes through delete_Seg3d only while ownership is held, then chains to the base
 * class. swigRelease hands the owned pointer to a caller and leaves this wrapper inert.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class Seg3d : Line3d {
    /// <summary>
    /// This pointer is separate from the upcast one stored by the base class.
    /// </summary>
    private HandleRef swigCPtr;

    /// <summary>
    /// The ownership flag is stored by the base constructor and later read through the inherited
    /// swigCMemOwn.
    /// </summary>
    internal Seg3d(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Seg3d_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(Seg3d obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// The pointer is saved before Dispose zeroes it. The flag is cleared first, so Dispose does
    /// not delete the object the caller now owns. A wrapper that does not own its memory throws
    /// instead, and a null argument returns a zero handle.
    /// </summary>
    internal static HandleRef swigRelease(Seg3d obj) {
      if (obj != null) {
        if (!obj.swigCMemOwn) {
          throw new ApplicationException("Cannot release ownership as memory is not owned");
        }
        HandleRef ptr = obj.swigCPtr;
        obj.swigCMemOwn = false;
        obj.Dispose();
        return ptr;
      } else {
        return new HandleRef(null, IntPtr.Zero);
      }
    }

    /// <summary>
    /// The flag is cleared before base.Dispose runs inside the same lock, so delete_Seg3d is the
    /// only delete this method issues.
    /// </summary>
    protected override void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_Seg3d(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Owning constructor; a native error is rethrown after the wrapper exists.
    /// </summary>
    public Seg3d(Vec3d orig, Vec3d end) : this(quadariafebPINVOKE.new_Seg3d(Vec3d.getCPtr(orig), Vec3d.getCPtr(end)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public double length() {
      double ret = quadariafebPINVOKE.Seg3d_length(swigCPtr);
      return ret;
    }

    public Vec3d pointAt(double rel_pos) {
      // pointAt wraps its result as owning (true), while end and aaBox wrap theirs as non-owning
      // (false).
      Vec3d ret = new Vec3d(quadariafebPINVOKE.Seg3d_pointAt(swigCPtr, rel_pos), true);
      return ret;
    }

    public Vec3d end() {
      Vec3d ret = new Vec3d(quadariafebPINVOKE.Seg3d_end(swigCPtr), false);
      return ret;
    }

    /// <summary>
    /// The index is forwarded unchanged to the native centroid query.
    /// </summary>
    public override double centroid(int i) {
      double ret = quadariafebPINVOKE.Seg3d_centroid(swigCPtr, i);
      return ret;
    }

    public override AABox aaBox() {
      AABox ret = new AABox(quadariafebPINVOKE.Seg3d_aaBox(swigCPtr), false);
      return ret;
    }

    public override bool intersects(AABox box) {
      bool ret = quadariafebPINVOKE.Seg3d_intersects(swigCPtr, AABox.getCPtr(box));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Each intersect overload returns null when the native call yields a zero pointer, and a
    /// non-owning Vec3d otherwise. The pending-exception check runs after wrapping.
    /// </summary>
    public override Vec3d intersect(Point3d point) {
      IntPtr cPtr = quadariafebPINVOKE.Seg3d_intersect__SWIG_0(swigCPtr, Point3d.getCPtr(point));
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override Vec3d intersect(Seg3d seg) {
      IntPtr cPtr = quadariafebPINVOKE.Seg3d_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg));
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override Vec3d intersect(Line3d line) {
      IntPtr cPtr = quadariafebPINVOKE.Seg3d_intersect__SWIG_2(swigCPtr, Line3d.getCPtr(line));
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override Vec3d intersect(Triangle3d tri) {
      IntPtr cPtr = quadariafebPINVOKE.Seg3d_intersect__SWIG_3(swigCPtr, Triangle3d.getCPtr(tri));
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override Vec3d intersect(Plane3d tri) {
      IntPtr cPtr = quadariafebPINVOKE.Seg3d_intersect__SWIG_4(swigCPtr, Plane3d.getCPtr(tri));
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
