/*
 * Wraps a native cross-section optimisation object. Managed code builds it from a model and three
 * calculation flows, registers elements with add, runs optimize, and reads back iteration limits,
 * counts and element lists. Every call forwards this wrapper's handle to a matching entry in
 * quadariafebPINVOKE. The wrapper keeps no state of its own beyond that handle and the ownership
 * flag. After Dispose the handle is zero, so later calls hand the native side a null pointer. List
 * results are new wrappers, and their ownership flag decides whether disposing them frees native
 * memory.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiModelLCC : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper; HandleRef keeps the wrapper reachable until each
  /// native call that receives it has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposing this wrapper must delete the native object. The public constructors set
  /// it; the internal constructor takes it from the caller.
  /// </summary>
  public bool swigCMemOwn;

  internal CSOptiModelLCC(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so passing a null wrapper to a native entry sends a null
  /// pointer instead of throwing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(CSOptiModelLCC obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSOptiModelLCC() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock stops two Dispose calls on the same wrapper from both passing the handle check. The
  /// flag is cleared before delete and the handle is zeroed after, so a second call, explicit or
  /// from the finalizer, finds a zero handle and does nothing. A non-owning wrapper only forgets
  /// its pointer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiModelLCC(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each public constructor maps to its own native constructor variant, and the shorter overloads
  /// drop trailing arguments from virt_targets backwards. A native failure is held as a pending
  /// exception, which the next line rethrows in managed code. By then this wrapper already owns the
  /// new pointer.
  /// </summary>
  public CSOptiModelLCC(Model model, CalculationFlow calc_flow_ULS, CalculationFlow calc_flow_SLS, CalculationFlow calc_flow_VIR, int n_samples, int max_ULS_design_iter, int max_SLS_design_iter, int max_SLS_design_incs, double disp_target, double disp_target_tol, VectVec3d disp_target_dirs, VectVec3d disp_target_planes, VectReal virt_targets) : this(quadariafebPINVOKE.new_CSOptiModelLCC__SWIG_0(Model.getCPtr(model), CalculationFlow.getCPtr(calc_flow_ULS), CalculationFlow.getCPtr(calc_flow_SLS), CalculationFlow.getCPtr(calc_flow_VIR), n_samples, max_ULS_design_iter, max_SLS_design_iter, max_SLS_design_incs, disp_target, disp_target_tol, VectVec3d.getCPtr(disp_target_dirs), VectVec3d.getCPtr(disp_target_planes), VectReal.getCPtr(virt_targets)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiModelLCC(Model model, CalculationFlow calc_flow_ULS, CalculationFlow calc_flow_SLS, CalculationFlow calc_flow_VIR, int n_samples, int max_ULS_design_iter, int max_SLS_design_iter, int max_SLS_design_incs, double disp_target, double disp_target_tol, VectVec3d disp_target_dirs, VectVec3d disp_target_planes) : this(quadariafebPINVOKE.new_CSOptiModelLCC__SWIG_1(Model.getCPtr(model), CalculationFlow.getCPtr(calc_flow_ULS), CalculationFlow.getCPtr(calc_flow_SLS), CalculationFlow.getCPtr(calc_flow_VIR), n_samples, max_ULS_design_iter, max_SLS_design_iter, max_SLS_design_incs, disp_target, disp_target_tol, VectVec3d.getCPtr(disp_target_dirs), VectVec3d.getCPtr(disp_target_planes)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiModelLCC(Model model, CalculationFlow calc_flow_ULS, CalculationFlow calc_flow_SLS, CalculationFlow calc_flow_VIR, int n_samples, int max_ULS_design_iter, int max_SLS_design_iter, int max_SLS_design_incs, double disp_target, double disp_target_tol, VectVec3d disp_target_dirs) : this(quadariafebPINVOKE.new_CSOptiModelLCC__SWIG_2(Model.getCPtr(model), CalculationFlow.getCPtr(calc_flow_ULS), CalculationFlow.getCPtr(calc_flow_SLS), CalculationFlow.getCPtr(calc_flow_VIR), n_samples, max_ULS_design_iter, max_SLS_design_iter, max_SLS_design_incs, disp_target, disp_target_tol, VectVec3d.getCPtr(disp_target_dirs)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiModelLCC(Model model, CalculationFlow calc_flow_ULS, CalculationFlow calc_flow_SLS, CalculationFlow calc_flow_VIR, int n_samples, int max_ULS_design_iter, int max_SLS_design_iter, int max_SLS_design_incs, double disp_target, double disp_target_tol) : this(quadariafebPINVOKE.new_CSOptiModelLCC__SWIG_3(Model.getCPtr(model), CalculationFlow.getCPtr(calc_flow_ULS), CalculationFlow.getCPtr(calc_flow_SLS), CalculationFlow.getCPtr(calc_flow_VIR), n_samples, max_ULS_design_iter, max_SLS_design_iter, max_SLS_design_incs, disp_target, disp_target_tol), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest overload: only disp_target is given, with no tolerance, direction or plane arguments.
  /// </summary>
  public CSOptiModelLCC(Model model, CalculationFlow calc_flow_ULS, CalculationFlow calc_flow_SLS, CalculationFlow calc_flow_VIR, int n_samples, int max_ULS_design_iter, int max_SLS_design_iter, int max_SLS_design_incs, double disp_target) : this(quadariafebPINVOKE.new_CSOptiModelLCC__SWIG_4(Model.getCPtr(model), CalculationFlow.getCPtr(calc_flow_ULS), CalculationFlow.getCPtr(calc_flow_SLS), CalculationFlow.getCPtr(calc_flow_VIR), n_samples, max_ULS_design_iter, max_SLS_design_iter, max_SLS_design_incs, disp_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the element's native pointer; a null element becomes a null pointer, and no
  /// pending-exception check follows this call.
  /// </summary>
  public void add(CSOptiElement cs_opti_elem) {
    quadariafebPINVOKE.CSOptiModelLCC_add(swigCPtr, CSOptiElement.getCPtr(cs_opti_elem));
  }

  /// <summary>
  /// The returned wrapper is created without ownership, so disposing it never frees the vector it
  /// refers to.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t csOptiElements() {
    return new SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_p_t(quadariafebPINVOKE.CSOptiModelLCC_csOptiElements(swigCPtr), false);
  }

  /// <summary>
  /// Returns the native integer result unchanged; unlike the constructors, no pending-exception
  /// check follows.
  /// </summary>
  public int optimize() {
    int ret = quadariafebPINVOKE.CSOptiModelLCC_optimize(swigCPtr);
    return ret;
  }

  public int maxULSDesignIterations() {
    int ret = quadariafebPINVOKE.CSOptiModelLCC_maxULSDesignIterations__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The int argument selects the native overload that takes a new limit; the returned int comes
  /// straight from the native side.
  /// </summary>
  public int maxULSDesignIterations(int n) {
    int ret = quadariafebPINVOKE.CSOptiModelLCC_maxULSDesignIterations__SWIG_1(swigCPtr, n);
    return ret;
  }

  public int maxSLSDesignIterations() {
    int ret = quadariafebPINVOKE.CSOptiModelLCC_maxSLSDesignIterations__SWIG_0(swigCPtr);
    return ret;
  }

  public int maxSLSDesignIterations(int n) {
    int ret = quadariafebPINVOKE.CSOptiModelLCC_maxSLSDesignIterations__SWIG_1(swigCPtr, n);
    return ret;
  }

  /// <summary>
  /// The vector wrapper owns its native memory, so disposing it, or its finalizer, frees that
  /// vector; the same holds for the two lists below.
  /// </summary>
  public VectConstCSOptiElem insufficientSLSCroSecElems() {
    VectConstCSOptiElem ret = new VectConstCSOptiElem(quadariafebPINVOKE.CSOptiModelLCC_insufficientSLSCroSecElems(swigCPtr), true);
    return ret;
  }

  public VectConstCSOptiElem insufficientULSCroSecElems() {
    VectConstCSOptiElem ret = new VectConstCSOptiElem(quadariafebPINVOKE.CSOptiModelLCC_insufficientULSCroSecElems(swigCPtr), true);
    return ret;
  }

  public VectConstCSOptiElem unconvergedULSCroSecElems() {
    VectConstCSOptiElem ret = new VectConstCSOptiElem(quadariafebPINVOKE.CSOptiModelLCC_unconvergedULSCroSecElems(swigCPtr), true);
    return ret;
  }

  public double disp_target_violation() {
    double ret = quadariafebPINVOKE.CSOptiModelLCC_disp_target_violation(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Both counts come back from the native side as uint.
  /// </summary>
  public uint nInsufficientCroSecs() {
    uint ret = quadariafebPINVOKE.CSOptiModelLCC_nInsufficientCroSecs(swigCPtr);
    return ret;
  }

  public uint nUnconvergedCroSecs_ULS() {
    uint ret = quadariafebPINVOKE.CSOptiModelLCC_nUnconvergedCroSecs_ULS(swigCPtr);
    return ret;
  }

}

}
