/*
 * Wraps a native beam cross-section object for managed callers, forwarding every constructor,
 * method and property to entry points on quadariaPINVOKE. Each instance holds a HandleRef to the
 * native object plus an inherited ownership flag. Constructors that create a native object take
 * ownership; wrappers built around pointers returned by assign or clone do not. Calls that can
 * raise a native error check SWIGPendingException afterwards and rethrow it as a managed
 * exception. Dispose releases an owned native object once, then hands off to the base class, which
 * keeps its own converted pointer to the same object.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Beam3DCroSec : Truss3DCroSec {
  /// <summary>
  /// This level's pointer to the native object; the base class keeps a separately converted copy of
  /// the same object. It becomes a zero handle after Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by Beam3DCroSec_SWIGUpcast, while this level stores
  /// cPtr unconverted for its own calls, so each level talks to the native object with a pointer
  /// suited to its type. When cMemoryOwn is true, this wrapper deletes the native object on
  /// Dispose.
  /// </summary>
  internal Beam3DCroSec(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Beam3DCroSec_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing, so a native call can be given "no
  /// object".
  /// </summary>
  internal static HandleRef getCPtr(Beam3DCroSec obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only for wrappers never disposed explicitly; Dispose then suppresses any further
  /// finalization.
  /// </summary>
  ~Beam3DCroSec() {
    Dispose();
  }

  /// <summary>
  /// Locking on the instance keeps a finalizer and an explicit call from both deleting. The flag is
  /// cleared before delete_Beam3DCroSec and the handle is then zeroed, so a second call skips the
  /// whole block. base.Dispose still runs every time, even when this level's handle was already
  /// zero.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Beam3DCroSec(swigCPtr);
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
  public Beam3DCroSec() : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_0(), true) {
  }

  /// <summary>
  /// This overload takes the full argument list. The overloads below drop one parameter at a time
  /// from the end, down to A, Iyy and Izz, and each calls its own native constructor, which decides
  /// what the omitted values become. Arguments bind by position, so a caller cannot leave out a
  /// middle value such as _group without also supplying every value before it.
  /// </summary>
  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_1(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_2(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_3(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_4(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_5(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_6(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_7(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_8(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_9(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_10(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_11(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_12(A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_13(A, Iyy, Izz, Ipp, ky, kz, _group, Wely), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_14(A, Iyy, Izz, Ipp, ky, kz, _group), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_15(A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_16(A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz, double Ipp) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_17(A, Iyy, Izz, Ipp), true) {
  }

  public Beam3DCroSec(double A, double Iyy, double Izz) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_18(A, Iyy, Izz), true) {
  }

  /// <summary>
  /// getCPtr turns a null arg into a zero handle. The pending-exception check runs only after the
  /// wrapper is built, so a native copy error surfaces as an exception from this constructor.
  /// </summary>
  public Beam3DCroSec(Beam3DCroSec arg) : this(quadariaPINVOKE.new_Beam3DCroSec__SWIG_19(Beam3DCroSec.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned pointer is wrapped with ownership false, so disposing the result only zeroes its
  /// handle and never deletes that native object.
  /// </summary>
  public Beam3DCroSec assign(Beam3DCroSec arg) {
    Beam3DCroSec ret = new Beam3DCroSec(quadariaPINVOKE.Beam3DCroSec_assign(swigCPtr, Beam3DCroSec.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict reaches the native clone as an opaque handle. A zero pointer yields null rather than a
  /// wrapper. Otherwise the clone is wrapped without ownership, so Dispose on it clears the managed
  /// handle but does not delete the native clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Beam3DCroSec ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Follows the same null-on-zero, non-owning rule as the overload above. The wrapper is a plain
  /// Beam3DCroSec whatever the native object's own type.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_clone__SWIG_1(swigCPtr);
    Beam3DCroSec ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec(cPtr, false);
    return ret;
  }

  /// <summary>
  /// orig is passed as an ElementCroSec handle, so any cross-section wrapper compiles here; a
  /// native error from the copy is rethrown before returning.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariaPINVOKE.Beam3DCroSec_copy(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A native error is rethrown before ret is returned, so a failed comparison never yields a
  /// value.
  /// </summary>
  public override bool strongerThan(ElementCroSec other) {
    bool ret = quadariaPINVOKE.Beam3DCroSec_strongerThan(swigCPtr, ElementCroSec.getCPtr(other));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Virtual so a subclass can route to its own native routine. Unlike copy or strongerThan, it is
  /// not followed by a pending-exception check.
  /// </summary>
  public virtual bool isHollow() {
    bool ret = quadariaPINVOKE.Beam3DCroSec_isHollow(swigCPtr);
    return ret;
  }

  /// <summary>
  /// This and every property below read or write the native field on each access, with no
  /// managed-side cache. Values therefore reflect changes made through any other wrapper of the
  /// same native object.
  /// </summary>
  public double Iyy {
    set {
      quadariaPINVOKE.Beam3DCroSec_Iyy_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Iyy_get(swigCPtr);
      return ret;
    } 
  }

  public double Izz {
    set {
      quadariaPINVOKE.Beam3DCroSec_Izz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Izz_get(swigCPtr);
      return ret;
    } 
  }

  public double Ipp {
    set {
      quadariaPINVOKE.Beam3DCroSec_Ipp_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Ipp_get(swigCPtr);
      return ret;
    } 
  }

  public double Cw {
    set {
      quadariaPINVOKE.Beam3DCroSec_Cw_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Cw_get(swigCPtr);
      return ret;
    } 
  }

  public double ky {
    set {
      quadariaPINVOKE.Beam3DCroSec_ky_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_ky_get(swigCPtr);
      return ret;
    } 
  }

  public double kz {
    set {
      quadariaPINVOKE.Beam3DCroSec_kz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_kz_get(swigCPtr);
      return ret;
    } 
  }

  public double Wely {
    set {
      quadariaPINVOKE.Beam3DCroSec_Wely_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Wely_get(swigCPtr);
      return ret;
    } 
  }

  public double Wply {
    set {
      quadariaPINVOKE.Beam3DCroSec_Wply_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Wply_get(swigCPtr);
      return ret;
    } 
  }

  public double iy {
    set {
      quadariaPINVOKE.Beam3DCroSec_iy_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_iy_get(swigCPtr);
      return ret;
    } 
  }

  public double Welz {
    set {
      quadariaPINVOKE.Beam3DCroSec_Welz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Welz_get(swigCPtr);
      return ret;
    } 
  }

  public double Wplz {
    set {
      quadariaPINVOKE.Beam3DCroSec_Wplz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Wplz_get(swigCPtr);
      return ret;
    } 
  }

  public double iz {
    set {
      quadariaPINVOKE.Beam3DCroSec_iz_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_iz_get(swigCPtr);
      return ret;
    } 
  }

  public double alpha_y {
    set {
      quadariaPINVOKE.Beam3DCroSec_alpha_y_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_alpha_y_get(swigCPtr);
      return ret;
    } 
  }

  public double alpha_z {
    set {
      quadariaPINVOKE.Beam3DCroSec_alpha_z_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_alpha_z_get(swigCPtr);
      return ret;
    } 
  }

  public double alpha_LT {
    set {
      quadariaPINVOKE.Beam3DCroSec_alpha_LT_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_alpha_LT_get(swigCPtr);
      return ret;
    } 
  }

  public double Wt {
    set {
      quadariaPINVOKE.Beam3DCroSec_Wt_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Wt_get(swigCPtr);
      return ret;
    } 
  }

  public double Ay {
    set {
      quadariaPINVOKE.Beam3DCroSec_Ay_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Ay_get(swigCPtr);
      return ret;
    } 
  }

  public double Az {
    set {
      quadariaPINVOKE.Beam3DCroSec_Az_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.Beam3DCroSec_Az_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Passes Ncompr, My, Mz and eps to the native routine and returns its unsigned result unchanged,
  /// with no pending-exception check. Being virtual, a subclass override is reached even through a
  /// Beam3DCroSec reference.
  /// </summary>
  public virtual uint croSecClass(double Ncompr, double My, double Mz, double eps) {
    uint ret = quadariaPINVOKE.Beam3DCroSec_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
    return ret;
  }

}

}
