/*
 * Wraps a native item that can be stored in the bounding-volume tree, exposing an index, per-axis
 * centroid values, its box, a box-overlap test and intersect overloads for several shapes. Each
 * intersect returns a non-owning Vec3d, or null when native code returns a zero pointer. The tree
 * and its leaves hand out these items as non-owning views.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class aabbItem : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing pointer; AABBTree.item and AABBTreeLeaf.item pass false here.
  /// </summary>
  internal aabbItem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(aabbItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~aabbItem() {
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
          quadariafebPINVOKE.delete_aabbItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int ind() {
    return quadariafebPINVOKE.aabbItem_ind(swigCPtr);
  }

  /// <summary>
  /// Passes ind to native code and returns the native int result unchanged.
  /// </summary>
  public int setInd(int ind) {
    return quadariafebPINVOKE.aabbItem_setInd(swigCPtr, ind);
  }

  /// <summary>
  /// Returns the native centroid value for the coordinate selected by i.
  /// </summary>
  public virtual double centroid(int i) {
    return quadariafebPINVOKE.aabbItem_centroid(swigCPtr, i);
  }

  /// <summary>
  /// Wrapped as non-owning, so disposing the returned box does not delete the native box.
  /// </summary>
  public virtual AABox aaBox() {
    return new AABox(quadariafebPINVOKE.aabbItem_aaBox(swigCPtr), false);
  }

  public virtual bool intersects(AABox box) {
    bool ret = quadariafebPINVOKE.aabbItem_intersects(swigCPtr, AABox.getCPtr(box));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when there is no native result pointer; otherwise returns a view that this
  /// wrapper does not own.
  /// </summary>
  public virtual Vec3d intersect(Point3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.aabbItem_intersect__SWIG_0(swigCPtr, Point3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d intersect(Seg3d seg) {
    IntPtr cPtr = quadariafebPINVOKE.aabbItem_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d intersect(Line3d line) {
    IntPtr cPtr = quadariafebPINVOKE.aabbItem_intersect__SWIG_2(swigCPtr, Line3d.getCPtr(line));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d intersect(Plane3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.aabbItem_intersect__SWIG_3(swigCPtr, Plane3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d intersect(Triangle3d tri) {
    IntPtr cPtr = quadariafebPINVOKE.aabbItem_intersect__SWIG_4(swigCPtr, Triangle3d.getCPtr(tri));
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a native item owned by this wrapper.
  /// </summary>
  public aabbItem() : this(quadariafebPINVOKE.new_aabbItem(), true) {
  }

}

}
