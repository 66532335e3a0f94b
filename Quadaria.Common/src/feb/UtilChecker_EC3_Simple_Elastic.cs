/*
 * Wraps a native simple elastic checker directly under UtilChecker and is the base of the elastic
 * and plastic wrappers. Each instance keeps a handle to the native object and an ownership flag
 * shared through the base. Dispose deletes the native object only while that flag is set and then
 * calls UtilChecker's Dispose. Constructors, copy, assign, clone and accept forward through
 * quadariafebPINVOKE, and some rethrow a pending native exception.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class UtilChecker_EC3_Simple_Elastic : UtilChecker {
  /// <summary>
  /// A handle of this level's type, separate from the handles held by UtilChecker and by
  /// subclasses.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// UtilChecker receives the upcast pointer and the ownership flag, and this level keeps the
  /// pointer it was given.
  /// </summary>
  internal UtilChecker_EC3_Simple_Elastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilChecker_EC3_Simple_Elastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws for a non-owning wrapper. Otherwise it clears ownership so Dispose does not delete,
  /// disposes, and returns the pointer to the caller.
  /// </summary>
  internal static HandleRef swigRelease(UtilChecker_EC3_Simple_Elastic obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Deletion happens under the instance lock and only while owning. Zeroing the handle makes
  /// repeated disposal skip it. base.Dispose runs in every case.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilChecker_EC3_Simple_Elastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Three overloads map to three native constructors, from both arguments down to none, and each
  /// takes ownership.
  /// </summary>
  public UtilChecker_EC3_Simple_Elastic(BucklingLength bkl_len, bool unsignedUtilValues) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Simple_Elastic__SWIG_0(BucklingLength.getCPtr(bkl_len), unsignedUtilValues), true) {
  }

  public UtilChecker_EC3_Simple_Elastic(BucklingLength bkl_len) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Simple_Elastic__SWIG_1(BucklingLength.getCPtr(bkl_len)), true) {
  }

  public UtilChecker_EC3_Simple_Elastic() : this(quadariafebPINVOKE.new_UtilChecker_EC3_Simple_Elastic__SWIG_2(), true) {
  }

  public UtilChecker_EC3_Simple_Elastic(UtilChecker_EC3_Simple_Elastic arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Simple_Elastic__SWIG_3(UtilChecker_EC3_Simple_Elastic.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilChecker_EC3_Simple_Elastic(UtilChecker_EC3_Simple_Elastic arg) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Simple_Elastic__SWIG_4(UtilChecker_EC3_Simple_Elastic.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilChecker_EC3_Simple_Elastic assign(UtilChecker_EC3_Simple_Elastic arg) {
    // The result wraps the returned pointer without ownership.
    UtilChecker_EC3_Simple_Elastic ret = new UtilChecker_EC3_Simple_Elastic(quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_assign(swigCPtr, UtilChecker_EC3_Simple_Elastic.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UtilChecker clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Null for a zero pointer. Otherwise the result is a non-owning wrapper of this class,
    // returned as UtilChecker.
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker_EC3_Simple_Elastic(cPtr, false);
  }

  public override UtilChecker clone() {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker_EC3_Simple_Elastic(cPtr, false);
  }

  public void copy(UtilChecker orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_copy__SWIG_0(swigCPtr, UtilChecker.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(UtilChecker orig) {
    quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_copy__SWIG_1(swigCPtr, UtilChecker.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void accept(UtilCheckerVisitor visitor) {
    // getCPtr turns a null visitor into a zero handle. A pending native exception is rethrown
    // after the call.
    quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_accept(swigCPtr, UtilCheckerVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool can_buckle() {
    // The result comes straight from the native call, with no pending-exception check afterwards.
    return quadariafebPINVOKE.UtilChecker_EC3_Simple_Elastic_can_buckle(swigCPtr);
  }
}

}
