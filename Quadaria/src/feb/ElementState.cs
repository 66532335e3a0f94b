/*
 * Wraps a native element-state object through P/Invoke calls into quadariaPINVOKE, holding its
 * pointer in a HandleRef and forwarding each method to a matching native entry point. Calls that
 * can fail natively are followed by a SWIGPendingException check, which rethrows an error raised
 * during the call as a managed exception. Returned vectors are wrapped as owning or non-owning
 * depending on the call, and that choice decides whether disposing the wrapper frees native
 * memory.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class ElementState : DeepCloneable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted by the upcast call, while this class keeps the
  /// raw pointer in its own handle; cMemoryOwn decides whether disposal deletes the native object.
  /// </summary>
  internal ElementState(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ElementState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementState obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementState() {
    Dispose();
  }

  public override void Dispose() {
    // The lock and the zero-handle check mean a second Dispose, such as the finalizer after an
    // explicit call, skips the native delete at this level.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before deleting, so the native object is freed at most once.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElementState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void copy(ElementState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // The pending-exception check after the call turns an error raised natively into a managed
    // exception.
    quadariaPINVOKE.ElementState_copy__SWIG_0(swigCPtr, ElementState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(ElementState orig) {
    quadariaPINVOKE.ElementState_copy__SWIG_1(swigCPtr, ElementState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.ElementState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone wrapper is created without ownership, so disposing it will not delete the native
    // copy; a zero pointer yields null.
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.ElementState_clone__SWIG_1(swigCPtr);
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    return ret;
  }

  public virtual uint nNodes() {
    uint ret = quadariaPINVOKE.ElementState_nNodes(swigCPtr);
    return ret;
  }

  public virtual uint nNodalDofs() {
    uint ret = quadariaPINVOKE.ElementState_nNodalDofs(swigCPtr);
    return ret;
  }

  public uint lcNum() {
    uint ret = quadariaPINVOKE.ElementState_lcNum(swigCPtr);
    return ret;
  }

  public double elastEnergy(uint lc) {
    double ret = quadariaPINVOKE.ElementState_elastEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public double elastEnergy(uint lc, double energ) {
    double ret = quadariaPINVOKE.ElementState_elastEnergy__SWIG_1(swigCPtr, lc, energ);
    return ret;
  }

  public SWIGTYPE_p_VecReal disp(uint lc, uint ind) {
    // Ownership is false, so the returned wrapper will not delete the vector it points at.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.ElementState_disp(swigCPtr, lc, ind), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal elemDisp(uint lc) {
    // Ownership is true here, unlike disp and force, so disposing the returned wrapper frees the
    // native vector.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.ElementState_elemDisp(swigCPtr, lc), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal force(uint lc, uint ind) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.ElementState_force(swigCPtr, lc, ind), false);
    return ret;
  }

  public void subtractFint(uint lc, SWIGTYPE_p_VecReal elem_force) {
    quadariaPINVOKE.ElementState_subtractFint(swigCPtr, lc, SWIGTYPE_p_VecReal.getCPtr(elem_force));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual SWIGTYPE_p_VecReal globalForce(uint lc, uint ind) {
    // Also an owning result; being virtual, a subclass override routes the call to its own native
    // function.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.ElementState_globalForce(swigCPtr, lc, ind), true);
    return ret;
  }

  public virtual void updateDisplacements(uint lc, uint ind, SWIGTYPE_p_VecReal global_disp) {
    quadariaPINVOKE.ElementState_updateDisplacements(swigCPtr, lc, ind, SWIGTYPE_p_VecReal.getCPtr(global_disp));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setEccentricity(SWIGTYPE_p_MatReal T_c2e) {
    quadariaPINVOKE.ElementState_setEccentricity(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(T_c2e));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear() {
    quadariaPINVOKE.ElementState_clear(swigCPtr);
  }

  public virtual void scale(double fac) {
    quadariaPINVOKE.ElementState_scale(swigCPtr, fac);
  }

  public void add(ElementState other) {
    quadariaPINVOKE.ElementState_add(swigCPtr, ElementState.getCPtr(other));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
