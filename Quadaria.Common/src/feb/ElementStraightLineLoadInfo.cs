/*
 * Wraps a native object that exposes per-position values for a straight line element under load,
 * such as coefficient vectors, stiffness inverses and boundary flags. setPos or
 * setPosAndCheckForBoundary send a position to the native object, and the getters read values back
 * from it. The public swigCMemOwn flag decides whether Dispose or the finalizer deletes the native
 * object.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ElementStraightLineLoadInfo : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public, so other code can change whether this wrapper deletes the native object. Dispose reads
  /// it only once, at the moment of disposal.
  /// </summary>
  public bool swigCMemOwn;

  internal ElementStraightLineLoadInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementStraightLineLoadInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, so a wrapper that is never disposed still frees an owned native
  /// object when it is collected.
  /// </summary>
  ~ElementStraightLineLoadInfo() {
    Dispose(false);
  }

  /// <summary>
  /// After an explicit Dispose, the finalizer is suppressed because the native work has already
  /// run.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Under a lock, it deletes only when the handle is non-zero and owned. It then zeroes the
  /// handle, so repeated calls do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementStraightLineLoadInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each get and set goes straight to the native field. No value is cached in managed code.
  /// </summary>
  public int maxDegAj {
    set {
      quadariafebPINVOKE.ElementStraightLineLoadInfo_maxDegAj_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.ElementStraightLineLoadInfo_maxDegAj_get(swigCPtr);
    } 
  }

  /// <summary>
  /// The three vector getters wrap native storage without ownership, so disposing a result does not
  /// free data held by this object.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal6 aj() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementStraightLineLoadInfo_aj(swigCPtr), false);
  }

  public virtual SWIGTYPE_p_VecReal6 bjy() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementStraightLineLoadInfo_bjy(swigCPtr), false);
  }

  public virtual SWIGTYPE_p_VecReal6 bjz() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementStraightLineLoadInfo_bjz(swigCPtr), false);
  }

  public virtual bool bjConverged() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_bjConverged(swigCPtr);
  }

  public virtual double ky() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_ky(swigCPtr);
  }

  public virtual double kz() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_kz(swigCPtr);
  }

  public virtual double gammay() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_gammay(swigCPtr);
  }

  public virtual double gammaz() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_gammaz(swigCPtr);
  }

  public virtual double nII() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_nII(swigCPtr);
  }

  public virtual void setPos(double pos) {
    quadariafebPINVOKE.ElementStraightLineLoadInfo_setPos(swigCPtr, pos);
  }

  /// <summary>
  /// Passes the position on like setPos, but through a separate native entry whose name indicates
  /// boundary checking.
  /// </summary>
  public virtual void setPosAndCheckForBoundary(double pos) {
    quadariafebPINVOKE.ElementStraightLineLoadInfo_setPosAndCheckForBoundary(swigCPtr, pos);
  }

  public virtual double pos() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_pos(swigCPtr);
  }

  public virtual double length() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_length(swigCPtr);
  }

  public virtual double epsXX() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_epsXX(swigCPtr);
  }

  public virtual double relative_endpoint_distance() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_relative_endpoint_distance(swigCPtr);
  }

  public virtual double invEIy() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_invEIy(swigCPtr);
  }

  public virtual double invGAz() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_invGAz(swigCPtr);
  }

  public virtual double invEIz() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_invEIz(swigCPtr);
  }

  public virtual double invGAy() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_invGAy(swigCPtr);
  }

  public virtual bool onBoundary() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_onBoundary(swigCPtr);
  }

  public virtual int onBoundaryNodeIndex() {
    return quadariafebPINVOKE.ElementStraightLineLoadInfo_onBoundaryNodeIndex(swigCPtr);
  }

}
}
