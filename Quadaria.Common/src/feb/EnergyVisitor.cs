/*
 * Wraps a native energy visitor that derives from ParallelElementVisitor. There are six visit
 * overloads, for Model, Beam3D, Truss3D, Spring3D, TriShell3D and TriMembrane3D, and each forwards
 * its argument's handle to native code and then rethrows any pending native error. The elastic,
 * axial and bending getters return a double either for one element index or without an index.
 * Ownership and disposal follow the same chain as its base: the base holds an upcast pointer and
 * this class holds the original.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class EnergyVisitor : ParallelElementVisitor {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer after the native upcast, while this level keeps cPtr for its
  /// own native calls.
  /// </summary>
  internal EnergyVisitor(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.EnergyVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EnergyVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to a new owner: it throws if none is held, clears the flag so Dispose deletes
  /// nothing, and returns the original pointer. A null wrapper yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(EnergyVisitor obj) {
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
  /// Because swigCMemOwn is shared with the base chain, clearing it here stops base.Dispose from
  /// deleting again. The lock on this makes concurrent Dispose calls run one after another.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_EnergyVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// After native construction, a pending native error is rethrown. By then the wrapper already
  /// owns whatever pointer the native call returned.
  /// </summary>
  public EnergyVisitor(Model model, ModelState model_state, int lc_ind, double lambda) : this(quadariafebPINVOKE.new_EnergyVisitor__SWIG_0(Model.getCPtr(model), ModelState.getCPtr(model_state), lc_ind, lambda), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public EnergyVisitor(Model model, ModelState model_state, int lc_ind) : this(quadariafebPINVOKE.new_EnergyVisitor__SWIG_1(Model.getCPtr(model), ModelState.getCPtr(model_state), lc_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The visit overloads are overrides, so a caller holding a base-class reference still reaches
  /// these native entry points.
  /// </summary>
  public override void visit(Model model) {
    quadariafebPINVOKE.EnergyVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Beam3D elem) {
    quadariafebPINVOKE.EnergyVisitor_visit__SWIG_1(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Truss3D elem) {
    quadariafebPINVOKE.EnergyVisitor_visit__SWIG_2(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Spring3D elem) {
    quadariafebPINVOKE.EnergyVisitor_visit__SWIG_3(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriShell3D elem) {
    quadariafebPINVOKE.EnergyVisitor_visit__SWIG_4(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriMembrane3D elem) {
    quadariafebPINVOKE.EnergyVisitor_visit__SWIG_5(swigCPtr, TriMembrane3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The per-element getters pass elem_ind unchanged to native code. No range check is done on the
  /// managed side.
  /// </summary>
  public double elasticEnergy(int elem_ind) {
    return quadariafebPINVOKE.EnergyVisitor_elasticEnergy__SWIG_0(swigCPtr, elem_ind);
  }

  public double axialEnergy(int elem_ind) {
    return quadariafebPINVOKE.EnergyVisitor_axialEnergy__SWIG_0(swigCPtr, elem_ind);
  }

  public double bendingEnergy(int elem_ind) {
    return quadariafebPINVOKE.EnergyVisitor_bendingEnergy__SWIG_0(swigCPtr, elem_ind);
  }

  /// <summary>
  /// The parameterless getters use separate native entry points from the per-element forms above.
  /// </summary>
  public double elasticEnergy() {
    return quadariafebPINVOKE.EnergyVisitor_elasticEnergy__SWIG_1(swigCPtr);
  }

  public double axialEnergy() {
    return quadariafebPINVOKE.EnergyVisitor_axialEnergy__SWIG_1(swigCPtr);
  }

  public double bendingEnergy() {
    return quadariafebPINVOKE.EnergyVisitor_bendingEnergy__SWIG_1(swigCPtr);
  }

}
}
