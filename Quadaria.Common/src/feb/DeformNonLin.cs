/*
 * Wraps a native DeformNonLin analysis, a Deform subtype. It adds read access to equiTol,
 * maxEquiIter and maxLoadInc, along with converged, equiError and nNegEigenvalues. It keeps the
 * derived native pointer for its own calls and passes the upcast pointer to Deform. It has no
 * analyze override, so analyze on a DeformNonLin goes to Deform's native entries.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformNonLin : Deform {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer and ownership flag go to Deform; this class keeps the derived pointer in
  /// its own field.
  /// </summary>
  internal DeformNonLin(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformNonLin_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformNonLin obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws unless the wrapper is owning. Otherwise it clears the flag, disposes without deleting,
  /// and returns the pointer; a null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(DeformNonLin obj) {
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
  /// Clears the shared flag before delete_DeformNonLin, so Deform's Dispose, called next, only
  /// zeroes its handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformNonLin(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Model and CalculationContext overloads call distinct native variants; leaving out
  /// max_load_inc, or both limits for Model, selects a shorter one.
  /// </summary>
  public DeformNonLin(Model model) : this(quadariafebPINVOKE.new_DeformNonLin__SWIG_0(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformNonLin(Model model, double equi_tol, int max_equi_iter, int max_load_inc) : this(quadariafebPINVOKE.new_DeformNonLin__SWIG_1(Model.getCPtr(model), equi_tol, max_equi_iter, max_load_inc), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformNonLin(Model model, double equi_tol, int max_equi_iter) : this(quadariafebPINVOKE.new_DeformNonLin__SWIG_2(Model.getCPtr(model), equi_tol, max_equi_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformNonLin(CalculationContext context, double equi_tol, int max_equi_iter, int max_load_inc) : this(quadariafebPINVOKE.new_DeformNonLin__SWIG_3(CalculationContext.getCPtr(context), equi_tol, max_equi_iter, max_load_inc), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformNonLin(CalculationContext context, double equi_tol, int max_equi_iter) : this(quadariafebPINVOKE.new_DeformNonLin__SWIG_4(CalculationContext.getCPtr(context), equi_tol, max_equi_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads the native convergence flag; no pending-exception check follows.
  /// </summary>
  public bool converged() {
    bool ret = quadariafebPINVOKE.DeformNonLin_converged(swigCPtr);
    return ret;
  }

  public double equiError() {
    double ret = quadariafebPINVOKE.DeformNonLin_equiError(swigCPtr);
    return ret;
  }

  public double equiTol() {
    double ret = quadariafebPINVOKE.DeformNonLin_equiTol(swigCPtr);
    return ret;
  }

  public int maxEquiIter() {
    int ret = quadariafebPINVOKE.DeformNonLin_maxEquiIter(swigCPtr);
    return ret;
  }

  public int maxLoadInc() {
    int ret = quadariafebPINVOKE.DeformNonLin_maxLoadInc(swigCPtr);
    return ret;
  }

  public virtual int nNegEigenvalues() {
    int ret = quadariafebPINVOKE.DeformNonLin_nNegEigenvalues(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Passes iter to the native side unchanged, with no pending-exception check.
  /// </summary>
  public void returnAtIter(int iter) {
    quadariafebPINVOKE.DeformNonLin_returnAtIter(swigCPtr, iter);
  }

}

}
