/*
 * Wraps a native BESOGroup object reached through P/Invoke calls in quadariaPINVOKE, and every
 * method forwards this wrapper's handle plus the handles of its arguments, then returns the native
 * result. A group gathers BESOElem members through add and reports weight and mass. Its active
 * flag can be read, passed a new value, or flipped with an iteration number. Calls that take
 * wrapped argument types rethrow any exception the native side left pending. The native object is
 * freed on Dispose or finalization only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
using System;
using System.Runtime.InteropServices;

public class BESOGroup : IDisposable {
  /// <summary>
  /// Handle to the native object; the wrapper is the HandleRef target, so it stays reachable during
  /// a native call, and the handle becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal BESOGroup(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BESOGroup obj) {
    // A null wrapper maps to a zero handle, so the native call receives a null pointer and the
    // caller gets no NullReferenceException here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BESOGroup() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a second Dispose, or the finalizer after an
          // explicit Dispose, never frees the same native object twice.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_BESOGroup(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Objects created through this constructor own their native counterpart, so Dispose deletes it.
  /// </summary>
  public BESOGroup() : this(quadariaPINVOKE.new_BESOGroup(), true) {
  }

  public void add(BESOElem elem) {
    quadariaPINVOKE.BESOGroup_add(swigCPtr, BESOElem.getCPtr(elem));
  }

  public bool isActive() {
    bool ret = quadariaPINVOKE.BESOGroup_isActive__SWIG_0(swigCPtr);
    return ret;
  }

  public bool isActive(bool isActive) {
    bool ret = quadariaPINVOKE.BESOGroup_isActive__SWIG_1(swigCPtr, isActive);
    return ret;
  }

  public bool flipIsActive(int current_iteration) {
    bool ret = quadariaPINVOKE.BESOGroup_flipIsActive(swigCPtr, current_iteration);
    return ret;
  }

  public void updateWeight(VectInt lc, weightingInfo info) {
    quadariaPINVOKE.BESOGroup_updateWeight(swigCPtr, VectInt.getCPtr(lc), weightingInfo.getCPtr(info));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public double weight() {
    double ret = quadariaPINVOKE.BESOGroup_weight(swigCPtr);
    return ret;
  }

  public double mass() {
    double ret = quadariaPINVOKE.BESOGroup_mass(swigCPtr);
    return ret;
  }

  public void init() {
    quadariaPINVOKE.BESOGroup_init(swigCPtr);
  }

  public void updateFEModel() {
    quadariaPINVOKE.BESOGroup_updateFEModel(swigCPtr);
  }

  public bool neighborChanged(VectBool was_changed, SWIGTYPE_p_order__kdtree2 _kdtree, double _min_distance) {
    bool ret = quadariaPINVOKE.BESOGroup_neighborChanged(swigCPtr, VectBool.getCPtr(was_changed), SWIGTYPE_p_order__kdtree2.getCPtr(_kdtree), _min_distance);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void markAsChanged(VectBool was_changed) {
    quadariaPINVOKE.BESOGroup_markAsChanged(swigCPtr, VectBool.getCPtr(was_changed));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__vectorT_BESOElem_p_t members() {
    // The vector wrapper has no Dispose or finalizer, so the member list it points to is never
    // freed through it.
    SWIGTYPE_p_std__vectorT_BESOElem_p_t ret = new SWIGTYPE_p_std__vectorT_BESOElem_p_t(quadariaPINVOKE.BESOGroup_members(swigCPtr), false);
    return ret;
  }
}
}
