/*
 * Wraps a native rotational point load, built from a vector, an orientation and a position, or
 * copied from another such load. It extends LoadTranslationalPoint and overrides
 * add_discontinuities, so calls made through a base reference reach this type's native version.
 * Like its siblings, it tracks ownership with the inherited flag, deletes the native object only
 * when that flag is set, and rethrows native errors after each checked call.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadRotationalPoint : LoadTranslationalPoint {
  /// <summary>
  /// Typed native pointer for this layer, kept apart from the upcast pointer stored by the base.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base constructor receives the upcast pointer, and this layer stores the original one.
  /// </summary>
  internal LoadRotationalPoint(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadRotationalPoint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadRotationalPoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership transfer: fails if not owned, and otherwise disposes the wrapper without deleting
  /// and returns the earlier handle.
  /// </summary>
  internal static HandleRef swigRelease(LoadRotationalPoint obj) {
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
    // Deletes only when the handle is live and owned. In every case the handle is zeroed, so a
    // second Dispose does nothing at this layer before it passes on to the base.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadRotationalPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The created wrapper owns the new native object.
  /// </summary>
  public LoadRotationalPoint(Vec3d q, Load.loadOrientation q_orient, double pos) : this(quadariafebPINVOKE.new_LoadRotationalPoint__SWIG_1(Vec3d.getCPtr(q), (int)q_orient, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadRotationalPoint(LoadRotationalPoint arg) : this(quadariafebPINVOKE.new_LoadRotationalPoint__SWIG_2(LoadRotationalPoint.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper, so disposing it leaves the native object alone.
  /// </summary>
  public LoadRotationalPoint assign(LoadRotationalPoint arg) {
    LoadRotationalPoint ret = new LoadRotationalPoint(quadariafebPINVOKE.LoadRotationalPoint_assign(swigCPtr, LoadRotationalPoint.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The clone wrapper does not own its native copy; a zero pointer yields null.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadRotationalPoint_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadRotationalPoint(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadRotationalPoint_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadRotationalPoint(cPtr, false);
  }

  /// <summary>
  /// The discontinuities vector is passed by pointer, so any changes the native side makes to it
  /// show up through the caller's wrapper; native errors are rethrown.
  /// </summary>
  public override void add_discontinuities(CooSys coosys, SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t discontinuities) {
    quadariafebPINVOKE.LoadRotationalPoint_add_discontinuities(swigCPtr, CooSys.getCPtr(coosys), SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t.getCPtr(discontinuities));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
