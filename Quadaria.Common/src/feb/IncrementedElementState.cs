/*
 * Wraps a native incremented element state built from an existing ElementState. It exposes that
 * state's forces, displacements, strain and coordinate systems by forwarding swigCPtr to
 * quadariafebPINVOKE. Ownership differs by accessor: force_pri, disp_pri, coosys_loc and
 * coosys_pri return wrappers that own and later delete their native result, while disp_nat and
 * fint_nat return wrappers that do not. Dispose deletes this object's native side only while it is
 * owned.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IncrementedElementState : ElementStateAdapter {
  private HandleRef swigCPtr;

  internal IncrementedElementState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.IncrementedElementState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IncrementedElementState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws unless owned; clears ownership before Dispose so the native object survives, and
  /// returns the handle copied beforehand.
  /// </summary>
  internal static HandleRef swigRelease(IncrementedElementState obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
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
          quadariafebPINVOKE.delete_IncrementedElementState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A null elem_state is sent as a zero handle; an exception the native constructor leaves pending
  /// is rethrown here.
  /// </summary>
  public IncrementedElementState(ElementState elem_state) : this(quadariafebPINVOKE.new_IncrementedElementState(ElementState.getCPtr(elem_state)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// ind goes to the native side without a check here. The returned VecReal6 wrapper owns its
  /// native value, so disposing it frees it.
  /// </summary>
  public override SWIGTYPE_p_VecReal6 force_pri(int ind) {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.IncrementedElementState_force_pri(swigCPtr, ind), true);
  }

  public override SWIGTYPE_p_VecReal6 disp_pri(int ind) {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.IncrementedElementState_disp_pri(swigCPtr, ind), true);
  }

  /// <summary>
  /// Non-owning wrapper, unlike the index-based accessors, so disposing it does not free the native
  /// vector.
  /// </summary>
  public override SWIGTYPE_p_VecReal12 disp_nat() {
    return new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.IncrementedElementState_disp_nat(swigCPtr), false);
  }

  public override double shallow_arch_strain() {
    return quadariafebPINVOKE.IncrementedElementState_shallow_arch_strain(swigCPtr);
  }

  /// <summary>
  /// The CooSys is created with ownership true and deletes its native object when disposed.
  /// </summary>
  public override CooSys coosys_loc() {
    return new CooSys(quadariafebPINVOKE.IncrementedElementState_coosys_loc(swigCPtr), true);
  }

  public override CooSys coosys_pri() {
    return new CooSys(quadariafebPINVOKE.IncrementedElementState_coosys_pri(swigCPtr), true);
  }

  public override bool is_incremental() {
    return quadariafebPINVOKE.IncrementedElementState_is_incremental(swigCPtr);
  }

  public override SWIGTYPE_p_VecReal12 fint_nat() {
    return new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.IncrementedElementState_fint_nat(swigCPtr), false);
  }

}

}
