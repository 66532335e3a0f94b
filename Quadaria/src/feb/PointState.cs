/*
 * Wraps a native point state holding displacement and force values and forwards each call through
 * quadariaPINVOKE. clear, scale and add change the native state in place. disp and force read
 * either one entry by index as a double, or the whole vector as a non-owning view.
 * PointStateTransRot derives from this class and overrides copy and dispTransGlobal.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class PointState : DeepCloneable {
  /// <summary>
  /// Pointer to the PointState part of the native object. The pointer converted by
  /// PointState_SWIGUpcast goes to the DeepCloneable base.
  /// </summary>
  private HandleRef swigCPtr;

  internal PointState(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.PointState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PointState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PointState() {
    Dispose();
  }

  /// <summary>
  /// Locks the wrapper, deletes the native state only if this wrapper owns it, then zeroes the
  /// pointer so a repeated call does nothing further before base.Dispose runs.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_PointState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Returns a non-owning wrapper around the pointer from native assign.
  /// </summary>
  public PointState assign(PointState arg) {
    PointState ret = new PointState(quadariaPINVOKE.PointState_assign(swigCPtr, PointState.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Null when native code returns a zero pointer. Otherwise the clone is wrapped without
  /// ownership.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.PointState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.PointState_clone__SWIG_1(swigCPtr);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Virtual so that PointStateTransRot.copy runs when the object is really of that type.
  /// </summary>
  public virtual void copy(PointState orig) {
    quadariaPINVOKE.PointState_copy(swigCPtr, PointState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear() {
    quadariaPINVOKE.PointState_clear(swigCPtr);
  }

  /// <summary>
  /// Multiplies the native state by fac in place.
  /// </summary>
  public void scale(double fac) {
    quadariaPINVOKE.PointState_scale(swigCPtr, fac);
  }

  public void add(PointState other) {
    quadariaPINVOKE.PointState_add(swigCPtr, PointState.getCPtr(other));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads a single entry. ind is passed unchecked, so native code decides what an out-of-range
  /// index does.
  /// </summary>
  public double disp(int ind) {
    double ret = quadariaPINVOKE.PointState_disp__SWIG_0(swigCPtr, ind);
    return ret;
  }

  /// <summary>
  /// Non-owning view of the whole displacement vector, valid only while this state exists.
  /// </summary>
  public SWIGTYPE_p_VecReal disp() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.PointState_disp__SWIG_1(swigCPtr), false);
    return ret;
  }

  public void updateDisplacements(SWIGTYPE_p_VecReal disp) {
    quadariaPINVOKE.PointState_updateDisplacements(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(disp));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual, and overridden in PointStateTransRot. The Vec3d result is owned.
  /// </summary>
  public virtual Vec3d dispTransGlobal() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.PointState_dispTransGlobal(swigCPtr), true);
    return ret;
  }

  public double resDispTrans() {
    double ret = quadariaPINVOKE.PointState_resDispTrans(swigCPtr);
    return ret;
  }

  public double force(int ind) {
    double ret = quadariaPINVOKE.PointState_force__SWIG_0(swigCPtr, ind);
    return ret;
  }

  /// <summary>
  /// Non-owning view of the force vector, like disp().
  /// </summary>
  public SWIGTYPE_p_VecReal force() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.PointState_force__SWIG_1(swigCPtr), false);
    return ret;
  }

}

}
