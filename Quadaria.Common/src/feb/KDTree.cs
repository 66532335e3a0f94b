/*
 * Wraps a native three-dimensional point tree held behind a handle, forwarding every insert, query
 * and ordering call to native functions through quadariafebPINVOKE. The public constructor creates
 * the native object and owns it. Dispose or the finalizer deletes it once, and only while this
 * wrapper owns it, then clears the handle. Query results that come back as index vectors or points
 * are wrapped in new objects that take ownership of the returned native memory.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class KDTree : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native tree. Because the field is public it can be cleared from
  /// outside, after which Dispose only drops the handle and leaves the native object alive.
  /// </summary>
  public bool swigCMemOwn;

  internal KDTree(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(KDTree obj) {
    // A null wrapper maps to a zero handle, so it can still be passed to native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~KDTree() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Ownership is cleared before the delete and the handle is zeroed after it. A second Dispose,
    // or the finalizer after an explicit one, then finds a zero handle and does nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_KDTree(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public KDTree() : this(quadariafebPINVOKE.new_KDTree(), true) {
  }

  public void insert(double x, double y, double z) {
    quadariafebPINVOKE.KDTree_insert(swigCPtr, x, y, z);
  }

  public int nearest(double x, double y, double z) {
    return quadariafebPINVOKE.KDTree_nearest__SWIG_0(swigCPtr, x, y, z);
  }

  public VectIndexes nearest(double x, double y, double z, double limit_dist) {
    return new VectIndexes(quadariafebPINVOKE.KDTree_nearest__SWIG_1(swigCPtr, x, y, z, limit_dist), true);
  }

  public int isNear(double x, double y, double z, double square_limit_dist) {
    return quadariafebPINVOKE.KDTree_isNear(swigCPtr, x, y, z, square_limit_dist);
  }

  public VectIndexes nNearest(double x, double y, double z, int n) {
    return new VectIndexes(quadariafebPINVOKE.KDTree_nNearest(swigCPtr, x, y, z, n), true);
  }

  public VectIndexes rNearest(double x, double y, double z, double r) {
    return new VectIndexes(quadariafebPINVOKE.KDTree_rNearest(swigCPtr, x, y, z, r), true);
  }

  public Vec3d point(int ind) {
    return new Vec3d(quadariafebPINVOKE.KDTree_point(swigCPtr, ind), true);
  }

  public int snapIndex(int ind) {
    return quadariafebPINVOKE.KDTree_snapIndex(swigCPtr, ind);
  }

  public int snapIndex_nearest(double x, double y, double z) {
    return quadariafebPINVOKE.KDTree_snapIndex_nearest(swigCPtr, x, y, z);
  }

  public int snapIndex_isNear(double x, double y, double z, double square_limit_dist) {
    return quadariafebPINVOKE.KDTree_snapIndex_isNear(swigCPtr, x, y, z, square_limit_dist);
  }

  public void order() {
    quadariafebPINVOKE.KDTree_order__SWIG_0(swigCPtr);
  }

  public VectIndexes order(double limit_dist, int do_not_snap_first_n) {
    return new VectIndexes(quadariafebPINVOKE.KDTree_order__SWIG_1(swigCPtr, limit_dist, do_not_snap_first_n), true);
  }

  public VectIndexes order(double limit_dist) {
    return new VectIndexes(quadariafebPINVOKE.KDTree_order__SWIG_2(swigCPtr, limit_dist), true);
  }

}

}
