/*
 * Wraps a native visitor whose overloaded visit methods accept a whole model, native element
 * vectors, or one concrete element type. C# chooses the overload by the argument's declared type
 * at compile time, and each overload calls its own numbered native entry point. After every visit
 * a pending native error is rethrown as a managed exception. Disposal, finalization and the public
 * ownership flag work as in ElementStraightLineLoadInfo.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ElementVisitor : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal ElementVisitor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Without an explicit Dispose, an owned native visitor is freed only when the finalizer runs.
  /// </summary>
  ~ElementVisitor() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locks the wrapper and deletes only if it is owned and not yet released. The handle is then
  /// zeroed so later calls do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Passes the model's native pointer through. A null model reaches the native side as a null
  /// pointer.
  /// </summary>
  public virtual void visit(Model model) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Two container overloads exist, one for a native vector of unique_ptr elements and one for
  /// VectElem, and they map to separate native functions.
  /// </summary>
  public virtual void visit(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(VectElem elems) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_2(swigCPtr, VectElem.getCPtr(elems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The element overloads are virtual, so a managed subclass may override them. Picking one still
  /// depends on the static type of the argument, because there is no overload taking a general
  /// Element.
  /// </summary>
  public virtual void visit(Beam3D elem) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_3(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Truss3D elem) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_4(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Spring3D elem) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_5(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(TriShell3D elem) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_6(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(TriMembrane3D elem) {
    quadariafebPINVOKE.ElementVisitor_visit__SWIG_7(swigCPtr, TriMembrane3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
