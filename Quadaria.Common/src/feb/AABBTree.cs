/*
 * Wraps a native bounding-volume tree through quadariafebPINVOKE. Items or meshes are added with
 * add, build is a separate call, and the intersect overloads pass a query shape plus
 * caller-supplied output vectors for native code to fill. Returned items are non-owning views,
 * while the bounding box is a fresh object owned by the wrapper. Disposal follows the same
 * owning-flag pattern as the other wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class AABBTree : IDisposable {
  /// <summary>
  /// Handle to the native tree, kept alive for the length of each call and zeroed by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native tree; it is cleared before deleting, so repeated
  /// disposal does not delete twice.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing pointer; ownership follows cMemoryOwn.
  /// </summary>
  internal AABBTree(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AABBTree obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AABBTree() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locked so that the finalizer and an explicit Dispose cannot both delete the native tree.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_AABBTree(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Passes s unchanged to the native constructor; the resulting tree is owned by this wrapper.
  /// </summary>
  public AABBTree(int s) : this(quadariafebPINVOKE.new_AABBTree__SWIG_0(s), true) {
  }

  public AABBTree() : this(quadariafebPINVOKE.new_AABBTree__SWIG_1(), true) {
  }

  /// <summary>
  /// This overload does not check for a pending native exception after the call.
  /// </summary>
  public void add(aabbItem item) {
    quadariafebPINVOKE.AABBTree_add__SWIG_0(swigCPtr, aabbItem.getCPtr(item));
  }

  public void add(Mesh mesh) {
    quadariafebPINVOKE.AABBTree_add__SWIG_1(swigCPtr, Mesh.getCPtr(mesh));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public int numberOfItems() {
    return quadariafebPINVOKE.AABBTree_numberOfItems(swigCPtr);
  }

  /// <summary>
  /// Returns null for a zero pointer; otherwise returns a non-owning view that stays inside the
  /// tree's storage.
  /// </summary>
  public aabbItem item(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.AABBTree_item(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new aabbItem(cPtr, false);
  }

  /// <summary>
  /// Wrapped as owning, so disposing the returned box deletes that native box.
  /// </summary>
  public AABox getBoundingBox() {
    return new AABox(quadariafebPINVOKE.AABBTree_getBoundingBox(swigCPtr), true);
  }

  public void build() {
    quadariafebPINVOKE.AABBTree_build(swigCPtr);
  }

  /// <summary>
  /// Results are written into intersected through its handle; the overloads taking inds also
  /// receive indexes.
  /// </summary>
  public void intersect(Seg3d seg, VectVec3dpoi intersected) {
    quadariafebPINVOKE.AABBTree_intersect__SWIG_0(swigCPtr, Seg3d.getCPtr(seg), VectVec3dpoi.getCPtr(intersected));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void intersect(Seg3d seg, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTree_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void intersect(Point3d point, VectIndexes inds) {
    quadariafebPINVOKE.AABBTree_intersect__SWIG_2(swigCPtr, Point3d.getCPtr(point), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void intersect(Plane3d tri, VectVec3dpoi intersected) {
    quadariafebPINVOKE.AABBTree_intersect__SWIG_3(swigCPtr, Plane3d.getCPtr(tri), VectVec3dpoi.getCPtr(intersected));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void intersect(Triangle3d tri, VectVec3dpoi intersected) {
    quadariafebPINVOKE.AABBTree_intersect__SWIG_4(swigCPtr, Triangle3d.getCPtr(tri), VectVec3dpoi.getCPtr(intersected));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
