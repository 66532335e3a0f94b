/*
 * Managed handle to a native Beam3DState object. Each member forwards to a quadariaPINVOKE entry
 * point with the stored pointer, and other wrapped objects are passed by their pointers through
 * getCPtr. Public constructors create the native object and mark the wrapper as its owner, so
 * Dispose or the finalizer deletes it. Wrappers built around returned pointers, as in assign and
 * clone, are created as non-owners. After most native calls, a pending native exception is
 * rethrown as a managed one.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Beam3DState : ElementStraightLineState {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast for the base class, which keeps its own handle, while swigCPtr keeps it
  /// typed as Beam3DState for this class's own calls.
  /// </summary>
  internal Beam3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Beam3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3DState obj) {
    // A null wrapper maps to a zero handle, so the native side receives a null pointer rather than
    // the call throwing in managed code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Beam3DState() {
    Dispose();
  }

  public override void Dispose() {
    // The lock and the zeroed handle make any second Dispose, explicit or from the finalizer, skip
    // the delete. swigCMemOwn is the ownership flag held by the base class.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Beam3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Builds a native state from point states, the load-case number lcnum and the matrix T_g2l, and
  /// the new wrapper owns it.
  /// </summary>
  public Beam3DState(SWIGTYPE_p_std__vectorT_PointState_p_t point_states, uint lcnum, SWIGTYPE_p_Mat33 T_g2l) : this(quadariaPINVOKE.new_Beam3DState__SWIG_1(SWIGTYPE_p_std__vectorT_PointState_p_t.getCPtr(point_states), lcnum, SWIGTYPE_p_Mat33.getCPtr(T_g2l)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// arg and mapDict are both handed to the native constructor as pointers.
  /// </summary>
  public Beam3DState(Beam3DState arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Beam3DState__SWIG_2(Beam3DState.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DState(Beam3DState arg) : this(quadariaPINVOKE.new_Beam3DState__SWIG_3(Beam3DState.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DState assign(Beam3DState arg) {
    // The result is wrapped without ownership, so disposing it leaves the native object in place.
    Beam3DState ret = new Beam3DState(quadariaPINVOKE.Beam3DState_assign(swigCPtr, Beam3DState.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Beam3DState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from the native side yields null instead of a wrapper.
    Beam3DState ret = (cPtr == IntPtr.Zero) ? null : new Beam3DState(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Beam3DState_clone__SWIG_1(swigCPtr);
    Beam3DState ret = (cPtr == IntPtr.Zero) ? null : new Beam3DState(cPtr, false);
    return ret;
  }

  public void copy(ElementState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Beam3DState_copy__SWIG_0(swigCPtr, ElementState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(ElementState orig) {
    quadariaPINVOKE.Beam3DState_copy__SWIG_1(swigCPtr, ElementState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint nNodes() {
    uint ret = quadariaPINVOKE.Beam3DState_nNodes(swigCPtr);
    return ret;
  }

  public override uint nNodalDofs() {
    uint ret = quadariaPINVOKE.Beam3DState_nNodalDofs(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Indices of the six components Nx = 0 through Mz = 5; n_dofs comes last and equals 6, their
  /// count.
  /// </summary>
  public enum CSF {
    Nx = 0,
    Vy,
    Vz,
    Mt,
    My,
    Mz,
    n_dofs
  }

}

}
