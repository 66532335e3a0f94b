/*
 * Wraps a native adapter object over an element state in the same way, with the pointer, the
 * ownership flag and Dispose behaving as in ElementState. Every query is virtual, and only
 * disp_nat and fint_nat return non-owning views; the other wrapper results are owned.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElementStateAdapter : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public ownership flag; it decides whether Dispose deletes the native adapter.
  /// </summary>
  public bool swigCMemOwn;

  internal ElementStateAdapter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementStateAdapter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementStateAdapter() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Same guarded, locked cleanup as ElementState: delete only when owning, then zero the handle so
  /// later calls are no-ops.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementStateAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The index is passed through unchecked; force_pri and disp_pri both return owning wrappers.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal6 force_pri(int ind) {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementStateAdapter_force_pri(swigCPtr, ind), true);
    return ret;
  }

  public virtual SWIGTYPE_p_VecReal6 disp_pri(int ind) {
    SWIGTYPE_p_VecReal6 ret = new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementStateAdapter_disp_pri(swigCPtr, ind), true);
    return ret;
  }

  /// <summary>
  /// Passes false, so the result is a non-owning view, unlike ElementState.disp_nat, which passes
  /// true.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal12 disp_nat() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementStateAdapter_disp_nat(swigCPtr), false);
    return ret;
  }

  public virtual double shallow_arch_strain() {
    double ret = quadariafebPINVOKE.ElementStateAdapter_shallow_arch_strain(swigCPtr);
    return ret;
  }

  public virtual CooSys coosys_loc() {
    CooSys ret = new CooSys(quadariafebPINVOKE.ElementStateAdapter_coosys_loc(swigCPtr), true);
    return ret;
  }

  public virtual CooSys coosys_pri() {
    CooSys ret = new CooSys(quadariafebPINVOKE.ElementStateAdapter_coosys_pri(swigCPtr), true);
    return ret;
  }

  public virtual bool is_incremental() {
    bool ret = quadariafebPINVOKE.ElementStateAdapter_is_incremental(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Also non-owning, matching disp_nat above.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal12 fint_nat() {
    SWIGTYPE_p_VecReal12 ret = new SWIGTYPE_p_VecReal12(quadariafebPINVOKE.ElementStateAdapter_fint_nat(swigCPtr), false);
    return ret;
  }

}

}
