/*
 * Wraps a native evaluation strategy built from lc, which returns a Vec2d for a given Model and
 * TriMembrane3D element. It can be used wherever a Surface3DVecEvalStrategy is expected, and
 * Surface3dSecondPrincipalKapa derives from it and replaces res.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3dFirstPrincipalKapa : Surface3DVecEvalStrategy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The ownership flag and the base handle live in Surface3DVecEvalStrategy; this class keeps only
  /// its own typed handle.
  /// </summary>
  internal Surface3dFirstPrincipalKapa(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3dFirstPrincipalKapa_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3dFirstPrincipalKapa obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when this wrapper does not own the native object. Otherwise it clears ownership before
  /// Dispose so the object survives, and returns the handle.
  /// </summary>
  internal static HandleRef swigRelease(Surface3dFirstPrincipalKapa obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletion happens here only while owned. The base Dispose then finds the flag cleared
          // and only drops its handle.
          quadariafebPINVOKE.delete_Surface3dFirstPrincipalKapa(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Surface3dFirstPrincipalKapa(int lc) : this(quadariafebPINVOKE.new_Surface3dFirstPrincipalKapa(lc), true) {
  }

  /// <summary>
  /// The result is wrapped as owned, so each call returns a new native value for the caller to
  /// dispose. Native errors are rethrown after the wrapper is built.
  /// </summary>
  public override SWIGTYPE_p_Vec2d res(Model model, TriMembrane3D elem) {
    SWIGTYPE_p_Vec2d ret = new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Surface3dFirstPrincipalKapa_res(swigCPtr, Model.getCPtr(model), TriMembrane3D.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
