/*
 * Wraps a native tree node that carries a box and left and right children, with virtual intersect
 * overloads that forward to native code and write into the caller's output vectors. Field-like
 * properties read and write the native members directly. Each getter returns a new non-owning
 * wrapper on every call, so disposing one frees nothing. AABBTreeLeaf overrides the intersect
 * overloads and shares the swigCMemOwn flag.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class AABBTreeNode : IDisposable {
  /// <summary>
  /// Handle to the native node; a derived leaf keeps its own separate typed handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Shared with AABBTreeLeaf, which clears it during disposal so that this class does not delete
  /// the same node again.
  /// </summary>
  public bool swigCMemOwn;

  internal AABBTreeNode(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AABBTreeNode obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AABBTreeNode() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes only while the flag is set, then zeroes the handle so later calls find a zero handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_AABBTreeNode(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates an empty native node that this wrapper owns.
  /// </summary>
  public AABBTreeNode() : this(quadariafebPINVOKE.new_AABBTreeNode(), true) {
  }

  /// <summary>
  /// Virtual so that a managed AABBTreeLeaf wrapper routes to leaf-specific native calls.
  /// </summary>
  public virtual void intersect(Point3d seg, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeNode_intersect__SWIG_0(swigCPtr, Point3d.getCPtr(seg), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void intersect(Seg3d seg, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeNode_intersect__SWIG_1(swigCPtr, Seg3d.getCPtr(seg), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void intersect(Plane3d plane, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeNode_intersect__SWIG_2(swigCPtr, Plane3d.getCPtr(plane), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void intersect(Triangle3d tri, VectVec3dpoi intersected, VectIndexes inds) {
    quadariafebPINVOKE.AABBTreeNode_intersect__SWIG_3(swigCPtr, Triangle3d.getCPtr(tri), VectVec3dpoi.getCPtr(intersected), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The setter passes the value's handle, so a null value is sent as a null pointer; the getter
  /// returns a non-owning view of the node's box.
  /// </summary>
  public AABox box {
    set {
      quadariafebPINVOKE.AABBTreeNode_box_set(swigCPtr, AABox.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.AABBTreeNode_box_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new AABox(cPtr, false);
    } 
  }

  /// <summary>
  /// The getter always wraps the child as a plain AABBTreeNode, so AABBTreeLeaf overrides are not
  /// reached through this wrapper even when the child is a leaf.
  /// </summary>
  public AABBTreeNode leftChild {
    set {
      quadariafebPINVOKE.AABBTreeNode_leftChild_set(swigCPtr, AABBTreeNode.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.AABBTreeNode_leftChild_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new AABBTreeNode(cPtr, false);
    } 
  }

  public AABBTreeNode rightChild {
    set {
      quadariafebPINVOKE.AABBTreeNode_rightChild_set(swigCPtr, AABBTreeNode.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.AABBTreeNode_rightChild_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new AABBTreeNode(cPtr, false);
    } 
  }

}

}
