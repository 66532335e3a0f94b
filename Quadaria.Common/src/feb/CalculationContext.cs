namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native calculation context for a model. swigCMemOwn decides whether disposing this
/// wrapper deletes the native object.
/// </summary>
public class CalculationContext : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CalculationContext(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CalculationContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CalculationContext() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps the finalizer and an explicit Dispose from both deleting the native object.
    // Clearing the handle makes a second Dispose do nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CalculationContext(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Every public constructor owns its native object. An exception recorded by the native call is
  /// rethrown here, after the wrapper has already taken the pointer.
  /// </summary>
  public CalculationContext(Model model) : this(quadariafebPINVOKE.new_CalculationContext__SWIG_0(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CalculationContext(Model model, SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t solver) : this(quadariafebPINVOKE.new_CalculationContext__SWIG_1(Model.getCPtr(model), SWIGTYPE_p_std__shared_ptrT_LinearSystemSolver_t.getCPtr(solver)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CalculationContext(CalculationContext context, Model model) : this(quadariafebPINVOKE.new_CalculationContext__SWIG_2(CalculationContext.getCPtr(context), Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CalculationContext(CalculationContext other) : this(quadariafebPINVOKE.new_CalculationContext__SWIG_3(CalculationContext.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model model() {
    // Non-owning wrapper, so disposing the returned Model never deletes the native model.
    return new Model(quadariafebPINVOKE.CalculationContext_model(swigCPtr), false);
  }

  public Mapper mapper() {
    // Unlike model() and solver(), this wrapper owns the native mapper, so disposing or finalizing
    // it deletes that object.
    return new Mapper(quadariafebPINVOKE.CalculationContext_mapper(swigCPtr), true);
  }

  public LinearSystemSolver solver() {
    return new LinearSystemSolver(quadariafebPINVOKE.CalculationContext_solver(swigCPtr), false);
  }

  public void touch() {
    quadariafebPINVOKE.CalculationContext_touch(swigCPtr);
  }

  public int numEquations() {
    return quadariafebPINVOKE.CalculationContext_numEquations(swigCPtr);
  }

  public void initState(LoadCaseCombination lc_combination) {
    quadariafebPINVOKE.CalculationContext_initState(swigCPtr, LoadCaseCombination.getCPtr(lc_combination));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
