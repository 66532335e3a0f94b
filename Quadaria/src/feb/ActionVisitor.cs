/*
 * Managed wrapper for a native ActionVisitor reached through quadariaPINVOKE calls. Each method
 * passes swigCPtr to its native counterpart; after calls that can fail, a pending native exception
 * is retrieved and thrown in managed code. The public constructors create the native object with
 * ownership, and Dispose or the finalizer deletes it at most once. The base ElementVisitor keeps
 * an upcast pointer to the same object.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class ActionVisitor : ElementVisitor {
  /// <summary>
  /// Pointer typed as ActionVisitor, while the base class holds the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  internal ActionVisitor(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ActionVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ActionVisitor obj) {
    // A null wrapper maps to a zero handle, which the native side receives as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs Dispose so that native memory owned by an undisposed wrapper is still
  /// released.
  /// </summary>
  ~ActionVisitor() {
    Dispose();
  }

  public override void Dispose() {
    // Ownership is cleared before the delete and the handle is reset to zero, so a second Dispose
    // call, for example from the finalizer, deletes nothing. The base class then releases its own
    // pointer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ActionVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ActionVisitor(VectSizeT lc_inds, uint n_samples, double lc_fac) : this(quadariaPINVOKE.new_ActionVisitor__SWIG_1(VectSizeT.getCPtr(lc_inds), n_samples, lc_fac), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shorter overloads call separate native constructors that omit the trailing arguments.
  /// </summary>
  public ActionVisitor(VectSizeT lc_inds, uint n_samples) : this(quadariaPINVOKE.new_ActionVisitor__SWIG_2(VectSizeT.getCPtr(lc_inds), n_samples), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ActionVisitor(VectSizeT lc_inds) : this(quadariaPINVOKE.new_ActionVisitor__SWIG_3(VectSizeT.getCPtr(lc_inds)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void disableForceComp(Truss3DState.CSF force_dof) {
    // The enum is passed as its integer value; each element state type has its own native
    // overload.
    quadariaPINVOKE.ActionVisitor_disableForceComp__SWIG_0(swigCPtr, (int)force_dof);
  }

  public void disableForceComp(Beam3DState.CSF force_dof) {
    quadariaPINVOKE.ActionVisitor_disableForceComp__SWIG_1(swigCPtr, (int)force_dof);
  }

  public void disableForceComp(Surface3DState.CSF force_dof) {
    quadariaPINVOKE.ActionVisitor_disableForceComp__SWIG_2(swigCPtr, (int)force_dof);
  }

  public virtual SWIGTYPE_p_std__vectorT_VecReal_t action(Element elem) {
    // The wrapper is created without ownership, so it never frees the returned native vector.
    SWIGTYPE_p_std__vectorT_VecReal_t ret = new SWIGTYPE_p_std__vectorT_VecReal_t(quadariaPINVOKE.ActionVisitor_action(swigCPtr, Element.getCPtr(elem)), false);
    return ret;
  }

  public virtual void visit(VectElem elems, VectReal lc_fac) {
    quadariaPINVOKE.ActionVisitor_visit__SWIG_0(swigCPtr, VectElem.getCPtr(elems), VectReal.getCPtr(lc_fac));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(VectElem elems) {
    quadariaPINVOKE.ActionVisitor_visit__SWIG_1(swigCPtr, VectElem.getCPtr(elems));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Beam3D elem) {
    quadariaPINVOKE.ActionVisitor_visit__SWIG_2(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Truss3D elem) {
    quadariaPINVOKE.ActionVisitor_visit__SWIG_3(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Spring3D elem) {
    quadariaPINVOKE.ActionVisitor_visit__SWIG_4(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriShell3D elem) {
    quadariaPINVOKE.ActionVisitor_visit__SWIG_5(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint nLoadCases() {
    uint ret = quadariaPINVOKE.ActionVisitor_nLoadCases(swigCPtr);
    return ret;
  }

  public uint modelLoadCaseInd(uint ind) {
    uint ret = quadariaPINVOKE.ActionVisitor_modelLoadCaseInd(swigCPtr, ind);
    return ret;
  }

  public VectReal loadCaseScalingFactors() {
    // Non-owning wrapper, as in action.
    VectReal ret = new VectReal(quadariaPINVOKE.ActionVisitor_loadCaseScalingFactors(swigCPtr), false);
    return ret;
  }

}

}
