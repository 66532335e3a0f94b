/*
 * Wraps a native cross-section state object so that .NET code can create, copy or clone it and
 * initialise it from a vector of elements through quadariaPINVOKE. The constructors fall into two
 * trailing-parameter families, one with a VectElem and one without. Both families end in the
 * internal (IntPtr, bool) constructor, which stores the derived pointer here and an upcast pointer
 * in CroSecState. Ownership and disposal follow a handle-and-flag pattern: an owned object is
 * deleted once, on the first Dispose or in the finalizer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElasticCroSecState_EC3 : CroSecState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to CroSecState, which holds the ownership flag; this class keeps the
  /// pointer typed as its own class.
  /// </summary>
  internal ElasticCroSecState_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ElasticCroSecState_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElasticCroSecState_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElasticCroSecState_EC3() {
    Dispose();
  }

  public override void Dispose() {
    // The lock and the zeroed handle make Dispose idempotent: only the first call with ownership
    // deletes, and base.Dispose then finds the flag already cleared.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElasticCroSecState_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Seven constructors drop one trailing parameter at a time, from all six values down to none.
  /// Every one yields an owned native object, and unlike the VectElem family none checks for a
  /// pending native exception.
  /// </summary>
  public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_0(can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
  }

  public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_1(can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
  }

  public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_2(can_buckle, target_util, gamma_m0, gamma_m1), true) {
  }

  public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_3(can_buckle, target_util, gamma_m0), true) {
  }

  public ElasticCroSecState_EC3(bool can_buckle, double target_util) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_4(can_buckle, target_util), true) {
  }

  public ElasticCroSecState_EC3(bool can_buckle) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_5(can_buckle), true) {
  }

  public ElasticCroSecState_EC3() : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_6(), true) {
  }

  /// <summary>
  /// Same parameter list with elems added at the front. elems is passed as a handle, a null elems
  /// becomes a null pointer, and any native error is rethrown after the call.
  /// </summary>
  public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_7(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_8(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_9(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_10(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_11(VectElem.getCPtr(elems), can_buckle, target_util), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3(VectElem elems, bool can_buckle) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_12(VectElem.getCPtr(elems), can_buckle), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3(VectElem elems) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_13(VectElem.getCPtr(elems)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor; the new wrapper owns the copy.
  /// </summary>
  public ElasticCroSecState_EC3(ElasticCroSecState_EC3 arg) : this(quadariaPINVOKE.new_ElasticCroSecState_EC3__SWIG_14(ElasticCroSecState_EC3.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElasticCroSecState_EC3 assign(ElasticCroSecState_EC3 arg) {
    // Returns a non-owning wrapper, so disposing the result leaves the native object intact.
    ElasticCroSecState_EC3 ret = new ElasticCroSecState_EC3(quadariaPINVOKE.ElasticCroSecState_EC3_assign(swigCPtr, ElasticCroSecState_EC3.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Declared virtual rather than override and typed to return ElasticCroSecState_EC3. A zero
  /// native pointer yields null, and the returned clone is wrapped without ownership.
  /// </summary>
  public virtual ElasticCroSecState_EC3 clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.ElasticCroSecState_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    ElasticCroSecState_EC3 ret = (cPtr == IntPtr.Zero) ? null : new ElasticCroSecState_EC3(cPtr, false);
    return ret;
  }

  public virtual ElasticCroSecState_EC3 clone() {
    IntPtr cPtr = quadariaPINVOKE.ElasticCroSecState_EC3_clone__SWIG_1(swigCPtr);
    ElasticCroSecState_EC3 ret = (cPtr == IntPtr.Zero) ? null : new ElasticCroSecState_EC3(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Non-virtual, so this native copy runs only when called through this type; orig is passed
  /// through its CroSecState handle.
  /// </summary>
  public void copy(CroSecState orig) {
    quadariaPINVOKE.ElasticCroSecState_EC3_copy(swigCPtr, CroSecState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base init, so a call through a CroSecState reference also reaches this native
  /// init; elems and can_buckle are forwarded and native errors are rethrown.
  /// </summary>
  public override void init(VectElem elems, bool can_buckle) {
    quadariaPINVOKE.ElasticCroSecState_EC3_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
