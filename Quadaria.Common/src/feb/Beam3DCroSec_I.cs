/*
 * Wraps a native I-shaped beam cross-section object and reaches it only through the static
 * P/Invoke functions in quadariafebPINVOKE. Every constructor calls a native factory, receives a
 * raw pointer and hands it to the internal constructor, which stores it and passes an upcast copy
 * to the base class. The instance methods pass that stored handle to a native function and return
 * its result, so the native object holds all of the state. Ownership is a flag shared with the
 * base class: Dispose deletes the native object only while that flag is set, and swigRelease
 * clears the flag so the pointer can be handed on. Some calls check the pending-exception slot
 * afterwards, so a native error becomes a managed exception at that point.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Beam3DCroSec_I : Beam3DCroSecZSymm {
  /// <summary>
  /// Pointer to the native object as this derived type. The base class receives a separately upcast
  /// pointer, so the two may differ. HandleRef keeps this wrapper reachable while a native call
  /// that uses the handle is running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Shared by every public constructor and by the wrappers returned from assign and clone. When
  /// cMemoryOwn is true, Dispose deletes the native object; when it is false, the wrapper only
  /// borrows it.
  /// </summary>
  internal Beam3DCroSec_I(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DCroSec_I_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing, so the native functions that take
  /// this handle receive a null pointer for a null argument.
  /// </summary>
  internal static HandleRef getCPtr(Beam3DCroSec_I obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native pointer to a caller that will own it. It throws if this wrapper does not own
  /// the memory, and a null wrapper gives a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Beam3DCroSec_I obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // The flag is cleared before Dispose so that Dispose zeroes the wrapper's handle without
      // deleting the native object, and the pointer saved above stays valid for the caller.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The lock makes concurrent or repeated Dispose calls see a consistent handle and flag. The
  /// native delete runs only when the handle is non-zero and owned. The flag is cleared before the
  /// delete, and the handle is zeroed afterwards, so a second call deletes nothing and later calls
  /// pass a null pointer. base.Dispose runs on every call, including one on an already zeroed
  /// handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3DCroSec_I(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The wrapper owns the object that the native default constructor returns and deletes it on
  /// Dispose.
  /// </summary>
  public Beam3DCroSec_I() : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_0(), true) {
  }

  /// <summary>
  /// Fullest overload, with thirty-one arguments. Each overload below drops the last parameter of
  /// the one above and calls its own native entry, so the values it leaves out are set on the
  /// native side. Material goes through getCPtr, so a null material is passed as a null pointer.
  /// Unlike the copy constructors, these overloads do not check the pending-exception slot.
  /// </summary>
  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT, double zg) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_1(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT, zg), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_2(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_3(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_4(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  /// <summary>
  /// Ends at Ay_; the next shorter overload drops Ay_ and keeps Wt.
  /// </summary>
  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_5(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_6(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_7(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_8(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply), true) {
  }

  /// <summary>
  /// Ends at alpha_z; the overloads below continue to drop one trailing value each, down to Izz.
  /// </summary>
  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_9(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_10(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz, alpha_y), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_, double iz) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_11(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_, iz), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz_) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_12(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz_), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_13(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_14(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_15(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min), true) {
  }

  /// <summary>
  /// Last overload to take the int _family_idx; shorter ones stop at the section constants before
  /// it.
  /// </summary>
  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_16(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _family_idx), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_17(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_18(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_19(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp), true) {
  }

  /// <summary>
  /// Shortest overload: material, the plate dimensions, zs, r, A, Iyy and Izz are all required
  /// here.
  /// </summary>
  public Beam3DCroSec_I(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_20(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz), true) {
  }

  /// <summary>
  /// Copy constructor that also passes mapDict to the native copy. The new wrapper already owns the
  /// copy when the pending-exception check runs, and that check throws any error raised by the
  /// native call.
  /// </summary>
  public Beam3DCroSec_I(Beam3DCroSec_I arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_21(Beam3DCroSec_I.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Plain copy of arg into a newly owned native object; a native error is rethrown after the call.
  /// </summary>
  public Beam3DCroSec_I(Beam3DCroSec_I arg) : this(quadariafebPINVOKE.new_Beam3DCroSec_I__SWIG_22(Beam3DCroSec_I.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper is built with ownership false, so disposing it never deletes the object
  /// the native assign returns. It stays valid only as long as that native object lives.
  /// </summary>
  public Beam3DCroSec_I assign(Beam3DCroSec_I arg) {
    Beam3DCroSec_I ret = new Beam3DCroSec_I(quadariafebPINVOKE.Beam3DCroSec_I_assign(swigCPtr, Beam3DCroSec_I.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native clone gives null. Otherwise the new wrapper is created with
  /// ownership false, so disposing it does not delete the native clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_I_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_I(cPtr, false);
  }

  /// <summary>
  /// Same as the overload above, without mapDict: a zero pointer gives null and the wrapper does
  /// not own the clone.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_I_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_I(cPtr, false);
  }

  /// <summary>
  /// Overwrites this native object from orig, passing mapDict along. A null orig reaches the native
  /// side as a null pointer through getCPtr, and any native error is thrown here after the call.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Beam3DCroSec_I_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same copy without mapDict; the pending-exception check runs after the native call returns.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Beam3DCroSec_I_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value comes entirely from the native object; nothing is cached in the wrapper.
  /// </summary>
  public double zj_pos() {
    return quadariafebPINVOKE.Beam3DCroSec_I_zj_pos(swigCPtr);
  }

  /// <summary>
  /// Native counterpart of zj_pos, computed on the native side from the same handle.
  /// </summary>
  public double zj_neg() {
    return quadariafebPINVOKE.Beam3DCroSec_I_zj_neg(swigCPtr);
  }

  /// <summary>
  /// The four doubles go to the native routine unchanged, and its int result is returned as it is.
  /// </summary>
  public override int croSecClass(double Ncompr, double My, double Mz, double eps) {
    return quadariafebPINVOKE.Beam3DCroSec_I_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
  }

  /// <summary>
  /// The answer comes from the native object rather than being fixed in this class.
  /// </summary>
  public override bool isHollow() {
    return quadariafebPINVOKE.Beam3DCroSec_I_isHollow(swigCPtr);
  }

  /// <summary>
  /// Also decided by the native object, so callers that branch on it depend on the native
  /// implementation.
  /// </summary>
  public override bool isIProfile() {
    return quadariafebPINVOKE.Beam3DCroSec_I_isIProfile(swigCPtr);
  }

  /// <summary>
  /// The height is read from the native object on each call, so it reflects any later copy or
  /// assign into this object.
  /// </summary>
  public override double height() {
    return quadariafebPINVOKE.Beam3DCroSec_I_height(swigCPtr);
  }

}

}
