/*
 * Owning wrapper for a native optimisation model built from a Model, a Response and a
 * CSForceCollection. Iteration caps and a deformation target are chosen by constructor overload.
 * Elements are registered with add, after which optimize runs the native routine and returns its
 * integer result. The limit accessors come in pairs: a getter and an overload that takes a new
 * value and also returns a number from native code.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiModel : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CSOptiModel(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiModel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSOptiModel() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the native model only when owning; the lock and zeroed handle make repeated disposal a
  /// no-op.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiModel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each shorter overload drops trailing arguments and calls its own native constructor. Every
  /// overload rethrows a pending native exception.
  /// </summary>
  public CSOptiModel(Model model, Response response, CSForceCollection actions, int max_ULS_design_iter, int max_SLS_design_iter, double max_deform_target) : this(quadariafebPINVOKE.new_CSOptiModel__SWIG_0(Model.getCPtr(model), Response.getCPtr(response), CSForceCollection.getCPtr(actions), max_ULS_design_iter, max_SLS_design_iter, max_deform_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiModel(Model model, Response response, CSForceCollection actions, int max_ULS_design_iter, int max_SLS_design_iter) : this(quadariafebPINVOKE.new_CSOptiModel__SWIG_1(Model.getCPtr(model), Response.getCPtr(response), CSForceCollection.getCPtr(actions), max_ULS_design_iter, max_SLS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiModel(Model model, Response response, CSForceCollection actions, int max_ULS_design_iter) : this(quadariafebPINVOKE.new_CSOptiModel__SWIG_2(Model.getCPtr(model), Response.getCPtr(response), CSForceCollection.getCPtr(actions), max_ULS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiModel(Model model, Response response, CSForceCollection actions) : this(quadariafebPINVOKE.new_CSOptiModel__SWIG_3(Model.getCPtr(model), Response.getCPtr(response), CSForceCollection.getCPtr(actions)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes only the element's pointer and leaves its swigCMemOwn flag unchanged, so the managed
  /// element keeps its ownership. No exception check follows.
  /// </summary>
  public void add(CSOptiElement cs_opti_elem) {
    quadariafebPINVOKE.CSOptiModel_add(swigCPtr, CSOptiElement.getCPtr(cs_opti_elem));
  }

  /// <summary>
  /// Returns a non-owning opaque wrapper over the native element vector.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t csOptiElements() {
    SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t ret = new SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t(quadariafebPINVOKE.CSOptiModel_csOptiElements(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Returns the native integer result unchanged. Unlike the constructors, no pending-exception
  /// check follows.
  /// </summary>
  public int optimize() {
    int ret = quadariafebPINVOKE.CSOptiModel_optimize(swigCPtr);
    return ret;
  }

  public int maxULSDesignIterations() {
    int ret = quadariafebPINVOKE.CSOptiModel_maxULSDesignIterations__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Setter overload: sends n to native code and returns the int it gives back.
  /// </summary>
  public int maxULSDesignIterations(int n) {
    int ret = quadariafebPINVOKE.CSOptiModel_maxULSDesignIterations__SWIG_1(swigCPtr, n);
    return ret;
  }

  public int maxSLSDesignIterations() {
    int ret = quadariafebPINVOKE.CSOptiModel_maxSLSDesignIterations__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Same pattern as maxULSDesignIterations(int): n goes to native code and its int reply is
  /// returned.
  /// </summary>
  public int maxSLSDesignIterations(int n) {
    int ret = quadariafebPINVOKE.CSOptiModel_maxSLSDesignIterations__SWIG_1(swigCPtr, n);
    return ret;
  }

  public double maxDeformationTarget() {
    double ret = quadariafebPINVOKE.CSOptiModel_maxDeformationTarget__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Sends val to native code and returns the double it gives back.
  /// </summary>
  public double maxDeformationTarget(double val) {
    double ret = quadariafebPINVOKE.CSOptiModel_maxDeformationTarget__SWIG_1(swigCPtr, val);
    return ret;
  }

}

}
