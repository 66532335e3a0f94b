/*
 * Wraps a native coordinate-system object for managed callers. Every method forwards its arguments
 * as raw native handles through quadariafebPINVOKE and wraps any returned pointer in a new managed
 * object. The bool passed to the internal constructor decides whether that wrapper owns its native
 * memory, and only owning wrappers delete the native object when disposed. Calls that can fail
 * natively are followed by a SWIGPendingException check, which rethrows a recorded native error as
 * a managed exception before the result is used.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class CooSys : DeepCloneable {
  /// <summary>
  /// Handle to the native object as this derived type. It sits beside the base handle, which is
  /// built from the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its own type, so base-class calls and this class's
  /// calls reach the same native object through different handles.
  /// </summary>
  internal CooSys(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CooSys_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CooSys obj) {
    // A null wrapper becomes a zero handle, so passing null sends a null pointer to native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object over to the caller. It throws ApplicationException when this wrapper
  /// does not own the object. Otherwise it clears ownership first, so the following Dispose only
  /// zeroes the handle without deleting, and returns the old pointer. A null argument yields a zero
  /// handle.
  /// </summary>
  internal static HandleRef swigRelease(CooSys obj) {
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
    // Once the handle is zero, later calls skip the native delete, so disposing twice is harmless.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete so no later path deletes the same object again.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CooSys(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CooSys() : this(quadariafebPINVOKE.new_CooSys__SWIG_0(), true) {
  }

  public CooSys(SWIGTYPE_p_Mat33_GloLoc coosys) : this(quadariafebPINVOKE.new_CooSys__SWIG_1(SWIGTYPE_p_Mat33_GloLoc.getCPtr(coosys)), true) {
    // If native construction recorded an error, the pending exception is thrown here and the new
    // wrapper is never returned.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CooSys(Vec3d v0, Vec3d v1) : this(quadariafebPINVOKE.new_CooSys__SWIG_2(Vec3d.getCPtr(v0), Vec3d.getCPtr(v1)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CooSys(Vec3d p0, Vec3d p1, Vec3d p2) : this(quadariafebPINVOKE.new_CooSys__SWIG_3(Vec3d.getCPtr(p0), Vec3d.getCPtr(p1), Vec3d.getCPtr(p2)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CooSys(Vec3d x_axis, double theta) : this(quadariafebPINVOKE.new_CooSys__SWIG_4(Vec3d.getCPtr(x_axis), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor: creates a separate native object, owned by the new wrapper.
  /// </summary>
  public CooSys(CooSys arg) : this(quadariafebPINVOKE.new_CooSys__SWIG_5(CooSys.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CooSys assign(CooSys arg) {
    // The result is created with ownership false, so disposing it never deletes native memory.
    CooSys ret = new CooSys(quadariafebPINVOKE.CooSys_assign(swigCPtr, CooSys.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CooSys_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A null native result maps to null. Otherwise the clone is wrapped without ownership, so its
    // Dispose does not free it.
    return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.CooSys_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
  }

  /// <summary>
  /// Overwrites this object's native state from orig in place rather than creating a new object.
  /// </summary>
  public void copy(CooSys orig) {
    quadariafebPINVOKE.CooSys_copy(swigCPtr, CooSys.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CooSys rotated(Vec3d rot_local) {
    // Unlike assign, the rotated copy is owned by the returned wrapper and is deleted when that
    // wrapper is disposed.
    CooSys ret = new CooSys(quadariafebPINVOKE.CooSys_rotated__SWIG_0(swigCPtr, Vec3d.getCPtr(rot_local)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CooSys rotated(Quaternion quat) {
    CooSys ret = new CooSys(quadariafebPINVOKE.CooSys_rotated__SWIG_1(swigCPtr, Quaternion.getCPtr(quat)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CooSys rotated_about_local_x(double sin_phi, double cos_phi) {
    return new CooSys(quadariafebPINVOKE.CooSys_rotated_about_local_x(swigCPtr, sin_phi, cos_phi), true);
  }

  public Vec3d localRotationsTo(CooSys other) {
    // The returned vector is owned by its new wrapper.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.CooSys_localRotationsTo(swigCPtr, CooSys.getCPtr(other)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double localZRotationTo(CooSys other) {
    double ret = quadariafebPINVOKE.CooSys_localZRotationTo__SWIG_0(swigCPtr, CooSys.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double localZRotationTo(Vec3d dir) {
    double ret = quadariafebPINVOKE.CooSys_localZRotationTo__SWIG_1(swigCPtr, Vec3d.getCPtr(dir));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d axis(int ind) {
    // ind is passed through unchecked. The returned axis vector is owned by its wrapper.
    return new Vec3d(quadariafebPINVOKE.CooSys_axis(swigCPtr, ind), true);
  }

  public SWIGTYPE_p_Mat33_GloLoc t_l2g() {
    // Both matrix results are owned by their wrappers, so each call yields a new native object to
    // dispose.
    return new SWIGTYPE_p_Mat33_GloLoc(quadariafebPINVOKE.CooSys_t_l2g(swigCPtr), true);
  }

  public SWIGTYPE_p_Mat33_LocGlo t_g2l() {
    return new SWIGTYPE_p_Mat33_LocGlo(quadariafebPINVOKE.CooSys_t_g2l(swigCPtr), true);
  }

  public VectReal axes() {
    return new VectReal(quadariafebPINVOKE.CooSys_axes(swigCPtr), true);
  }

  /// <summary>
  /// Reinitializes this object in place from two vectors; the overload below does the same from
  /// three.
  /// </summary>
  public void init(Vec3d v0, Vec3d v1) {
    quadariafebPINVOKE.CooSys_init__SWIG_0(swigCPtr, Vec3d.getCPtr(v0), Vec3d.getCPtr(v1));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void init(Vec3d e0, Vec3d e1, Vec3d e2) {
    quadariafebPINVOKE.CooSys_init__SWIG_1(swigCPtr, Vec3d.getCPtr(e0), Vec3d.getCPtr(e1), Vec3d.getCPtr(e2));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
