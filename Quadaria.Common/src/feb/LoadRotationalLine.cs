/*
 * Wraps a native rotational line load, built from a vector, a VectReal of values, an orientation
 * and a position, or copied from another such load. It derives from LoadTranslationalLine and
 * reuses its other members, and it adds only construction, assignment, cloning and copy. Ownership
 * and disposal work through the shared ownership flag, and each layer deletes only through its own
 * typed pointer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadRotationalLine : LoadTranslationalLine {
  /// <summary>
  /// Pointer typed as this class; the base holds its own upcast copy.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Public constructors pass true for ownership; assign and clone pass false.
  /// </summary>
  internal LoadRotationalLine(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadRotationalLine_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadRotationalLine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The handle is captured before Dispose zeroes it. Clearing the flag first makes Dispose skip
  /// the native delete, so the caller takes over the object.
  /// </summary>
  internal static HandleRef swigRelease(LoadRotationalLine obj) {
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
    // The flag is cleared before base.Dispose, so each base layer sees the object as unowned and
    // only this layer deletes it.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadRotationalLine(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The orientation is passed as an int; a native error is rethrown after the call.
  /// </summary>
  public LoadRotationalLine(Vec3d q, VectReal vals, Load.loadOrientation q_orient, double pos) : this(quadariafebPINVOKE.new_LoadRotationalLine__SWIG_1(Vec3d.getCPtr(q), VectReal.getCPtr(vals), (int)q_orient, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadRotationalLine(LoadRotationalLine arg) : this(quadariafebPINVOKE.new_LoadRotationalLine__SWIG_2(LoadRotationalLine.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is a non-owning view of the native assignment's return value.
  /// </summary>
  public LoadRotationalLine assign(LoadRotationalLine arg) {
    LoadRotationalLine ret = new LoadRotationalLine(quadariafebPINVOKE.LoadRotationalLine_assign(swigCPtr, LoadRotationalLine.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero native pointer returns null; otherwise the new wrapper does not own the clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadRotationalLine_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadRotationalLine(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadRotationalLine_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadRotationalLine(cPtr, false);
  }

  /// <summary>
  /// orig is passed as a Load pointer, so any Load subclass can be given; native errors are
  /// rethrown here.
  /// </summary>
  public void copy(Load orig) {
    quadariafebPINVOKE.LoadRotationalLine_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
