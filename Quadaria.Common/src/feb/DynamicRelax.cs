/*
 * Wraps a native DynamicRelax object for managed callers. Each public constructor forwards its
 * arguments through quadariafebPINVOKE to a native constructor and takes ownership of the returned
 * pointer. It also hands DeformBisec an upcast pointer, so the base wrapper reaches the same
 * native object through the base type. The class keeps its own handle next to the base one.
 * Dispose clears that handle and deletes the native object only while this wrapper owns it, and
 * swigRelease hands that ownership to the caller instead.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DynamicRelax : DeformBisec {
  /// <summary>
  /// Pointer to the native DynamicRelax, held as a HandleRef so this wrapper stays reachable while
  /// a native call uses it; Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer as converted by DynamicRelax_SWIGUpcast, while this class stores
  /// the unconverted one; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  internal DynamicRelax(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DynamicRelax_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DynamicRelax obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // managed side throwing a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DynamicRelax obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // The handle is copied before ownership is cleared and Dispose runs. Clearing swigCMemOwn
      // first stops Dispose from deleting the native object, so the returned pointer stays valid
      // and the caller now owns it.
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
      // The lock serialises disposal, and the zero check turns a second Dispose into a no-op apart
      // from the base call, so the native object is deleted at most once.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DynamicRelax(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A native error is recorded during the call rather than thrown across the boundary, and it is
  /// rethrown here as a managed exception. Each shorter overload below calls its own native
  /// constructor entry, leaving off the trailing arguments.
  /// </summary>
  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol, int max_limit_iter, double limit_tol, bool with_ThII, double alpha, double beta, bool use_stiffness_scaling) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_0(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol, with_ThII, alpha, beta, use_stiffness_scaling), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol, int max_limit_iter, double limit_tol, bool with_ThII, double alpha, double beta) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_1(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol, with_ThII, alpha, beta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol, int max_limit_iter, double limit_tol, bool with_ThII, double alpha) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_2(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol, with_ThII, alpha), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol, int max_limit_iter, double limit_tol, bool with_ThII) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_3(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol, with_ThII), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol, int max_limit_iter, double limit_tol) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_4(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol, int max_limit_iter) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_5(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter, double equi_tol) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_6(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter, equi_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc, int max_equi_iter) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_7(Model.getCPtr(model), n_load_steps, n_load_inc, max_equi_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps, int n_load_inc) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_8(Model.getCPtr(model), n_load_steps, n_load_inc), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DynamicRelax(Model model, int n_load_steps) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_9(Model.getCPtr(model), n_load_steps), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the model's handle is passed; a null model reaches the native side as a zero pointer.
  /// </summary>
  public DynamicRelax(Model model) : this(quadariafebPINVOKE.new_DynamicRelax__SWIG_10(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
