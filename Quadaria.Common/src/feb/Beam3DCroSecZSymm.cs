/*
 * Wraps a native beam cross-section object whose base is Beam3DCroSecYZSymm, so C# code can build
 * it, copy it and query stresses through quadariafebPINVOKE. Each instance keeps its own handle to
 * the native object, plus an ownership flag, swigCMemOwn, that it shares with the base. Every
 * public constructor passes true for that flag, while assign and both clone methods wrap the
 * pointers they get back with false. Dispose deletes the native object only while the flag is set,
 * then chains to the base Dispose. Calls that can report a native error check SWIGPendingException
 * afterwards and rethrow it as a C# exception.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Overrides copying, cloning and the stress queries of the base class, and forwards each call to
/// the matching Beam3DCroSecZSymm native entry point.
/// </summary>
public class Beam3DCroSecZSymm : Beam3DCroSecYZSymm {
  /// <summary>
  /// Handle typed for this class; the base is given a separately upcast pointer, so the two handles
  /// may differ in value, and both are needed.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The raw pointer is upcast before it reaches the base constructor, so base-class calls receive
  /// a pointer of the type they expect, while this class keeps the pointer as it came in;
  /// cMemoryOwn decides whether Dispose may delete it.
  /// </summary>
  internal Beam3DCroSecZSymm(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DCroSecZSymm_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
  /// method throwing in C#.
  /// </summary>
  internal static HandleRef getCPtr(Beam3DCroSecZSymm obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller: it returns the handle and leaves this
  /// wrapper disposed and no longer owning.
  /// </summary>
  internal static HandleRef swigRelease(Beam3DCroSecZSymm obj) {
    if (obj != null) {
      // Releasing a wrapper that never owned its object would let two parties believe they may
      // delete it, so this throws instead.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // The flag is cleared before Dispose runs, so Dispose resets the handle but does not delete
      // the object whose pointer is being returned.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Safe to call more than once: the first call zeroes the handle, so later calls skip the delete
  /// and only reach base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Locking on the instance keeps two threads from both seeing a non-zero handle and deleting
    // the same native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes; non-owning wrappers, such as those from assign or clone,
        // just forget their pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3DCroSecZSymm(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not anything was deleted here, so the base always gets to reset its own
      // state.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a native object with no arguments and takes ownership of it.
  /// </summary>
  public Beam3DCroSecZSymm() : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_0(), true) {
  }

  /// <summary>
  /// The longest of the parameter lists; each shorter overload below drops trailing parameters from
  /// this one, zg first, and calls its own numbered native constructor, leaving the dropped values
  /// to that native overload. Material is passed as its handle, so a null material reaches native
  /// code as a zero pointer.
  /// </summary>
  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT, double zg) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_1(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT, zg), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_2(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_3(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_4(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_5(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_6(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_7(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_8(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_9(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz, double alpha_y) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_10(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz, double iz) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_11(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz, iz), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy, double Welz) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_12(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy, Welz), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max, double iy) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_13(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max, iy), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min, double Wely_max) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_14(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min, Wely_max), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx, double Wely_min) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_15(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx, Wely_min), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _family_idx) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_16(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz, _family_idx), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_17(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_18(Material.getCPtr(material), A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_19(Material.getCPtr(material), A, Iyy, Izz, Ipp), true) {
  }

  /// <summary>
  /// Shortest argument form: material, A, Iyy and Izz; this overload passes no ky or kz.
  /// </summary>
  public Beam3DCroSecZSymm(Material material, double A, double Iyy, double Izz) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_20(Material.getCPtr(material), A, Iyy, Izz), true) {
  }

  /// <summary>
  /// Copy constructor that also passes a native map keyed by const void pointers to the native
  /// copy.
  /// </summary>
  public Beam3DCroSecZSymm(Beam3DCroSecZSymm arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_21(Beam3DCroSecZSymm.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    // Native errors are queued instead of thrown across the boundary, so the check must come right
    // after the call, or the error would surface at some later, unrelated call.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native copy of arg; the new wrapper owns the copy and frees it on Dispose.
  /// </summary>
  public Beam3DCroSecZSymm(Beam3DCroSecZSymm arg) : this(quadariafebPINVOKE.new_Beam3DCroSecZSymm__SWIG_22(Beam3DCroSecZSymm.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hides the base assign so the result is typed as this class.
  /// </summary>
  public new Beam3DCroSecZSymm assign(Beam3DCroSecZSymm arg) {
    // Wrapped with cMemoryOwn false, so disposing the returned wrapper never deletes the native
    // object it points to.
    Beam3DCroSecZSymm ret = new Beam3DCroSecZSymm(quadariafebPINVOKE.Beam3DCroSecZSymm_assign(swigCPtr, Beam3DCroSecZSymm.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from native code becomes null; any other result is wrapped without ownership,
  /// so this wrapper's Dispose does not delete the clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSecZSymm_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSecZSymm(cPtr, false);
  }

  /// <summary>
  /// Same as the overload above, but without the map argument.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSecZSymm_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSecZSymm(cPtr, false);
  }

  /// <summary>
  /// Takes orig as the general ElementCroSec type; the native copy decides how to handle it, and
  /// any error it reports is rethrown here.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Beam3DCroSecZSymm_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Single-argument form of copy, with the same rethrow after the call.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Beam3DCroSecZSymm_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base value with this class's native implementation; no state is kept in C#.
  /// </summary>
  public override double Wely_min_abs() {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_Wely_min_abs(swigCPtr);
  }

  /// <summary>
  /// The three sig_min overloads take N, then optionally My and Mz, and each one calls a different
  /// native overload instead of filling in a default in C#.
  /// </summary>
  public override double sig_min(double N, double My, double Mz) {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_sig_min__SWIG_0(swigCPtr, N, My, Mz);
  }

  public override double sig_min(double N, double My) {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_sig_min__SWIG_1(swigCPtr, N, My);
  }

  public override double sig_min(double N) {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_sig_min__SWIG_2(swigCPtr, N);
  }

  /// <summary>
  /// Same pattern as sig_min: three argument forms, each forwarded to its own native function, with
  /// the result returned unchanged.
  /// </summary>
  public override double sig_max(double N, double My, double Mz) {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_sig_max__SWIG_0(swigCPtr, N, My, Mz);
  }

  public override double sig_max(double N, double My) {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_sig_max__SWIG_1(swigCPtr, N, My);
  }

  public override double sig_max(double N) {
    return quadariafebPINVOKE.Beam3DCroSecZSymm_sig_max__SWIG_2(swigCPtr, N);
  }

}
}
