namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper around a native beam cross section. Ownership of the native object follows
/// cMemoryOwn, as in the other wrappers.
/// </summary>
public class Beam3DCroSec_I : Beam3DCroSec {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, and this class keeps the derived pointer for its own
  /// native calls.
  /// </summary>
  internal Beam3DCroSec_I(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Beam3DCroSec_I_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3DCroSec_I obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Beam3DCroSec_I() {
    Dispose();
  }

  /// <summary>
  /// The owning flag is cleared before delete, so repeated Dispose or the finalizer frees the
  /// native object only once. The base handle is released afterwards by base.Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Beam3DCroSec_I(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Beam3DCroSec_I() : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_0(), true) {
  }

  /// <summary>
  /// Full form with 28 values. Each shorter overload below drops the last parameter of the one
  /// before it, from alpha_LT back to Izz, and leaves the omitted values to the native side. All
  /// values except _group are doubles, so passing them in the wrong order still compiles.
  /// </summary>
  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_1(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_2(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_3(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_4(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_5(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_6(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_7(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_8(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_9(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_10(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_11(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_12(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_13(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely), true) {
  }

  /// <summary>
  /// _group is the only integer parameter. It sits between the stiffness-like doubles and Wely in
  /// every longer overload.
  /// </summary>
  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_14(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_15(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_16(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_17(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp), true) {
  }

  public Beam3DCroSec_I(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_18(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz), true) {
  }

  /// <summary>
  /// Copy constructor. If arg is null, getCPtr passes a zero handle. Any error the native side
  /// reports is rethrown here rather than left pending for a later call.
  /// </summary>
  public Beam3DCroSec_I(Beam3DCroSec_I arg) : this(quadariaPINVOKE.new_Beam3DCroSec_I__SWIG_19(Beam3DCroSec_I.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSec_I assign(Beam3DCroSec_I arg) {
    // The returned wrapper does not own its native object, so disposing it frees nothing. Only
    // assign, the copy constructor and copy check for a pending native exception. The other calls
    // in this class return without checking.
    Beam3DCroSec_I ret = new Beam3DCroSec_I(quadariaPINVOKE.Beam3DCroSec_I_assign(swigCPtr, Beam3DCroSec_I.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when the native clone yields a null pointer. Otherwise the wrapper is created
  /// without ownership.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_I_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Beam3DCroSec_I ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_I(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_I_clone__SWIG_1(swigCPtr);
    Beam3DCroSec_I ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_I(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Overwrites this object's native data from orig, which is passed through its base ElementCroSec
  /// handle. Native errors, for example from an incompatible orig, surface as the exception thrown
  /// here.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariaPINVOKE.Beam3DCroSec_I_copy(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public double zj_pos() {
    double ret = quadariaPINVOKE.Beam3DCroSec_I_zj_pos(swigCPtr);
    return ret;
  }

  public double zj_neg() {
    double ret = quadariaPINVOKE.Beam3DCroSec_I_zj_neg(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The classification is computed entirely in native code from the given forces and eps. The
  /// result is a plain unsigned class number.
  /// </summary>
  public override uint croSecClass(double Ncompr, double My, double Mz, double eps) {
    uint ret = quadariaPINVOKE.Beam3DCroSec_I_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
    return ret;
  }

  public override bool isHollow() {
    bool ret = quadariaPINVOKE.Beam3DCroSec_I_isHollow(swigCPtr);
    return ret;
  }

}
}
