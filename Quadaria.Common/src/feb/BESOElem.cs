/*
 * Wraps a native element object and forwards its activity flag, weighting, mass, neighbour-check
 * and index calls to matching quadariafebPINVOKE functions. The native object is freed only when
 * swigCMemOwn is true, either through Dispose or through the finalizer. Calls that can fail
 * natively check SWIGPendingException afterwards and rethrow the stored error.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class BESOElem : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable (and its finalizer
  /// cannot run) while a native call that uses it is in progress.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal BESOElem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BESOElem obj) {
    // A null wrapper maps to a zero handle, so native code gets a null pointer instead of a
    // NullReferenceException being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BESOElem() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The flag is cleared before the delete and the handle is zeroed afterwards, so a second
      // Dispose or a later finalizer does nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_BESOElem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper; no reference to the elem wrapper is kept, so
  /// elem's lifetime is handled separately.
  /// </summary>
  public BESOElem(Element elem) : this(quadariafebPINVOKE.new_BESOElem(Element.getCPtr(elem)), true) {
  }

  public bool isActive() {
    return quadariafebPINVOKE.BESOElem_isActive__SWIG_0(swigCPtr);
  }

  public void isActive(bool isActive) {
    quadariafebPINVOKE.BESOElem_isActive__SWIG_1(swigCPtr, isActive);
  }

  public virtual double weight(Model model, VectIndexes lcs, weightingInfo info) {
    double ret = quadariafebPINVOKE.BESOElem_weight(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lcs), weightingInfo.getCPtr(info));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double mass() {
    return quadariafebPINVOKE.BESOElem_mass(swigCPtr);
  }

  public bool neighborChanged(VectBool was_changed, SWIGTYPE_p_order__kdtree2 _kdtree, double _min_distance) {
    bool ret = quadariafebPINVOKE.BESOElem_neighborChanged(swigCPtr, VectBool.getCPtr(was_changed), SWIGTYPE_p_order__kdtree2.getCPtr(_kdtree), _min_distance);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void markAsChanged(VectBool was_changed) {
    quadariafebPINVOKE.BESOElem_markAsChanged(swigCPtr, VectBool.getCPtr(was_changed));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public int ind() {
    return quadariafebPINVOKE.BESOElem_ind(swigCPtr);
  }

}

}
