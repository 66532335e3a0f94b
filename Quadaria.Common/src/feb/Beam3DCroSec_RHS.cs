/*
 * Managed wrapper for a native hollow rectangular beam cross-section that extends the
 * Beam3DCroSec_I wrapper. It keeps its own pointer next to the base class's upcast pointer and
 * shares the base's ownership flag. Construction goes either through a chain of overloads that
 * each drop one more trailing section property, or through copy constructors. Ownership can be
 * handed off with swigRelease. clone, assign and copy work on native objects, and the
 * classification and shape queries forward to native code.
 */
using System;
using System.Runtime.InteropServices;
namespace feb {
public class Beam3DCroSec_RHS : Beam3DCroSec_I {
  /// <summary>
  /// Pointer to the object as this derived type; the base class holds the same object converted to
  /// its own type.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the native upcast, while this class keeps the
  /// unconverted one, so each level of the hierarchy passes a correctly typed pointer to its own
  /// native functions.
  /// </summary>
  internal Beam3DCroSec_RHS(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DCroSec_RHS_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so native code receives a null pointer instead of the call
  /// failing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(Beam3DCroSec_RHS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to the caller, who then becomes responsible for deleting it. For an
  /// owning wrapper it returns the old handle and leaves the wrapper holding a zero handle; for
  /// null it returns a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Beam3DCroSec_RHS obj) {
    if (obj != null) {
      // A non-owning wrapper cannot give away ownership, so it throws instead of letting the
      // native object be deleted twice.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // Ownership is cleared before Dispose, so Dispose only zeroes the handles and does not
      // delete the object the caller now holds.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Deletes the object through the derived native destructor, then zeroes this class's handle and
  /// passes on to the base class.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // The ownership flag is shared with the base class. Clearing it here means base.Dispose
        // will not delete the same object again through its upcast pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3DCroSec_RHS(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when this level's handle was already zero, so the base class always releases its
      // own handle.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a native section with no arguments; the returned wrapper owns it.
  /// </summary>
  public Beam3DCroSec_RHS() : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_0(), true) {
  }

  /// <summary>
  /// The longest of a chain of overloads. Each shorter overload below drops the last parameter and
  /// calls its own native constructor, so the values of the omitted trailing properties are decided
  /// on the native side. For example, leaving out alpha_LT selects the next overload, which passes
  /// 29 arguments instead of 30. These overloads do not check for pending native exceptions.
  /// </summary>
  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_1(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_2(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_3(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_4(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_5(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_6(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_7(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y, double alpha_z) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_8(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz, double alpha_y) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_9(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz, alpha_y), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_, double iz) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_10(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_, iz), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy, double Welz_) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_11(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy, Welz_), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max, double iy) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_12(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max, iy), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min, double Wely_max) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_13(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min, Wely_max), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely_min) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_14(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely_min), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_15(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_16(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_17(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_18(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp), true) {
  }

  /// <summary>
  /// Shortest form: material, the seven section dimensions, then area and the two bending inertias.
  /// </summary>
  public Beam3DCroSec_RHS(Material material, double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_19(Material.getCPtr(material), h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz), true) {
  }

  /// <summary>
  /// Copy constructor that also takes a native map, passed through as a pointer. The new wrapper
  /// owns the resulting object, and any native exception is rethrown here.
  /// </summary>
  public Beam3DCroSec_RHS(Beam3DCroSec_RHS arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_20(Beam3DCroSec_RHS.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Plain copy constructor; the new wrapper owns the native copy.
  /// </summary>
  public Beam3DCroSec_RHS(Beam3DCroSec_RHS arg) : this(quadariafebPINVOKE.new_Beam3DCroSec_RHS__SWIG_21(Beam3DCroSec_RHS.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies arg into this object on the native side. The returned wrapper does not own its pointer,
  /// so disposing it never deletes the object it refers to.
  /// </summary>
  public Beam3DCroSec_RHS assign(Beam3DCroSec_RHS arg) {
    Beam3DCroSec_RHS ret = new Beam3DCroSec_RHS(quadariafebPINVOKE.Beam3DCroSec_RHS_assign(swigCPtr, Beam3DCroSec_RHS.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when native code gives back a null pointer. Otherwise the wrapper is created
  /// without ownership, so disposing it does not delete the clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_RHS_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_RHS(cPtr, false);
  }

  /// <summary>
  /// Same as the overload with a map, including the null result and the non-owning wrapper.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_RHS_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_RHS(cPtr, false);
  }

  /// <summary>
  /// Copies the state of orig, which can be any ElementCroSec, into this object. A native
  /// exception, for example a type mismatch reported by the native side, is rethrown after the
  /// call.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Beam3DCroSec_RHS_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Beam3DCroSec_RHS_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the compressive force, the two bending moments and eps straight to native code and
  /// returns its integer class result unchanged.
  /// </summary>
  public override int croSecClass(double Ncompr, double My, double Mz, double eps) {
    return quadariafebPINVOKE.Beam3DCroSec_RHS_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
  }

  public override bool isHollow() {
    return quadariafebPINVOKE.Beam3DCroSec_RHS_isHollow(swigCPtr);
  }

  public override bool isIProfile() {
    return quadariafebPINVOKE.Beam3DCroSec_RHS_isIProfile(swigCPtr);
  }

}
}
