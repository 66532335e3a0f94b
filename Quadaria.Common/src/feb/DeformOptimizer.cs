/*
 * Sets up a native optimizer from calculation flows, optimization elements, displacement elements
 * and targets, and forwards each call to it. optimize returns a vector of indexes. Other members
 * read or adjust the design iteration and increment counts, the exponent, and the elements
 * reported as insufficient. optimizeCrossSections and updateActiveObjectivesState work on
 * objective vectors supplied by the caller. The wrapper owns the native optimizer it constructs
 * and deletes it on Dispose or, if that never happens, from the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class DeformOptimizer : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native optimizer; Dispose clears it so the delete runs
  /// at most once.
  /// </summary>
  public bool swigCMemOwn;

  internal DeformOptimizer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformOptimizer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Dispose(bool) ignores its flag, so the finalizer path performs the same native delete as an
  /// explicit Dispose.
  /// </summary>
  ~DeformOptimizer() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after an explicit Dispose keeps the finalizer from running the
    // cleanup again; the zeroed handle would turn that into a no-op anyway.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes disposal on this wrapper. The zero-handle check makes repeated calls
    // harmless: after the first call the handle is zero and nothing more is deleted.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformOptimizer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Builds the native optimizer from a model, two calculation flows, sample and iteration counts,
  /// a single displacement target with tolerance, direction and plane vectors, and virtual targets.
  /// Every wrapped argument is passed as its raw handle, and a null wrapper becomes a zero pointer.
  /// </summary>
  public DeformOptimizer(Model model, CalculationContext calc_context, CalculationFlow calc_flow_SLS, CalculationFlow calc_flow_VIR, int n_samples, int max_SLS_design_iter, int max_SLS_design_incs, double crosec_design_expo, double disp_target, double disp_target_tol, VectVec3d disp_target_dirs, VectVec3d disp_target_planes, VectReal virt_targets) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_0(Model.getCPtr(model), CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(calc_flow_SLS), CalculationFlow.getCPtr(calc_flow_VIR), n_samples, max_SLS_design_iter, max_SLS_design_incs, crosec_design_expo, disp_target, disp_target_tol, VectVec3d.getCPtr(disp_target_dirs), VectVec3d.getCPtr(disp_target_planes), VectReal.getCPtr(virt_targets)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload and the next two take a vector of displacement targets. Each one drops a
  /// trailing parameter (first crosec_design_expo, then n_int_points) and calls its own native
  /// constructor, so the omitted values are settled on the native side.
  /// </summary>
  public DeformOptimizer(CalculationContext calc_context, CalculationFlow calc_flow_disp, CalculationFlow calc_flow_virt, SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t opti_elems, VectElem disp_elems, SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t disp_targets, VectReal virt_targets, double targets_tol, int design_iter, int design_incs, int n_int_points, double crosec_design_expo) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_1(CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(calc_flow_disp), CalculationFlow.getCPtr(calc_flow_virt), SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t.getCPtr(opti_elems), VectElem.getCPtr(disp_elems), SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t.getCPtr(disp_targets), VectReal.getCPtr(virt_targets), targets_tol, design_iter, design_incs, n_int_points, crosec_design_expo), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformOptimizer(CalculationContext calc_context, CalculationFlow calc_flow_disp, CalculationFlow calc_flow_virt, SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t opti_elems, VectElem disp_elems, SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t disp_targets, VectReal virt_targets, double targets_tol, int design_iter, int design_incs, int n_int_points) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_2(CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(calc_flow_disp), CalculationFlow.getCPtr(calc_flow_virt), SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t.getCPtr(opti_elems), VectElem.getCPtr(disp_elems), SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t.getCPtr(disp_targets), VectReal.getCPtr(virt_targets), targets_tol, design_iter, design_incs, n_int_points), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformOptimizer(CalculationContext calc_context, CalculationFlow calc_flow_disp, CalculationFlow calc_flow_virt, SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t opti_elems, VectElem disp_elems, SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t disp_targets, VectReal virt_targets, double targets_tol, int design_iter, int design_incs) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_3(CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(calc_flow_disp), CalculationFlow.getCPtr(calc_flow_virt), SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t.getCPtr(opti_elems), VectElem.getCPtr(disp_elems), SWIGTYPE_p_std__vectorT_std__shared_ptrT_CroSecDesign__DeformTargetDisp_t_t.getCPtr(disp_targets), VectReal.getCPtr(virt_targets), targets_tol, design_iter, design_incs), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These three overloads take one scalar displacement target instead of a target vector and trim
  /// trailing parameters in the same way as the overloads above.
  /// </summary>
  public DeformOptimizer(CalculationContext calc_context, CalculationFlow actual_calc_flow, CalculationFlow virtual_calc_flow, SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t opti_elems, VectElem disp_elems, double disp_target, double targets_tol, int design_iter, int design_incs, int n_int_points, double crosec_design_expo) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_4(CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(actual_calc_flow), CalculationFlow.getCPtr(virtual_calc_flow), SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t.getCPtr(opti_elems), VectElem.getCPtr(disp_elems), disp_target, targets_tol, design_iter, design_incs, n_int_points, crosec_design_expo), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformOptimizer(CalculationContext calc_context, CalculationFlow actual_calc_flow, CalculationFlow virtual_calc_flow, SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t opti_elems, VectElem disp_elems, double disp_target, double targets_tol, int design_iter, int design_incs, int n_int_points) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_5(CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(actual_calc_flow), CalculationFlow.getCPtr(virtual_calc_flow), SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t.getCPtr(opti_elems), VectElem.getCPtr(disp_elems), disp_target, targets_tol, design_iter, design_incs, n_int_points), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeformOptimizer(CalculationContext calc_context, CalculationFlow actual_calc_flow, CalculationFlow virtual_calc_flow, SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t opti_elems, VectElem disp_elems, double disp_target, double targets_tol, int design_iter, int design_incs) : this(quadariafebPINVOKE.new_DeformOptimizer__SWIG_6(CalculationContext.getCPtr(calc_context), CalculationFlow.getCPtr(actual_calc_flow), CalculationFlow.getCPtr(virtual_calc_flow), SWIGTYPE_p_std__vectorT_CroSecDesign__CSOptiElement_FamilyBased_p_t.getCPtr(opti_elems), VectElem.getCPtr(disp_elems), disp_target, targets_tol, design_iter, design_incs), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two break counts are passed straight through. The returned index vector is wrapped with
  /// ownership set, so it belongs to the new wrapper.
  /// </summary>
  public VectIndexes optimize(int n_design_iter_break, int n_design_incs_break) {
    return new VectIndexes(quadariafebPINVOKE.DeformOptimizer_optimize__SWIG_0(swigCPtr, n_design_iter_break, n_design_incs_break), true);
  }

  /// <summary>
  /// The shorter forms call separate native entry points and leave the omitted break counts to
  /// native code.
  /// </summary>
  public VectIndexes optimize(int n_design_iter_break) {
    return new VectIndexes(quadariafebPINVOKE.DeformOptimizer_optimize__SWIG_1(swigCPtr, n_design_iter_break), true);
  }

  public VectIndexes optimize() {
    return new VectIndexes(quadariafebPINVOKE.DeformOptimizer_optimize__SWIG_2(swigCPtr), true);
  }

  /// <summary>
  /// Objectives and output vectors are passed by handle, so any changes native code makes to them
  /// are visible afterwards through the same wrappers. A native error is rethrown after the call.
  /// </summary>
  public virtual void optimizeCrossSections(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t disp_objectives, SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t all_objectives, VectConstCSOptiElem insufficientCroSecElems, VectIndexes message_info, int n_design_incs_break) {
    quadariafebPINVOKE.DeformOptimizer_optimizeCrossSections__SWIG_0(swigCPtr, SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t.getCPtr(disp_objectives), SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t.getCPtr(all_objectives), VectConstCSOptiElem.getCPtr(insufficientCroSecElems), VectIndexes.getCPtr(message_info), n_design_incs_break);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void optimizeCrossSections(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t disp_objectives, SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t all_objectives, VectConstCSOptiElem insufficientCroSecElems, VectIndexes message_info) {
    quadariafebPINVOKE.DeformOptimizer_optimizeCrossSections__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjectiveDisp_t_t.getCPtr(disp_objectives), SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t.getCPtr(all_objectives), VectConstCSOptiElem.getCPtr(insufficientCroSecElems), VectIndexes.getCPtr(message_info));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the element's handle crosses over; no managed reference to the element is kept here.
  /// </summary>
  public void add(DeformOptiElement_FamilyBased opti_elem) {
    quadariafebPINVOKE.DeformOptimizer_add(swigCPtr, DeformOptiElement_FamilyBased.getCPtr(opti_elem));
  }

  public SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t csOptiElements() {
    return new SWIGTYPE_p_std__vectorT_CroSecDesign__DeformOptiElement_FamilyBased_p_t(quadariafebPINVOKE.DeformOptimizer_csOptiElements(swigCPtr), false);
  }

  /// <summary>
  /// Each getter has an overload taking a value, which is forwarded to a separate native entry
  /// point that also returns a value of the same type.
  /// </summary>
  public int designIter() {
    return quadariafebPINVOKE.DeformOptimizer_designIter__SWIG_0(swigCPtr);
  }

  public int designIter(int n) {
    return quadariafebPINVOKE.DeformOptimizer_designIter__SWIG_1(swigCPtr, n);
  }

  public int deformIncs() {
    return quadariafebPINVOKE.DeformOptimizer_deformIncs__SWIG_0(swigCPtr);
  }

  public int deformIncs(int n) {
    return quadariafebPINVOKE.DeformOptimizer_deformIncs__SWIG_1(swigCPtr, n);
  }

  public double iterationExponent() {
    return quadariafebPINVOKE.DeformOptimizer_iterationExponent__SWIG_0(swigCPtr);
  }

  public double iterationExponent(double expo) {
    return quadariafebPINVOKE.DeformOptimizer_iterationExponent__SWIG_1(swigCPtr, expo);
  }

  /// <summary>
  /// The returned vector is wrapped with ownership set to true, unlike the element list from
  /// csOptiElements.
  /// </summary>
  public VectConstCSOptiElem insufficientCroSecElems() {
    return new VectConstCSOptiElem(quadariafebPINVOKE.DeformOptimizer_insufficientCroSecElems(swigCPtr), true);
  }

  public double target_violation() {
    return quadariafebPINVOKE.DeformOptimizer_target_violation(swigCPtr);
  }

  /// <summary>
  /// The result wrapper is created with ownership before the pending-exception check. If native
  /// code reports an error, the exception is thrown and that wrapper is left to its finalizer.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t updateActiveObjectivesState(SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t all_objectives) {
    SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t tmpRet = new SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t(quadariafebPINVOKE.DeformOptimizer_updateActiveObjectivesState(swigCPtr, SWIGTYPE_p_std__vectorT_std__shared_ptrT_DeformTargetObjective_t_t.getCPtr(all_objectives)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

}

}
