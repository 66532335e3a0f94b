/*
 * Wraps a native multi-dimensional k-d tree. Points are added as VectReal through insert, order is
 * a separate native call, and nNearest returns indices as a VectInt. The parameterless constructor
 * creates and owns the native tree, so Dispose deletes it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class KDTreeMultiDim : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal KDTreeMultiDim(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(KDTreeMultiDim obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~KDTreeMultiDim() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_KDTreeMultiDim(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public KDTreeMultiDim() : this(quadariaPINVOKE.new_KDTreeMultiDim(), true) {
  }

  public void insert(VectReal point) {
    quadariaPINVOKE.KDTreeMultiDim_insert(swigCPtr, VectReal.getCPtr(point));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectInt nNearest(VectReal point, int n) {
    // The index vector is wrapped as owned, so disposing it frees the native vector instead of
    // leaving that to finalization. A native error is rethrown only after the wrapper is built.
    VectInt ret = new VectInt(quadariaPINVOKE.KDTreeMultiDim_nNearest(swigCPtr, VectReal.getCPtr(point), n), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No pending-exception check follows this call, unlike insert and nNearest.
  /// </summary>
  public void order() {
    quadariaPINVOKE.KDTreeMultiDim_order(swigCPtr);
  }

}

}
