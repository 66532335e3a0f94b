/*
 * Managed handle to a native ModelDesigner built from a Response and an ActionVisitor.
 * Cross-section states are registered with add, and optimize calls the native optimize and returns
 * its int result. The index-mapping methods, the iteration-limit accessors and the
 * deformation-target accessors forward directly to the native object. The public constructors own
 * the native object, and Dispose or the finalizer deletes it once.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class ModelDesigner : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal ModelDesigner(IntPtr cPtr, bool cMemoryOwn) {
    this.swigCMemOwn = cMemoryOwn;
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ModelDesigner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ModelDesigner() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ModelDesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ModelDesigner(Response response, ActionVisitor actions, uint max_ULS_design_iter, uint max_SLS_design_iter) : this(quadariaPINVOKE.new_ModelDesigner__SWIG_0(Response.getCPtr(response), ActionVisitor.getCPtr(actions), max_ULS_design_iter, max_SLS_design_iter), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shorter overloads call separate native entry points that omit the trailing iteration
  /// limits, so those values are left to the native side.
  /// </summary>
  public ModelDesigner(Response response, ActionVisitor actions, uint max_ULS_design_iter) : this(quadariaPINVOKE.new_ModelDesigner__SWIG_1(Response.getCPtr(response), ActionVisitor.getCPtr(actions), max_ULS_design_iter), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ModelDesigner(Response response, ActionVisitor actions) : this(quadariaPINVOKE.new_ModelDesigner__SWIG_2(Response.getCPtr(response), ActionVisitor.getCPtr(actions)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call passes one cross-section state with its cross-section space as native pointers; a
  /// null wrapper becomes a null pointer.
  /// </summary>
  public void add(CroSecState crosec_state, CroSecSpace crosec_space) {
    quadariaPINVOKE.ModelDesigner_add(swigCPtr, CroSecState.getCPtr(crosec_state), CroSecSpace.getCPtr(crosec_space));
  }

  public int optimize() {
    int ret = quadariaPINVOKE.ModelDesigner_optimize(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Both index-mapping methods take an unsigned index and return a signed int from the native
  /// side.
  /// </summary>
  public int crosecInd2DesignSpaceInd(uint ind) {
    int ret = quadariaPINVOKE.ModelDesigner_crosecInd2DesignSpaceInd(swigCPtr, ind);
    return ret;
  }

  public int elemInd2DesignSpaceInd(uint ind) {
    int ret = quadariaPINVOKE.ModelDesigner_elemInd2DesignSpaceInd(swigCPtr, ind);
    return ret;
  }

  public int maxULSDesignIterations() {
    int ret = quadariaPINVOKE.ModelDesigner_maxULSDesignIterations__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The overload with an argument calls a separate native entry point with n and returns that
  /// call's int. The limits are signed here but unsigned in the constructors.
  /// </summary>
  public int maxULSDesignIterations(int n) {
    int ret = quadariaPINVOKE.ModelDesigner_maxULSDesignIterations__SWIG_1(swigCPtr, n);
    return ret;
  }

  public int maxSLSDesignIterations() {
    int ret = quadariaPINVOKE.ModelDesigner_maxSLSDesignIterations__SWIG_0(swigCPtr);
    return ret;
  }

  public int maxSLSDesignIterations(int n) {
    int ret = quadariaPINVOKE.ModelDesigner_maxSLSDesignIterations__SWIG_1(swigCPtr, n);
    return ret;
  }

  public double maxDeformationTarget() {
    double ret = quadariaPINVOKE.ModelDesigner_maxDeformationTarget__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// As with the iteration limits, the overload taking val uses a separate native entry point and
  /// returns its double.
  /// </summary>
  public double maxDeformationTarget(double val) {
    double ret = quadariaPINVOKE.ModelDesigner_maxDeformationTarget__SWIG_1(swigCPtr, val);
    return ret;
  }
}

}
