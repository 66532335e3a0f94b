/*
 * Wraps a native uniformly distributed load built from a vector and an orientation. It derives
 * from LoadOnLine and is the base of both translational wrappers. It can update the load from a
 * coordinate system, scale it, and return its local vector for a given coordinate system.
 * Ownership follows the shared pattern: public constructors own the native object, while assign
 * and clone results do not, and Dispose deletes only when owned.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadUniformlyDistributed : LoadOnLine {
  /// <summary>
  /// Typed pointer for this layer, separate from the upcast pointer passed to LoadOnLine.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The LoadOnLine constructor receives the upcast pointer, and this layer keeps the original one.
  /// </summary>
  internal LoadUniformlyDistributed(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadUniformlyDistributed_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadUniformlyDistributed obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws for a wrapper that does not own its object. Otherwise it clears ownership, disposes the
  /// wrapper and returns the handle it captured beforehand.
  /// </summary>
  internal static HandleRef swigRelease(LoadUniformlyDistributed obj) {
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
    // The ownership flag is cleared before the native delete and before base.Dispose, so
    // LoadOnLine sees the object as no longer owned.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadUniformlyDistributed(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Orientation crosses to native code as an int; native errors are rethrown.
  /// </summary>
  public LoadUniformlyDistributed(Vec3d q, Load.loadOrientation q_orient) : this(quadariafebPINVOKE.new_LoadUniformlyDistributed__SWIG_1(Vec3d.getCPtr(q), (int)q_orient), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadUniformlyDistributed(LoadUniformlyDistributed arg) : this(quadariafebPINVOKE.new_LoadUniformlyDistributed__SWIG_2(LoadUniformlyDistributed.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper around the native assignment result.
  /// </summary>
  public LoadUniformlyDistributed assign(LoadUniformlyDistributed arg) {
    LoadUniformlyDistributed ret = new LoadUniformlyDistributed(quadariafebPINVOKE.LoadUniformlyDistributed_assign(swigCPtr, LoadUniformlyDistributed.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero native pointer yields null, and any other clone is wrapped without ownership.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadUniformlyDistributed_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadUniformlyDistributed(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadUniformlyDistributed_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadUniformlyDistributed(cPtr, false);
  }

  public void copy(Load orig) {
    quadariafebPINVOKE.LoadUniformlyDistributed_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base update, so a call made through a LoadOnLine or Load reference reaches this
  /// native implementation.
  /// </summary>
  public override void update(CooSys coosys) {
    quadariafebPINVOKE.LoadUniformlyDistributed_update(swigCPtr, CooSys.getCPtr(coosys));
  }

  /// <summary>
  /// The returned Vec3d owns its native copy, and a native error is rethrown before it is returned.
  /// </summary>
  public Vec3d q_local(CooSys coosys) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.LoadUniformlyDistributed_q_local(swigCPtr, CooSys.getCPtr(coosys)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides the base scale, so a scale call through any base reference reaches this native
  /// version.
  /// </summary>
  public override void scale(double factor) {
    quadariafebPINVOKE.LoadUniformlyDistributed_scale(swigCPtr, factor);
  }

}

}
