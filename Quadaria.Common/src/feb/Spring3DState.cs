/*
 * Wraps a native Spring3DState built from an element, a model state and two indices, and exposes
 * counts such as nodes_count and dofs_nodal_count plus force_axial by forwarding each call through
 * quadariafebPINVOKE. Construction owns the native object, and Dispose deletes it once, then
 * zeroes the handle so later calls do nothing.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Spring3DState : ElementStraightLineState {
  private HandleRef swigCPtr;

  internal Spring3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Spring3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Spring3DState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Spring3DState obj) {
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
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Spring3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The only public constructor; it owns the new native state and rethrows any exception the
  /// native call recorded.
  /// </summary>
  public Spring3DState(Element elem, ModelState model_state, int element_state_ind, int boundary_state_ind) : this(quadariafebPINVOKE.new_Spring3DState__SWIG_2(Element.getCPtr(elem), ModelState.getCPtr(model_state), element_state_ind, boundary_state_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each count override returns the native value unchanged, with no managed caching.
  /// </summary>
  public override int nodes_count() {
    return quadariafebPINVOKE.Spring3DState_nodes_count(swigCPtr);
  }

  public override int dofs_nodal_count() {
    return quadariafebPINVOKE.Spring3DState_dofs_nodal_count(swigCPtr);
  }

  public override int force_nat_count() {
    return quadariafebPINVOKE.Spring3DState_force_nat_count(swigCPtr);
  }

  public override int disp_nat_count() {
    return quadariafebPINVOKE.Spring3DState_disp_nat_count(swigCPtr);
  }

  public override int rigid_dofs_count() {
    return quadariafebPINVOKE.Spring3DState_rigid_dofs_count(swigCPtr);
  }

  public override double force_axial() {
    return quadariafebPINVOKE.Spring3DState_force_axial(swigCPtr);
  }

  /// <summary>
  /// CSF gives indices 0 to 5 to six named components; n_dofs = 6 equals that count, so it can size
  /// an array indexed by the others, e.g. Mt selects slot 3 and Mz slot 5.
  /// </summary>
  public enum CSF {
    Nx = 0,
    Vy = 1,
    Vz = 2,
    Mt = 3,
    My = 4,
    Mz = 5,
    n_dofs = 6
  }

}

}
