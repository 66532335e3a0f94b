/*
 * Wraps the native state of one triangular membrane element inside a ModelState.
 * TriMembrane3D.state_pointer hands out non-owning instances, while the public constructor creates
 * an owned one. The count methods report the sizes the native state uses, and addInfo and
 * dispIteNatural work through a TriShell3dLoadInfo. The static rotatedCSForces transforms a force
 * vector by an angle, and CSF names the slots of that vector.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class TriMembrane3DState : ElementStraightLineState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast for ElementStraightLineState before the derived pointer is stored.
  /// cMemoryOwn controls whether Dispose deletes the native state.
  /// </summary>
  internal TriMembrane3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriMembrane3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriMembrane3DState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears ownership before Dispose so the native state survives and its handle is returned to the
  /// caller. A non-owning wrapper throws, and null yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(TriMembrane3DState obj) {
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

  /// <summary>
  /// The lock makes the owned native state get deleted at most once. The handle is then zeroed, and
  /// the base disposal always runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriMembrane3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates an owned native state. Both indexes and nII_initial are forwarded unchecked, so errors
  /// only surface through the pending-exception check.
  /// </summary>
  public TriMembrane3DState(Element elem, ModelState model_state, int elem_state_ind, int boundary_state_ind, SWIGTYPE_p_VecReal3 nII_initial) : this(quadariafebPINVOKE.new_TriMembrane3DState__SWIG_2(Element.getCPtr(elem), ModelState.getCPtr(model_state), elem_state_ind, boundary_state_ind, SWIGTYPE_p_VecReal3.getCPtr(nII_initial)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int nodes_count() {
    return quadariafebPINVOKE.TriMembrane3DState_nodes_count(swigCPtr);
  }

  public override int dofs_nodal_count() {
    return quadariafebPINVOKE.TriMembrane3DState_dofs_nodal_count(swigCPtr);
  }

  public override int force_nat_count() {
    return quadariafebPINVOKE.TriMembrane3DState_force_nat_count(swigCPtr);
  }

  public override int disp_nat_count() {
    return quadariafebPINVOKE.TriMembrane3DState_disp_nat_count(swigCPtr);
  }

  public override int rigid_dofs_count() {
    return quadariafebPINVOKE.TriMembrane3DState_rigid_dofs_count(swigCPtr);
  }

  public virtual void addInfo(ModelState model_state, TriMembrane3D elem, TriShell3dLoadInfo info) {
    quadariafebPINVOKE.TriMembrane3DState_addInfo(swigCPtr, ModelState.getCPtr(model_state), TriMembrane3D.getCPtr(elem), TriShell3dLoadInfo.getCPtr(info));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_VecReal dispIteNatural(TriShell3dLoadInfo LI) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.TriMembrane3DState_dispIteNatural(swigCPtr, TriShell3dLoadInfo.getCPtr(LI)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static. It needs no element and returns a new vector owned by the caller, so cs_forces is not
  /// modified by this wrapper.
  /// </summary>
  public static SWIGTYPE_p_VecReal rotatedCSForces(SWIGTYPE_p_VecReal cs_forces, double theta) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.TriMembrane3DState_rotatedCSForces(SWIGTYPE_p_VecReal.getCPtr(cs_forces), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Slot indexes 0 to 7 for the force vector. n_dofs equals 8 and is the slot count, usable as a
  /// length but not as an index.
  /// </summary>
  public enum CSF {
    N11 = 0,
    N22 = 1,
    N12 = 2,
    M11 = 3,
    M22 = 4,
    M12 = 5,
    VT1 = 6,
    VT2 = 7,
    n_dofs = 8
  }
}

}
