/*
 * Holds a native set of surface resultants built from three Vec3d values, N, M and V. It lets .NET
 * read the vectors back or add another set into this one. Unlike the other wrappers it has no base
 * class: it keeps its own ownership flag and implements IDisposable directly.
 */
namespace feb {
    
using System;
using System.Runtime.InteropServices;

public class Surface3DResultants : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// The flag is public, so outside code can change whether Dispose deletes the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal Surface3DResultants(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DResultants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Surface3DResultants() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Surface3DResultants(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // There is no base class, so unlike the derived wrappers no further Dispose is chained here.
      GC.SuppressFinalize(this);
    }
  }

  public Surface3DResultants() : this(quadariaPINVOKE.new_Surface3DResultants__SWIG_0(), true) {
  }

  public Surface3DResultants(Vec3d N, Vec3d M, Vec3d V) : this(quadariaPINVOKE.new_Surface3DResultants__SWIG_1(Vec3d.getCPtr(N), Vec3d.getCPtr(M), Vec3d.getCPtr(V)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DResultants assign(Surface3DResultants arg) {
    // The returned wrapper does not own what the native assign returns.
    Surface3DResultants ret = new Surface3DResultants(quadariaPINVOKE.Surface3DResultants_assign(swigCPtr, Surface3DResultants.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface3DResultants clone() {
    IntPtr cPtr = quadariaPINVOKE.Surface3DResultants_clone(swigCPtr);
    // A zero pointer gives null, and otherwise the clone is wrapped without ownership.
    Surface3DResultants ret = (cPtr == IntPtr.Zero) ? null : new Surface3DResultants(cPtr, false);
    return ret;
  }

  public virtual void copy(Surface3DResultants orig) {
    quadariaPINVOKE.Surface3DResultants_copy(swigCPtr, Surface3DResultants.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d M() {
    // M, N and V each wrap their result with ownership set to true, so every call yields a Vec3d
    // whose native object that wrapper deletes when disposed.
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DResultants_M(swigCPtr), true);
    return ret;
  }

  public Vec3d N() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DResultants_N(swigCPtr), true);
    return ret;
  }

  public Vec3d V() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Surface3DResultants_V(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Passes the other set's handle, sending null as a zero handle, and rethrows any native error
  /// recorded during the addition.
  /// </summary>
  public void add(Surface3DResultants other) {
    quadariaPINVOKE.Surface3DResultants_add(swigCPtr, Surface3DResultants.getCPtr(other));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
