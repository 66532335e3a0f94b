/*
 * Wraps a native linear-elastic shell cross-section state that has only a default constructor.
 * Clone, visitor dispatch and utilization calls are forwarded to the native library through the
 * held pointer, and native errors from accept and utilization surface as managed exceptions.
 * Objects made with the public constructor own their native counterpart, while clones do not.
 * Dispose releases this class's pointer before passing control to the base Dispose.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateImp_LinearElastic_Shell : CroSecStateImp {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer, while this class keeps the original one for its own native
  /// calls.
  /// </summary>
  internal CroSecStateImp_LinearElastic_Shell(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CroSecStateImp_LinearElastic_Shell_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateImp_LinearElastic_Shell obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when the wrapper does not own the native object. Otherwise it clears ownership so the
  /// following Dispose only zeroes the handle, and it returns the pointer read before Dispose.
  /// </summary>
  internal static HandleRef swigRelease(CroSecStateImp_LinearElastic_Shell obj) {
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
  /// Clearing swigCMemOwn before the delete matters because the base Dispose reads the same
  /// inherited flag; with it cleared, the base does not delete the object a second time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateImp_LinearElastic_Shell(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CroSecStateImp_LinearElastic_Shell() : this(quadariafebPINVOKE.new_CroSecStateImp_LinearElastic_Shell(), true) {
  }

  /// <summary>
  /// A null native result gives null here; a non-null copy is wrapped without ownership.
  /// </summary>
  public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_LinearElastic_Shell_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Shell(cPtr, false);
  }

  public override CroSecStateImp clone() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_LinearElastic_Shell_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Shell(cPtr, false);
  }

  public override void accept(CroSecStateVisitor visitor) {
    quadariafebPINVOKE.CroSecStateImp_LinearElastic_Shell_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// can_buckle and the other arguments go straight to native code, and null arguments are passed
  /// as zero pointers by their getCPtr helpers.
  /// </summary>
  public override double utilization(Element elem, ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec, bool can_buckle) {
    double ret = quadariafebPINVOKE.CroSecStateImp_LinearElastic_Shell_utilization(swigCPtr, Element.getCPtr(elem), ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
