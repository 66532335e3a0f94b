/*
 * Wraps a native buckling-length result that is computed for a Model. Each of the Z, Y and LT
 * accessors comes in two forms: one returns the whole vector and the other returns one indexed
 * value.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class BucklingLength : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal BucklingLength(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BucklingLength obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BucklingLength() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_BucklingLength(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BucklingLength(Model model) : this(quadariafebPINVOKE.new_BucklingLength__SWIG_1(Model.getCPtr(model)), true) {
  }

  public VectReal bklLengthZ() {
    // The vector is wrapped without ownership, so disposing the returned VectReal never frees
    // storage held natively.
    VectReal ret = new VectReal(quadariafebPINVOKE.BucklingLength_bklLengthZ__SWIG_0(swigCPtr), false);
    return ret;
  }

  public double bklLengthZ(int ind) {
    // Reads one entry directly; no pending-exception check follows, so a native error raised here
    // is not rethrown.
    return quadariafebPINVOKE.BucklingLength_bklLengthZ__SWIG_1(swigCPtr, ind);
  }

  public VectReal bklLengthY() {
    VectReal ret = new VectReal(quadariafebPINVOKE.BucklingLength_bklLengthY__SWIG_0(swigCPtr), false);
    return ret;
  }

  public double bklLengthY(int ind) {
    return quadariafebPINVOKE.BucklingLength_bklLengthY__SWIG_1(swigCPtr, ind);
  }

  public VectReal bklLengthLT() {
    VectReal ret = new VectReal(quadariafebPINVOKE.BucklingLength_bklLengthLT__SWIG_0(swigCPtr), false);
    return ret;
  }

  public double bklLengthLT(int ind) {
    return quadariafebPINVOKE.BucklingLength_bklLengthLT__SWIG_1(swigCPtr, ind);
  }

  public void zeroElementBucklingLength(int ind) {
    // Passes the element index to native code, which resets that element's stored buckling
    // lengths.
    quadariafebPINVOKE.BucklingLength_zeroElementBucklingLength(swigCPtr, ind);
  }

}

}
