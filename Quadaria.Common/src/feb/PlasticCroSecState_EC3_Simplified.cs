/*
 * Wraps a native cross-section state that derives from CroSecState directly, not from the elastic
 * state class, and its constructors take only can_buckle and target_util as settings. There are
 * seven constructors: three without elements, three with an element list, and one copy
 * constructor; each owns the native object it creates. Its two clone methods are declared virtual,
 * not override, and return this type. init overrides the base, and copy accepts any CroSecState.
 * Dispose frees the native state only while this wrapper owns it.
 */
namespace feb
{

using System;
using System.Runtime.InteropServices;

public class PlasticCroSecState_EC3_Simplified : CroSecState {
  private HandleRef swigCPtr;

  internal PlasticCroSecState_EC3_Simplified(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.PlasticCroSecState_EC3_Simplified_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PlasticCroSecState_EC3_Simplified obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native pointer to a caller. The ownership flag must be set, and it is cleared before
  /// Dispose so the object is not deleted while this wrapper's handle is zeroed.
  /// </summary>
  internal static HandleRef swigRelease(PlasticCroSecState_EC3_Simplified obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Deletion runs at most once: the flag is cleared before the delete call, and the zeroed handle
  /// makes later calls skip the whole block before base cleanup runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_PlasticCroSecState_EC3_Simplified(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The shorter overloads drop target_util, then can_buckle; each calls its own native
  /// constructor, which chooses the omitted values.
  /// </summary>
  public PlasticCroSecState_EC3_Simplified(bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_0(can_buckle, target_util), true) {
  }

  public PlasticCroSecState_EC3_Simplified(bool can_buckle) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_1(can_buckle), true) {
  }

  public PlasticCroSecState_EC3_Simplified() : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_2(), true) {
  }

  /// <summary>
  /// The element-taking overloads rethrow any native exception raised while the state is built.
  /// </summary>
  public PlasticCroSecState_EC3_Simplified(VectElem elems, bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_3(VectElem.getCPtr(elems), can_buckle, target_util), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified(VectElem elems, bool can_buckle) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_4(VectElem.getCPtr(elems), can_buckle), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified(VectElem elems) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_5(VectElem.getCPtr(elems)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified(PlasticCroSecState_EC3_Simplified arg) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3_Simplified__SWIG_6(PlasticCroSecState_EC3_Simplified.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3_Simplified assign(PlasticCroSecState_EC3_Simplified arg) {
    // Builds a non-owning wrapper around the pointer that assign returns, before the exception
    // check runs.
    PlasticCroSecState_EC3_Simplified ret = new PlasticCroSecState_EC3_Simplified(quadariafebPINVOKE.PlasticCroSecState_EC3_Simplified_assign(swigCPtr, PlasticCroSecState_EC3_Simplified.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null for a zero pointer. Otherwise the clone is wrapped without ownership, so
  /// disposing it does not free its native memory.
  /// </summary>
  public virtual PlasticCroSecState_EC3_Simplified clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.PlasticCroSecState_EC3_Simplified_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3_Simplified(cPtr, false);
  }

  public virtual PlasticCroSecState_EC3_Simplified clone() {
    IntPtr cPtr = quadariafebPINVOKE.PlasticCroSecState_EC3_Simplified_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3_Simplified(cPtr, false);
  }

  public void copy(CroSecState orig) {
    quadariafebPINVOKE.PlasticCroSecState_EC3_Simplified_copy(swigCPtr, CroSecState.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void init(VectElem elems, bool can_buckle) {
    quadariafebPINVOKE.PlasticCroSecState_EC3_Simplified_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
