/*
 * Wraps a native initial-strain load, a LoadOnLine subtype, whose eps0 and kapa0 vectors can be
 * read back. Every call forwards swigCPtr to quadariafebPINVOKE. The four constructors build an
 * owned native object from a scalar eps0, a scalar eps0 with a kapa0 vector, two vectors, or an
 * existing InitialStrain. The objects returned by assign, clone, eps0 and kapa0 are wrapped
 * without ownership. Dispose deletes the native object only while owned, then zeroes the handle
 * and calls base.Dispose.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class InitialStrain : LoadOnLine {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base constructor gets the pointer converted by InitialStrain_SWIGUpcast, while swigCPtr
  /// keeps cPtr itself for the calls this class makes.
  /// </summary>
  internal InitialStrain(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.InitialStrain_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(InitialStrain obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if not owned; otherwise it clears ownership so Dispose keeps the native object, and
  /// returns the handle copied before Dispose zeroed it.
  /// </summary>
  internal static HandleRef swigRelease(InitialStrain obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_InitialStrain(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Takes a single double, so no pending-exception check follows this constructor.
  /// </summary>
  public InitialStrain(double eps0) : this(quadariafebPINVOKE.new_InitialStrain__SWIG_1(eps0), true) {
  }

  public InitialStrain(double eps0, Vec3d kapa0) : this(quadariafebPINVOKE.new_InitialStrain__SWIG_2(eps0, Vec3d.getCPtr(kapa0)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public InitialStrain(Vec3d eps0, Vec3d kapa0) : this(quadariafebPINVOKE.new_InitialStrain__SWIG_3(Vec3d.getCPtr(eps0), Vec3d.getCPtr(kapa0)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public InitialStrain(InitialStrain arg) : this(quadariafebPINVOKE.new_InitialStrain__SWIG_4(InitialStrain.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public InitialStrain assign(InitialStrain arg) {
    // Non-owning result: disposing it leaves the native object alone.
    InitialStrain ret = new InitialStrain(quadariafebPINVOKE.InitialStrain_assign(swigCPtr, InitialStrain.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.InitialStrain_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Null when the native clone returns a zero pointer; otherwise the returned wrapper does not
    // own the clone.
    return (cPtr == IntPtr.Zero) ? null : new InitialStrain(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.InitialStrain_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new InitialStrain(cPtr, false);
  }

  /// <summary>
  /// Accepts any Load handle; a null orig goes as a zero handle, and any native error left pending
  /// is rethrown.
  /// </summary>
  public void copy(Load orig) {
    quadariafebPINVOKE.InitialStrain_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void update(CooSys coosys) {
    quadariafebPINVOKE.InitialStrain_update(swigCPtr, CooSys.getCPtr(coosys));
  }

  /// <summary>
  /// Non-owning Vec3d; disposing it does not free the native vector.
  /// </summary>
  public Vec3d eps0() {
    return new Vec3d(quadariafebPINVOKE.InitialStrain_eps0(swigCPtr), false);
  }

  public Vec3d kapa0() {
    return new Vec3d(quadariafebPINVOKE.InitialStrain_kapa0(swigCPtr), false);
  }

  public override void scale(double factor) {
    quadariafebPINVOKE.InitialStrain_scale(swigCPtr, factor);
  }

}

}
