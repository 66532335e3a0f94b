/*
 * Wraps a native translational point load, built from a vector, an orientation and a position, and
 * it reports that position through pos. It extends LoadUniformlyDistributed and is the base of
 * LoadRotationalPoint, which overrides add_discontinuities again. Each layer keeps its own typed
 * native pointer, and only the layer that sees the ownership flag set deletes the object, after
 * which the flag is cleared before the base class runs.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadTranslationalPoint : LoadUniformlyDistributed {
  /// <summary>
  /// This layer's typed pointer; the base stores an upcast copy.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Called with true by the public constructors and with false by assign and clone.
  /// </summary>
  internal LoadTranslationalPoint(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadTranslationalPoint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadTranslationalPoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives the native object to a new owner: it throws if the object is not owned, and otherwise
  /// disposes this wrapper without deleting and returns the handle it read first.
  /// </summary>
  internal static HandleRef swigRelease(LoadTranslationalPoint obj) {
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
    // Zeroing the handle even when the object is not owned makes a repeated Dispose a no-op at
    // this layer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadTranslationalPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The created wrapper owns the native object; any native error raised in construction is
  /// rethrown.
  /// </summary>
  public LoadTranslationalPoint(Vec3d q, Load.loadOrientation q_orient, double pos) : this(quadariafebPINVOKE.new_LoadTranslationalPoint__SWIG_1(Vec3d.getCPtr(q), (int)q_orient, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadTranslationalPoint(LoadTranslationalPoint arg) : this(quadariafebPINVOKE.new_LoadTranslationalPoint__SWIG_2(LoadTranslationalPoint.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result does not own the native object that the assignment returns.
  /// </summary>
  public LoadTranslationalPoint assign(LoadTranslationalPoint arg) {
    LoadTranslationalPoint ret = new LoadTranslationalPoint(quadariafebPINVOKE.LoadTranslationalPoint_assign(swigCPtr, LoadTranslationalPoint.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native clone becomes null, and any non-null clone is wrapped without
  /// ownership.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadTranslationalPoint_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadTranslationalPoint(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadTranslationalPoint_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadTranslationalPoint(cPtr, false);
  }

  /// <summary>
  /// orig is taken as a Load, so any subclass pointer can be passed to the native copy.
  /// </summary>
  public void copy(Load orig) {
    quadariafebPINVOKE.LoadTranslationalPoint_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reached through base references as well, since it overrides the base pos.
  /// </summary>
  public override double pos() {
    return quadariafebPINVOKE.LoadTranslationalPoint_pos(swigCPtr);
  }

  /// <summary>
  /// The discontinuities vector goes to the native side by pointer, so entries it writes are
  /// visible to the caller.
  /// </summary>
  public override void add_discontinuities(CooSys coosys, SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t discontinuities) {
    quadariafebPINVOKE.LoadTranslationalPoint_add_discontinuities(swigCPtr, CooSys.getCPtr(coosys), SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t.getCPtr(discontinuities));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
