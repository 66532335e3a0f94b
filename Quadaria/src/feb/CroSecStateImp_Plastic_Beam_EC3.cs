namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper around a native plastic beam state object. It frees the native object only when
/// it owns it (swigCMemOwn).
/// </summary>
public class CroSecStateImp_Plastic_Beam_EC3 : CroSecStateImp_LinearElastic_Beam_EC3 {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the upcast pointer to the native base part, while this class keeps the
  /// original derived pointer. Both refer to the same native object.
  /// </summary>
  internal CroSecStateImp_Plastic_Beam_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.CroSecStateImp_Plastic_Beam_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateImp_Plastic_Beam_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecStateImp_Plastic_Beam_EC3() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before the native delete, so a second Dispose or the finalizer
  /// never deletes twice. The base class then releases its own handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_CroSecStateImp_Plastic_Beam_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariaPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_0(gamma_m0, gamma_m1, zg, eps), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg) : this(quadariaPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_1(gamma_m0, gamma_m1, zg), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0, double gamma_m1) : this(quadariaPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_2(gamma_m0, gamma_m1), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3(double gamma_m0) : this(quadariaPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_3(gamma_m0), true) {
  }

  public CroSecStateImp_Plastic_Beam_EC3() : this(quadariaPINVOKE.new_CroSecStateImp_Plastic_Beam_EC3__SWIG_4(), true) {
  }

  public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Clones are wrapped without ownership, so disposing the returned wrapper never frees the
    // native clone. A null native result gives null.
    CroSecStateImp_Plastic_Beam_EC3 ret = (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_Plastic_Beam_EC3(cPtr, false);
    return ret;
  }

  public override CroSecStateImp clone() {
    IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_Plastic_Beam_EC3_clone__SWIG_1(swigCPtr);
    CroSecStateImp_Plastic_Beam_EC3 ret = (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_Plastic_Beam_EC3(cPtr, false);
    return ret;
  }
}
}
