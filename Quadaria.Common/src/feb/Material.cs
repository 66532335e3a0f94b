/*
 * Wraps a native material object as a subclass of DeepCloneable, exposing its elastic constants,
 * strengths and stress evaluation through quadariafebPINVOKE calls. The class keeps its own
 * Material-typed pointer while the base receives the upcast pointer, so both layers address the
 * same native object through different types. Directional getters take a MatDir, which is cast to
 * int before crossing to native code. swigRelease can hand ownership of the native object to
 * another holder, after which this wrapper no longer deletes it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Material : DeepCloneable {
  /// <summary>
  /// Pointer typed as Material, used for Material calls. The base class holds the upcast pointer
  /// for its own calls.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Material_SWIGUpcast converts the pointer for the base. cMemoryOwn also goes to the base, whose
  /// swigCMemOwn flag this class reads and clears.
  /// </summary>
  internal Material(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Material_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Material obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out of obj. It throws ApplicationException if obj does not own its memory.
  /// Otherwise it clears swigCMemOwn, disposes the wrapper (which then only zeroes its handle) and
  /// returns the saved pointer for the new owner. A null obj yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Material obj) {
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
          // Clearing the flag before delete_Material and zeroing the handle afterwards make a
          // repeated Dispose a no-op here.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Material(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // base.Dispose runs on every call, even when this class's handle was already zero.
      base.Dispose(disposing);
    }
  }

  public Material assign(Material arg) {
    // The returned wrapper does not own memory, so disposing it leaves the native object alive.
    Material ret = new Material(quadariafebPINVOKE.Material_assign(swigCPtr, Material.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict passes to the native copy unchanged. The one-argument overload calls a separate entry
  /// point without it.
  /// </summary>
  public virtual void copy(Material orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Material_copy__SWIG_0(swigCPtr, Material.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Material orig) {
    quadariafebPINVOKE.Material_copy__SWIG_1(swigCPtr, Material.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// ind(new_ind) and ind() call separate native entry points, and both return the native int
  /// directly.
  /// </summary>
  public int ind(int new_ind) {
    return quadariafebPINVOKE.Material_ind__SWIG_0(swigCPtr, new_ind);
  }

  public int ind() {
    return quadariafebPINVOKE.Material_ind__SWIG_1(swigCPtr);
  }

  public virtual Vec3d stress(Vec3d strain) {
    // Returns a new owning Vec3d, which the caller disposes.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Material_stress(swigCPtr, Vec3d.getCPtr(strain)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_VecReal stiff() {
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Material_stiff(swigCPtr), true);
  }

  /// <summary>
  /// The values are mat_x = 0, mat_y = 1 and mat_z = 2 by declaration order. The getters send these
  /// ints, so reordering the members changes which direction native code receives.
  /// </summary>
  public enum MatDir {
    mat_x,
    mat_y,
    mat_z
  }

  /// <summary>
  /// theta is forwarded as is. The overload without it calls a different native entry point.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal kapaCT(VectVec3d vec_unit_edge, double theta) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Material_kapaCT__SWIG_0(swigCPtr, VectVec3d.getCPtr(vec_unit_edge), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_VecReal kapaCT(VectVec3d vec_unit_edge) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Material_kapaCT__SWIG_1(swigCPtr, VectVec3d.getCPtr(vec_unit_edge)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// comparative_stress and its signed variant, like utilization and utilization_signed, call
  /// separate native functions on the same sig input.
  /// </summary>
  public virtual double comparative_stress(Vec3d sig) {
    double ret = quadariafebPINVOKE.Material_comparative_stress(swigCPtr, Vec3d.getCPtr(sig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double comparative_stress_signed(Vec3d sig) {
    double ret = quadariafebPINVOKE.Material_comparative_stress_signed(swigCPtr, Vec3d.getCPtr(sig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double utilization(Vec3d sig) {
    double ret = quadariafebPINVOKE.Material_utilization(swigCPtr, Vec3d.getCPtr(sig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double utilization_signed(Vec3d sig) {
    double ret = quadariafebPINVOKE.Material_utilization_signed(swigCPtr, Vec3d.getCPtr(sig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// dir is cast to int, so MatDir.mat_y is sent as 1. The parameterless E() has its own entry
  /// point. Gip, Gtr, ft, fc, eps and alphaT follow the same pattern.
  /// </summary>
  public virtual double E(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_E__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double E() {
    return quadariafebPINVOKE.Material_E__SWIG_1(swigCPtr);
  }

  public virtual double Gip(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_Gip__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double Gip() {
    return quadariafebPINVOKE.Material_Gip__SWIG_1(swigCPtr);
  }

  public virtual double Gtr(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_Gtr__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double Gtr() {
    return quadariafebPINVOKE.Material_Gtr__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Members take the ints 0 to 5 in declaration order, from mises = 0 to mohrcoulomb = 5.
  /// </summary>
  public enum StrengthCriteria {
    mises,
    tresca,
    rankine,
    tsaiwu,
    druckerprager,
    mohrcoulomb
  }

  public virtual double ft(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_ft__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double ft() {
    return quadariafebPINVOKE.Material_ft__SWIG_1(swigCPtr);
  }

  public virtual double fc(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_fc__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double fc() {
    return quadariafebPINVOKE.Material_fc__SWIG_1(swigCPtr);
  }

  public virtual double eps(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_eps__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double eps() {
    return quadariafebPINVOKE.Material_eps__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// c, phi, t12, f12 and gamma take no direction and return the native value directly.
  /// </summary>
  public virtual double c() {
    return quadariafebPINVOKE.Material_c(swigCPtr);
  }

  public virtual double phi() {
    return quadariafebPINVOKE.Material_phi(swigCPtr);
  }

  public virtual double t12() {
    return quadariafebPINVOKE.Material_t12(swigCPtr);
  }

  public virtual double f12() {
    return quadariafebPINVOKE.Material_f12(swigCPtr);
  }

  public virtual double alphaT(Material.MatDir dir) {
    return quadariafebPINVOKE.Material_alphaT__SWIG_0(swigCPtr, (int)dir);
  }

  public virtual double alphaT() {
    return quadariafebPINVOKE.Material_alphaT__SWIG_1(swigCPtr);
  }

  public virtual double gamma() {
    return quadariafebPINVOKE.Material_gamma(swigCPtr);
  }
}

}
