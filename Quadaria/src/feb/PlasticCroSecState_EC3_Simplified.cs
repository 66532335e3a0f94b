/*
 * Wraps a native simplified plastic cross-section state, a CroSecState subclass, for use from
 * .NET. The constructors differ only in which of elems, can_buckle and target_util they supply,
 * and each calls its own native entry point and owns the result. init can later re-initialise the
 * state from an element list. Dispose deletes the native state only when this wrapper owns it,
 * then passes cleanup on to CroSecState.
 */
namespace feb {
    
using System;
using System.Runtime.InteropServices;

public class PlasticCroSecState_EC3_Simplified : CroSecState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to CroSecState's constructor, while swigCPtr keeps the pointer typed
  /// for this class.
  /// </summary>
  internal PlasticCroSecState_EC3_Simplified(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.PlasticCroSecState_EC3_Simplified_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PlasticCroSecState_EC3_Simplified obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PlasticCroSecState_EC3_Simplified() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is dropped before the delete, so neither a second Dispose nor the finalizer
        // can free the same native object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_PlasticCroSecState_EC3_Simplified(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The three constructors that take no element list do not check SWIGPendingException. The
  /// VectElem overloads do, and they send a null list as a zero handle.
  /// </summary>
  public PlasticCroSecState_EC3_Simplified(bool can_buckle, double target_util) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_0(can_buckle, target_util), true) {
  }

  public PlasticCroSecState_EC3_Simplified(bool can_buckle) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_1(can_buckle), true) {
  }

  public PlasticCroSecState_EC3_Simplified() : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_2(), true) {
  }

  public PlasticCroSecState_EC3_Simplified(VectElem elems, bool can_buckle, double target_util) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_3(VectElem.getCPtr(elems), can_buckle, target_util), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified(VectElem elems, bool can_buckle) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_4(VectElem.getCPtr(elems), can_buckle), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified(VectElem elems) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_5(VectElem.getCPtr(elems)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified(PlasticCroSecState_EC3_Simplified arg) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_6(PlasticCroSecState_EC3_Simplified.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified assign(PlasticCroSecState_EC3_Simplified arg) {
    // The result wraps the pointer returned by the native assign without ownership, so disposing
    // it does not delete that object.
    PlasticCroSecState_EC3_Simplified ret = new PlasticCroSecState_EC3_Simplified(quadariaPINVOKE.PlasticCroSecState_EC3_Simplified_assign(swigCPtr, PlasticCroSecState_EC3_Simplified.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both clone overloads return null for a zero pointer, and otherwise a wrapper without
  /// ownership, so the native clone is not freed when that wrapper is disposed.
  /// </summary>
  public virtual PlasticCroSecState_EC3_Simplified clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.PlasticCroSecState_EC3_Simplified_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    PlasticCroSecState_EC3_Simplified ret = (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3_Simplified(cPtr, false);
    return ret;
  }

  public virtual PlasticCroSecState_EC3_Simplified clone() {
    IntPtr cPtr = quadariaPINVOKE.PlasticCroSecState_EC3_Simplified_clone__SWIG_1(swigCPtr);
    PlasticCroSecState_EC3_Simplified ret = (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3_Simplified(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Accepts any CroSecState handle, not only this class, and leaves any type mismatch to the
  /// native side, rethrowing what it records.
  /// </summary>
  public void copy(CroSecState orig) {
    quadariaPINVOKE.PlasticCroSecState_EC3_Simplified_copy(swigCPtr, CroSecState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base init by passing the element list handle and can_buckle. A null list is sent
  /// as a zero handle, and a recorded native error is rethrown.
  /// </summary>
  public override void init(VectElem elems, bool can_buckle) {
    quadariaPINVOKE.PlasticCroSecState_EC3_Simplified_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
