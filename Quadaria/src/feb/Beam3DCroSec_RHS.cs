/*
 * Wraps a native beam cross-section object in a managed class so that .NET code can build, copy,
 * clone and query it through the quadariaPINVOKE entry points. Each public member forwards its
 * arguments and the stored handle to one native function, then converts the returned pointer or
 * value back. Every construction path ends in the internal (IntPtr, bool) constructor. That
 * constructor records the derived pointer here and an upcast pointer in the base class, so both
 * handles must describe the same native object. Whether the native object is deleted depends on
 * the ownership flag set at construction, which the first Dispose clears.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Derives from Beam3DCroSec_I and overrides clone, copy, croSecClass and isHollow, so calls made
/// through a base reference still reach the RHS native functions.
/// </summary>
public class Beam3DCroSec_RHS : Beam3DCroSec_I {
  /// <summary>
  /// Pointer to the native object, typed as this derived class; the base keeps its own upcast
  /// pointer. Dispose zeroes this handle, so any later call passes a null pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The native pointer is upcast before it reaches the base constructor, because the base-class
  /// view of a derived native object need not have the same address. cMemoryOwn goes to the base,
  /// which holds the ownership flag that Dispose reads.
  /// </summary>
  internal Beam3DCroSec_RHS(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Beam3DCroSec_RHS_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls. A null argument becomes a zero handle,
  /// so native code receives a null pointer and no NullReferenceException is thrown here.
  /// </summary>
  internal static HandleRef getCPtr(Beam3DCroSec_RHS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization; in that case
  /// the native object is released on the finalizer thread.
  /// </summary>
  ~Beam3DCroSec_RHS() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps a finalizer and an explicit Dispose from deleting the same
    // native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so a repeated or re-entrant Dispose cannot
          // delete a second time.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Beam3DCroSec_RHS(swigCPtr);
        }
        // The handle is zeroed even for non-owning wrappers, so every later Dispose skips this
        // block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base then releases its upcast handle. It sees the shared swigCMemOwn flag already
      // false, so for an owned object only the delete above frees native memory.
      base.Dispose();
    }
  }

  /// <summary>
  /// Default constructor; the new native object is owned, so Dispose or the finalizer deletes it.
  /// </summary>
  public Beam3DCroSec_RHS() : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_0(), true) {
  }

  /// <summary>
  /// The eighteen parameter constructors form one list that loses a trailing parameter at each
  /// step, from 28 values ending in alpha_LT down to 11 ending in Izz. Each step calls its own
  /// native constructor, and the new wrapper owns every result. Arguments pass by value in the
  /// order shown; _group is the only int.
  /// </summary>
  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_1(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_2(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_3(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_4(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_5(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_6(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_7(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_8(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_9(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz, double iz) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_10(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz, iz), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy, double Welz) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_11(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy, Welz), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely, double iy) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_12(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely, iy), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group, double Wely) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_13(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group, Wely), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz, int _group) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_14(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz, _group), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_15(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp, double ky) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_16(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz, double Ipp) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_17(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz, Ipp), true) {
  }

  public Beam3DCroSec_RHS(double h, double w_thick, double u_width, double u_thick, double l_width, double l_thick, double zs, double r, double A, double Iyy, double Izz) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_18(h, w_thick, u_width, u_thick, l_width, l_thick, zs, r, A, Iyy, Izz), true) {
  }

  /// <summary>
  /// Copy constructor; the new wrapper owns the native copy, and a null arg reaches native code as
  /// a null pointer.
  /// </summary>
  public Beam3DCroSec_RHS(Beam3DCroSec_RHS arg) : this(quadariaPINVOKE.new_Beam3DCroSec_RHS__SWIG_19(Beam3DCroSec_RHS.getCPtr(arg)), true) {
    // Native errors are recorded as a pending managed exception during the call and rethrown here
    // after construction, so the caller sees an ordinary exception.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSec_RHS assign(Beam3DCroSec_RHS arg) {
    // The returned wrapper is built with cMemoryOwn false, so disposing it never deletes the
    // native object it points to. That object's lifetime stays with whichever wrapper owns it.
    Beam3DCroSec_RHS ret = new Beam3DCroSec_RHS(quadariaPINVOKE.Beam3DCroSec_RHS_assign(swigCPtr, Beam3DCroSec_RHS.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict is passed only as an opaque native map handle; the managed side never reads its
  /// contents.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_RHS_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from native code yields null. Otherwise the clone is wrapped without
    // ownership, so this wrapper never deletes the native clone.
    Beam3DCroSec_RHS ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_RHS(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Same as the overload above but without a map argument; the same null and ownership rules apply
  /// to the result.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Beam3DCroSec_RHS_clone__SWIG_1(swigCPtr);
    Beam3DCroSec_RHS ret = (cPtr == IntPtr.Zero) ? null : new Beam3DCroSec_RHS(cPtr, false);
    return ret;
  }

  public override void copy(ElementCroSec orig) {
    // Overwrites this native object from orig through orig's ElementCroSec handle, so orig may be
    // any ElementCroSec wrapper. A null orig becomes a null pointer.
    quadariaPINVOKE.Beam3DCroSec_RHS_copy(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes Ncompr, My, Mz and eps unchanged to native code and returns its unsigned result, with
  /// no managed check and no pending-exception test.
  /// </summary>
  public override uint croSecClass(double Ncompr, double My, double Mz, double eps) {
    uint ret = quadariaPINVOKE.Beam3DCroSec_RHS_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
    return ret;
  }

  /// <summary>
  /// Answered entirely by native code; no managed state is read besides the handle.
  /// </summary>
  public override bool isHollow() {
    bool ret = quadariaPINVOKE.Beam3DCroSec_RHS_isHollow(swigCPtr);
    return ret;
  }

}

}
