/*
 * Wraps a native solver behind the LinearSystemSolver interface, configured by an iteration limit
 * and a relative tolerance. Callers pass a MatSymCSR matrix to init, triangulate and solve, and
 * initialized queries the native solver's state. The solve overloads accept matrix, vector or
 * raw-array right-hand sides, and the count methods read results held natively.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IterativeSolver_RCIISS : LinearSystemSolver {
  private HandleRef swigCPtr;

  internal IterativeSolver_RCIISS(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.IterativeSolver_RCIISS_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IterativeSolver_RCIISS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(IterativeSolver_RCIISS obj) {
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
          quadariafebPINVOKE.delete_IterativeSolver_RCIISS(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// max_iter and rel_tol are passed unchanged. The shorter overloads call separate native
  /// constructors, so the omitted values come from the native side.
  /// </summary>
  public IterativeSolver_RCIISS(int max_iter, double rel_tol) : this(quadariafebPINVOKE.new_IterativeSolver_RCIISS__SWIG_0(max_iter, rel_tol), true) {
  }

  public IterativeSolver_RCIISS(int max_iter) : this(quadariafebPINVOKE.new_IterativeSolver_RCIISS__SWIG_1(max_iter), true) {
  }

  public IterativeSolver_RCIISS() : this(quadariafebPINVOKE.new_IterativeSolver_RCIISS__SWIG_2(), true) {
  }

  /// <summary>
  /// Returns null when the native clone is zero. Otherwise the wrapper does not own the clone, so
  /// disposing it does not free it.
  /// </summary>
  public override LinearSystemSolver clone() {
    IntPtr cPtr = quadariafebPINVOKE.IterativeSolver_RCIISS_clone(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new IterativeSolver_RCIISS(cPtr, false);
  }

  /// <summary>
  /// init and triangulate forward the matrix pointer with no exception check, and a null matrix
  /// becomes a null pointer.
  /// </summary>
  public override void init(MatSymCSR a) {
    quadariafebPINVOKE.IterativeSolver_RCIISS_init(swigCPtr, MatSymCSR.getCPtr(a));
  }

  public override void triangulate(MatSymCSR a) {
    quadariafebPINVOKE.IterativeSolver_RCIISS_triangulate(swigCPtr, MatSymCSR.getCPtr(a));
  }

  public override bool initialized() {
    return quadariafebPINVOKE.IterativeSolver_RCIISS_initialized(swigCPtr);
  }

  /// <summary>
  /// b and x are converted with getCPtr, so null wrappers reach native code as null pointers.
  /// Native errors are rethrown after the call.
  /// </summary>
  public override void solve(MatSymCSR a, SWIGTYPE_p_MatReal b, SWIGTYPE_p_MatReal x) {
    quadariafebPINVOKE.IterativeSolver_RCIISS_solve__SWIG_0(swigCPtr, MatSymCSR.getCPtr(a), SWIGTYPE_p_MatReal.getCPtr(b), SWIGTYPE_p_MatReal.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void solve(MatSymCSR a, SWIGTYPE_p_MatReal b) {
    quadariafebPINVOKE.IterativeSolver_RCIISS_solve__SWIG_1(swigCPtr, MatSymCSR.getCPtr(a), SWIGTYPE_p_MatReal.getCPtr(b));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void solve(MatSymCSR a, SWIGTYPE_p_VecReal b) {
    quadariafebPINVOKE.IterativeSolver_RCIISS_solve__SWIG_2(swigCPtr, MatSymCSR.getCPtr(a), SWIGTYPE_p_VecReal.getCPtr(b));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// nrhs and the raw double pointers go straight to native code. Unlike the other solve overloads,
  /// this one does not check for a pending exception.
  /// </summary>
  public override void solve(MatSymCSR a, int nrhs, SWIGTYPE_p_double b, SWIGTYPE_p_double x) {
    quadariafebPINVOKE.IterativeSolver_RCIISS_solve__SWIG_3(swigCPtr, MatSymCSR.getCPtr(a), nrhs, SWIGTYPE_p_double.getCPtr(b), SWIGTYPE_p_double.getCPtr(x));
  }

  public override void touch() {
    quadariafebPINVOKE.IterativeSolver_RCIISS_touch(swigCPtr);
  }

  /// <summary>
  /// Both counts are read from the native solver with no exception check.
  /// </summary>
  public override int nNegEigenvalues() {
    return quadariafebPINVOKE.IterativeSolver_RCIISS_nNegEigenvalues(swigCPtr);
  }

  public override int nKinematicModes() {
    return quadariafebPINVOKE.IterativeSolver_RCIISS_nKinematicModes(swigCPtr);
  }

}

}
