/*
 * Wraps a native tree over points given as VectReal vectors, with the same handle, ownership and
 * disposal pattern as the three-dimensional KDTree wrapper.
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
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_KDTreeMultiDim(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public KDTreeMultiDim() : this(quadariafebPINVOKE.new_KDTreeMultiDim(), true) {
  }

  public void insert(VectReal point) {
    quadariafebPINVOKE.KDTreeMultiDim_insert(swigCPtr, VectReal.getCPtr(point));
    // Calls that take a VectReal check for a native error recorded during the call and rethrow it
    // here as a managed exception.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectIndexes nNearest(VectReal point, int n) {
    // The result is wrapped before the exception check, so even when an error is thrown the
    // returned native vector is owned by ret.
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.KDTreeMultiDim_nNearest(swigCPtr, VectReal.getCPtr(point), n), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void order() {
    quadariafebPINVOKE.KDTreeMultiDim_order(swigCPtr);
  }

}

}
