/*
 * Wraps a native Joint object and declares no public constructor, so instances are created only
 * through the internal constructor from native pointers. It exposes the joint's degrees of
 * freedom, its index, its node index within an element, its direction, opening angle and effective
 * length, each forwarded to quadariafebPINVOKE.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Joint : DeepCloneable {
  private HandleRef swigCPtr;

  internal Joint(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Joint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Joint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Joint obj) {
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
  /// Deletes the native joint only while it is owned, then zeroes the handle so a second call skips
  /// the delete before base.Dispose runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Joint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Joint_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer gives null, and a non-zero clone is wrapped without ownership.
    return (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Joint_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
  }

  public virtual int numberOfDOFs() {
    return quadariafebPINVOKE.Joint_numberOfDOFs(swigCPtr);
  }

  /// <summary>
  /// dof and dofs wrap native memory without ownership, so disposing them leaves the joint's data
  /// in place.
  /// </summary>
  public virtual JointDOF dof(int ind) {
    return new JointDOF(quadariafebPINVOKE.Joint_dof(swigCPtr, ind), false);
  }

  public virtual VectJointDof dofs() {
    return new VectJointDof(quadariafebPINVOKE.Joint_dofs(swigCPtr), false);
  }

  /// <summary>
  /// Passes new_ind to native code and returns its result. The parameterless overload only reads
  /// the index.
  /// </summary>
  public int ind(int new_ind) {
    return quadariafebPINVOKE.Joint_ind__SWIG_0(swigCPtr, new_ind);
  }

  public int ind() {
    return quadariafebPINVOKE.Joint_ind__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// n_nodal_dofs is forwarded unchanged to both the count and the reduction call.
  /// </summary>
  public virtual int n_applicable_dofs(int n_nodal_dofs) {
    return quadariafebPINVOKE.Joint_n_applicable_dofs(swigCPtr, n_nodal_dofs);
  }

  public virtual void reduce_to_applicable_dofs(int n_nodal_dofs) {
    quadariafebPINVOKE.Joint_reduce_to_applicable_dofs(swigCPtr, n_nodal_dofs);
  }

  public virtual int nodeInd(Element elem) {
    // A null elem becomes a null pointer, and native errors are rethrown after the call.
    int ret = quadariafebPINVOKE.Joint_nodeInd(swigCPtr, Element.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d dir() {
    // Returns an owned copy that frees its native memory on dispose, unlike dof and dofs.
    return new Vec3d(quadariafebPINVOKE.Joint_dir(swigCPtr), true);
  }

  public virtual double opening_angle() {
    return quadariafebPINVOKE.Joint_opening_angle(swigCPtr);
  }

  public virtual double length_eff() {
    return quadariafebPINVOKE.Joint_length_eff(swigCPtr);
  }

}

}
