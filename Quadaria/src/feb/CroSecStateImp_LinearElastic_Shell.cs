/*
 * Handle to a shell variant of the native cross-section state, derived from CroSecStateImp. It
 * keeps its own pointer to the derived native object while the base stores an upcast pointer, so
 * each layer calls native entries with a pointer of matching type. clone, accept and utilization
 * are overridden to call the shell-specific entries.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateImp_LinearElastic_Shell : CroSecStateImp {
  private HandleRef swigCPtr;

  /// <summary>
  /// The derived pointer is upcast before the base stores it. Both layers then share the base's
  /// single ownership flag.
  /// </summary>
  internal CroSecStateImp_LinearElastic_Shell(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.CroSecStateImp_LinearElastic_Shell_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Hides the base getCPtr, so native calls that need the shell type get the derived pointer.
  /// </summary>
  internal new static HandleRef getCPtr(CroSecStateImp_LinearElastic_Shell obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecStateImp_LinearElastic_Shell() {
    Dispose();
  }

  /// <summary>
  /// Deletes through the derived native destructor and clears the shared flag first. The base
  /// Dispose then only zeroes its own handle and does not delete again.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_CroSecStateImp_LinearElastic_Shell(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native shell state, and this wrapper owns it.
  /// </summary>
  public CroSecStateImp_LinearElastic_Shell() : this(quadariaPINVOKE.new_CroSecStateImp_LinearElastic_Shell(), true) {
  }

  public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_LinearElastic_Shell_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The copy is wrapped as a shell state that does not own its pointer, even though the declared
    // return type is the base type.
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Shell(cPtr, false);
  }

  public override CroSecStateImp clone() {
    IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_LinearElastic_Shell_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Shell(cPtr, false);
  }

  public override void accept(CroSecStateVisitor visitor) {
    quadariaPINVOKE.CroSecStateImp_LinearElastic_Shell_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Goes to the shell-specific native utilization and rethrows any pending exception.
  /// </summary>
  public override double utilization(Element elem, ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec, bool can_buckle) {
    double ret = quadariaPINVOKE.CroSecStateImp_LinearElastic_Shell_utilization(swigCPtr, Element.getCPtr(elem), ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
