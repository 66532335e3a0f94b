/*
 * Managed handle to a native Surface3DSigEps object, built either empty or from an eps Vec3d and a
 * Material. Its accessors return eps, sig, their _princ forms, the von Mises and utilization
 * values with signed variants, and results selected by a SurfaceResultTag. add and scale change
 * the native object in place. Vec3d results come back as owning wrappers, while assign and clone
 * return non-owning ones.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Surface3DSigEps : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal Surface3DSigEps(IntPtr cPtr, bool cMemoryOwn) {
    this.swigCMemOwn = cMemoryOwn;
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DSigEps obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Surface3DSigEps() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Surface3DSigEps(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Both public constructors give the wrapper ownership of the newly created native object.
  /// </summary>
  public Surface3DSigEps() : this(quadariaPINVOKE.new_Surface3DSigEps__SWIG_0(), true) {
  }

  public Surface3DSigEps(Vec3d eps, Material material) : this(quadariaPINVOKE.new_Surface3DSigEps__SWIG_1(Vec3d.getCPtr(eps), Material.getCPtr(material)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DSigEps assign(Surface3DSigEps arg) {
    // The result wrapper does not own its pointer, so disposing it leaves the native object alone.
    Surface3DSigEps ret = new Surface3DSigEps(quadariaPINVOKE.Surface3DSigEps_assign(swigCPtr, Surface3DSigEps.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface3DSigEps clone() {
    IntPtr cPtr = quadariaPINVOKE.Surface3DSigEps_clone(swigCPtr);
    // A zero pointer from the native side returns null.
    Surface3DSigEps ret = (cPtr == IntPtr.Zero) ? null : new Surface3DSigEps(cPtr, false);
    return ret;
  }

  public virtual void copy(Surface3DSigEps orig) {
    quadariaPINVOKE.Surface3DSigEps_copy(swigCPtr, Surface3DSigEps.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d eps() {
    // Each Vec3d result is wrapped with ownership set to true. Unlike the pointer returned by
    // assign, this wrapper is responsible for the native vector.
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DSigEps_eps(swigCPtr), true);
    return ret;
  }

  public Vec3d sig() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DSigEps_sig(swigCPtr), true);
    return ret;
  }

  public Vec3d eps_princ() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DSigEps_eps_princ(swigCPtr), true);
    return ret;
  }

  public Vec3d sig_princ() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DSigEps_sig_princ(swigCPtr), true);
    return ret;
  }

  public double sig_vonMises() {
    double ret = quadariaPINVOKE.Surface3DSigEps_sig_vonMises(swigCPtr);
    return ret;
  }

  public double sig_vonMises_signed() {
    double ret = quadariaPINVOKE.Surface3DSigEps_sig_vonMises_signed(swigCPtr);
    return ret;
  }

  public double utilization() {
    double ret = quadariaPINVOKE.Surface3DSigEps_utilization(swigCPtr);
    return ret;
  }

  public double utilization_signed() {
    double ret = quadariaPINVOKE.Surface3DSigEps_utilization_signed(swigCPtr);
    return ret;
  }

  public Vec3d vecResult(SurfaceResultTag res_tag) {
    // The tag is cast to its int value for the native call, so the enum's numbers must match the
    // tags the native side expects.
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DSigEps_vecResult(swigCPtr, (int)res_tag), true);
    return ret;
  }

  public double scalResult(SurfaceResultTag res_tag) {
    double ret = quadariaPINVOKE.Surface3DSigEps_scalResult(swigCPtr, (int)res_tag);
    return ret;
  }

  /// <summary>
  /// add and scale modify this native object and return nothing. A null other becomes a null native
  /// pointer.
  /// </summary>
  public void add(Surface3DSigEps other) {
    quadariaPINVOKE.Surface3DSigEps_add(swigCPtr, Surface3DSigEps.getCPtr(other));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void scale(double fac) {
    quadariaPINVOKE.Surface3DSigEps_scale(swigCPtr, fac);
  }

  public SWIGTYPE_p_tvmet__VectorT_real_2_t transformSigTo(SWIGTYPE_p_tvmet__VectorT_real_2_t dir) {
    // Wraps the native result for dir with ownership set to true, and rethrows any pending native
    // exception.
    SWIGTYPE_p_tvmet__VectorT_real_2_t ret = new SWIGTYPE_p_tvmet__VectorT_real_2_t(quadariaPINVOKE.Surface3DSigEps_transformSigTo(swigCPtr, SWIGTYPE_p_tvmet__VectorT_real_2_t.getCPtr(dir)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
