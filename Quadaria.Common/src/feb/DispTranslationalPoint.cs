/*
 * Wraps a native point object built from a Vec3d value, a load orientation and a position, and
 * derives from LoadTranslationalPoint. It has the same member set as DispRotationalPoint but calls
 * the DispTranslationalPoint native entry points. The constructors create owning wrappers. assign
 * and both clone overloads create non-owning ones, so disposing their results never deletes native
 * memory. Only the constructors and assign rethrow pending native exceptions.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DispTranslationalPoint : LoadTranslationalPoint {
  /// <summary>
  /// Pointer typed for DispTranslationalPoint calls. The base keeps the pointer converted by
  /// DispTranslationalPoint_SWIGUpcast.
  /// </summary>
  private HandleRef swigCPtr;

  internal DispTranslationalPoint(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DispTranslationalPoint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DispTranslationalPoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DispTranslationalPoint obj) {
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
          quadariafebPINVOKE.delete_DispTranslationalPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The orientation enumeration is passed to the native constructor as an int. The vector q goes
  /// by pointer, so a null q becomes a zero pointer.
  /// </summary>
  public DispTranslationalPoint(Vec3d q, Load.loadOrientation q_orient, double pos) : this(quadariafebPINVOKE.new_DispTranslationalPoint__SWIG_1(Vec3d.getCPtr(q), (int)q_orient, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor that produces a new owned native object from arg. A null arg reaches the
  /// native side as a zero pointer.
  /// </summary>
  public DispTranslationalPoint(DispTranslationalPoint arg) : this(quadariafebPINVOKE.new_DispTranslationalPoint__SWIG_2(DispTranslationalPoint.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result wraps the pointer returned by the native assignment without ownership, so only the
  /// wrapper that created the native object ever deletes it.
  /// </summary>
  public DispTranslationalPoint assign(DispTranslationalPoint arg) {
    DispTranslationalPoint ret = new DispTranslationalPoint(quadariafebPINVOKE.DispTranslationalPoint_assign(swigCPtr, DispTranslationalPoint.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  /// <summary>
  /// A zero native pointer yields null. Any other pointer is wrapped without ownership as a
  /// DispTranslationalPoint.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.DispTranslationalPoint_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    DeepCloneable ret = (cPtr == IntPtr.Zero) ? null : new DispTranslationalPoint(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Overload without mapDict that reaches a separate native entry point. It has the same null and
  /// ownership handling as the overload above.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.DispTranslationalPoint_clone__SWIG_1(swigCPtr);
    DeepCloneable ret = (cPtr == IntPtr.Zero) ? null : new DispTranslationalPoint(cPtr, false);
    return ret;
  }

}

}
