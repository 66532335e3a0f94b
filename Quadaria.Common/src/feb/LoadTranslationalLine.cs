/*
 * Wraps a native translational line load, built from a vector, a VectReal of values, an
 * orientation and a position, and it exposes that position and those values back to managed code.
 * It derives from LoadUniformlyDistributed and is the base of LoadRotationalLine, so its overrides
 * of pos and add_discontinuities are reached through either base references or the subclass.
 * Construction, assignment and cloning set ownership the same way as the other load wrappers.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadTranslationalLine : LoadUniformlyDistributed {
  /// <summary>
  /// Native pointer typed as this class; the subclass and the base each keep their own cast of the
  /// same object.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Ownership is tracked by the inherited flag and not by a field of this class.
  /// </summary>
  internal LoadTranslationalLine(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadTranslationalLine_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadTranslationalLine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reads the handle before Dispose clears it. Because the flag is cleared first, Dispose only
  /// zeroes the handle and the caller gets the live native object.
  /// </summary>
  internal static HandleRef swigRelease(LoadTranslationalLine obj) {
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
    // This layer deletes through its own typed pointer and then zeroes it, and the base runs
    // afterwards with ownership already cleared.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadTranslationalLine(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// vals is passed by pointer to the native constructor; the orientation goes across as an int.
  /// </summary>
  public LoadTranslationalLine(Vec3d q, VectReal vals, Load.loadOrientation q_orient, double pos) : this(quadariafebPINVOKE.new_LoadTranslationalLine__SWIG_1(Vec3d.getCPtr(q), VectReal.getCPtr(vals), (int)q_orient, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies another line load.
  /// </summary>
  public LoadTranslationalLine(LoadTranslationalLine arg) : this(quadariafebPINVOKE.new_LoadTranslationalLine__SWIG_2(LoadTranslationalLine.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The wrapper returned has no ownership, so disposing it does not delete the native result.
  /// </summary>
  public LoadTranslationalLine assign(LoadTranslationalLine arg) {
    LoadTranslationalLine ret = new LoadTranslationalLine(quadariafebPINVOKE.LoadTranslationalLine_assign(swigCPtr, LoadTranslationalLine.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null native result returns null; otherwise the clone comes back in a non-owning wrapper.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadTranslationalLine_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadTranslationalLine(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadTranslationalLine_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadTranslationalLine(cPtr, false);
  }

  /// <summary>
  /// Accepts any Load, since it is passed as a base pointer, and rethrows native errors.
  /// </summary>
  public void copy(Load orig) {
    quadariafebPINVOKE.LoadTranslationalLine_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base so that a reference to a base type still gets the line load's own native
  /// position.
  /// </summary>
  public override double pos() {
    return quadariafebPINVOKE.LoadTranslationalLine_pos(swigCPtr);
  }

  /// <summary>
  /// Each call creates a new owning VectReal wrapper around the native result.
  /// </summary>
  public VectReal vals() {
    VectReal ret = new VectReal(quadariafebPINVOKE.LoadTranslationalLine_vals(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The caller's discontinuities vector is passed by pointer and may be changed in place by the
  /// native call.
  /// </summary>
  public override void add_discontinuities(CooSys coosys, SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t discontinuities) {
    quadariafebPINVOKE.LoadTranslationalLine_add_discontinuities(swigCPtr, CooSys.getCPtr(coosys), SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t.getCPtr(discontinuities));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
