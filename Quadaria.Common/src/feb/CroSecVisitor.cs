/*
 * Wraps a native visitor over four cross-section kinds: Truss3DCroSec, Beam3DCroSecYZSymm,
 * Spring3DCroSec and Surface3DCroSec. Each kind has its own visit overload and native entry point.
 * Overloads are resolved at compile time from the argument's static type, so the caller must hold
 * the concrete cross-section type. Only an internal constructor exists.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CroSecVisitor : System.IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecVisitor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecVisitor() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Virtual, but this body always calls the native entry point for its kind; a null argument
  /// reaches native code as a zero handle.
  /// </summary>
  public virtual void visit(Truss3DCroSec arg0) {
    quadariafebPINVOKE.CroSecVisitor_visit__SWIG_0(swigCPtr, Truss3DCroSec.getCPtr(arg0));
    // An exception recorded by the native visit is rethrown after the call returns.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Beam3DCroSecYZSymm arg0) {
    quadariafebPINVOKE.CroSecVisitor_visit__SWIG_1(swigCPtr, Beam3DCroSecYZSymm.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(Spring3DCroSec arg0) {
    quadariafebPINVOKE.CroSecVisitor_visit__SWIG_2(swigCPtr, Spring3DCroSec.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The surface overload follows the same pattern with its own native entry point.
  /// </summary>
  public virtual void visit(Surface3DCroSec arg0) {
    quadariafebPINVOKE.CroSecVisitor_visit__SWIG_3(swigCPtr, Surface3DCroSec.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
