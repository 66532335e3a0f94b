/*
 * Derives from Surface3dFirstPrincipalKapa and replaces res with its own native computation,
 * keeping the same lc constructor and the Vec2d result. Dispose chains through both bases, so the
 * native object is deleted once, here, and each base then only clears its own handle.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3dSecondPrincipalKapa : Surface3dFirstPrincipalKapa {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast to the first-principal type, whose constructor upcasts it again to
  /// Surface3DVecEvalStrategy.
  /// </summary>
  internal Surface3dSecondPrincipalKapa(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3dSecondPrincipalKapa_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3dSecondPrincipalKapa obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when the object is not owned; otherwise it clears ownership before Dispose and returns
  /// the handle.
  /// </summary>
  internal static HandleRef swigRelease(Surface3dSecondPrincipalKapa obj) {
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
          // The flag was cleared just above, so neither Surface3dFirstPrincipalKapa nor its base
          // deletes the object again.
          quadariafebPINVOKE.delete_Surface3dSecondPrincipalKapa(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Surface3dSecondPrincipalKapa(int lc) : this(quadariafebPINVOKE.new_Surface3dSecondPrincipalKapa(lc), true) {
  }

  /// <summary>
  /// Calls this class's own native entry point rather than the parent's, and returns an owned Vec2d
  /// for the caller to dispose.
  /// </summary>
  public override SWIGTYPE_p_Vec2d res(Model model, TriMembrane3D elem) {
    SWIGTYPE_p_Vec2d ret = new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Surface3dSecondPrincipalKapa_res(swigCPtr, Model.getCPtr(model), TriMembrane3D.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
