/*
 * Wraps a native OrthoMaterial and exposes its constructors, copy operations, stress and stiffness
 * evaluation, and material constants through quadariafebPINVOKE calls on swigCPtr. Ownership works
 * as in the other wrappers: the cMemoryOwn flag decides whether Dispose deletes the native object,
 * and swigRelease hands that duty to the caller. The members overriding Material replace the base
 * implementations, so calls made through a Material reference also reach the OrthoMaterial entry
 * points. Enum arguments cross the boundary as their integer values.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

/// <summary>
/// Each public member is a thin forwarder. Any computation happens in native code.
/// </summary>
public class OrthoMaterial : Material {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base Material wrapper receives the pointer converted by OrthoMaterial_SWIGUpcast, and
  /// swigCPtr keeps the original. Both share the swigCMemOwn flag, which is set from cMemoryOwn.
  /// </summary>
  internal OrthoMaterial(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.OrthoMaterial_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OrthoMaterial obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out of this wrapper. It throws ApplicationException when the object is not
  /// owned, and returns a zero handle for null.
  /// </summary>
  internal static HandleRef swigRelease(OrthoMaterial obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // Read before Dispose, because Dispose replaces swigCPtr with a zero handle.
      HandleRef ptr = obj.swigCPtr;
      // Must precede Dispose; otherwise Dispose would delete the native object that is being
      // handed over.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Guarded by lock(this) and by the non-zero handle check, so repeated calls delete the native
  /// object at most once.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before delete_OrthoMaterial, so later passes through this method
          // never see the object as owned.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_OrthoMaterial(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not a native object was deleted, so the base wrapper always gets to
      // release its own state.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Fullest constructor, taking twenty values. strengthCrit is cast to int, so the managed enum
  /// values must match the native ones. Each overload below drops the last parameter of the one
  /// above it, down to six, and calls its own native entry point. Native code decides what the
  /// omitted values become.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit, double eps_1, double eps_2, double alphaT_1, double alphaT_2, double phi, double c) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_0(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit, eps_1, eps_2, alphaT_1, alphaT_2, phi, c), true) {
  }

  /// <summary>
  /// Omits c.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit, double eps_1, double eps_2, double alphaT_1, double alphaT_2, double phi) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_1(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit, eps_1, eps_2, alphaT_1, alphaT_2, phi), true) {
  }

  /// <summary>
  /// Omits phi and c.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit, double eps_1, double eps_2, double alphaT_1, double alphaT_2) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_2(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit, eps_1, eps_2, alphaT_1, alphaT_2), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit, double eps_1, double eps_2, double alphaT_1) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_3(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit, eps_1, eps_2, alphaT_1), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit, double eps_1, double eps_2) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_4(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit, eps_1, eps_2), true) {
  }

  /// <summary>
  /// Omits everything after eps_1.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit, double eps_1) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_5(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit, eps_1), true) {
  }

  /// <summary>
  /// Shortest overload that still takes strengthCrit. The shorter ones leave the strength criterion
  /// to native code.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12, Material.StrengthCriteria strengthCrit) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_6(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12, (int)strengthCrit), true) {
  }

  /// <summary>
  /// From here on no enum is passed; only doubles cross the boundary.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12, double f12) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_7(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12, f12), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2, double t12) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_8(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2, t12), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1, double fc_2) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_9(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1, fc_2), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2, double fc_1) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_10(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2, fc_1), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1, double ft_2) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_11(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1, ft_2), true) {
  }

  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma, double ft_1) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_12(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma, ft_1), true) {
  }

  /// <summary>
  /// Stops at gamma. The overload below also leaves out gamma.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2, double gamma) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_13(E_1, E_2, Gip, nue, Gtr_1, Gtr_2, gamma), true) {
  }

  /// <summary>
  /// Shortest form: only E_1, E_2, Gip, nue, Gtr_1 and Gtr_2 are passed, in that order.
  /// </summary>
  public OrthoMaterial(double E_1, double E_2, double Gip, double nue, double Gtr_1, double Gtr_2) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_14(E_1, E_2, Gip, nue, Gtr_1, Gtr_2), true) {
  }

  /// <summary>
  /// Copy constructor with a map argument. Null arguments become null pointers, and the new native
  /// object is owned.
  /// </summary>
  public OrthoMaterial(OrthoMaterial arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_15(OrthoMaterial.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    // Rethrows any native error recorded during construction, so no half-built wrapper is returned
    // to the caller.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Plain copy overload. It calls a different native entry point from the map variant above.
  /// </summary>
  public OrthoMaterial(OrthoMaterial arg) : this(quadariafebPINVOKE.new_OrthoMaterial__SWIG_16(OrthoMaterial.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public OrthoMaterial assign(OrthoMaterial arg) {
    // The result is wrapped with ownership false, so disposing it leaves the native object in
    // place.
    OrthoMaterial ret = new OrthoMaterial(quadariafebPINVOKE.OrthoMaterial_assign(swigCPtr, OrthoMaterial.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.OrthoMaterial_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Null when native code returns a zero pointer. Otherwise the wrapper does not own the clone.
    return (cPtr == IntPtr.Zero) ? null : new OrthoMaterial(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.OrthoMaterial_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new OrthoMaterial(cPtr, false);
  }

  /// <summary>
  /// Accepts any Material and passes its base-type pointer. Native code decides how a Material that
  /// is not an OrthoMaterial is handled, and any error it records is rethrown below.
  /// </summary>
  public override void copy(Material orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.OrthoMaterial_copy__SWIG_0(swigCPtr, Material.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Material orig) {
    quadariafebPINVOKE.OrthoMaterial_copy__SWIG_1(swigCPtr, Material.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3d stress(Vec3d strain) {
    // The returned Vec3d is owned and independent of this material's lifetime. A null strain is
    // passed as a null pointer.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.OrthoMaterial_stress(swigCPtr, Vec3d.getCPtr(strain)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_VecReal stiff() {
    // Returns an owned VecReal, freed when that wrapper is disposed.
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.OrthoMaterial_stiff(swigCPtr), true);
  }

  public override SWIGTYPE_p_VecReal kapaCT(VectVec3d vec_unit_edge, double theta) {
    // Takes the edge vectors and theta. A null VectVec3d becomes a null pointer, and errors are
    // rethrown after the owned result is wrapped.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.OrthoMaterial_kapaCT__SWIG_0(swigCPtr, VectVec3d.getCPtr(vec_unit_edge), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_VecReal kapaCT(VectVec3d vec_unit_edge) {
    // Overload without theta. It calls its own native entry point and does not forward a value for
    // theta.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.OrthoMaterial_kapaCT__SWIG_1(swigCPtr, VectVec3d.getCPtr(vec_unit_edge)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double E(Material.MatDir dir) {
    // MatDir is passed as its integer value, so managed and native enum values must agree. This
    // overload and the parameterless E call separate native entry points.
    return quadariafebPINVOKE.OrthoMaterial_E__SWIG_0(swigCPtr, (int)dir);
  }

  public override double E() {
    return quadariafebPINVOKE.OrthoMaterial_E__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Gtr, Gip, ft, fc, eps and alphaT follow the same pattern of a direction overload beside a
  /// parameterless one.
  /// </summary>
  public override double Gtr(Material.MatDir dir) {
    return quadariafebPINVOKE.OrthoMaterial_Gtr__SWIG_0(swigCPtr, (int)dir);
  }

  public override double Gtr() {
    return quadariafebPINVOKE.OrthoMaterial_Gtr__SWIG_1(swigCPtr);
  }

  public override double Gip(Material.MatDir dir) {
    return quadariafebPINVOKE.OrthoMaterial_Gip__SWIG_0(swigCPtr, (int)dir);
  }

  public override double Gip() {
    return quadariafebPINVOKE.OrthoMaterial_Gip__SWIG_1(swigCPtr);
  }

  public override double ft(Material.MatDir dir) {
    return quadariafebPINVOKE.OrthoMaterial_ft__SWIG_0(swigCPtr, (int)dir);
  }

  public override double ft() {
    return quadariafebPINVOKE.OrthoMaterial_ft__SWIG_1(swigCPtr);
  }

  public override double fc(Material.MatDir dir) {
    return quadariafebPINVOKE.OrthoMaterial_fc__SWIG_0(swigCPtr, (int)dir);
  }

  public override double fc() {
    return quadariafebPINVOKE.OrthoMaterial_fc__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// c, phi, t12, f12 and gamma have no direction overload and take only the receiver.
  /// </summary>
  public override double c() {
    return quadariafebPINVOKE.OrthoMaterial_c(swigCPtr);
  }

  public override double phi() {
    return quadariafebPINVOKE.OrthoMaterial_phi(swigCPtr);
  }

  public override double t12() {
    return quadariafebPINVOKE.OrthoMaterial_t12(swigCPtr);
  }

  public override double f12() {
    return quadariafebPINVOKE.OrthoMaterial_f12(swigCPtr);
  }

  public override double eps(Material.MatDir dir) {
    return quadariafebPINVOKE.OrthoMaterial_eps__SWIG_0(swigCPtr, (int)dir);
  }

  public override double eps() {
    return quadariafebPINVOKE.OrthoMaterial_eps__SWIG_1(swigCPtr);
  }

  public override double alphaT(Material.MatDir dir) {
    return quadariafebPINVOKE.OrthoMaterial_alphaT__SWIG_0(swigCPtr, (int)dir);
  }

  public override double alphaT() {
    return quadariafebPINVOKE.OrthoMaterial_alphaT__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Returns the value straight from native code; no pending-exception check follows.
  /// </summary>
  public override double gamma() {
    return quadariafebPINVOKE.OrthoMaterial_gamma(swigCPtr);
  }

}

}
