/*
 * Wraps a native visitor that extends the base cross-section state visitor and exposes two detail
 * records, util and calc, as properties read from and written to the native object. Each visit
 * override forwards to this class's own native functions, passing its own pointer rather than the
 * base's upcast one, and rethrows pending native errors. A state's accept hands a visitor to
 * native code, and util and calc are the members through which this visitor's records are read and
 * set.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateVisitor_EC3 : CroSecStateVisitor {
  /// <summary>
  /// Pointer for this derived type, used by the property accessors and the visit overrides.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, so base members and these overrides each call native
  /// code with the address that fits their type.
  /// </summary>
  internal CroSecStateVisitor_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CroSecStateVisitor_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateVisitor_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases ownership to a caller: it throws when not owned, then clears ownership, disposes the
  /// managed handles and returns the pointer.
  /// </summary>
  internal static HandleRef swigRelease(CroSecStateVisitor_EC3 obj) {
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
  /// Deletes the native visitor only if owned, clearing the flag before the base Dispose so the
  /// base does not delete it again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateVisitor_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CroSecStateVisitor_EC3() : this(quadariafebPINVOKE.new_CroSecStateVisitor_EC3(), true) {
  }

  /// <summary>
  /// The setter passes the record's pointer to native code, so a null value becomes a zero pointer.
  /// The getter returns null for a zero pointer and otherwise wraps the native result without
  /// ownership, creating a new wrapper object on each read.
  /// </summary>
  public UtilDetailsEC3 util {
    set {
      quadariafebPINVOKE.CroSecStateVisitor_EC3_util_set(swigCPtr, UtilDetailsEC3.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.CroSecStateVisitor_EC3_util_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new UtilDetailsEC3(cPtr, false);
    } 
  }

  /// <summary>
  /// Follows the same pattern as util: writes go through the record's pointer, and reads give a
  /// fresh unowned wrapper or null.
  /// </summary>
  public CalcDetailsEC3 calc {
    set {
      quadariafebPINVOKE.CroSecStateVisitor_EC3_calc_set(swigCPtr, CalcDetailsEC3.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.CroSecStateVisitor_EC3_calc_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new CalcDetailsEC3(cPtr, false);
    } 
  }

  /// <summary>
  /// These overrides replace the base's dispatch with this class's native functions, which receive
  /// this class's own pointer.
  /// </summary>
  public override void visit(SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified state) {
    quadariafebPINVOKE.CroSecStateVisitor_EC3_visit__SWIG_0(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified state) {
    quadariafebPINVOKE.CroSecStateVisitor_EC3_visit__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(CroSecStateImp_LinearElastic_Beam_EC3 state) {
    quadariafebPINVOKE.CroSecStateVisitor_EC3_visit__SWIG_2(swigCPtr, CroSecStateImp_LinearElastic_Beam_EC3.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(CroSecStateImp_Plastic_Beam_EC3 state) {
    quadariafebPINVOKE.CroSecStateVisitor_EC3_visit__SWIG_3(swigCPtr, CroSecStateImp_Plastic_Beam_EC3.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(CroSecStateImp_LinearElastic_Shell state) {
    quadariafebPINVOKE.CroSecStateVisitor_EC3_visit__SWIG_4(swigCPtr, CroSecStateImp_LinearElastic_Shell.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A native error raised while visiting is rethrown here as a managed exception after the call
  /// returns.
  /// </summary>
  public override void visit(CroSecStateImp_Plastic_Shell state) {
    quadariafebPINVOKE.CroSecStateVisitor_EC3_visit__SWIG_5(swigCPtr, CroSecStateImp_Plastic_Shell.getCPtr(state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
