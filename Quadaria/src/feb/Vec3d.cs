/*
 * Wraps a native three-component vector of doubles and forwards each operation to quadariaPINVOKE
 * with the stored handle. The public constructors allocate the native object and mark it owned.
 * Dispose, called directly or from the finalizer, deletes an owned native object once and zeroes
 * the handle. Calls that can fail natively are followed by a SWIGPendingException check that
 * rethrows the error on the managed side.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class Vec3d : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// This field is public, so clearing it makes Dispose drop the handle without deleting the native
  /// object.
  /// </summary>
  public bool swigCMemOwn;

  internal Vec3d(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle. Otherwise the stored HandleRef is returned, and it keeps
  /// its wrapper reachable for the length of the native call.
  /// </summary>
  internal static HandleRef getCPtr(Vec3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vec3d() {
    Dispose();
  }

  /// <summary>
  /// A second call finds a zero handle and does nothing. The flag is cleared before the delete, so
  /// the delete runs at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Vec3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Vec3d() : this(quadariaPINVOKE.new_Vec3d__SWIG_0(), true) {
  }

  public Vec3d(SWIGTYPE_p_VecReal v) : this(quadariaPINVOKE.new_Vec3d__SWIG_1(SWIGTYPE_p_VecReal.getCPtr(v)), true) {
    // Any error the native constructor recorded is rethrown here, after the wrapper has been
    // built.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d(double x, double y, double z) : this(quadariaPINVOKE.new_Vec3d__SWIG_3(x, y, z), true) {
  }

  public Vec3d clone() {
    IntPtr cPtr = quadariaPINVOKE.Vec3d_clone(swigCPtr);
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    return ret;
  }

  public void clear() {
    quadariaPINVOKE.Vec3d_clear(swigCPtr);
  }

  public double squaredLength() {
    double ret = quadariaPINVOKE.Vec3d_squaredLength(swigCPtr);
    return ret;
  }

  public double Length() {
    double ret = quadariaPINVOKE.Vec3d_Length(swigCPtr);
    return ret;
  }

  public void add(Vec3d v) {
    quadariaPINVOKE.Vec3d_add(swigCPtr, Vec3d.getCPtr(v));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void scale(double s) {
    quadariaPINVOKE.Vec3d_scale(swigCPtr, s);
  }

  public double x() {
    double ret = quadariaPINVOKE.Vec3d_x__SWIG_0(swigCPtr);
    return ret;
  }

  public double x(double v) {
    double ret = quadariaPINVOKE.Vec3d_x__SWIG_1(swigCPtr, v);
    return ret;
  }

  public double y() {
    double ret = quadariaPINVOKE.Vec3d_y__SWIG_0(swigCPtr);
    return ret;
  }

  public double y(double v) {
    double ret = quadariaPINVOKE.Vec3d_y__SWIG_1(swigCPtr, v);
    return ret;
  }

  public double z() {
    double ret = quadariaPINVOKE.Vec3d_z__SWIG_0(swigCPtr);
    return ret;
  }

  public double z(double v) {
    double ret = quadariaPINVOKE.Vec3d_z__SWIG_1(swigCPtr, v);
    return ret;
  }

  public Vec3d princ() {
    // The result wraps a new native vector that it owns, so the caller is responsible for
    // disposing it.
    Vec3d ret = new Vec3d(quadariaPINVOKE.Vec3d_princ(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_tvmet__VectorT_real_2_t first_princ() {
    SWIGTYPE_p_tvmet__VectorT_real_2_t ret = new SWIGTYPE_p_tvmet__VectorT_real_2_t(quadariaPINVOKE.Vec3d_first_princ(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_tvmet__VectorT_real_2_t second_princ() {
    SWIGTYPE_p_tvmet__VectorT_real_2_t ret = new SWIGTYPE_p_tvmet__VectorT_real_2_t(quadariaPINVOKE.Vec3d_second_princ(swigCPtr), true);
    return ret;
  }

  public double vanMises() {
    double ret = quadariaPINVOKE.Vec3d_vanMises(swigCPtr);
    return ret;
  }

}

}
