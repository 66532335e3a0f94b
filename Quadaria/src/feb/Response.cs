/*
 * Wraps a native response object built from a Deform analysis. It exposes that object's results:
 * energies, compliances, displacements and dead weight, either for a given lc index or without
 * one. Every query passes the handle through quadariaPINVOKE and returns the native value
 * unchanged. Objects made by the public constructors own their native counterpart, so Dispose or
 * the finalizer deletes it. Wrappers returned by assign, clone, analysis and model only view
 * native objects. The update methods and touch act on native state; this class keeps no
 * bookkeeping of its own for them.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Response : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only for objects from the public constructors. Dispose clears it before the single native
  /// delete.
  /// </summary>
  public bool swigCMemOwn;

  internal Response(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Response obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Response() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the object is already disposed, so a second call or the later
      // finalizer does nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Response(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Owns the new native object. A pending native exception is rethrown only after the wrapper
  /// already holds the owning handle.
  /// </summary>
  public Response(Deform analysis) : this(quadariaPINVOKE.new_Response__SWIG_1(Deform.getCPtr(analysis)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy-constructs a new native object from arg and owns it, unlike assign, which returns a
  /// non-owning view.
  /// </summary>
  public Response(Response arg) : this(quadariaPINVOKE.new_Response__SWIG_2(Response.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Response assign(Response arg) {
    // Wrapped without ownership, so disposing the result leaves the native object alone.
    Response ret = new Response(quadariaPINVOKE.Response_assign(swigCPtr, Response.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Response clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Response_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Returns null for a zero pointer; otherwise returns a non-owning wrapper of the clone.
    Response ret = (cPtr == IntPtr.Zero) ? null : new Response(cPtr, false);
    return ret;
  }

  public virtual Response clone() {
    IntPtr cPtr = quadariaPINVOKE.Response_clone__SWIG_1(swigCPtr);
    Response ret = (cPtr == IntPtr.Zero) ? null : new Response(cPtr, false);
    return ret;
  }

  public virtual void copy(Response orig) {
    quadariaPINVOKE.Response_copy(swigCPtr, Response.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Deform analysis() {
    IntPtr cPtr = quadariaPINVOKE.Response_analysis(swigCPtr);
    // Each call builds a fresh non-owning Deform wrapper, or returns null when the native side
    // gives a zero pointer.
    Deform ret = (cPtr == IntPtr.Zero) ? null : new Deform(cPtr, false);
    return ret;
  }

  public Model model() {
    IntPtr cPtr = quadariaPINVOKE.Response_model(swigCPtr);
    // Same pattern as analysis: a new non-owning Model wrapper per call, or null.
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

  public double maxLCBendingEnergy() {
    double ret = quadariaPINVOKE.Response_maxLCBendingEnergy(swigCPtr);
    return ret;
  }

  public double bendingEnergy(int lc) {
    // The lc overload and the parameterless overload call separate native entry points.
    double ret = quadariaPINVOKE.Response_bendingEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public double bendingEnergy() {
    double ret = quadariaPINVOKE.Response_bendingEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public double compliance(int lc) {
    double ret = quadariaPINVOKE.Response_compliance(swigCPtr, lc);
    return ret;
  }

  public double maxLCCompliance() {
    double ret = quadariaPINVOKE.Response_maxLCCompliance(swigCPtr);
    return ret;
  }

  public double maxLCWeightedCompressionCompliance() {
    double ret = quadariaPINVOKE.Response_maxLCWeightedCompressionCompliance(swigCPtr);
    return ret;
  }

  public double weightedCompressionCompliance(int lc) {
    double ret = quadariaPINVOKE.Response_weightedCompressionCompliance(swigCPtr, lc);
    return ret;
  }

  public double maxNodalDisplacement() {
    double ret = quadariaPINVOKE.Response_maxNodalDisplacement__SWIG_0(swigCPtr);
    return ret;
  }

  public double maxNodalDisplacement(int lc) {
    double ret = quadariaPINVOKE.Response_maxNodalDisplacement__SWIG_1(swigCPtr, lc);
    return ret;
  }

  public double maxDisplacement() {
    double ret = quadariaPINVOKE.Response_maxDisplacement__SWIG_0(swigCPtr);
    return ret;
  }

  public double maxDisplacement(int lc) {
    double ret = quadariaPINVOKE.Response_maxDisplacement__SWIG_1(swigCPtr, lc);
    return ret;
  }

  /// <summary>
  /// Unlike the other per-index queries, deadWeight takes an unsigned index.
  /// </summary>
  public double deadWeight(uint lc) {
    double ret = quadariaPINVOKE.Response_deadWeight(swigCPtr, lc);
    return ret;
  }

  public int updateMemberForces() {
    // The native int result is returned as is; this wrapper records nothing about the update.
    int ret = quadariaPINVOKE.Response_updateMemberForces(swigCPtr);
    return ret;
  }

  public int updateNodalDisplacements() {
    int ret = quadariaPINVOKE.Response_updateNodalDisplacements(swigCPtr);
    return ret;
  }

  public void touch() {
    quadariaPINVOKE.Response_touch(swigCPtr);
  }

}

}
