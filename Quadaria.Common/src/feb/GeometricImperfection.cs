/*
 * Wraps a native geometric-imperfection load, a LoadOnLine subtype, whose psi0 and kapa0 vectors
 * can be read back. Every method forwards swigCPtr to a matching quadariafebPINVOKE function. The
 * public constructors create a native object that this wrapper owns. The objects returned by
 * assign, clone, psi0 and kapa0 are wrapped without ownership. Calls that pass wrapped objects
 * rethrow any exception the native side leaves pending.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class GeometricImperfection : LoadOnLine {
  /// <summary>
  /// Native pointer as this class sees it; the base class is given the upcast form of the same
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  internal GeometricImperfection(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.GeometricImperfection_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeometricImperfection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership to the caller. It throws if this wrapper does not own the object, then clears
  /// the flag so Dispose skips the native delete, and returns the handle it copied before Dispose
  /// zeroed swigCPtr.
  /// </summary>
  internal static HandleRef swigRelease(GeometricImperfection obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Under a lock on this, it deletes natively only while owned, then zeroes the handle, so a
  /// second call goes straight to base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_GeometricImperfection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Only doubles cross here, so no pending-exception check follows; the overloads that pass
  /// wrapped objects do check.
  /// </summary>
  public GeometricImperfection(double psi0Y, double psi0Z, double kapa0Y, double kapa0Z) : this(quadariafebPINVOKE.new_GeometricImperfection__SWIG_1(psi0Y, psi0Z, kapa0Y, kapa0Z), true) {
  }

  public GeometricImperfection(Vec3d psi0, Vec3d kapa0) : this(quadariafebPINVOKE.new_GeometricImperfection__SWIG_2(Vec3d.getCPtr(psi0), Vec3d.getCPtr(kapa0)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public GeometricImperfection(GeometricImperfection arg) : this(quadariafebPINVOKE.new_GeometricImperfection__SWIG_3(GeometricImperfection.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public GeometricImperfection assign(GeometricImperfection arg) {
    // The result is created with ownership false, so disposing it never deletes the native object
    // it refers to.
    GeometricImperfection ret = new GeometricImperfection(quadariafebPINVOKE.GeometricImperfection_assign(swigCPtr, GeometricImperfection.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.GeometricImperfection_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from the native clone yields null; otherwise the returned wrapper does not
    // own the clone.
    return (cPtr == IntPtr.Zero) ? null : new GeometricImperfection(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.GeometricImperfection_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new GeometricImperfection(cPtr, false);
  }

  public void copy(Load orig) {
    quadariafebPINVOKE.GeometricImperfection_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void update(CooSys coosys) {
    quadariafebPINVOKE.GeometricImperfection_update(swigCPtr, CooSys.getCPtr(coosys));
  }

  /// <summary>
  /// Returns a non-owning Vec3d; disposing it leaves the native vector in place.
  /// </summary>
  public Vec3d psi0() {
    return new Vec3d(quadariafebPINVOKE.GeometricImperfection_psi0(swigCPtr), false);
  }

  public Vec3d kapa0() {
    return new Vec3d(quadariafebPINVOKE.GeometricImperfection_kapa0(swigCPtr), false);
  }

  public override void scale(double factor) {
    quadariafebPINVOKE.GeometricImperfection_scale(swigCPtr, factor);
  }

}

}
