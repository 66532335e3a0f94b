/*
 * Managed wrapper for the native state of a 3D beam element that extends the
 * ElementStraightLineState wrapper. It is constructed from an element, a model state, two index
 * values, an initial length and an initial vector. Its overrides report counts for nodes and
 * several degree-of-freedom categories, and the CSF enum lists the six force components.
 */
using System;
using System.Runtime.InteropServices;
namespace feb {
public class Beam3DState : ElementStraightLineState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the upcast pointer and this class keeps the original; ownership is shared,
  /// so only the first Dispose that finds ownership deletes the native object.
  /// </summary>
  internal Beam3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3DState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Beam3DState obj) {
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
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The two index values and the initial length go to native code unchanged; the wrapper owns the
  /// new state, and any native exception is rethrown.
  /// </summary>
  public Beam3DState(Element elem, ModelState model_state, int element_state_ind, int boundary_state_ind, double initial_length, SWIGTYPE_p_VecReal3 nII_initial) : this(quadariafebPINVOKE.new_Beam3DState__SWIG_2(Element.getCPtr(elem), ModelState.getCPtr(model_state), element_state_ind, boundary_state_ind, initial_length, SWIGTYPE_p_VecReal3.getCPtr(nII_initial)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Members count from zero: Nx is 0 and Mz is 5, so n_dofs is 6, the number of listed components,
  /// and can be used as an array size.
  /// </summary>
  public enum CSF
  {
    Nx,
    Vy,
    Vz,
    Mt,
    My,
    Mz,
    n_dofs
  }

  public override int nodes_count() {
    return quadariafebPINVOKE.Beam3DState_nodes_count(swigCPtr);
  }

  public override int dofs_nodal_count() {
    return quadariafebPINVOKE.Beam3DState_dofs_nodal_count(swigCPtr);
  }

  public override int force_nat_count() {
    return quadariafebPINVOKE.Beam3DState_force_nat_count(swigCPtr);
  }

  public override int disp_nat_count() {
    return quadariafebPINVOKE.Beam3DState_disp_nat_count(swigCPtr);
  }

  public override int rigid_dofs_count() {
    return quadariafebPINVOKE.Beam3DState_rigid_dofs_count(swigCPtr);
  }

}
}
