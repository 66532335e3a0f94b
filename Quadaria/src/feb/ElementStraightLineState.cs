/*
 * Specialises the element-state wrapper for a straight-line element, sending globalForce,
 * updateDisplacements and setEccentricity to straight-line native entry points while inherited
 * calls go through the base handle. It keeps its own copy of the native pointer beside the one
 * held by ElementState, and disposal runs from this class down through base.Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class ElementStraightLineState : ElementState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to ElementState, while the raw pointer stays here for the calls
  /// specific to this type.
  /// </summary>
  internal ElementStraightLineState(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ElementStraightLineState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementStraightLineState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementStraightLineState() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // swigCMemOwn is the inherited flag, so clearing it here stops the base Dispose calls
          // from deleting the same native object again.
          quadariaPINVOKE.delete_ElementStraightLineState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ElementStraightLineState assign(ElementStraightLineState arg) {
    // The result wraps the pointer returned by the native assignment without ownership, so
    // disposing it will not delete that object.
    ElementStraightLineState ret = new ElementStraightLineState(quadariaPINVOKE.ElementStraightLineState_assign(swigCPtr, ElementStraightLineState.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void copy(ElementState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // These copy overloads hide rather than override the ElementState ones, so which native copy
    // runs depends on the static type of the reference used.
    quadariaPINVOKE.ElementStraightLineState_copy__SWIG_0(swigCPtr, ElementState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(ElementState orig) {
    quadariaPINVOKE.ElementStraightLineState_copy__SWIG_1(swigCPtr, ElementState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override SWIGTYPE_p_VecReal globalForce(uint lc, uint ind) {
    // Overriding lets a call through an ElementState reference reach the straight-line native
    // function; the returned vector is owned by its wrapper.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.ElementStraightLineState_globalForce(swigCPtr, lc, ind), true);
    return ret;
  }

  public override void updateDisplacements(uint lc, uint ind, SWIGTYPE_p_VecReal global_disp) {
    quadariaPINVOKE.ElementStraightLineState_updateDisplacements(swigCPtr, lc, ind, SWIGTYPE_p_VecReal.getCPtr(global_disp));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setEccentricity(SWIGTYPE_p_MatReal T_c2e) {
    quadariaPINVOKE.ElementStraightLineState_setEccentricity(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(T_c2e));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
