/*
 * Wraps a native surface element state that derives from ElementStraightLineState. The constructor
 * passes the upcast pointer to the base and keeps its own pointer, while the ownership flag lives
 * in the base. Dispose deletes the surface object when owned, then chains to base.Dispose. CSF
 * indexes the eight state components and ends with their count.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DState : ElementStraightLineState {
  /// <summary>
  /// Own pointer to the derived native object, kept next to the upcast one held by the base.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Surface3DState_SWIGUpcast converts the pointer before it reaches the base constructor, so the
  /// base works on the base-class view.
  /// </summary>
  internal Surface3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Surface3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Surface3DState() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before base.Dispose is called, and the native object is deleted
  /// through the derived destructor.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Surface3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

    /// <summary>
    /// Eight component indices from 0 to 7; n_dofs equals 8 and serves as their count.
    /// </summary>
    public enum CSF {
    N11=0,
    N22,
    N12,
    M11,
    M22,
    M12,
    VT1,
    VT2,
    n_dofs
  }

  /// <summary>
  /// Owned state built from point_states, lcnum and T_g2l; a native error is rethrown.
  /// </summary>
  public Surface3DState(SWIGTYPE_p_std__vectorT_PointState_p_t point_states, uint lcnum, SWIGTYPE_p_Mat33 T_g2l) : this(quadariaPINVOKE.new_Surface3DState__SWIG_1(SWIGTYPE_p_std__vectorT_PointState_p_t.getCPtr(point_states), lcnum, SWIGTYPE_p_Mat33.getCPtr(T_g2l)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy of arg using mapDict, owned by the new wrapper.
  /// </summary>
  public Surface3DState(Surface3DState arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Surface3DState__SWIG_2(Surface3DState.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DState(Surface3DState arg) : this(quadariaPINVOKE.new_Surface3DState__SWIG_3(Surface3DState.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper for the result of the native assignment.
  /// </summary>
  public Surface3DState assign(Surface3DState arg) {
    Surface3DState ret = new Surface3DState(quadariaPINVOKE.Surface3DState_assign(swigCPtr, Surface3DState.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Typed as DeepCloneable to match the base override; a zero pointer gives null, otherwise a
  /// non-owning wrapper.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Surface3DState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Surface3DState ret = (cPtr == IntPtr.Zero) ? null : new Surface3DState(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Surface3DState_clone__SWIG_1(swigCPtr);
    Surface3DState ret = (cPtr == IntPtr.Zero) ? null : new Surface3DState(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Takes any ElementState and copies it into this object using mapDict.
  /// </summary>
  public void copy(ElementState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Surface3DState_copy__SWIG_0(swigCPtr, ElementState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(ElementState orig) {
    quadariaPINVOKE.Surface3DState_copy__SWIG_1(swigCPtr, ElementState.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Node count is read from the native object on every call.
  /// </summary>
  public override uint nNodes() {
    uint ret = quadariaPINVOKE.Surface3DState_nNodes(swigCPtr);
    return ret;
  }

  public override uint nNodalDofs() {
    uint ret = quadariaPINVOKE.Surface3DState_nNodalDofs(swigCPtr);
    return ret;
  }

}

}
