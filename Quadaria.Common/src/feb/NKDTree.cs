/*
 * Wraps a native spatial point tree: every method forwards to a quadariafebPINVOKE entry point
 * through swigCPtr, and results come back as plain values or as VectIndexes and Vec3d wrappers.
 * Points are added with insert and then looked up by coordinates or by index. Whether Dispose
 * deletes the native object depends on the ownership flag set at construction: the public
 * constructors own it, while the wrappers returned by clone and assign do not. Calls that check
 * SWIGPendingException afterwards turn an error recorded on the native side into a managed
 * exception once the call returns.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class NKDTree : DeepCloneable {
  /// <summary>
  /// Pointer to the native object typed as NKDTree. The base class keeps its own upcast pointer,
  /// and HandleRef keeps this wrapper reachable for the length of each native call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. The upcast pointer goes to the
  /// base so that each layer addresses the same object through its own type.
  /// </summary>
  internal NKDTree(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.NKDTree_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
  /// call failing here.
  /// </summary>
  internal static HandleRef getCPtr(NKDTree obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(NKDTree obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // The flag must be cleared before Dispose, or Dispose would delete the native object whose
      // pointer is being handed to its new owner.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // Zeroing the handle makes a repeated Dispose skip the delete. The base is still disposed each
    // time, so it clears its own pointer as well.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_NKDTree(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public NKDTree(int number_of_points) : this(quadariafebPINVOKE.new_NKDTree__SWIG_0(number_of_points), true) {
  }

  public NKDTree() : this(quadariafebPINVOKE.new_NKDTree__SWIG_1(), true) {
  }

  /// <summary>
  /// The pending-exception check runs only after this(...) has returned, so by then the wrapper
  /// already holds the new native object with ownership.
  /// </summary>
  public NKDTree(NKDTree arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_NKDTree__SWIG_2(NKDTree.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NKDTree(NKDTree arg) : this(quadariafebPINVOKE.new_NKDTree__SWIG_3(NKDTree.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(NKDTree orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.NKDTree_copy__SWIG_0(swigCPtr, NKDTree.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(NKDTree orig) {
    quadariafebPINVOKE.NKDTree_copy__SWIG_1(swigCPtr, NKDTree.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.NKDTree_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone is wrapped without ownership, so disposing the returned object leaves the native
    // clone allocated. A zero pointer yields null.
    return (cPtr == IntPtr.Zero) ? null : new NKDTree(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.NKDTree_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new NKDTree(cPtr, false);
  }

  public NKDTree assign(NKDTree arg) {
    // Wraps whatever pointer the native assignment returns, without ownership, so disposing the
    // result never deletes it.
    NKDTree ret = new NKDTree(quadariafebPINVOKE.NKDTree_assign(swigCPtr, NKDTree.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void insert(double x, double y, double z) {
    quadariafebPINVOKE.NKDTree_insert(swigCPtr, x, y, z);
  }

  public int nearest(double x, double y, double z) {
    return quadariafebPINVOKE.NKDTree_nearest__SWIG_0(swigCPtr, x, y, z);
  }

  public VectIndexes nearest(double x, double y, double z, double limit_dist) {
    // Owning wrapper: disposing the returned VectIndexes frees the native result list.
    return new VectIndexes(quadariafebPINVOKE.NKDTree_nearest__SWIG_1(swigCPtr, x, y, z, limit_dist), true);
  }

  /// <summary>
  /// Unlike the limit_dist overload of nearest, this threshold is named as a squared distance and
  /// is passed through unchanged. Read that way, a tolerance of 0.5 is given as 0.25.
  /// </summary>
  public int isNear(double x, double y, double z, double square_limit_dist) {
    return quadariafebPINVOKE.NKDTree_isNear(swigCPtr, x, y, z, square_limit_dist);
  }

  public VectIndexes nNearest(double x, double y, double z, int num_results) {
    return new VectIndexes(quadariafebPINVOKE.NKDTree_nNearest(swigCPtr, x, y, z, num_results), true);
  }

  public VectIndexes rNearest(double x, double y, double z, double r) {
    return new VectIndexes(quadariafebPINVOKE.NKDTree_rNearest(swigCPtr, x, y, z, r), true);
  }

  public Vec3d point(int ind) {
    // Owning Vec3d built from the point stored at index ind.
    return new Vec3d(quadariafebPINVOKE.NKDTree_point(swigCPtr, ind), true);
  }

  public int snapIndex(int ind) {
    return quadariafebPINVOKE.NKDTree_snapIndex(swigCPtr, ind);
  }

  public int snapIndex_nearest(double x, double y, double z) {
    return quadariafebPINVOKE.NKDTree_snapIndex_nearest(swigCPtr, x, y, z);
  }

  public Vec3d snapPoint_nearest(int snap_index) {
    return new Vec3d(quadariafebPINVOKE.NKDTree_snapPoint_nearest(swigCPtr, snap_index), true);
  }

  public int snapIndex_isNear(double x, double y, double z, double square_limit_dist) {
    return quadariafebPINVOKE.NKDTree_snapIndex_isNear(swigCPtr, x, y, z, square_limit_dist);
  }

  /// <summary>
  /// The three order overloads are virtual, so calling them through an NKDTree reference to an
  /// NKDTreeDupli reaches the NKDTreeDupli native entry points.
  /// </summary>
  public virtual void order() {
    quadariafebPINVOKE.NKDTree_order__SWIG_0(swigCPtr);
  }

  public virtual VectIndexes order(double limit_dist, int do_not_snap_first_n) {
    return new VectIndexes(quadariafebPINVOKE.NKDTree_order__SWIG_1(swigCPtr, limit_dist, do_not_snap_first_n), true);
  }

  public virtual VectIndexes order(double limit_dist) {
    return new VectIndexes(quadariafebPINVOKE.NKDTree_order__SWIG_2(swigCPtr, limit_dist), true);
  }

  public bool containsNoElements() {
    return quadariafebPINVOKE.NKDTree_containsNoElements(swigCPtr);
  }

  public int numberOfPoints() {
    return quadariafebPINVOKE.NKDTree_numberOfPoints(swigCPtr);
  }

  public double limitDist() {
    return quadariafebPINVOKE.NKDTree_limitDist(swigCPtr);
  }

}

}
