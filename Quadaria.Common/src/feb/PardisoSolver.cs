/*
 * Exposes a native linear system solver through the LinearSystemSolver interface. Each method
 * passes this object's pointer and its arguments' pointers to the P/Invoke layer and returns the
 * native result unchanged. A caller passes a symmetric CSR matrix to init, triangulate and the
 * solve overloads, and can then read the eigenvalue counts and the log determinant; any required
 * call order is enforced on the native side. Dispose deletes the native solver only while the
 * ownership flag is set, and swigRelease clears that flag and gives the pointer to a new owner.
 */
namespace feb
{

using System;
using System.Runtime.InteropServices;

public class PardisoSolver : LinearSystemSolver {
  private HandleRef swigCPtr;

  internal PardisoSolver(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.PardisoSolver_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PardisoSolver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when the wrapper does not own its native object, since there is nothing to hand over.
  /// On success the flag is cleared before Dispose runs, so the native solver survives and the
  /// returned handle belongs to the caller.
  /// </summary>
  internal static HandleRef swigRelease(PardisoSolver obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // The lock serialises disposal with any other Dispose on the same wrapper. Zeroing the handle
    // afterwards makes a second call skip the delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_PardisoSolver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override LinearSystemSolver clone() {
    IntPtr cPtr = quadariafebPINVOKE.PardisoSolver_clone(swigCPtr);
    // A zero pointer becomes null. Otherwise the wrapper is created non-owning, so disposing it
    // leaves the clone's native memory in place.
    return (cPtr == IntPtr.Zero) ? null : new PardisoSolver(cPtr, false);
  }

  public override void init(MatSymCSR a) {
    quadariafebPINVOKE.PardisoSolver_init(swigCPtr, MatSymCSR.getCPtr(a));
  }

  public override void triangulate(MatSymCSR a) {
    quadariafebPINVOKE.PardisoSolver_triangulate(swigCPtr, MatSymCSR.getCPtr(a));
  }

  public override bool initialized() {
    return quadariafebPINVOKE.PardisoSolver_initialized(swigCPtr);
  }

  public override void solve(MatSymCSR a, SWIGTYPE_p_MatReal b) {
    quadariafebPINVOKE.PardisoSolver_solve__SWIG_0(swigCPtr, MatSymCSR.getCPtr(a), SWIGTYPE_p_MatReal.getCPtr(b));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void solve(MatSymCSR a, SWIGTYPE_p_VecReal b) {
    quadariafebPINVOKE.PardisoSolver_solve__SWIG_1(swigCPtr, MatSymCSR.getCPtr(a), SWIGTYPE_p_VecReal.getCPtr(b));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void solve(MatSymCSR a, SWIGTYPE_p_MatReal b, SWIGTYPE_p_MatReal x) {
    quadariafebPINVOKE.PardisoSolver_solve__SWIG_2(swigCPtr, MatSymCSR.getCPtr(a), SWIGTYPE_p_MatReal.getCPtr(b), SWIGTYPE_p_MatReal.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void solve(MatSymCSR a, int nrhs, SWIGTYPE_p_double b, SWIGTYPE_p_double x) {
    quadariafebPINVOKE.PardisoSolver_solve__SWIG_3(swigCPtr, MatSymCSR.getCPtr(a), nrhs, SWIGTYPE_p_double.getCPtr(b), SWIGTYPE_p_double.getCPtr(x));
  }

  public override int nNegEigenvalues() {
    return quadariafebPINVOKE.PardisoSolver_nNegEigenvalues(swigCPtr);
  }

  public override int nKinematicModes() {
    return quadariafebPINVOKE.PardisoSolver_nKinematicModes(swigCPtr);
  }

  public override double logDeterminantNumber() {
    return quadariafebPINVOKE.PardisoSolver_logDeterminantNumber(swigCPtr);
  }

  public override void setMatrixType(LinearSystemSolver.MatrixType mat_type) {
    // The enum crosses as its integer value, so its members must keep the numbering the native
    // side expects.
    quadariafebPINVOKE.PardisoSolver_setMatrixType(swigCPtr, (int)mat_type);
  }

  public override void touch() {
    quadariafebPINVOKE.PardisoSolver_touch(swigCPtr);
  }

}

}
