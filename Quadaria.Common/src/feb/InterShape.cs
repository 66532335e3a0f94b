/*
 * Wraps a native InterShape, a GeMapping subtype, keeping its pointer in swigCPtr and forwarding
 * every call through quadariafebPINVOKE. Its map call receives a GeModel and a pair of const
 * iterators over a native vector of doubles. parametersPerConnection and numberOfParameters return
 * counts computed natively, and add passes a Model to the native object. assign and clone return
 * non-owning wrappers, and Dispose deletes the native object only while this wrapper owns it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class InterShape : GeMapping {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base GeMapping receives the upcast pointer, while swigCPtr keeps cPtr for this class's own
  /// calls.
  /// </summary>
  internal InterShape(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.InterShape_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(InterShape obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws unless owned; clearing the flag before Dispose keeps the native object alive for the
  /// caller who receives the returned handle.
  /// </summary>
  internal static HandleRef swigRelease(InterShape obj) {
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
          quadariafebPINVOKE.delete_InterShape(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a native object that this wrapper owns and deletes on Dispose.
  /// </summary>
  public InterShape() : this(quadariafebPINVOKE.new_InterShape__SWIG_0(), true) {
  }

  public InterShape(InterShape arg) : this(quadariafebPINVOKE.new_InterShape__SWIG_1(InterShape.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public InterShape assign(InterShape arg) {
    InterShape ret = new InterShape(quadariafebPINVOKE.InterShape_assign(swigCPtr, InterShape.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict is a native map keyed by const void pointers and goes through to the native clone
  /// unchanged. A zero result gives null; any other result gives a non-owning InterShape.
  /// </summary>
  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.InterShape_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new InterShape(cPtr, false);
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariafebPINVOKE.InterShape_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new InterShape(cPtr, false);
  }

  /// <summary>
  /// A null orig is sent as a zero handle; any native exception left pending is rethrown after the
  /// call.
  /// </summary>
  public void copy(InterShape orig) {
    quadariafebPINVOKE.InterShape_copy(swigCPtr, InterShape.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int parametersPerConnection() {
    return quadariafebPINVOKE.InterShape_parametersPerConnection(swigCPtr);
  }

  public void add(Model model) {
    quadariafebPINVOKE.InterShape_add(swigCPtr, Model.getCPtr(model));
  }

  public override int numberOfParameters() {
    return quadariafebPINVOKE.InterShape_numberOfParameters(swigCPtr);
  }

  /// <summary>
  /// Both iterators go through as handles to the same native call. If the native side leaves an
  /// exception pending, it is rethrown once the call returns.
  /// </summary>
  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariafebPINVOKE.InterShape_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
