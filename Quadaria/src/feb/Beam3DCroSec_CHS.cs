/*
 * Extends the Beam3DCroSec wrapper for a native section whose constructors take two extra leading
 * values, d and t, ahead of the base parameter list. Lifetime handling matches the base:
 * constructors own the native object, wrappers from assign and clone do not, and Dispose chains
 * upward. croSecClass and isHollow override the base so that calls through a Beam3DCroSec
 * reference still reach this type's native routines.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Beam3DCroSec_CHS : Beam3DCroSec {
  /// <summary>
  /// This level's pointer; the Beam3DCroSec base and its own base each hold further converted
  /// pointers to the same native object.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is converted by Beam3DCroSec_CHS_SWIGUpcast here and again by
  /// Beam3DCroSec_SWIGUpcast in the base constructor. Each level stores a pointer for its own type,
  /// while all levels share the one inherited cMemoryOwn flag.
  /// </summary>
  internal Beam3DCroSec_CHS(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Beam3DCroSec_CHS_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3DCroSec_CHS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Beam3DCroSec_CHS() {
    Dispose();
  }

  /// <summary>
  /// Traced for an owning wrapper: this level clears the flag, calls delete_Beam3DCroSec_CHS and
  /// zeroes its handle. Beam3DCroSec.Dispose then finds its own handle nonzero but the flag already
  /// false, so it only zeroes that handle and does not delete a second time.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Beam3DCroSec_CHS(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owning wrapper around the parameterless native constructor.
  /// </summary>
  public Beam3DCroSec_CHS() : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_0(), true) {
  }

  /// <summary>
  /// The full list puts d and t first, followed by the Beam3DCroSec constructor's parameters. The
  /// overloads below drop trailing parameters down to d, t, A, Iyy and Izz, each through its own
  /// native constructor. Binding is positional, so every overload needs d and t.
  /// </summary>
  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_1(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_2(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_3(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_4(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_5(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_6(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_7(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_8(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_9(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_10(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_11(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_12(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_13(d, t, A, Iyy, Izz, Ipp, ky, kz, _group, Wely), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_14(d, t, A, Iyy, Izz, Ipp, ky, kz, _group), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_15(d, t, A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_16(d, t, A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz, double Ipp) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_17(d, t, A, Iyy, Izz, Ipp), true) {
  }

  public Beam3DCroSec_CHS(double d, double t, double A, double Iyy, double Izz) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_18(d, t, A, Iyy, Izz), true) {
  }

  /// <summary>
  /// A null arg becomes a zero handle, and a native copy error is rethrown once the wrapper exists.
  /// </summary>
  public Beam3DCroSec_CHS(Beam3DCroSec_CHS arg) : this(quadariaPINVOKE.new_Beam3DCroSec_CHS__SWIG_19(Beam3DCroSec_CHS.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overloads the base assign by parameter type, so a Beam3DCroSec_CHS argument selects it.
  /// The result wraps the returned pointer without ownership, so disposing it deletes nothing.
  /// </summary>
  public Beam3DCroSec_CHS assign(Beam3DCroSec_CHS arg) {
    Beam3DCroSec_CHS ret = new Beam3DCroSec_CHS(quadariaPINVOKE.Beam3DCroSec_CHS_assign(swigCPtr, Beam3DCroSec_CHS.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null on a zero pointer; otherwise it returns a non-owning Beam3DCroSec_CHS. mapDict
  /// passes through as an opaque handle.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_CHS_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Beam3DCroSec_CHS ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_CHS(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Overriding means a clone call through a Beam3DCroSec reference still yields a Beam3DCroSec_CHS
  /// wrapper, non-owning and null on zero.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_CHS_clone__SWIG_1(swigCPtr);
    Beam3DCroSec_CHS ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_CHS(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Routes the copy through this type's native entry point and rethrows any native error.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariaPINVOKE.Beam3DCroSec_CHS_copy(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Callers holding a Beam3DCroSec reference reach this native routine instead of the base one.
  /// The result comes back without a pending-exception check.
  /// </summary>
  public override uint croSecClass(double Ncompr, double My, double Mz, double eps) {
    uint ret = quadariaPINVOKE.Beam3DCroSec_CHS_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
    return ret;
  }

  /// <summary>
  /// Uses this type's native routine in place of the base one, with no pending-exception check.
  /// </summary>
  public override bool isHollow() {
    bool ret = quadariaPINVOKE.Beam3DCroSec_CHS_isHollow(swigCPtr);
    return ret;
  }

}

}
