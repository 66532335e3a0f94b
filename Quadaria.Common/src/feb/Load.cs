/*
 * Wraps a native load object behind a managed handle so callers can clone, rescale, re-orient and
 * collect discontinuities from it. Each instance keeps its own pointer, while the DeepCloneable
 * base receives the pointer converted by Load_SWIGUpcast. The inherited swigCMemOwn flag decides
 * whether Dispose deletes the native object. Most methods pass swigCPtr to quadariafebPINVOKE and
 * return its result unchanged.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Load : DeepCloneable {
  private HandleRef swigCPtr;

  internal Load(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Load_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Load obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to the caller. The flag is cleared before Dispose, so Dispose only zeroes the
  /// handle and the returned pointer stays live. A non-owning wrapper throws, and null yields a
  /// zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Load obj) {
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
      // The native object is deleted only when it is owned. The handle is then zeroed so a second
      // Dispose does nothing before the base is disposed.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Load(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Clones are wrapped with cMemoryOwn false, so disposing the returned wrapper leaves the native
  /// clone in place. A zero pointer yields null.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Load_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Load(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Load_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Load(cPtr, false);
  }

  public virtual void update(CooSys coosys) {
    quadariafebPINVOKE.Load_update(swigCPtr, CooSys.getCPtr(coosys));
  }

  public virtual void scale(double factor) {
    quadariafebPINVOKE.Load_scale(swigCPtr, factor);
  }

  public virtual void add_discontinuities(CooSys coosys, SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t discontinuities) {
    quadariafebPINVOKE.Load_add_discontinuities(swigCPtr, CooSys.getCPtr(coosys), SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t.getCPtr(discontinuities));
    // Any native error stored during the call is raised here as a managed exception.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public enum loadOrientation {
    local,
    global,
    proj
  }

}

}
