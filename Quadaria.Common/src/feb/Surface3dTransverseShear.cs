/*
 * Specializes Surface3DVecEvalStrategy with a native object created from an int lc, overriding res
 * so calls go to Surface3dTransverseShear_res with this class's own pointer rather than the
 * converted one held by the base wrapper.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3dTransverseShear : Surface3DVecEvalStrategy {
  private HandleRef swigCPtr;

  internal Surface3dTransverseShear(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3dTransverseShear_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3dTransverseShear obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when the object is not owned; otherwise clears the shared swigCMemOwn before Dispose so
  /// the native object survives and its handle passes to the caller.
  /// </summary>
  internal static new HandleRef swigRelease(Surface3dTransverseShear obj) {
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
        // swigCMemOwn is the base field, so clearing it here keeps the base Dispose that follows
        // from calling delete_Surface3DVecEvalStrategy on the same object.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3dTransverseShear(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper from the start.
  /// </summary>
  public Surface3dTransverseShear(int lc) : this(quadariafebPINVOKE.new_Surface3dTransverseShear(lc), true) {
  }

  public override SWIGTYPE_p_Vec2d res(Model model, TriMembrane3D elem) {
    SWIGTYPE_p_Vec2d ret = new SWIGTYPE_p_Vec2d(quadariafebPINVOKE.Surface3dTransverseShear_res(swigCPtr, Model.getCPtr(model), TriMembrane3D.getCPtr(elem)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
