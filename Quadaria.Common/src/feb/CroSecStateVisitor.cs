/*
 * Wraps a native visitor over cross-section state objects, with one visit overload per state kind.
 * Two overloads take simplified beam states known only as opaque pointer types, and four take the
 * concrete state wrappers. Each visit forwards the state's pointer to the matching native function
 * and rethrows any native error. As the root of its hierarchy, this class holds the finalizer and
 * the public Dispose, both of which route to the virtual Dispose that subclasses extend.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateVisitor : IDisposable {
  /// <summary>
  /// Pointer to the native visitor; it is zeroed on disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Public so that derived wrappers and release helpers can read and clear it; when true,
  /// disposing deletes the native visitor.
  /// </summary>
  public bool swigCMemOwn;

  internal CroSecStateVisitor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false and still deletes an owned native object, because the garbage
  /// collector does not reclaim native memory.
  /// </summary>
  ~CroSecStateVisitor() {
    Dispose(false);
  }

  /// <summary>
  /// Suppresses finalization after explicit disposal, so the finalizer does not run again once
  /// cleanup is done.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The disposing flag is not read here, so the native delete happens on both paths. The lock and
  /// the zero-handle check make repeated calls do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The native function is chosen at compile time from the static argument type, and a null state
  /// is passed as a zero pointer.
  /// </summary>
  public virtual void visit(SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified arg0) {
    quadariafebPINVOKE.CroSecStateVisitor_visit__SWIG_0(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified arg0) {
    quadariafebPINVOKE.CroSecStateVisitor_visit__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(CroSecStateImp_LinearElastic_Beam_EC3 arg0) {
    quadariafebPINVOKE.CroSecStateVisitor_visit__SWIG_2(swigCPtr, CroSecStateImp_LinearElastic_Beam_EC3.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(CroSecStateImp_Plastic_Beam_EC3 arg0) {
    quadariafebPINVOKE.CroSecStateVisitor_visit__SWIG_3(swigCPtr, CroSecStateImp_Plastic_Beam_EC3.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(CroSecStateImp_LinearElastic_Shell arg0) {
    quadariafebPINVOKE.CroSecStateVisitor_visit__SWIG_4(swigCPtr, CroSecStateImp_LinearElastic_Shell.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(CroSecStateImp_Plastic_Shell arg0) {
    quadariafebPINVOKE.CroSecStateVisitor_visit__SWIG_5(swigCPtr, CroSecStateImp_Plastic_Shell.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
