/*
 * Wraps a native Eccentricity built from up to six doubles (x_g through z_l), or from none, or
 * copied from another Eccentricity. Wrappers made by the constructors own their native object and
 * delete it in Dispose. Those returned by assign and clone are created without ownership, so
 * disposing them leaves the native object in place. ecc_global and ecc_local build a Vec3d from a
 * transformation matrix and an ElementCroSec, and makeStiffMatEccentric passes a native K_loc
 * matrix and an Element to the native side.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Eccentricity : DeepCloneable {
  /// <summary>
  /// Native pointer for this wrapper; Dispose zeroes it, so it is only valid before disposal.
  /// </summary>
  private HandleRef swigCPtr;

  internal Eccentricity(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Eccentricity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Eccentricity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Eccentricity obj) {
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
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Eccentricity(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Unlike the copy constructor, the value constructors check for no pending native exception
  /// after the call.
  /// </summary>
  public Eccentricity(double x_g, double y_g, double z_g, double x_l, double y_l, double z_l) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_0(x_g, y_g, z_g, x_l, y_l, z_l), true) {
  }

  public Eccentricity(double x_g, double y_g, double z_g, double x_l, double y_l) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_1(x_g, y_g, z_g, x_l, y_l), true) {
  }

  public Eccentricity(double x_g, double y_g, double z_g, double x_l) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_2(x_g, y_g, z_g, x_l), true) {
  }

  public Eccentricity(double x_g, double y_g, double z_g) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_3(x_g, y_g, z_g), true) {
  }

  public Eccentricity(double x_g, double y_g) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_4(x_g, y_g), true) {
  }

  public Eccentricity(double x_g) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_5(x_g), true) {
  }

  public Eccentricity() : this(quadariafebPINVOKE.new_Eccentricity__SWIG_6(), true) {
  }

  /// <summary>
  /// Copy construction happens on the native side and then checks for a recorded native error; a
  /// null arg reaches it as a zero pointer.
  /// </summary>
  public Eccentricity(Eccentricity arg) : this(quadariafebPINVOKE.new_Eccentricity__SWIG_7(Eccentricity.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Eccentricity assign(Eccentricity arg) {
    // The result is wrapped with ownership false, so disposing it never deletes the native object
    // it refers to.
    Eccentricity ret = new Eccentricity(quadariafebPINVOKE.Eccentricity_assign(swigCPtr, Eccentricity.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Eccentricity_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from the native side yields null; otherwise the wrapper is non-owning, so its
    // Dispose does not delete the native clone.
    return (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Eccentricity_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
  }

  public void copy(Eccentricity orig) {
    quadariafebPINVOKE.Eccentricity_copy(swigCPtr, Eccentricity.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d ecc_global(SWIGTYPE_p_Mat33_GloLoc tmat_l2g, ElementCroSec crosec) {
    // The Vec3d is wrapped with ownership true, so the returned wrapper deletes that native value
    // when it is disposed.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Eccentricity_ecc_global(swigCPtr, SWIGTYPE_p_Mat33_GloLoc.getCPtr(tmat_l2g), ElementCroSec.getCPtr(crosec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d ecc_local(SWIGTYPE_p_Mat33_LocGlo tmat_g2l, ElementCroSec crosec) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Eccentricity_ecc_local(swigCPtr, SWIGTYPE_p_Mat33_LocGlo.getCPtr(tmat_g2l), ElementCroSec.getCPtr(crosec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int ind() {
    // The int comes straight back from the native call, with no pending-exception check
    // afterwards.
    int ret = quadariafebPINVOKE.Eccentricity_ind(swigCPtr);
    return ret;
  }

  public void makeStiffMatEccentric(SWIGTYPE_p_MatReal K_loc, Element elem) {
    quadariafebPINVOKE.Eccentricity_makeStiffMatEccentric(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(K_loc), Element.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
