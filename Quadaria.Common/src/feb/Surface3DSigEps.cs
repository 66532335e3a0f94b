/*
 * Wraps a native result object that reports vector values (eps, sig and their principal forms) and
 * scalar ones (sigma_V, utilization), and can be combined with others through add and scale. Each
 * method forwards the stored handle to a quadariafebPINVOKE entry point; calls that take another
 * wrapped object check for a pending native exception and rethrow it. The native object is deleted
 * only through Dispose or the finalizer, and only while swigCMemOwn is true.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DSigEps : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; the flag is cleared before the delete so a
  /// repeated Dispose cannot delete twice.
  /// </summary>
  public bool swigCMemOwn;

  internal Surface3DSigEps(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DSigEps obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called, since Dispose suppresses finalization; both paths share
  /// the same cleanup.
  /// </summary>
  ~Surface3DSigEps() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes an explicit Dispose against the finalizer, and after the handle is
    // zeroed every later call skips all work.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3DSigEps(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Surface3DSigEps() : this(quadariafebPINVOKE.new_Surface3DSigEps__SWIG_0(), true) {
  }

  public Surface3DSigEps(Vec3d eps, Material material) : this(quadariafebPINVOKE.new_Surface3DSigEps__SWIG_1(Vec3d.getCPtr(eps), Material.getCPtr(material)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DSigEps assign(Surface3DSigEps arg) {
    // The returned wrapper is built with ownership false, so disposing it never deletes the native
    // object it refers to.
    Surface3DSigEps ret = new Surface3DSigEps(quadariafebPINVOKE.Surface3DSigEps_assign(swigCPtr, Surface3DSigEps.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface3DSigEps clone() {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DSigEps_clone(swigCPtr);
    // A zero pointer from native code becomes null rather than a wrapper around nothing; a
    // non-zero result is wrapped without ownership.
    return (cPtr == IntPtr.Zero) ? null : new Surface3DSigEps(cPtr, false);
  }

  public virtual void copy(Surface3DSigEps orig) {
    quadariafebPINVOKE.Surface3DSigEps_copy(swigCPtr, Surface3DSigEps.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d eps() {
    // Each Vec3d accessor wraps the returned pointer with ownership, so the Vec3d's Dispose or
    // finalizer deletes that native vector.
    return new Vec3d(quadariafebPINVOKE.Surface3DSigEps_eps(swigCPtr), true);
  }

  public Vec3d sig() {
    return new Vec3d(quadariafebPINVOKE.Surface3DSigEps_sig(swigCPtr), true);
  }

  public Vec3d eps_princ() {
    return new Vec3d(quadariafebPINVOKE.Surface3DSigEps_eps_princ(swigCPtr), true);
  }

  public Vec3d sig_princ() {
    return new Vec3d(quadariafebPINVOKE.Surface3DSigEps_sig_princ(swigCPtr), true);
  }

  public double sigma_V() {
    return quadariafebPINVOKE.Surface3DSigEps_sigma_V(swigCPtr);
  }

  public double sigma_V_signed() {
    return quadariafebPINVOKE.Surface3DSigEps_sigma_V_signed(swigCPtr);
  }

  public double utilization() {
    return quadariafebPINVOKE.Surface3DSigEps_utilization(swigCPtr);
  }

  public double utilization_signed() {
    return quadariafebPINVOKE.Surface3DSigEps_utilization_signed(swigCPtr);
  }

  public Vec3d vecResult(SurfaceResultTag res_tag) {
    // The enum goes over as its int value, so SurfaceResultTag entries must keep the same
    // numbering as on the native side.
    return new Vec3d(quadariafebPINVOKE.Surface3DSigEps_vecResult(swigCPtr, (int)res_tag), true);
  }

  public double scalResult(SurfaceResultTag res_tag) {
    return quadariafebPINVOKE.Surface3DSigEps_scalResult(swigCPtr, (int)res_tag);
  }

  public void add(Surface3DSigEps other) {
    quadariafebPINVOKE.Surface3DSigEps_add(swigCPtr, Surface3DSigEps.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void scale(double fac) {
    quadariafebPINVOKE.Surface3DSigEps_scale(swigCPtr, fac);
  }

  public SWIGTYPE_p_Vec2d transformSigTo(SWIGTYPE_p_Vec2d dir) {
    SWIGTYPE_p_Vec2d ret = new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Surface3DSigEps_transformSigTo(swigCPtr, SWIGTYPE_p_Vec2d.getCPtr(dir)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
