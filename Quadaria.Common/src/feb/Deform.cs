/*
 * Wraps a native analysis object built from a Model or a CalculationContext. analyze runs it for a
 * load-case combination, and the query methods read per-load-case compliance, resultant force and
 * dead weight. Calls pass this wrapper's handle straight to quadariafebPINVOKE. analyze and
 * nKinematicModes are virtual, so subclasses such as DeformBisec can route them to their own
 * native entries. Object results are wrapped as owners, except context(), which returns a
 * non-owning wrapper.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Deform : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public and inherited by DeformNonLin and DeformBisec. Whichever Dispose in the chain finds it
  /// set deletes the native object and clears it, so later base disposal never deletes twice.
  /// </summary>
  public bool swigCMemOwn;

  internal Deform(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Deform obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Deform() {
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
          quadariafebPINVOKE.delete_Deform(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Deform(Model model) : this(quadariafebPINVOKE.new_Deform__SWIG_0(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Deform(CalculationContext context) : this(quadariafebPINVOKE.new_Deform__SWIG_1(CalculationContext.getCPtr(context)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual: a call through a Deform reference to a DeformBisec reaches the DeformBisec override
  /// and its native entry. The three overloads map to separate native variants.
  /// </summary>
  public virtual int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
    int ret = quadariafebPINVOKE.Deform_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
    return ret;
  }

  public virtual int analyze(int lc_combination_ind) {
    int ret = quadariafebPINVOKE.Deform_analyze__SWIG_1(swigCPtr, lc_combination_ind);
    return ret;
  }

  public virtual int analyze() {
    int ret = quadariafebPINVOKE.Deform_analyze__SWIG_2(swigCPtr);
    return ret;
  }

  public double compliance(int lc_ind, int lc_combination_ind) {
    double ret = quadariafebPINVOKE.Deform_compliance__SWIG_0(swigCPtr, lc_ind, lc_combination_ind);
    return ret;
  }

  public double compliance(int lc_ind) {
    double ret = quadariafebPINVOKE.Deform_compliance__SWIG_1(swigCPtr, lc_ind);
    return ret;
  }

  /// <summary>
  /// Returns an owning vector; disposing it frees that native vector.
  /// </summary>
  public VectReal compliances(int lcc) {
    VectReal ret = new VectReal(quadariafebPINVOKE.Deform_compliances(swigCPtr, lcc), true);
    return ret;
  }

  public Vec3d resultant_force(int lcc_lc_ind, int lc_combination_ind) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Deform_resultant_force__SWIG_0(swigCPtr, lcc_lc_ind, lc_combination_ind), true);
    return ret;
  }

  public Vec3d resultant_force(int lcc_lc_ind) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Deform_resultant_force__SWIG_1(swigCPtr, lcc_lc_ind), true);
    return ret;
  }

  public VectVec3d resultant_forces(int lcc) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Deform_resultant_forces(swigCPtr, lcc), true);
    return ret;
  }

  public double deadWeight(int lc_ind, int lc_combination_ind) {
    double ret = quadariafebPINVOKE.Deform_deadWeight__SWIG_0(swigCPtr, lc_ind, lc_combination_ind);
    return ret;
  }

  public double deadWeight(int lc_ind) {
    double ret = quadariafebPINVOKE.Deform_deadWeight__SWIG_1(swigCPtr, lc_ind);
    return ret;
  }

  public VectReal deadWeights(int lcc) {
    VectReal ret = new VectReal(quadariafebPINVOKE.Deform_deadWeights(swigCPtr, lcc), true);
    return ret;
  }

  public void touch() {
    quadariafebPINVOKE.Deform_touch(swigCPtr);
  }

  public int stiffness_numequ() {
    int ret = quadariafebPINVOKE.Deform_stiffness_numequ(swigCPtr);
    return ret;
  }

  public virtual int nKinematicModes() {
    int ret = quadariafebPINVOKE.Deform_nKinematicModes(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A zero native pointer yields null instead of a wrapper. Otherwise the matrix wrapper is
  /// created as owner, so disposing it deletes that matrix.
  /// </summary>
  public MatSymCSR triangulated_stiffness() {
    IntPtr cPtr = quadariafebPINVOKE.Deform_triangulated_stiffness(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new MatSymCSR(cPtr, true);
  }

  public MatSymCSR stiffness() {
    IntPtr cPtr = quadariafebPINVOKE.Deform_stiffness(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new MatSymCSR(cPtr, true);
  }

  public bool useInitialNII() {
    bool ret = quadariafebPINVOKE.Deform_useInitialNII__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Setter form; the bool it returns comes from the native side as is.
  /// </summary>
  public bool useInitialNII(bool value) {
    bool ret = quadariafebPINVOKE.Deform_useInitialNII__SWIG_1(swigCPtr, value);
    return ret;
  }

  /// <summary>
  /// The context wrapper does not own the native context, so disposing it leaves that context in
  /// place.
  /// </summary>
  public CalculationContext context() {
    CalculationContext ret = new CalculationContext(quadariafebPINVOKE.Deform_context(swigCPtr), false);
    return ret;
  }

}

}
