/*
 * Wraps a native Spring3DCroSec object for managed callers by holding its native pointer in
 * swigCPtr and forwarding each constructor, copy, clone, accessor and visitor call through
 * quadariafebPINVOKE. Every public constructor creates a native object that this wrapper owns.
 * Objects returned from assign, clone, c and material are wrapped without ownership, so disposing
 * them never deletes native memory. Where a call is followed by the SWIGPendingException check, an
 * error recorded on the native side is rethrown right after the call returns and before any result
 * is used.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Spring3DCroSec : ElementCroSec {
  /// <summary>
  /// Pointer to the native object typed as this class, kept apart from the base wrapper's pointer
  /// because the upcast in the constructor can produce a different address.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base wrapper receives the pointer converted to its own native type, while this class keeps
  /// the unconverted one; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  internal Spring3DCroSec(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Spring3DCroSec_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so it can still be passed to the native calls below.
  /// </summary>
  internal static HandleRef getCPtr(Spring3DCroSec obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller: it throws if this wrapper does not own the memory,
  /// clears the flag so Dispose skips the delete, and returns the handle.
  /// </summary>
  internal static HandleRef swigRelease(Spring3DCroSec obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // Must be read before Dispose, which replaces swigCPtr with a zero handle.
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // The lock stops concurrent Dispose calls on the same wrapper from both reaching the native
    // delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before deleting so that a repeated Dispose cannot delete the same native
          // object twice.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Spring3DCroSec(swigCPtr);
        }
        // A zero handle makes any later Dispose skip this block entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the lock with the shared ownership flag already false.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Passing true makes the new wrapper the owner, so its Dispose deletes the native object.
  /// </summary>
  public Spring3DCroSec() : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_0(), true) {
  }

  public Spring3DCroSec(VectReal c) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_1(VectReal.getCPtr(c)), true) {
    // Rethrows any exception the native constructor recorded; the wrapper has already been built
    // by this(...) when the check runs.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, VectReal c) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_2(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), VectReal.getCPtr(c)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each overload with one to six doubles calls its own native entry point, so fewer arguments
  /// select a different native constructor and no managed default values are filled in.
  /// </summary>
  public Spring3DCroSec(double ctx, double cty, double ctz, double crx, double cry, double crz) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_3(ctx, cty, ctz, crx, cry, crz), true) {
  }

  public Spring3DCroSec(double ctx, double cty, double ctz, double crx, double cry) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_4(ctx, cty, ctz, crx, cry), true) {
  }

  public Spring3DCroSec(double ctx, double cty, double ctz, double crx) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_5(ctx, cty, ctz, crx), true) {
  }

  public Spring3DCroSec(double ctx, double cty, double ctz) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_6(ctx, cty, ctz), true) {
  }

  public Spring3DCroSec(double ctx, double cty) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_7(ctx, cty), true) {
  }

  public Spring3DCroSec(double ctx) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_8(ctx), true) {
  }

  /// <summary>
  /// Same six values as above plus an id handle; this group does check for a pending native
  /// exception after construction.
  /// </summary>
  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, double ctx, double cty, double ctz, double crx, double cry, double crz) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_9(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), ctx, cty, ctz, crx, cry, crz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, double ctx, double cty, double ctz, double crx, double cry) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_10(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), ctx, cty, ctz, crx, cry), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, double ctx, double cty, double ctz, double crx) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_11(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), ctx, cty, ctz, crx), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, double ctx, double cty, double ctz) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_12(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), ctx, cty, ctz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, double ctx, double cty) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_13(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), ctx, cty), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, double ctx) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_14(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), ctx), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor taking mapDict, whose handle goes to native code together with arg's handle;
  /// a null arg is sent as a zero handle.
  /// </summary>
  public Spring3DCroSec(Spring3DCroSec arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_15(Spring3DCroSec.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DCroSec(Spring3DCroSec arg) : this(quadariafebPINVOKE.new_Spring3DCroSec__SWIG_16(Spring3DCroSec.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is wrapped with ownership false, so disposing it never deletes the native object it
  /// refers to.
  /// </summary>
  public Spring3DCroSec assign(Spring3DCroSec arg) {
    Spring3DCroSec ret = new Spring3DCroSec(quadariafebPINVOKE.Spring3DCroSec_assign(swigCPtr, Spring3DCroSec.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from native code becomes null; otherwise the clone is wrapped without
  /// ownership, so disposing the returned wrapper does not free the native copy.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Spring3DCroSec_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Spring3DCroSec(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Spring3DCroSec_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Spring3DCroSec(cPtr, false);
  }

  /// <summary>
  /// orig is passed through its ElementCroSec handle, so any ElementCroSec subtype is accepted on
  /// the managed side.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Spring3DCroSec_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Spring3DCroSec_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned VectReal is wrapped without ownership; disposing it does not delete the native
  /// vector.
  /// </summary>
  public VectReal c() {
    return new VectReal(quadariafebPINVOKE.Spring3DCroSec_c(swigCPtr), false);
  }

  public override Material material() {
    return new Material(quadariafebPINVOKE.Spring3DCroSec_material__SWIG_0(swigCPtr), false);
  }

  /// <summary>
  /// Sends mat's handle to native code and wraps the returned Material without ownership,
  /// rethrowing any pending native exception before returning it.
  /// </summary>
  public virtual Material material(Material mat) {
    Material ret = new Material(quadariafebPINVOKE.Spring3DCroSec_material__SWIG_1(swigCPtr, Material.getCPtr(mat)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes this object and the visitor to native code, where the visit takes place.
  /// </summary>
  public override void accept(CroSecVisitor v) {
    quadariafebPINVOKE.Spring3DCroSec_accept__SWIG_0(swigCPtr, CroSecVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Utilization overload: passes the visitor, element and force collection handles and returns the
  /// native double result, unless a native exception is pending.
  /// </summary>
  public override double accept(CroSecVisitor_Utilization v, Element e, CSForceCollection f) {
    double ret = quadariafebPINVOKE.Spring3DCroSec_accept__SWIG_1(swigCPtr, CroSecVisitor_Utilization.getCPtr(v), Element.getCPtr(e), CSForceCollection.getCPtr(f));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
