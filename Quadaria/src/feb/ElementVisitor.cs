/*
 * Wraps a native ElementVisitor so managed code can pass it to an element's accept method or call
 * visit directly. Each visit overload forwards to its own native entry point, and C# picks the
 * overload at compile time from the static type of the argument: a whole Model, a VectElem list,
 * or one Beam3D, Truss3D, Spring3D or TriShell3D element. After each call, any exception the
 * native side left pending is rethrown here. Ownership and disposal follow the same owned-flag
 * pattern as the other wrappers.
 */
using System;
using System.Runtime.InteropServices;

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

  ~ElementVisitor() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Only an owning wrapper deletes the native visitor; a non-owning one just drops its handle,
      // after which any further visit call passes a null pointer.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElementVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void visit(Model model) {
    quadariaPINVOKE.ElementVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(VectElem elems) {
    quadariaPINVOKE.ElementVisitor_visit__SWIG_1(swigCPtr, VectElem.getCPtr(elems));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Beam3D elem) {
    quadariaPINVOKE.ElementVisitor_visit__SWIG_2(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Truss3D elem) {
    quadariaPINVOKE.ElementVisitor_visit__SWIG_3(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Spring3D elem) {
    quadariaPINVOKE.ElementVisitor_visit__SWIG_4(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(TriShell3D elem) {
    quadariaPINVOKE.ElementVisitor_visit__SWIG_5(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
