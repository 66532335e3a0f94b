/*
 * Wraps model-wide load-case settings held natively, mainly a gravity vector and a flag for
 * whether gravity is active. Gravity can be read in global axes, transformed into a given CooSys,
 * or set from a Vec3d. The Vec3d wrappers returned differ in ownership, which decides whether
 * their Dispose frees native memory. Copy construction, assign, copy and the gravity methods that
 * take an argument check for a pending native exception.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadCaseModel : DeepCloneable {
  private HandleRef swigCPtr;

  internal LoadCaseModel(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadCaseModel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadCaseModel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears ownership before Dispose so only the handle is reset and the native object survives for
  /// the caller. A non-owning wrapper throws.
  /// </summary>
  internal static HandleRef swigRelease(LoadCaseModel obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // Deletes the native model only if owned. Resetting the handle then makes later calls a
      // no-op before the base is disposed.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadCaseModel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public LoadCaseModel() : this(quadariafebPINVOKE.new_LoadCaseModel__SWIG_0(), true) {
  }

  public LoadCaseModel(LoadCaseModel arg) : this(quadariafebPINVOKE.new_LoadCaseModel__SWIG_1(LoadCaseModel.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper around the pointer the native assignment returns.
  /// </summary>
  public LoadCaseModel assign(LoadCaseModel arg) {
    LoadCaseModel ret = new LoadCaseModel(quadariafebPINVOKE.LoadCaseModel_assign(swigCPtr, LoadCaseModel.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseModel_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseModel(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseModel_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseModel(cPtr, false);
  }

  public virtual void copy(LoadCaseModel orig) {
    quadariafebPINVOKE.LoadCaseModel_copy(swigCPtr, LoadCaseModel.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Non-owning wrapper, so disposing it does not delete the native vector it points at.
  /// </summary>
  public Vec3d gravity_global() {
    return new Vec3d(quadariafebPINVOKE.LoadCaseModel_gravity_global(swigCPtr), false);
  }

  /// <summary>
  /// Owning wrapper around the vector returned for coosys, freed on Dispose. The native error check
  /// runs before the result is returned.
  /// </summary>
  public Vec3d gravity_local(CooSys coosys) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.LoadCaseModel_gravity_local(swigCPtr, CooSys.getCPtr(coosys)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps the native setter's return value without ownership. A native error raised while setting
  /// is rethrown after that wrapper exists.
  /// </summary>
  public Vec3d setGravity(Vec3d g) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.LoadCaseModel_setGravity(swigCPtr, Vec3d.getCPtr(g)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The parameterless overload reads the flag. The bool overload passes v to native code and
  /// returns whatever bool it gives back.
  /// </summary>
  public bool g_isActive() {
    return quadariafebPINVOKE.LoadCaseModel_g_isActive__SWIG_0(swigCPtr);
  }

  public bool g_isActive(bool v) {
    return quadariafebPINVOKE.LoadCaseModel_g_isActive__SWIG_1(swigCPtr, v);
  }

}

}
