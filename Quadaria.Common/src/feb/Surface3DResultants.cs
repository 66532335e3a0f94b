/*
 * Holds the native N, M and V vectors of a surface and lets managed code read them, copy them and
 * add another set into them. Unlike the other wrappers, it has no base class and manages ownership
 * itself through a finalizer and Dispose. It deletes the native object only while swigCMemOwn is
 * true.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DResultants : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public and writable, so code outside the class can change whether Dispose deletes the native
  /// object.
  /// </summary>
  public bool swigCMemOwn;

  internal Surface3DResultants(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DResultants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path that frees an owned native object when Dispose was never called.
  /// </summary>
  ~Surface3DResultants() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once the object has been disposed explicitly, the finalizer has nothing left to do.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3DResultants(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Surface3DResultants() : this(quadariafebPINVOKE.new_Surface3DResultants__SWIG_0(), true) {
  }

  public Surface3DResultants(Vec3d N, Vec3d M, Vec3d V) : this(quadariafebPINVOKE.new_Surface3DResultants__SWIG_1(Vec3d.getCPtr(N), Vec3d.getCPtr(M), Vec3d.getCPtr(V)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DResultants assign(Surface3DResultants arg) {
    Surface3DResultants ret = new Surface3DResultants(quadariafebPINVOKE.Surface3DResultants_assign(swigCPtr, Surface3DResultants.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface3DResultants clone() {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DResultants_clone(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Surface3DResultants(cPtr, false);
  }

  public virtual void copy(Surface3DResultants orig) {
    quadariafebPINVOKE.Surface3DResultants_copy(swigCPtr, Surface3DResultants.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the Material accessors, M, N and V wrap their results as owned, so every call yields a
  /// new Vec3d that its wrapper deletes on Dispose.
  /// </summary>
  public Vec3d M() {
    return new Vec3d(quadariafebPINVOKE.Surface3DResultants_M(swigCPtr), true);
  }

  public Vec3d N() {
    return new Vec3d(quadariafebPINVOKE.Surface3DResultants_N(swigCPtr), true);
  }

  public Vec3d V() {
    return new Vec3d(quadariafebPINVOKE.Surface3DResultants_V(swigCPtr), true);
  }

  /// <summary>
  /// Adds other into this object in native code, changing this instance in place.
  /// </summary>
  public void add(Surface3DResultants other) {
    quadariafebPINVOKE.Surface3DResultants_add(swigCPtr, Surface3DResultants.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
