/*
 * Wraps a native evaluation object whose virtual res returns a SWIGTYPE_p_Vec2d for a given Model
 * and TriMembrane3D, and whose setLC passes an int to native code. Derived wrappers override res
 * to reach their own native entry point and share the ownership and disposal logic defined here.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DVecEvalStrategy : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public so derived wrappers can clear it before Dispose to give up ownership without deleting
  /// the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal Surface3DVecEvalStrategy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DVecEvalStrategy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Surface3DVecEvalStrategy() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3DVecEvalStrategy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual SWIGTYPE_p_Vec2d res(Model model, TriMembrane3D elem) {
    // The result wrapper owns its native vector, so its own disposal frees it.
    SWIGTYPE_p_Vec2d ret = new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Surface3DVecEvalStrategy_res(swigCPtr, Model.getCPtr(model), TriMembrane3D.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setLC(int lc) {
    quadariafebPINVOKE.Surface3DVecEvalStrategy_setLC(swigCPtr, lc);
  }

}

}
