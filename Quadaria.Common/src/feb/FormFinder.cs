/*
 * Wraps a native object built from a Model and, optionally, a number of load increments.
 * targetDeflection, setSolver and findForm all go through the same handle, and findForm returns a
 * Model wrapper that does not own its native object. Neither constructor checks for pending native
 * errors, whereas assign and copy do.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class FormFinder : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal FormFinder(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FormFinder obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FormFinder() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_FormFinder(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public FormFinder(Model model, int n_load_inc) : this(quadariafebPINVOKE.new_FormFinder__SWIG_0(Model.getCPtr(model), n_load_inc), true) {
  }

  public FormFinder(Model model) : this(quadariafebPINVOKE.new_FormFinder__SWIG_1(Model.getCPtr(model)), true) {
  }

  /// <summary>
  /// The returned wrapper is created with ownership false, so disposing it never deletes the native
  /// object behind it.
  /// </summary>
  public FormFinder assign(FormFinder arg) {
    FormFinder ret = new FormFinder(quadariafebPINVOKE.FormFinder_assign(swigCPtr, FormFinder.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Errors raised by the native copy are rethrown here as managed exceptions.
  /// </summary>
  public virtual void copy(FormFinder orig) {
    quadariafebPINVOKE.FormFinder_copy(swigCPtr, FormFinder.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void targetDeflection(double max_def) {
    quadariafebPINVOKE.FormFinder_targetDeflection(swigCPtr, max_def);
  }

  public Model findForm() {
    IntPtr cPtr = quadariafebPINVOKE.FormFinder_findForm(swigCPtr);
    // The Model wrapper is non-owning, so disposing it frees nothing. A zero pointer gives null.
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  public double maxTotDeflection() {
    return quadariafebPINVOKE.FormFinder_maxTotDeflection(swigCPtr);
  }

  public void setSolver(LinearSystemSolver linsys_solver) {
    quadariafebPINVOKE.FormFinder_setSolver(swigCPtr, LinearSystemSolver.getCPtr(linsys_solver));
  }

  public SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t get_solver() {
    // Unlike findForm, this wrapper is created with ownership true, so it releases what native
    // code handed back when it is disposed.
    return new SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t(quadariafebPINVOKE.FormFinder_get_solver(swigCPtr), true);
  }

  public Vec3d transformToGlobal(Model model, int node_ind, double x, double y, double z) {
    // The returned Vec3d owns its native vector, so disposing it frees that vector.
    return new Vec3d(quadariafebPINVOKE.FormFinder_transformToGlobal(swigCPtr, Model.getCPtr(model), node_ind, x, y, z), true);
  }

}
}
