/*
 * Extends EnergyVisitor with a native visitor that is also given a number of integration points.
 * Each visit overload hands the model, or one of five element types, to native code and then
 * rethrows any pending native error. beamEnergy reads results back by index. The base is built
 * from an upcast pointer while this class keeps the original one. Dispose releases this level's
 * object first and then runs the base Dispose under the same lock.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class EnergyNumericIntegrationVisitor : EnergyVisitor {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the native upcast, so each level of the hierarchy
  /// calls native code with a pointer of its own type, while this class keeps cPtr unchanged.
  /// </summary>
  internal EnergyNumericIntegrationVisitor(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.EnergyNumericIntegrationVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EnergyNumericIntegrationVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if this wrapper does not own its native object. Otherwise it clears ownership before
  /// calling Dispose, so Dispose only zeroes handles, and the still-valid pointer is returned for a
  /// new owner. A null wrapper yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(EnergyNumericIntegrationVisitor obj) {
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
  /// The ownership flag is inherited, so clearing it before deleting keeps base.Dispose from
  /// deleting the same object a second time. The base then zeroes its own handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_EnergyNumericIntegrationVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The lambda value is passed straight through to the native constructor.
  /// </summary>
  public EnergyNumericIntegrationVisitor(Model model, int n_int_points, ModelState model_state, int lc_ind, double lambda) : this(quadariafebPINVOKE.new_EnergyNumericIntegrationVisitor__SWIG_0(Model.getCPtr(model), n_int_points, ModelState.getCPtr(model_state), lc_ind, lambda), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the constructor above but without lambda, which selects a separate native constructor.
  /// </summary>
  public EnergyNumericIntegrationVisitor(Model model, int n_int_points, ModelState model_state, int lc_ind) : this(quadariafebPINVOKE.new_EnergyNumericIntegrationVisitor__SWIG_1(Model.getCPtr(model), n_int_points, ModelState.getCPtr(model_state), lc_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Model model) {
    quadariafebPINVOKE.EnergyNumericIntegrationVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Beam3D elem) {
    quadariafebPINVOKE.EnergyNumericIntegrationVisitor_visit__SWIG_1(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Truss3D elem) {
    quadariafebPINVOKE.EnergyNumericIntegrationVisitor_visit__SWIG_2(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Spring3D elem) {
    quadariafebPINVOKE.EnergyNumericIntegrationVisitor_visit__SWIG_3(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriShell3D elem) {
    quadariafebPINVOKE.EnergyNumericIntegrationVisitor_visit__SWIG_4(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriMembrane3D elem) {
    quadariafebPINVOKE.EnergyNumericIntegrationVisitor_visit__SWIG_5(swigCPtr, TriMembrane3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Neither beamEnergy overload checks for pending native errors, unlike the visit methods; each
  /// returns the native double as it is.
  /// </summary>
  public double beamEnergy(int elem_ind, int ind) {
    return quadariafebPINVOKE.EnergyNumericIntegrationVisitor_beamEnergy__SWIG_0(swigCPtr, elem_ind, ind);
  }

  public double beamEnergy(int ind) {
    return quadariafebPINVOKE.EnergyNumericIntegrationVisitor_beamEnergy__SWIG_1(swigCPtr, ind);
  }

}
}
