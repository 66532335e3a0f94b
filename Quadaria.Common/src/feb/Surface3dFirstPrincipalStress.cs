/*
 * Wraps a native evaluation strategy built from lc and z, which returns a Vec2d for a given Model
 * and TriMembrane3D element. It can be used wherever a Surface3DVecEvalStrategy is expected, and
 * Surface3dSecondPrincipalStress derives from it and replaces res.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3dFirstPrincipalStress : Surface3DVecEvalStrategy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The native pointer is upcast before the base stores it; this class keeps its own typed handle
  /// alongside.
  /// </summary>
  internal Surface3dFirstPrincipalStress(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3dFirstPrincipalStress_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3dFirstPrincipalStress obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when the native object is not owned. Otherwise it clears ownership first so Dispose
  /// leaves the object alive, and returns its handle.
  /// </summary>
  internal static HandleRef swigRelease(Surface3dFirstPrincipalStress obj) {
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
          // Deletes only while owned, then clears the flag so the chained base Dispose does not
          // delete the object again.
          quadariafebPINVOKE.delete_Surface3dFirstPrincipalStress(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Surface3dFirstPrincipalStress(int lc, double z) : this(quadariafebPINVOKE.new_Surface3dFirstPrincipalStress(lc, z), true) {
  }

  /// <summary>
  /// Managed virtual dispatch routes calls made through a base reference here. The Vec2d is owned
  /// by its wrapper and should be disposed.
  /// </summary>
  public override SWIGTYPE_p_Vec2d res(Model model, TriMembrane3D elem) {
    SWIGTYPE_p_Vec2d ret = new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Surface3dFirstPrincipalStress_res(swigCPtr, Model.getCPtr(model), TriMembrane3D.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
