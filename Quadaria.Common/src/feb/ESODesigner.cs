/*
 * Drives a native design routine from managed code. The public constructor creates the native
 * object from a model, a response and an inactive cross-section, and this wrapper owns that
 * object. Every method forwards through the stored handle to a quadariafebPINVOKE entry point.
 * Dispose or the finalizer deletes the native object once and then zeroes the handle.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ESODesigner : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object. Dispose clears it before deleting, so a
  /// repeated Dispose deletes nothing.
  /// </summary>
  public bool swigCMemOwn;

  internal ESODesigner(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ESODesigner obj) {
    // A null wrapper becomes a zero handle, so the native call receives a null pointer instead of
    // failing here with a null reference.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ESODesigner() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ESODesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public ESODesigner(Model model, Response response, Beam3DCroSecYZSymm inactive_crosec) : this(quadariafebPINVOKE.new_ESODesigner(Model.getCPtr(model), Response.getCPtr(response), Beam3DCroSecYZSymm.getCPtr(inactive_crosec)), true) {
    // Native errors are held in a pending slot rather than thrown across the call. Checking that
    // slot here rethrows them as managed exceptions.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual double optimize() {
    return quadariafebPINVOKE.ESODesigner_optimize(swigCPtr);
  }

  public int maxDesignIter() {
    return quadariafebPINVOKE.ESODesigner_maxDesignIter__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// This overload passes max_iter to native code and returns the int it gives back. The
  /// parameterless overload passes no value.
  /// </summary>
  public int maxDesignIter(int max_iter) {
    return quadariafebPINVOKE.ESODesigner_maxDesignIter__SWIG_1(swigCPtr, max_iter);
  }

  public double targetRemovalRatio() {
    return quadariafebPINVOKE.ESODesigner_targetRemovalRatio__SWIG_0(swigCPtr);
  }

  public double targetRemovalRatio(double ratio) {
    return quadariafebPINVOKE.ESODesigner_targetRemovalRatio__SWIG_1(swigCPtr, ratio);
  }

  public void add(Element element) {
    quadariafebPINVOKE.ESODesigner_add(swigCPtr, Element.getCPtr(element));
  }

}
}
