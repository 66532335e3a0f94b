/*
 * Wraps a native cross-section state that extends ElasticCroSecState_EC3. Its constructors come in
 * two families, without and with a VectElem. Each family drops trailing parameters one at a time,
 * and each overload maps to its own native constructor. Instances from constructors are owned and
 * freed on Dispose or finalization. Wrappers from assign and clone are not owned. init
 * re-initialises an existing state for a new element list.
 */
namespace feb;
using System;
using System.Runtime.InteropServices;

public class PlasticCroSecState_EC3 : ElasticCroSecState_EC3 {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its ElasticCroSecState_EC3 part; this class keeps
  /// its own pointer for its native calls.
  /// </summary>
  internal PlasticCroSecState_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.PlasticCroSecState_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PlasticCroSecState_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PlasticCroSecState_EC3() {
     Dispose();
  }

  /// <summary>
  /// Deletes the native object only if owned and the handle is non-zero, clears the handle, then
  /// lets the base class release its own.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_PlasticCroSecState_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Each shorter overload below calls a separate native constructor; values for omitted trailing
  /// parameters are whatever the native side applies.
  /// </summary>
  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_0(can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_1(can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_2(can_buckle, target_util, gamma_m0, gamma_m1), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_3(can_buckle, target_util, gamma_m0), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle, double target_util) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_4(can_buckle, target_util), true) {
  }

  public PlasticCroSecState_EC3(bool can_buckle) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_5(can_buckle), true) {
  }

  /// <summary>
  /// The parameterless form leaves every setting to the native constructor.
  /// </summary>
  public PlasticCroSecState_EC3() : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_6(), true) {
  }

  /// <summary>
  /// Unlike the overloads without elements, each element-taking overload checks for a pending
  /// native exception after construction.
  /// </summary>
  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_7(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_8(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_9(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_10(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_11(VectElem.getCPtr(elems), can_buckle, target_util), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3(VectElem elems, bool can_buckle) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_12(VectElem.getCPtr(elems), can_buckle), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shortest element-taking form passes only the element vector.
  /// </summary>
  public PlasticCroSecState_EC3(VectElem elems) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_13(VectElem.getCPtr(elems)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds an owned native copy of arg.
  /// </summary>
  public PlasticCroSecState_EC3(PlasticCroSecState_EC3 arg) : this(quadariaPINVOKE.new_PlasticCroSecState_EC3__SWIG_14(PlasticCroSecState_EC3.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public PlasticCroSecState_EC3 assign(PlasticCroSecState_EC3 arg) {
    // The returned wrapper does not own its native object, so disposing it leaves the assigned
    // object alive.
    PlasticCroSecState_EC3 ret = new PlasticCroSecState_EC3(quadariaPINVOKE.PlasticCroSecState_EC3_assign(swigCPtr, PlasticCroSecState_EC3.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict is passed through to the native clone; the result is typed as the base
  /// ElasticCroSecState_EC3.
  /// </summary>
  public override ElasticCroSecState_EC3 clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.PlasticCroSecState_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from the native clone comes back as null.
    PlasticCroSecState_EC3 ret = (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3(cPtr, false);
    return ret;
  }

  public override ElasticCroSecState_EC3 clone() {
    IntPtr cPtr = quadariaPINVOKE.PlasticCroSecState_EC3_clone__SWIG_1(swigCPtr);
    // The clone wrapper is not owned, so its native memory is not freed when the wrapper is
    // disposed.
    PlasticCroSecState_EC3 ret = (cPtr == IntPtr.Zero) ? null : new PlasticCroSecState_EC3(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Accepts any CroSecState, not only another PlasticCroSecState_EC3, and reports native failures
  /// as exceptions.
  /// </summary>
  public void copy(CroSecState orig) {
    quadariaPINVOKE.PlasticCroSecState_EC3_copy(swigCPtr, CroSecState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base init and forwards the element list and buckling flag to the native object.
  /// </summary>
  public override void init(VectElem elems, bool can_buckle) {
    quadariaPINVOKE.PlasticCroSecState_EC3_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}
