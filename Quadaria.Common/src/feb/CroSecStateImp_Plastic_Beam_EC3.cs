/*
 * Wraps a native plastic beam cross-section state that extends the linear-elastic beam state.
 * Utilization, the detail records and visitor dispatch come from inherited members, while
 * construction and cloning use the plastic type's own native entry points. The constructor
 * overloads mirror the parent's zero-to-four-argument forms. Disposal runs as a chain: this
 * level's pointer first, then the linear-elastic beam level, then the root.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateImp_Plastic_Beam_EC3 : CroSecStateImp_LinearElastic_Beam_EC3 {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to the parent, which upcasts again for the root, so each level stores
  /// the address that fits its own native functions.
  /// </summary>
  internal CroSecStateImp_Plastic_Beam_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CroSecStateImp_Plastic_Beam_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateImp_Plastic_Beam_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Requires ownership. Afterwards the wrapper is disposed without deleting the native object, and
  /// the previously held pointer is returned for the new owner.
  /// </summary>
  internal static HandleRef swigRelease(CroSecStateImp_Plastic_Beam_EC3 obj) {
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
  /// Only the first level to see swigCMemOwn set deletes the native object; it clears the flag so
  /// the parent levels only zero their handles.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateImp_Plastic_Beam_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each overload calls its own native constructor, and the new object is owned by this wrapper.
  /// </summary>
  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariafebPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_0(gamma_m0, gamma_m1, zg, eps), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg) : this(quadariafebPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_1(gamma_m0, gamma_m1, zg), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_2(gamma_m0, gamma_m1), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0) : this(quadariafebPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_3(gamma_m0), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3() : this(quadariafebPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_4(), true) {
  }

  /// <summary>
  /// Overrides the parent's clone so the copy is made by the plastic type's native function and
  /// wrapped as this type, without ownership.
  /// </summary>
  public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_Plastic_Beam_EC3(cPtr, false);
  }

  public override CroSecStateImp clone() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_Plastic_Beam_EC3(cPtr, false);
  }

}

}
