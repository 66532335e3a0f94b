/*
 * Wraps a native group of BESOElem objects, passing additions, activity changes, weight updates
 * and neighbour checks through to quadariafebPINVOKE. The wrapper owns the native group it
 * creates, and frees it in Dispose or in the finalizer. Methods that can raise native errors
 * rethrow them through SWIGPendingException.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class BESOGroup : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal BESOGroup(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BESOGroup obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BESOGroup() {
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
          // The flag is cleared before the native delete, so a repeated Dispose cannot delete the
          // same group twice.
          quadariafebPINVOKE.delete_BESOGroup(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BESOGroup() : this(quadariafebPINVOKE.new_BESOGroup(), true) {
  }

  /// <summary>
  /// Only elem's native pointer is passed; the group wrapper holds no managed reference to elem, so
  /// disposing elem's wrapper stays the caller's concern.
  /// </summary>
  public void add(BESOElem elem) {
    quadariafebPINVOKE.BESOGroup_add(swigCPtr, BESOElem.getCPtr(elem));
  }

  public bool isActive() {
    return quadariafebPINVOKE.BESOGroup_isActive__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Unlike BESOElem's setter, this overload returns the bool that the native call produces.
  /// </summary>
  public bool isActive(bool isActive) {
    return quadariafebPINVOKE.BESOGroup_isActive__SWIG_1(swigCPtr, isActive);
  }

  public bool flipIsActive(int current_iteration) {
    return quadariafebPINVOKE.BESOGroup_flipIsActive(swigCPtr, current_iteration);
  }

  public void updateWeight(Model model, VectIndexes lc, weightingInfo info) {
    quadariafebPINVOKE.BESOGroup_updateWeight(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc), weightingInfo.getCPtr(info));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public double weight() {
    return quadariafebPINVOKE.BESOGroup_weight(swigCPtr);
  }

  public double volume() {
    return quadariafebPINVOKE.BESOGroup_volume(swigCPtr);
  }

  public void init() {
    quadariafebPINVOKE.BESOGroup_init(swigCPtr);
  }

  public bool neighborChanged(VectBool was_changed, SWIGTYPE_p_order__kdtree2 _kdtree, double _min_distance) {
    bool ret = quadariafebPINVOKE.BESOGroup_neighborChanged(swigCPtr, VectBool.getCPtr(was_changed), SWIGTYPE_p_order__kdtree2.getCPtr(_kdtree), _min_distance);
    // Any native error raised during the neighbour check is rethrown here before a result is
    // returned.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void markAsChanged(VectBool was_changed) {
    quadariafebPINVOKE.BESOGroup_markAsChanged(swigCPtr, VectBool.getCPtr(was_changed));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__vectorT_BESOElem_p_t members() {
    // The member vector is wrapped without ownership (false), so dropping or disposing the
    // returned wrapper never deletes the group's native member list.
    SWIGTYPE_p_std__vectorT_BESOElem_p_t ret = new SWIGTYPE_p_std__vectorT_BESOElem_p_t(quadariafebPINVOKE.BESOGroup_members(swigCPtr), false);
    return ret;
  }

}

}
