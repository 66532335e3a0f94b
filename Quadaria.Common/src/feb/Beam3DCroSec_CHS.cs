/*
 * Wraps a native circular-hollow beam cross-section that derives from Beam3DCroSecYZSymm, letting
 * C# build, copy and query it through quadariafebPINVOKE. Each wrapper holds its own handle to the
 * native object and uses the ownership flag it shares with the base: every public constructor
 * takes ownership, while assign and clone wrap the pointers they return without it. Dispose
 * deletes the native object only while ownership is held and then always calls the base Dispose.
 * Shape, class and stress queries are direct native calls; the constructors, assign and copy
 * methods check for a queued native error after the call and rethrow it.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Adds shape predicates, height and croSecClass to the copy, clone and stress overrides of the
/// base, and forwards each to a Beam3DCroSec_CHS native function.
/// </summary>
public class Beam3DCroSec_CHS : Beam3DCroSecYZSymm {
  /// <summary>
  /// This class's own pointer; the base keeps a separately upcast one, so both handles must stay
  /// valid together until Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast for the base constructor while this class stores it unchanged;
  /// cMemoryOwn says whether this wrapper must delete the object.
  /// </summary>
  internal Beam3DCroSec_CHS(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DCroSec_CHS_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so passing null into a native call means a null
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(Beam3DCroSec_CHS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out: the returned handle becomes the caller's to manage, and this wrapper
  /// is left disposed.
  /// </summary>
  internal static HandleRef swigRelease(Beam3DCroSec_CHS obj) {
    if (obj != null) {
      // Only an owning wrapper can give ownership away; otherwise this throws
      // ApplicationException.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // Clearing ownership first makes the following Dispose skip the native delete.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Idempotent: once the handle is zero, later calls do nothing here except call base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Serializes disposal on this instance so the native delete cannot run twice in parallel.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Deletes the native object only while owning; a non-owning wrapper just drops its
        // pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3DCroSec_CHS(swigCPtr);
        }
        // Zeroing the handle marks the wrapper as disposed for every later call.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called even when this class had nothing to delete, so the base state is reset every time.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Allocates a native object through the no-argument native constructor; the wrapper owns it.
  /// </summary>
  public Beam3DCroSec_CHS() : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_0(), true) {
  }

  /// <summary>
  /// The longest parameter list: d and t come before A, and there is a single Wely where the
  /// Z-symmetric section takes Wely_min and Wely_max. Each shorter overload below drops trailing
  /// parameters, zg first, and calls its own numbered native constructor.
  /// </summary>
  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT, double zg) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_1(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT, zg), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_2(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_3(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_4(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_5(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_6(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_7(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_8(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_9(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_10(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz, double iz) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_11(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz, iz), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy, double Welz) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_12(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy, Welz), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely, double iy) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_13(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely, iy), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_14(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_15(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz, _family_idx), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_16(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_17(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_18(Material.getCPtr(material), d, t, A, Iyy, Izz, Ipp), true) {
  }

  /// <summary>
  /// Shortest form: material, d, t, A, Iyy and Izz; from Ipp on, every parameter is left to the
  /// native overload.
  /// </summary>
  public Beam3DCroSec_CHS(Material material, double d, double t, double A, double Iyy, double Izz) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_19(Material.getCPtr(material), d, t, A, Iyy, Izz), true) {
  }

  /// <summary>
  /// Copy constructor that passes a native map keyed by const void pointers along with the source
  /// object.
  /// </summary>
  public Beam3DCroSec_CHS(Beam3DCroSec_CHS arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_20(Beam3DCroSec_CHS.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    // A native error is queued during the call and rethrown here, so the constructor fails instead
    // of returning a wrapper.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Makes a native copy of arg that this new wrapper owns.
  /// </summary>
  public Beam3DCroSec_CHS(Beam3DCroSec_CHS arg) : this(quadariafebPINVOKE.new_Beam3DCroSec_CHS__SWIG_21(Beam3DCroSec_CHS.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hides the base assign so callers get this class back without a cast.
  /// </summary>
  public new Beam3DCroSec_CHS assign(Beam3DCroSec_CHS arg) {
    // The result does not own its native object, so disposing it never deletes anything.
    Beam3DCroSec_CHS ret = new Beam3DCroSec_CHS(quadariafebPINVOKE.Beam3DCroSec_CHS_assign(swigCPtr, Beam3DCroSec_CHS.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when native code returns a zero pointer; otherwise the result is a non-owning
  /// wrapper typed as DeepCloneable.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_CHS_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_CHS(cPtr, false);
  }

  /// <summary>
  /// Map-free overload; it returns null or a non-owning wrapper the same way as the overload above.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_CHS_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_CHS(cPtr, false);
  }

  /// <summary>
  /// Copies from any ElementCroSec into this object; a native error raised by the copy is rethrown
  /// right after the call.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Beam3DCroSec_CHS_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the overload above, without the map argument.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Beam3DCroSec_CHS_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native int result as it is; Ncompr, My, Mz and eps are passed through without
  /// checks in C#.
  /// </summary>
  public override int croSecClass(double Ncompr, double My, double Mz, double eps) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
  }

  /// <summary>
  /// Each predicate below is a direct native call, with no value cached in C#.
  /// </summary>
  public override bool isCircular() {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_isCircular(swigCPtr);
  }

  public override bool isHollow() {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_isHollow(swigCPtr);
  }

  public override bool isIProfile() {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_isIProfile(swigCPtr);
  }

  /// <summary>
  /// Overrides the base height with the native result for this section.
  /// </summary>
  public override double height() {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_height(swigCPtr);
  }

  /// <summary>
  /// N alone, N with My, or all three: each sig_min form calls a separate native overload.
  /// </summary>
  public override double sig_min(double N, double My, double Mz) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_sig_min__SWIG_0(swigCPtr, N, My, Mz);
  }

  public override double sig_min(double N, double My) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_sig_min__SWIG_1(swigCPtr, N, My);
  }

  public override double sig_min(double N) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_sig_min__SWIG_2(swigCPtr, N);
  }

  /// <summary>
  /// Same three argument forms as sig_min, each forwarded to its own native function and returned
  /// unchanged.
  /// </summary>
  public override double sig_max(double N, double My, double Mz) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_sig_max__SWIG_0(swigCPtr, N, My, Mz);
  }

  public override double sig_max(double N, double My) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_sig_max__SWIG_1(swigCPtr, N, My);
  }

  public override double sig_max(double N) {
    return quadariafebPINVOKE.Beam3DCroSec_CHS_sig_max__SWIG_2(swigCPtr, N);
  }

}
}
