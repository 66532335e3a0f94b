/*
 * Wraps a native point object built from a Vec3d value, a load orientation and a position, and
 * derives from LoadTranslationalPoint. Copy construction, assign and both clone overloads each
 * make one native call. The constructors create owning wrappers. assign and clone create
 * non-owning ones, so disposing their results never deletes native memory. Constructors and assign
 * rethrow pending native exceptions, and the clone overloads do not.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DispRotationalPoint : LoadTranslationalPoint {
  /// <summary>
  /// Pointer typed for DispRotationalPoint calls. The LoadTranslationalPoint base keeps the pointer
  /// converted by DispRotationalPoint_SWIGUpcast.
  /// </summary>
  private HandleRef swigCPtr;

  internal DispRotationalPoint(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DispRotationalPoint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DispRotationalPoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DispRotationalPoint obj) {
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
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DispRotationalPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// q_orient is cast to int because the native call takes the enumeration as an integer. pos is
  /// passed through unchanged.
  /// </summary>
  public DispRotationalPoint(Vec3d q, Load.loadOrientation q_orient, double pos) : this(quadariafebPINVOKE.new_DispRotationalPoint__SWIG_1(Vec3d.getCPtr(q), (int)q_orient, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor. arg's native object is passed by pointer, and the result is a new, owned
  /// native object.
  /// </summary>
  public DispRotationalPoint(DispRotationalPoint arg) : this(quadariafebPINVOKE.new_DispRotationalPoint__SWIG_2(DispRotationalPoint.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper is created without ownership, so disposing it never deletes the native
  /// object it refers to.
  /// </summary>
  public DispRotationalPoint assign(DispRotationalPoint arg) {
    DispRotationalPoint ret = new DispRotationalPoint(quadariafebPINVOKE.DispRotationalPoint_assign(swigCPtr, DispRotationalPoint.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  /// <summary>
  /// A zero result maps to null. Otherwise the wrapper is non-owning and typed as
  /// DispRotationalPoint, whatever the runtime type of the native clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.DispRotationalPoint_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    DeepCloneable ret = (cPtr == IntPtr.Zero) ? null : new DispRotationalPoint(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Same as the overload above but without mapDict. It uses a separate native entry point and has
  /// the same null and ownership handling.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.DispRotationalPoint_clone__SWIG_1(swigCPtr);
    DeepCloneable ret = (cPtr == IntPtr.Zero) ? null : new DispRotationalPoint(cPtr, false);
    return ret;
  }

}

}
