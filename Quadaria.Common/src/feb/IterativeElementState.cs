/*
 * Wraps a native IterativeElementState built from an existing ElementState and exposes its forces,
 * displacements, coordinate systems and strain through ElementStateAdapter. The internal
 * constructor keeps the derived pointer, and swigCMemOwn decides whether Dispose deletes the
 * native object.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IterativeElementState : ElementStateAdapter {
  private HandleRef swigCPtr;

  internal IterativeElementState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.IterativeElementState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IterativeElementState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(IterativeElementState obj) {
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
          quadariafebPINVOKE.delete_IterativeElementState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// elem_state is passed as a native pointer, and a null wrapper becomes a null pointer. Any
  /// native error is rethrown after the wrapper exists.
  /// </summary>
  public IterativeElementState(ElementState elem_state) : this(quadariafebPINVOKE.new_IterativeElementState(ElementState.getCPtr(elem_state)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Results for index ind are wrapped with ownership, so disposing them frees their native memory.
  /// </summary>
  public override SWIGTYPE_p_VecReal6 force_pri(int ind) {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.IterativeElementState_force_pri(swigCPtr, ind), true);
  }

  public override SWIGTYPE_p_VecReal6 disp_pri(int ind) {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.IterativeElementState_disp_pri(swigCPtr, ind), true);
  }

  /// <summary>
  /// Wrapped with ownership false, unlike force_pri and disp_pri, so disposing the result does not
  /// free the native vector.
  /// </summary>
  public override SWIGTYPE_p_VecReal12 disp_nat() {
    return new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.IterativeElementState_disp_nat(swigCPtr), false);
  }

  public override double shallow_arch_strain() {
    return quadariafebPINVOKE.IterativeElementState_shallow_arch_strain(swigCPtr);
  }

  /// <summary>
  /// Both coordinate systems come back owned by their wrappers.
  /// </summary>
  public override CooSys coosys_loc() {
    return new CooSys(quadariafebPINVOKE.IterativeElementState_coosys_loc(swigCPtr), true);
  }

  public override CooSys coosys_pri() {
    return new CooSys(quadariafebPINVOKE.IterativeElementState_coosys_pri(swigCPtr), true);
  }

  public override bool is_incremental() {
    return quadariafebPINVOKE.IterativeElementState_is_incremental(swigCPtr);
  }

  /// <summary>
  /// Like disp_nat, this vector is not owned by its wrapper.
  /// </summary>
  public override SWIGTYPE_p_VecReal12 fint_nat() {
    return new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.IterativeElementState_fint_nat(swigCPtr), false);
  }

}

}
