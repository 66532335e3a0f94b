/*
 * Wraps a native point load so managed code can build one from a force vector, an optional moment
 * vector and an optional orientation, then copy, clone, update, scale it or read its load vectors.
 * Each instance keeps its own native pointer as well as the upcast pointer passed to Load. The
 * ownership flag inherited from the base decides whether Dispose deletes the native object. Most
 * calls then check for an error the native side left pending and rethrow it here as a managed
 * exception.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadPoint : Load {
  /// <summary>
  /// Native pointer typed as this class; the base gets a separately upcast pointer, and the two can
  /// differ, so each layer must use its own.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn true makes this wrapper responsible for deleting the native object; the public
  /// constructors pass true, and assign and clone pass false.
  /// </summary>
  internal LoadPoint(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadPoint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadPoint obj) {
    // A null wrapper becomes a zero handle, so the native call gets a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers the native object to another owner. The handle is read before Dispose zeroes it, and
  /// the flag is cleared first so Dispose does not delete the object. Throws if this wrapper never
  /// owned it.
  /// </summary>
  internal static HandleRef swigRelease(LoadPoint obj) {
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
    // The lock stops two threads from both seeing a live handle and deleting twice. Clearing the
    // flag before base.Dispose means the base sees the object as no longer owned.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The orientation enum crosses to native code as its integer value.
  /// </summary>
  public LoadPoint(Vec3d f, Vec3d m, Load.loadOrientation orient) : this(quadariafebPINVOKE.new_LoadPoint__SWIG_1(Vec3d.getCPtr(f), Vec3d.getCPtr(m), (int)orient), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadPoint(Vec3d f, Vec3d m) : this(quadariafebPINVOKE.new_LoadPoint__SWIG_2(Vec3d.getCPtr(f), Vec3d.getCPtr(m)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadPoint(Vec3d f, Load.loadOrientation orient) : this(quadariafebPINVOKE.new_LoadPoint__SWIG_3(Vec3d.getCPtr(f), (int)orient), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadPoint(Vec3d f) : this(quadariafebPINVOKE.new_LoadPoint__SWIG_4(Vec3d.getCPtr(f)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadPoint(LoadPoint arg) : this(quadariafebPINVOKE.new_LoadPoint__SWIG_5(LoadPoint.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper points at whatever the native assignment returns and does not own it, so
  /// disposing it never deletes that object.
  /// </summary>
  public LoadPoint assign(LoadPoint arg) {
    LoadPoint ret = new LoadPoint(quadariafebPINVOKE.LoadPoint_assign(swigCPtr, LoadPoint.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict is handed to the native clone. A zero pointer comes back as null, and the wrapper
  /// around a copy does not own it.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadPoint_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadPoint(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadPoint_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadPoint(cPtr, false);
  }

  public void copy(Load orig) {
    quadariafebPINVOKE.LoadPoint_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void update(SWIGTYPE_p_Mat33_GloLoc tmat_l2g) {
    quadariafebPINVOKE.LoadPoint_update__SWIG_0(swigCPtr, SWIGTYPE_p_Mat33_GloLoc.getCPtr(tmat_l2g));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void update(CooSys coosys) {
    quadariafebPINVOKE.LoadPoint_update__SWIG_1(swigCPtr, CooSys.getCPtr(coosys));
  }

  public override void scale(double factor) {
    quadariafebPINVOKE.LoadPoint_scale(swigCPtr, factor);
  }

  /// <summary>
  /// The result is created as not owning its native vector, so disposing it does not free that
  /// memory.
  /// </summary>
  public SWIGTYPE_p_VecReal L_global() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.LoadPoint_L_global(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Unlike L_global, the result is created as owning its native vector.
  /// </summary>
  public SWIGTYPE_p_VecReal globalLoad(CooSys nodal_coosys) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.LoadPoint_globalLoad(swigCPtr, CooSys.getCPtr(nodal_coosys)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
