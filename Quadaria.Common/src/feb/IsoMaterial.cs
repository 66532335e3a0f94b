/*
 * Wraps a native IsoMaterial object so managed code can construct it, copy or clone it, and read
 * its moduli, strengths and stress response. Every member forwards the pointer held in swigCPtr to
 * a quadariafebPINVOKE entry point. All wrappers pass through the internal constructor, which
 * gives Material the base-class view of the pointer and keeps the derived pointer here. The
 * inherited swigCMemOwn flag decides whether Dispose deletes the native object, and swigRelease
 * clears it to hand that duty to the caller. Calls that can fail natively check
 * SWIGPendingException afterwards and rethrow the stored error.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IsoMaterial : Material {
  /// <summary>
  /// Pointer to the native object as this derived type. It is kept apart from the upcast pointer
  /// passed to the base and reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, this wrapper deletes the native object in Dispose. When it is false,
  /// the wrapper only drops its handle and leaves the memory alone.
  /// </summary>
  internal IsoMaterial(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.IsoMaterial_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IsoMaterial obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
    // failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to the caller. Clearing swigCMemOwn before Dispose means Dispose only drops
  /// the handle and does not delete, so the returned handle stays valid. It throws if this wrapper
  /// never owned the memory, and a null object gives a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(IsoMaterial obj) {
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

  /// <summary>
  /// The lock stops two threads from both seeing an owned, non-zero handle and deleting twice.
  /// Clearing the flag and the handle makes a second call skip the delete, and base.Dispose runs
  /// either way.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_IsoMaterial(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each shorter overload below drops trailing parameters and calls its own native constructor, so
  /// the omitted values are chosen on the native side. strengthCrit is passed as its integer value,
  /// and every one of these wrappers owns the new object.
  /// </summary>
  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft, double fc, Material.StrengthCriteria strengthCrit, double eps, double alphaT, double phi, double c) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_0(E, Gip, Gtr, gamma, ft, fc, (int)strengthCrit, eps, alphaT, phi, c), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft, double fc, Material.StrengthCriteria strengthCrit, double eps, double alphaT, double phi) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_1(E, Gip, Gtr, gamma, ft, fc, (int)strengthCrit, eps, alphaT, phi), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft, double fc, Material.StrengthCriteria strengthCrit, double eps, double alphaT) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_2(E, Gip, Gtr, gamma, ft, fc, (int)strengthCrit, eps, alphaT), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft, double fc, Material.StrengthCriteria strengthCrit, double eps) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_3(E, Gip, Gtr, gamma, ft, fc, (int)strengthCrit, eps), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft, double fc, Material.StrengthCriteria strengthCrit) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_4(E, Gip, Gtr, gamma, ft, fc, (int)strengthCrit), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft, double fc) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_5(E, Gip, Gtr, gamma, ft, fc), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma, double ft) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_6(E, Gip, Gtr, gamma, ft), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr, double gamma) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_7(E, Gip, Gtr, gamma), true) {
  }

  public IsoMaterial(double E, double Gip, double Gtr) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_8(E, Gip, Gtr), true) {
  }

  /// <summary>
  /// Copies arg natively with mapDict. The pending-exception check runs after the wrapper is built,
  /// so a native failure surfaces as a managed exception from this constructor.
  /// </summary>
  public IsoMaterial(IsoMaterial arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_9(IsoMaterial.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public IsoMaterial(IsoMaterial arg) : this(quadariafebPINVOKE.new_IsoMaterial__SWIG_10(IsoMaterial.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public IsoMaterial assign(IsoMaterial arg) {
    // The result is wrapped without ownership, so disposing it does not delete the native object
    // it refers to.
    IsoMaterial ret = new IsoMaterial(quadariafebPINVOKE.IsoMaterial_assign(swigCPtr, IsoMaterial.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.IsoMaterial_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from native code yields null. A non-zero clone is wrapped with cMemoryOwn
    // false, so disposing the returned object does not free the clone.
    return (cPtr == IntPtr.Zero) ? null : new IsoMaterial(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.IsoMaterial_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new IsoMaterial(cPtr, false);
  }

  /// <summary>
  /// orig may be any Material, converted with Material.getCPtr. A null orig reaches native code as
  /// a null pointer, and any native error is rethrown after the call.
  /// </summary>
  public override void copy(Material orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.IsoMaterial_copy__SWIG_0(swigCPtr, Material.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Material orig) {
    quadariafebPINVOKE.IsoMaterial_copy__SWIG_1(swigCPtr, Material.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3d stress(Vec3d strain) {
    // The returned vector owns its native memory and frees it when disposed. A null strain is
    // passed as a null pointer.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.IsoMaterial_stress(swigCPtr, Vec3d.getCPtr(strain)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_VecReal stiff() {
    // Returns an owned vector with no pending-exception check, unlike stress.
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.IsoMaterial_stiff(swigCPtr), true);
  }

  /// <summary>
  /// theta is forwarded as given. The overload without theta calls a separate native entry, so the
  /// value used there is chosen natively.
  /// </summary>
  public override SWIGTYPE_p_VecReal kapaCT(VectVec3d vec_unit_edge, double theta) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.IsoMaterial_kapaCT__SWIG_0(swigCPtr, VectVec3d.getCPtr(vec_unit_edge), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_VecReal kapaCT(VectVec3d vec_unit_edge) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.IsoMaterial_kapaCT__SWIG_1(swigCPtr, VectVec3d.getCPtr(vec_unit_edge)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each property below has an overload taking a MatDir, passed as its integer value, and one
  /// without it. Both read straight from the native object with no exception check.
  /// </summary>
  public override double E(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_E__SWIG_0(swigCPtr, (int)dir);
  }

  public override double E() {
    return quadariafebPINVOKE.IsoMaterial_E__SWIG_1(swigCPtr);
  }

  public override double Gtr(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_Gtr__SWIG_0(swigCPtr, (int)dir);
  }

  public override double Gtr() {
    return quadariafebPINVOKE.IsoMaterial_Gtr__SWIG_1(swigCPtr);
  }

  public override double Gip(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_Gip__SWIG_0(swigCPtr, (int)dir);
  }

  public override double Gip() {
    return quadariafebPINVOKE.IsoMaterial_Gip__SWIG_1(swigCPtr);
  }

  public override double ft(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_ft__SWIG_0(swigCPtr, (int)dir);
  }

  public override double ft() {
    return quadariafebPINVOKE.IsoMaterial_ft__SWIG_1(swigCPtr);
  }

  public override double fc(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_fc__SWIG_0(swigCPtr, (int)dir);
  }

  public override double fc() {
    return quadariafebPINVOKE.IsoMaterial_fc__SWIG_1(swigCPtr);
  }

  public override double c() {
    return quadariafebPINVOKE.IsoMaterial_c(swigCPtr);
  }

  public override double phi() {
    return quadariafebPINVOKE.IsoMaterial_phi(swigCPtr);
  }

  public override double t12() {
    return quadariafebPINVOKE.IsoMaterial_t12(swigCPtr);
  }

  public override double f12() {
    return quadariafebPINVOKE.IsoMaterial_f12(swigCPtr);
  }

  public override double eps(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_eps__SWIG_0(swigCPtr, (int)dir);
  }

  public override double eps() {
    return quadariafebPINVOKE.IsoMaterial_eps__SWIG_1(swigCPtr);
  }

  public override double alphaT(Material.MatDir dir) {
    return quadariafebPINVOKE.IsoMaterial_alphaT__SWIG_0(swigCPtr, (int)dir);
  }

  public override double alphaT() {
    return quadariafebPINVOKE.IsoMaterial_alphaT__SWIG_1(swigCPtr);
  }

  public override double gamma() {
    return quadariafebPINVOKE.IsoMaterial_gamma(swigCPtr);
  }

}

}
