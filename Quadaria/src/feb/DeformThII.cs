/*
 * Managed handle to a native DeformThII object, which is a Deform subclass and the base of
 * Eigenform. The constructor overloads drop trailing arguments one at a time, from model, lc, tol,
 * max_iter and nii_lt0 down to the model alone. Each overload calls its own native entry, so any
 * omitted value is chosen on the native side. converged and convergence_error read values straight
 * from the native object without an exception check.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformThII : Deform {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast pointer goes to Deform, while this level keeps the original pointer in swigCPtr.
  /// </summary>
  internal DeformThII(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.DeformThII_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformThII obj) {
      // A null wrapper maps to a zero handle, so native calls receive a null pointer rather than
      // the managed side throwing.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeformThII() {
    // The finalizer reuses Dispose, so an owned native object that was never disposed is still
    // deleted when the wrapper is collected.
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_DeformThII(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public DeformThII(Model model, int lc, double tol, uint max_iter, bool nii_lt0) : this(quadariaPINVOKE.new_DeformThII__SWIG_1(Model.getCPtr(model), lc, tol, max_iter, nii_lt0), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc, double tol, uint max_iter) : this(quadariaPINVOKE.new_DeformThII__SWIG_2(Model.getCPtr(model), lc, tol, max_iter), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc, double tol) : this(quadariaPINVOKE.new_DeformThII__SWIG_3(Model.getCPtr(model), lc, tol), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model, int lc) : this(quadariaPINVOKE.new_DeformThII__SWIG_4(Model.getCPtr(model), lc), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII(Model model) : this(quadariaPINVOKE.new_DeformThII__SWIG_5(Model.getCPtr(model)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new native copy of arg that this wrapper owns.
  /// </summary>
  public DeformThII(DeformThII arg) : this(quadariaPINVOKE.new_DeformThII__SWIG_6(DeformThII.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformThII assign(DeformThII arg) {
    // Passing false marks the returned wrapper as non-owning, so disposing it does not delete the
    // native object.
    DeformThII ret = new DeformThII(quadariaPINVOKE.DeformThII_assign(swigCPtr, DeformThII.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Deform clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.DeformThII_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    DeformThII ret = (cPtr == IntPtr.Zero) ? null : new DeformThII(cPtr, false);
    return ret;
  }

  public override Deform clone() {
    IntPtr cPtr = quadariaPINVOKE.DeformThII_clone__SWIG_1(swigCPtr);
    DeformThII ret = (cPtr == IntPtr.Zero) ? null : new DeformThII(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Deform.getCPtr accepts any Deform wrapper, so the managed side places no restriction on the
  /// runtime type of orig.
  /// </summary>
  public override void copy(Deform orig) {
    quadariaPINVOKE.DeformThII_copy(swigCPtr, Deform.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int analyze() {
    int ret = quadariaPINVOKE.DeformThII_analyze(swigCPtr);
    return ret;
  }

  public bool converged() {
    // No pending-exception check follows this call; the native boolean is returned as is.
    bool ret = quadariaPINVOKE.DeformThII_converged(swigCPtr);
    return ret;
  }

  public double convergence_error() {
    double ret = quadariaPINVOKE.DeformThII_convergence_error(swigCPtr);
    return ret;
  }

}

}
