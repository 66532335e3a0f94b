/*
 * Wraps a native leaf node that derives from AABBTreeNode and is built from a single aabbItem. The
 * base is given the pointer converted by AABBTreeLeaf_SWIGUpcast, while this class keeps the
 * leaf-typed pointer for its own calls. Because both levels share the inherited swigCMemOwn flag,
 * disposal deletes through the leaf and then leaves the base to clear only its own handle.
 * swigRelease hands the native leaf to a new owner.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class AABBTreeLeaf : AABBTreeNode {
  /// <summary>
  /// Private to this class and separate from the base handle, so it holds the leaf-typed pointer
  /// while the base holds the upcast one.
  /// </summary>
  private HandleRef swigCPtr;

  internal AABBTreeLeaf(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.AABBTreeLeaf_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AABBTreeLeaf obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership: it throws if this wrapper does not own the memory, clears the flag so
  /// that Dispose zeroes the handles without deleting, and returns the pointer captured beforehand.
  /// A null obj yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(AABBTreeLeaf obj) {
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
  /// Deletes via delete_AABBTreeLeaf while the shared flag is set. Because the flag is cleared
  /// first, base.Dispose then only zeroes the base handle and does not delete again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_AABBTreeLeaf(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates an owned leaf for item; a null item is passed as a null pointer.
  /// </summary>
  public AABBTreeLeaf(aabbItem item) : this(quadariafebPINVOKE.new_AABBTreeLeaf(aabbItem.getCPtr(item)), true) {
  }

  /// <summary>
  /// Non-owning view of the leaf's item, or null when native code returns a zero pointer.
  /// </summary>
  public aabbItem item() {
    IntPtr cPtr = quadariafebPINVOKE.AABBTreeLeaf_item(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new aabbItem(cPtr, false);
  }

  /// <summary>
  /// Overrides forward to the leaf-specific native entry points using the leaf-typed handle.
  /// </summary>
  public override void intersect(Point3d seg, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeLeaf_intersect__SWIG_0(swigCPtr, Point3d.getCPtr(seg), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void intersect(Seg3d seg, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeLeaf_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void intersect(Plane3d tri, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeLeaf_intersect__SWIG_2(swigCPtr, Plane3d.getCPtr(tri), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void intersect(Triangle3d tri, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeLeaf_intersect__SWIG_3(swigCPtr, Triangle3d.getCPtr(tri), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
