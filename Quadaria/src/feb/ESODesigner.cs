/*
 * Wraps one native ESO designer object behind a handle and forwards every call to quadariaPINVOKE.
 * It is built from a Response. It can be configured through maxDesignIter, targetRemovalRatio, add
 * and inactiveMaterial, and optimize returns a double computed on the native side. swigCMemOwn
 * decides whether Dispose, called directly or from the finalizer, deletes the native object.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ESODesigner : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper cannot be collected while
  /// a native call that uses it is in progress.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal ESODesigner(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ESODesigner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ESODesigner() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock and is idempotent: after the first call the handle is zero, so later calls
  /// only suppress finalization again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so that a re-entrant Dispose cannot delete the
          // same native object twice.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ESODesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper; a native error raised during construction is
  /// rethrown here.
  /// </summary>
  public ESODesigner(Response response) : this(quadariaPINVOKE.new_ESODesigner(Response.getCPtr(response)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ESODesigner assign(ESODesigner arg) {
    // The result is wrapped without ownership, so disposing it never deletes native memory.
    ESODesigner ret = new ESODesigner(quadariaPINVOKE.ESODesigner_assign(swigCPtr, ESODesigner.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void copy(ESODesigner orig) {
    quadariaPINVOKE.ESODesigner_copy(swigCPtr, ESODesigner.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual double optimize() {
    double ret = quadariaPINVOKE.ESODesigner_optimize(swigCPtr);
    return ret;
  }

  public uint maxDesignIter() {
    uint ret = quadariaPINVOKE.ESODesigner_maxDesignIter__SWIG_0(swigCPtr);
    return ret;
  }

  public uint maxDesignIter(uint max_iter) {
    uint ret = quadariaPINVOKE.ESODesigner_maxDesignIter__SWIG_1(swigCPtr, max_iter);
    return ret;
  }

  public double targetRemovalRatio() {
    double ret = quadariaPINVOKE.ESODesigner_targetRemovalRatio__SWIG_0(swigCPtr);
    return ret;
  }

  public double targetRemovalRatio(double ratio) {
    double ret = quadariaPINVOKE.ESODesigner_targetRemovalRatio__SWIG_1(swigCPtr, ratio);
    return ret;
  }

  public void add(Element element) {
    quadariaPINVOKE.ESODesigner_add(swigCPtr, Element.getCPtr(element));
  }

  public void inactiveMaterial(Material inactive_mat) {
    quadariaPINVOKE.ESODesigner_inactiveMaterial(swigCPtr, Material.getCPtr(inactive_mat));
  }

}

}
