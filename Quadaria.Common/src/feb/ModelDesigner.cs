/*
 * Holds a native design object behind a HandleRef and forwards calls to quadariafebPINVOKE. A
 * designer is built from a Model, a Response and an ActionVisitor, with zero, one or two iteration
 * limits chosen by constructor overload. Disposal deletes the native object only while swigCMemOwn
 * is true, and a finalizer runs the same path if Dispose is never called.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ModelDesigner : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public and writable, so outside code can clear it to stop Dispose from deleting the native
  /// object.
  /// </summary>
  public bool swigCMemOwn;

  internal ModelDesigner(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ModelDesigner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, but the shown Dispose(bool) ignores that flag and deletes the
  /// owned object either way.
  /// </summary>
  ~ModelDesigner() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after an explicit Dispose avoids a second, redundant pass through
    // the locked check.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The flag is cleared before the delete call, so a repeated Dispose finds nothing to
          // delete.
          quadariafebPINVOKE.delete_ModelDesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The three constructors reach different native entry points; native errors are rethrown once
  /// the wrapper exists.
  /// </summary>
  public ModelDesigner(Model model, Response response, ActionVisitor actions, int max_ULS_design_iter, int max_SLS_design_iter) : this(quadariafebPINVOKE.new_ModelDesigner__SWIG_0(Model.getCPtr(model), Response.getCPtr(response), ActionVisitor.getCPtr(actions), max_ULS_design_iter, max_SLS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ModelDesigner(Model model, Response response, ActionVisitor actions, int max_ULS_design_iter) : this(quadariafebPINVOKE.new_ModelDesigner__SWIG_1(Model.getCPtr(model), Response.getCPtr(response), ActionVisitor.getCPtr(actions), max_ULS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ModelDesigner(Model model, Response response, ActionVisitor actions) : this(quadariafebPINVOKE.new_ModelDesigner__SWIG_2(Model.getCPtr(model), Response.getCPtr(response), ActionVisitor.getCPtr(actions)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Registers a pair by handle; no pending-exception check follows this call.
  /// </summary>
  public void add(CroSecState crosec_state, ElementCroSecSpace crosec_space) {
    quadariafebPINVOKE.ModelDesigner_add(swigCPtr, CroSecState.getCPtr(crosec_state), ElementCroSecSpace.getCPtr(crosec_space));
  }

  /// <summary>
  /// Returns the native int result unchanged.
  /// </summary>
  public int optimize() {
    return quadariafebPINVOKE.ModelDesigner_optimize(swigCPtr);
  }

  /// <summary>
  /// Both index-mapping methods pass ind through and return the native int.
  /// </summary>
  public int crosecInd2DesignSpaceInd(int ind) {
    return quadariafebPINVOKE.ModelDesigner_crosecInd2DesignSpaceInd(swigCPtr, ind);
  }

  public int elemInd2DesignSpaceInd(int ind) {
    return quadariafebPINVOKE.ModelDesigner_elemInd2DesignSpaceInd(swigCPtr, ind);
  }

  public int maxULSDesignIterations() {
    return quadariafebPINVOKE.ModelDesigner_maxULSDesignIterations__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// The valued overloads of the iteration and target settings pass their argument through and
  /// return the native result.
  /// </summary>
  public int maxULSDesignIterations(int n) {
    return quadariafebPINVOKE.ModelDesigner_maxULSDesignIterations__SWIG_1(swigCPtr, n);
  }

  public int maxSLSDesignIterations() {
    return quadariafebPINVOKE.ModelDesigner_maxSLSDesignIterations__SWIG_0(swigCPtr);
  }

  public int maxSLSDesignIterations(int n) {
    return quadariafebPINVOKE.ModelDesigner_maxSLSDesignIterations__SWIG_1(swigCPtr, n);
  }

  public double maxDeformationTarget() {
    return quadariafebPINVOKE.ModelDesigner_maxDeformationTarget__SWIG_0(swigCPtr);
  }

  public double maxDeformationTarget(double val) {
    return quadariafebPINVOKE.ModelDesigner_maxDeformationTarget__SWIG_1(swigCPtr, val);
  }

}
}
