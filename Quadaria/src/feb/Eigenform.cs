/*
 * Managed handle to a native Eigenform object, which extends DeformThII and is the base of
 * NaturalVibe. Three constructors take the model with eigen_il and eigen_iu, optionally add
 * eigen_fac, or take the full set including max_iter, eps and sign. Each constructor maps to its
 * own native entry and rethrows a pending native exception. eigenvalues returns an owning vector
 * read from the native object.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Eigenform : DeformThII {
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn is passed up the base chain, which holds the ownership flag that Dispose checks.
  /// </summary>
  internal Eigenform(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Eigenform_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Eigenform obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Eigenform() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Each level clears only its own swigCPtr, and base.Dispose then handles the DeformThII
      // level and the levels above it.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Eigenform(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Eigenform(Model model, int eigen_il, int eigen_iu, double eigen_fac) : this(quadariaPINVOKE.new_Eigenform__SWIG_1(Model.getCPtr(model), eigen_il, eigen_iu, eigen_fac), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Eigenform(Model model, int eigen_il, int eigen_iu) : this(quadariaPINVOKE.new_Eigenform__SWIG_2(Model.getCPtr(model), eigen_il, eigen_iu), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Eigenform(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac) : this(quadariaPINVOKE.new_Eigenform__SWIG_3(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Eigenform(Eigenform arg) : this(quadariaPINVOKE.new_Eigenform__SWIG_4(Eigenform.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Eigenform assign(Eigenform arg) {
    // Passing false makes the returned wrapper non-owning.
    Eigenform ret = new Eigenform(quadariaPINVOKE.Eigenform_assign(swigCPtr, Eigenform.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Deform clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Eigenform_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Eigenform ret = (cPtr == IntPtr.Zero) ? null : new Eigenform(cPtr, false);
    return ret;
  }

  public override Deform clone() {
    IntPtr cPtr = quadariaPINVOKE.Eigenform_clone__SWIG_1(swigCPtr);
    // A null native pointer yields null; otherwise the clone wrapper does not own its native
    // object.
    Eigenform ret = (cPtr == IntPtr.Zero) ? null : new Eigenform(cPtr, false);
    return ret;
  }

  public override void copy(Deform orig) {
    // Errors from the native copy surface as managed exceptions right after the call.
    quadariaPINVOKE.Eigenform_copy(swigCPtr, Deform.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int analyze() {
    int ret = quadariaPINVOKE.Eigenform_analyze(swigCPtr);
    return ret;
  }

  public VectReal eigenvalues() {
    // The vector owns its native memory, so disposing it frees that memory.
    VectReal ret = new VectReal(quadariaPINVOKE.Eigenform_eigenvalues(swigCPtr), true);
    return ret;
  }

}

}
