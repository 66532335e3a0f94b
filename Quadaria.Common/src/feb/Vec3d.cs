/*
 * Holds a handle to a native three-component vector and forwards arithmetic, norms, geometric
 * tests and component access to native functions through quadariafebPINVOKE. Whether the native
 * vector is freed depends on swigCMemOwn: constructors, cross and princ wrap owned pointers, while
 * assign, clone and data wrap pointers this wrapper never frees. Dispose and the finalizer share
 * one path that deletes at most once, serialized by a lock and by resetting the handle to zero.
 * Calls that take another Vec3d check for a pending native exception and rethrow it.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Vec3d : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True means this wrapper deletes the native vector on Dispose or finalization; false leaves the
  /// native memory alone.
  /// </summary>
  public bool swigCMemOwn;

  internal Vec3d(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null Vec3d maps to a zero handle instead of throwing, so null arguments reach native code as
  /// a zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(Vec3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~Vec3d() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Once the handle is reset to zero, later calls skip the block, so the native delete happens at
  /// most once even if both Dispose and the finalizer run.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Vec3d(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Vec3d() : this(quadariafebPINVOKE.new_Vec3d__SWIG_0(), true) {
  }

  public Vec3d(Vec3d other) : this(quadariafebPINVOKE.new_Vec3d__SWIG_1(Vec3d.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d(SWIGTYPE_p_VecReal v) : this(quadariafebPINVOKE.new_Vec3d__SWIG_3(SWIGTYPE_p_VecReal.getCPtr(v)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No pending-exception check follows, unlike the constructors that take a vector argument.
  /// </summary>
  public Vec3d(double x, double y, double z) : this(quadariafebPINVOKE.new_Vec3d__SWIG_4(x, y, z), true) {
  }

  public Vec3d assign(Vec3d other) {
    // The result is wrapped as non-owned, so disposing the returned Vec3d frees no native vector.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Vec3d_assign__SWIG_0(swigCPtr, Vec3d.getCPtr(other)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d clone() {
    IntPtr cPtr = quadariafebPINVOKE.Vec3d_clone(swigCPtr);
    // Like assign, the clone is wrapped as non-owned; a zero pointer becomes null.
    return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
  }

  public double squaredLength() {
    return quadariafebPINVOKE.Vec3d_squaredLength(swigCPtr);
  }

  public double Length() {
    return quadariafebPINVOKE.Vec3d_Length(swigCPtr);
  }

  public double norm1() {
    return quadariafebPINVOKE.Vec3d_norm1(swigCPtr);
  }

  public double norm2() {
    return quadariafebPINVOKE.Vec3d_norm2(swigCPtr);
  }

  public void add(Vec3d vec) {
    quadariafebPINVOKE.Vec3d_add(swigCPtr, Vec3d.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void scale(double s) {
    quadariafebPINVOKE.Vec3d_scale(swigCPtr, s);
  }

  public void unitize() {
    quadariafebPINVOKE.Vec3d_unitize(swigCPtr);
  }

  public void tanToRad() {
    quadariafebPINVOKE.Vec3d_tanToRad(swigCPtr);
  }

  public void radToTan() {
    quadariafebPINVOKE.Vec3d_radToTan(swigCPtr);
  }

  /// <summary>
  /// Passes tol to native code; the overload below omits it and calls a separate native entry
  /// point.
  /// </summary>
  public bool isParallel(Vec3d other, double tol) {
    bool ret = quadariafebPINVOKE.Vec3d_isParallel__SWIG_0(swigCPtr, Vec3d.getCPtr(other), tol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isParallel(Vec3d other) {
    bool ret = quadariafebPINVOKE.Vec3d_isParallel__SWIG_1(swigCPtr, Vec3d.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isPerpendicular(Vec3d other, double tol) {
    bool ret = quadariafebPINVOKE.Vec3d_isPerpendicular__SWIG_0(swigCPtr, Vec3d.getCPtr(other), tol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isPerpendicular(Vec3d other) {
    bool ret = quadariafebPINVOKE.Vec3d_isPerpendicular__SWIG_1(swigCPtr, Vec3d.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double x() {
    return quadariafebPINVOKE.Vec3d_x__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// The one-argument overloads pass v to native code and return its double result; the
  /// argument-free ones read the component.
  /// </summary>
  public double x(double v) {
    return quadariafebPINVOKE.Vec3d_x__SWIG_1(swigCPtr, v);
  }

  public double y() {
    return quadariafebPINVOKE.Vec3d_y__SWIG_0(swigCPtr);
  }

  public double y(double v) {
    return quadariafebPINVOKE.Vec3d_y__SWIG_1(swigCPtr, v);
  }

  public double z() {
    return quadariafebPINVOKE.Vec3d_z__SWIG_0(swigCPtr);
  }

  public double z(double v) {
    return quadariafebPINVOKE.Vec3d_z__SWIG_1(swigCPtr, v);
  }

  public double dot(Vec3d other) {
    double ret = quadariafebPINVOKE.Vec3d_dot(swigCPtr, Vec3d.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d cross(Vec3d other) {
    // The native result is wrapped as owned, so the new Vec3d frees it on dispose.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Vec3d_cross(swigCPtr, Vec3d.getCPtr(other)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d princ() {
    return new Vec3d(quadariafebPINVOKE.Vec3d_princ(swigCPtr), true);
  }

  public SWIGTYPE_p_Vec2d first_princ() {
    // The opaque result is owned by its wrapper; its contents are reachable only through native
    // calls.
    return new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Vec3d_first_princ(swigCPtr), true);
  }

  public SWIGTYPE_p_Vec2d second_princ() {
    return new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Vec3d_second_princ(swigCPtr), true);
  }

  public uint hash_key() {
    return quadariafebPINVOKE.Vec3d_hash_key(swigCPtr);
  }

  public SWIGTYPE_p_std__arrayT_double_3_t data() {
    // Wrapped as non-owned, so disposing the returned array wrapper frees nothing.
    return new SWIGTYPE_p_std__arrayT_double_3_t(quadariafebPINVOKE.Vec3d_data(swigCPtr), false);
  }

  /// <summary>
  /// Read once from native code when the type is initialized, not on each access.
  /// </summary>
  public readonly static uint size = quadariafebPINVOKE.Vec3d_size_get();
}

}
