/*
 * Wraps a native boundary condition, which is built from a node index, a DOF, a BCType, a value
 * and an optional load-case number, and which sits under the DeepCloneable wrapper. It holds its
 * own handle to the derived pointer, while the base holds the upcast pointer, and disposal clears
 * its own handle before it calls the base. Copy, assign and clone return wrappers that do not own
 * the returned object. swigRelease hands native ownership to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class BoundaryCondition : DeepCloneable {
  /// <summary>
  /// Handle to the derived native pointer, kept apart from the base class's handle to the upcast
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base is given the upcast pointer and the same ownership flag, so both wrappers refer to
  /// one native object.
  /// </summary>
  internal BoundaryCondition(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.BoundaryCondition_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoundaryCondition obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership: it throws if this wrapper does not own the memory, then clears the flag
  /// before Dispose so no delete happens, and returns the still-valid original handle.
  /// </summary>
  internal static HandleRef swigRelease(BoundaryCondition obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the native delete runs, so this delete cannot happen a second
        // time.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_BoundaryCondition(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base disposes inside the same lock, after this class's handle has already been zeroed.
      base.Dispose(disposing);
    }
  }

  public BoundaryCondition(int node_ind, Node.DOF dof, BCType type, double val, int lc_num) : this(quadariafebPINVOKE.new_BoundaryCondition__SWIG_1(node_ind, (int)dof, (int)type, val, lc_num), true) {
  }

  /// <summary>
  /// Same as the overload above, but with no load-case number passed; the native side decides which
  /// load case applies.
  /// </summary>
  public BoundaryCondition(int node_ind, Node.DOF dof, BCType type, double val) : this(quadariafebPINVOKE.new_BoundaryCondition__SWIG_2(node_ind, (int)dof, (int)type, val), true) {
  }

  public BoundaryCondition(BoundaryCondition arg) : this(quadariafebPINVOKE.new_BoundaryCondition__SWIG_3(getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoundaryCondition assign(BoundaryCondition arg) {
    // The returned wrapper does not own its pointer (false), so disposing it never deletes the
    // object that the native assignment returns.
    BoundaryCondition ret = new BoundaryCondition(quadariafebPINVOKE.BoundaryCondition_assign(swigCPtr, getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.BoundaryCondition_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer becomes null; any other result is wrapped without ownership, so the caller's
    // wrapper never frees the clone.
    return (cPtr == IntPtr.Zero) ? null : new BoundaryCondition(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.BoundaryCondition_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new BoundaryCondition(cPtr, false);
  }

  public virtual void copy(BoundaryCondition orig) {
    quadariafebPINVOKE.BoundaryCondition_copy(swigCPtr, getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public int lcNum() {
    return quadariafebPINVOKE.BoundaryCondition_lcNum(swigCPtr);
  }

  public int node_ind() {
    return quadariafebPINVOKE.BoundaryCondition_node_ind(swigCPtr);
  }

  public double value() {
    return quadariafebPINVOKE.BoundaryCondition_value(swigCPtr);
  }

  public Node.DOF dof() {
    return (Node.DOF)quadariafebPINVOKE.BoundaryCondition_dof(swigCPtr);
  }

  public BCType type() {
    return (BCType)quadariafebPINVOKE.BoundaryCondition_type(swigCPtr);
  }

  public void updateReaction(Model model) {
    quadariafebPINVOKE.BoundaryCondition_updateReaction(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public double reaction(int num_lc) {
    return quadariafebPINVOKE.BoundaryCondition_reaction__SWIG_0(swigCPtr, num_lc);
  }

  public SWIGTYPE_p_VecReal reaction() {
    // The returned vector is wrapped without ownership, so disposing it never deletes the native
    // reaction storage.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.BoundaryCondition_reaction__SWIG_1(swigCPtr), false);
    return ret;
  }

  public bool isActive() {
    return quadariafebPINVOKE.BoundaryCondition_isActive(swigCPtr);
  }

  public int ind(int new_ind) {
    // Passes new_ind to the native setter and returns the int that the native call produces.
    return quadariafebPINVOKE.BoundaryCondition_ind__SWIG_0(swigCPtr, new_ind);
  }

  public int ind() {
    return quadariafebPINVOKE.BoundaryCondition_ind__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Cast to and from int when crossing into native code, so the member order must stay matched
  /// with the native enum.
  /// </summary>
  public enum BCType {
    force,
    disp,
    stiffness
  }

}

}
