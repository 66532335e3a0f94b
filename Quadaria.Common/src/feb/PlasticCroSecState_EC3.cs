/*
 * Wraps a native cross-section state derived from ElasticCroSecState_EC3 so managed code can
 * create, copy, clone and initialise it. There are fifteen constructors: seven take settings only,
 * seven take an element list first, and one copies another state. Each constructor calls its own
 * native constructor and owns the result. init and copy pass an element list or another state to
 * this object's native counterpart. Clones and the assign result come back as non-owning wrappers,
 * so Dispose frees only the objects that constructors created.
 */
namespace feb
{

using System;
using System.Runtime.InteropServices;

public class PlasticCroSecState_EC3 : ElasticCroSecState_EC3 {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base constructor receives the upcast pointer, and swigCPtr keeps the pointer typed for
  /// this class; the Dispose chain clears both.
  /// </summary>
  internal PlasticCroSecState_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.PlasticCroSecState_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PlasticCroSecState_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(PlasticCroSecState_EC3 obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_PlasticCroSecState_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The overloads from here down to the parameterless one drop trailing parameters one at a time,
  /// from eps back to can_buckle. Each calls a separate native constructor, so the values for
  /// omitted parameters are chosen natively, not in this file.
  /// </summary>
  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_0(can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_1(can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_2(can_buckle, target_util, gamma_m0, gamma_m1), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_3(can_buckle, target_util, gamma_m0), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_4(can_buckle, target_util), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_5(can_buckle), true) {
  }

  public PlasticCroSecState_EC3() : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_6(), true) {
  }

  /// <summary>
  /// These element-taking overloads mirror the ones above with the element list first. Unlike
  /// those, they check for a pending native exception after the object is built, so a native
  /// failure throws from the constructor.
  /// </summary>
  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_7(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_8(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_9(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_10(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_11(VectElem.getCPtr(elems), can_buckle, target_util), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_12(VectElem.getCPtr(elems), can_buckle), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_13(VectElem.getCPtr(elems)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy constructor creates a new native state from arg's pointer and owns it. A null arg is
  /// passed as a zero pointer.
  /// </summary>
  public PlasticCroSecState_EC3(PlasticCroSecState_EC3 arg) : this(quadariafebPINVOKE.new_PlasticCroSecState_EC3__SWIG_14(PlasticCroSecState_EC3.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3 assign(PlasticCroSecState_EC3 arg) {
    // The result is wrapped without ownership, so disposing the returned object deletes nothing.
    // Unlike clone, no zero check is made before wrapping.
    PlasticCroSecState_EC3 ret = new PlasticCroSecState_EC3(quadariafebPINVOKE.PlasticCroSecState_EC3_assign(swigCPtr, PlasticCroSecState_EC3.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict is passed straight through as a native map pointer. A zero result gives null;
  /// otherwise the method returns a non-owning wrapper of this class, even though the declared
  /// return type is the base class.
  /// </summary>
  public override ElasticCroSecState_EC3 clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.PlasticCroSecState_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3(cPtr, false);
  }

  public override ElasticCroSecState_EC3 clone() {
    IntPtr cPtr = quadariafebPINVOKE.PlasticCroSecState_EC3_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3(cPtr, false);
  }

  /// <summary>
  /// orig is typed as any CroSecState, so a state of another class can be passed; a pending native
  /// exception is rethrown afterwards.
  /// </summary>
  public void copy(CroSecState orig) {
    quadariafebPINVOKE.PlasticCroSecState_EC3_copy(swigCPtr, CroSecState.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base init and passes the element list and the can_buckle flag to this object's
  /// native state.
  /// </summary>
  public override void init(VectElem elems, bool can_buckle) {
    quadariafebPINVOKE.PlasticCroSecState_EC3_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
