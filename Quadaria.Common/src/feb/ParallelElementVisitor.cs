/*
 * Wraps a native ParallelElementVisitor. Each visit overload forwards its argument's native
 * pointer to its own quadariafebPINVOKE entry point, then rethrows any pending native exception.
 * The overloads cover a whole Model, two kinds of element collection and five concrete element
 * types. Each one overrides the ElementVisitor version, so calls through an ElementVisitor
 * reference reach these entry points. No public constructor is declared, so instances are created
 * only from an existing native pointer inside the assembly.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class ParallelElementVisitor : ElementVisitor {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base ElementVisitor gets the upcast pointer; swigCPtr keeps the original for the visit
  /// calls.
  /// </summary>
  internal ParallelElementVisitor(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ParallelElementVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ParallelElementVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Same hand-over as elsewhere: the flag is cleared before Dispose, so the native visitor
  /// survives for the caller.
  /// </summary>
  internal static HandleRef swigRelease(ParallelElementVisitor obj) {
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
  /// Deletes the native visitor only while it is owned and the handle is non-zero, then zeroes the
  /// handle and disposes the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ParallelElementVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A null model is passed as a null pointer. Any native error is rethrown after the call returns.
  /// </summary>
  public override void visit(Model model) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the native vector of unique_ptr elements as an opaque handle. It is a separate entry
  /// point from the VectElem overload below.
  /// </summary>
  public override void visit(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(VectElem elems) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_2(swigCPtr, VectElem.getCPtr(elems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The per-element overloads are chosen by the argument's static type at compile time. A Beam3D
  /// held in a variable of a more general type does not select this overload.
  /// </summary>
  public override void visit(Beam3D elem) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_3(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Truss3D elem) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_4(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Spring3D elem) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_5(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriShell3D elem) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_6(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriMembrane3D elem) {
    quadariafebPINVOKE.ParallelElementVisitor_visit__SWIG_7(swigCPtr, TriMembrane3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
