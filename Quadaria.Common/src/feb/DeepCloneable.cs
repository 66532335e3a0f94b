/*
 * Wraps a native object that offers clone and deepclone, each with and without a map argument.
 * Each result is a new DeepCloneable wrapper around the returned pointer, or null when that
 * pointer is zero.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeepCloneable : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal DeepCloneable(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeepCloneable obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeepCloneable() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeepCloneable(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null map is passed as a null pointer. The result wrapper is made without ownership, so
  /// disposing it does not delete the returned native object.
  /// </summary>
  public virtual DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.DeepCloneable_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new DeepCloneable(cPtr, false);
  }

  public virtual DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.DeepCloneable_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new DeepCloneable(cPtr, false);
  }

  public virtual DeepCloneable deepclone() {
    IntPtr cPtr = quadariafebPINVOKE.DeepCloneable_deepclone__SWIG_0(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new DeepCloneable(cPtr, false);
  }

  /// <summary>
  /// Only this overload checks for a pending native exception, after the result wrapper has been
  /// built.
  /// </summary>
  public virtual DeepCloneable deepclone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.DeepCloneable_deepclone__SWIG_1(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    DeepCloneable ret = (cPtr == IntPtr.Zero) ? null : new DeepCloneable(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a new native object owned by this wrapper.
  /// </summary>
  public DeepCloneable() : this(quadariafebPINVOKE.new_DeepCloneable(), true) {
  }

}

}
