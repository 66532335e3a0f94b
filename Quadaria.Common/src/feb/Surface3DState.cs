/*
 * Wraps a native object derived from TriMembrane3DState and keeps two handles: the base wrapper
 * gets the pointer converted by Surface3DState_SWIGUpcast, while this class keeps the original
 * pointer for its own native calls. The count overrides, addInfo and dispIncNatural forward that
 * pointer. Disposal deletes the native object through delete_Surface3DState first and then lets
 * the base wrapper clear its handle, with both wrappers sharing one ownership flag.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DState : TriMembrane3DState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the converted pointer and the same cMemoryOwn value, which sets the
  /// inherited swigCMemOwn used throughout this class.
  /// </summary>
  internal Surface3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to the caller: it throws if this wrapper does not own the native object,
  /// otherwise clears the flag before Dispose so only the managed handle is dropped and the
  /// returned pointer stays valid.
  /// </summary>
  internal static new HandleRef swigRelease(Surface3DState obj) {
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
        // The inherited flag is cleared before the delete, so base.Dispose, which runs next inside
        // the same lock, sees the object as no longer owned.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Surface3DState(Element elem, ModelState model_state, int element_state_ind, int boundary_state_ind, SWIGTYPE_p_VecReal3 nII_initial) : this(quadariafebPINVOKE.new_Surface3DState__SWIG_2(Element.getCPtr(elem), ModelState.getCPtr(model_state), element_state_ind, boundary_state_ind, SWIGTYPE_p_VecReal3.getCPtr(nII_initial)), true) {
    // The chained constructor has already taken ownership of the returned pointer when a pending
    // native exception is rethrown here.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int force_nat_count() {
    return quadariafebPINVOKE.Surface3DState_force_nat_count(swigCPtr);
  }

  public override int disp_nat_count() {
    return quadariafebPINVOKE.Surface3DState_disp_nat_count(swigCPtr);
  }

  public override int rigid_dofs_count() {
    return quadariafebPINVOKE.Surface3DState_rigid_dofs_count(swigCPtr);
  }

  public virtual void addInfo(ModelState model_state, TriShell3D elem, TriShell3dLoadInfo info) {
    quadariafebPINVOKE.Surface3DState_addInfo(swigCPtr, ModelState.getCPtr(model_state), TriShell3D.getCPtr(elem), TriShell3dLoadInfo.getCPtr(info));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_VecReal dispIncNatural(TriShell3dLoadInfo LI) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Surface3DState_dispIncNatural(swigCPtr, TriShell3dLoadInfo.getCPtr(LI)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override int nodes_count() {
    return quadariafebPINVOKE.Surface3DState_nodes_count(swigCPtr);
  }

  public override int dofs_nodal_count() {
    return quadariafebPINVOKE.Surface3DState_dofs_nodal_count(swigCPtr);
  }
  
  /// <summary>
  /// Static, so no instance handle is involved; the result wraps a new native vector with
  /// ownership.
  /// </summary>
  public static SWIGTYPE_p_VecReal rotatedCSForces(SWIGTYPE_p_VecReal cs_forces, double theta) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Surface3DState_rotatedCSForces(SWIGTYPE_p_VecReal.getCPtr(cs_forces), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// N11 through VT2 take values 0 to 7, so n_dofs is 8, the count of the named entries.
  /// </summary>
  public enum CSF {
    N11,
    N22,
    N12,
    M11,
    M22,
    M12,
    VT1,
    VT2,

    n_dofs
  };

}

}
