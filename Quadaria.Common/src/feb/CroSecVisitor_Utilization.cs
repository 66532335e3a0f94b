/*
 * Wraps a native visitor that returns a double for a cross-section, given that cross-section, an
 * Element and a CSForceCollection. As in CroSecVisitor, there is one visit overload per
 * cross-section kind, chosen at compile time from the static argument type, and no public
 * constructor. visit only passes the collection's handle and does not call update on it.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class CroSecVisitor_Utilization : System.IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecVisitor_Utilization(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecVisitor_Utilization obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecVisitor_Utilization() {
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
          quadariafebPINVOKE.delete_CroSecVisitor_Utilization(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null Element or collection becomes a zero handle. A native exception recorded during the
  /// call is rethrown and the double is discarded.
  /// </summary>
  public virtual double visit(Truss3DCroSec arg0, Element arg1, CSForceCollection arg2) {
    double ret = quadariafebPINVOKE.CroSecVisitor_Utilization_visit__SWIG_0(swigCPtr, Truss3DCroSec.getCPtr(arg0), Element.getCPtr(arg1), CSForceCollection.getCPtr(arg2));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The beam overload takes the same Element and collection arguments but calls its own native
  /// entry point.
  /// </summary>
  public virtual double visit(Beam3DCroSecYZSymm arg0, Element arg1, CSForceCollection arg2) {
    double ret = quadariafebPINVOKE.CroSecVisitor_Utilization_visit__SWIG_1(swigCPtr, Beam3DCroSecYZSymm.getCPtr(arg0), Element.getCPtr(arg1), CSForceCollection.getCPtr(arg2));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double visit(Spring3DCroSec arg0, Element arg1, CSForceCollection arg2) {
    double ret = quadariafebPINVOKE.CroSecVisitor_Utilization_visit__SWIG_2(swigCPtr, Spring3DCroSec.getCPtr(arg0), Element.getCPtr(arg1), CSForceCollection.getCPtr(arg2));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same pattern for surface cross-sections; each overload returns the native double unchanged
  /// when no exception is pending.
  /// </summary>
  public virtual double visit(Surface3DCroSec arg0, Element arg1, CSForceCollection arg2) {
    double ret = quadariafebPINVOKE.CroSecVisitor_Utilization_visit__SWIG_3(swigCPtr, Surface3DCroSec.getCPtr(arg0), Element.getCPtr(arg1), CSForceCollection.getCPtr(arg2));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
