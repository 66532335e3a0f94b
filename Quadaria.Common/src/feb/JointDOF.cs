/*
 * Wraps one native joint degree-of-freedom record. The three constructors pass an index, and
 * optionally c_ and gap_, to separate native entry points. The dof_ind and c properties read and
 * write the native object on every access, with no managed copy. The finalizer and Dispose both
 * route to Dispose(bool), which deletes only when swigCMemOwn is set.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class JointDOF : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public field. It is false for the views that Joint0D.dof returns, so disposing those views
  /// leaves the native record in place.
  /// </summary>
  public bool swigCMemOwn;

  internal JointDOF(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(JointDOF obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, but Dispose(bool) does not read that argument, so both paths free
  /// the object in the same way.
  /// </summary>
  ~JointDOF() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Clearing the flag before delete_JointDOF and zeroing the handle afterwards make a second
    // call do nothing.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_JointDOF(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public JointDOF(int dof_ind_, double c_, double gap_) : this(quadariafebPINVOKE.new_JointDOF__SWIG_0(dof_ind_, c_, gap_), true) {
  }

  public JointDOF(int dof_ind_, double c_) : this(quadariafebPINVOKE.new_JointDOF__SWIG_1(dof_ind_, c_), true) {
  }

  public JointDOF(int dof_ind_) : this(quadariafebPINVOKE.new_JointDOF__SWIG_2(dof_ind_), true) {
  }

  public int dof_ind {
    set {
      quadariafebPINVOKE.JointDOF_dof_ind_set(swigCPtr, value);
    } 
    get {
      int ret = quadariafebPINVOKE.JointDOF_dof_ind_get(swigCPtr);
      return ret;
    } 
  }

  public double c {
    set {
      quadariafebPINVOKE.JointDOF_c_set(swigCPtr, value);
    } 
    get {
      double ret = quadariafebPINVOKE.JointDOF_c_get(swigCPtr);
      return ret;
    } 
  }

}

}
