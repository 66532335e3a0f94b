/*
 * Derived point state that forwards through quadariafebPINVOKE rather than the quadariaPINVOKE
 * used by its base. It can be built empty, from a CooSys, or as a copy, and every constructor
 * takes ownership of the native object. copy(PointState) and dispTransGlobal override the base
 * virtuals, so calls made through a PointState reference reach this type's native functions.
 * Release follows the Dispose(bool) pattern: it frees this level's pointer, then passes disposing
 * on to the base.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class PointStateTransRot : PointState {
  /// <summary>
  /// Pointer to the PointStateTransRot part of the native object. The base keeps the pointer
  /// converted by PointStateTransRot_SWIGUpcast.
  /// </summary>
  private HandleRef swigCPtr;

  internal PointStateTransRot(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.PointStateTransRot_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PointStateTransRot obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PointStateTransRot() {
    Dispose();
  }

  /// <summary>
  /// Clears the ownership flag before delete_PointStateTransRot and zeroes the pointer afterwards,
  /// so a second call under the lock only forwards to base.Dispose(disposing).
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_PointStateTransRot(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose(disposing);
    }
  }

  public PointStateTransRot() : this(quadariafebPINVOKE.new_PointStateTransRot__SWIG_0(), true) {
  }

  /// <summary>
  /// Hands the CooSys pointer to the native constructor. A null coosys becomes a null pointer.
  /// </summary>
  public PointStateTransRot(CooSys coosys) : this(quadariafebPINVOKE.new_PointStateTransRot__SWIG_1(CooSys.getCPtr(coosys)), true) {
  }

  /// <summary>
  /// Copy constructor that also takes a pointer map. A pending native error is raised only after
  /// the wrapper has been built.
  /// </summary>
  public PointStateTransRot(PointStateTransRot arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_PointStateTransRot__SWIG_2(PointStateTransRot.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public PointStateTransRot(PointStateTransRot arg) : this(quadariafebPINVOKE.new_PointStateTransRot__SWIG_3(PointStateTransRot.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Non-owning result, so disposing it leaves the native object alone.
  /// </summary>
  public PointStateTransRot assign(PointStateTransRot arg) {
    PointStateTransRot ret = new PointStateTransRot(quadariafebPINVOKE.PointStateTransRot_assign(swigCPtr, PointStateTransRot.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Null for a zero pointer. Otherwise a non-owning PointStateTransRot wrapper.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.PointStateTransRot_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    PointStateTransRot ret = (cPtr == IntPtr.Zero) ? null : new PointStateTransRot(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.PointStateTransRot_clone__SWIG_1(swigCPtr);
    PointStateTransRot ret = (cPtr == IntPtr.Zero) ? null : new PointStateTransRot(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Declared virtual here rather than as an override, and passes mapDict through to
  /// PointStateTransRot_copy__SWIG_0.
  /// </summary>
  public  virtual void copy(PointState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.PointStateTransRot_copy__SWIG_0(swigCPtr, PointState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base copy, so PointState.copy called on this type runs the TransRot native copy.
  /// </summary>
  public override void copy(PointState orig) {
    quadariafebPINVOKE.PointStateTransRot_copy__SWIG_1(swigCPtr, PointState.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base version. The Vec3d returned is owned.
  /// </summary>
  public override Vec3d dispTransGlobal() {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.PointStateTransRot_dispTransGlobal(swigCPtr), true);
    return ret;
  }

}

}
