/*
 * Wraps a native mapper that can be copied, cloned and filled with GeMapping entries through add.
 * map passes a GeModel and a VectReal of parameters to native code. numberOfParameters returns the
 * native count as an int. The wrapper owns objects it constructs and deletes them once on Dispose
 * or finalization.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class GeMapper : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal GeMapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeMapper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeMapper() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_GeMapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public GeMapper() : this(quadariafebPINVOKE.new_GeMapper__SWIG_0(), true) {
  }

  /// <summary>
  /// Copy constructor: the new wrapper owns the native copy, and any pending native error is
  /// rethrown.
  /// </summary>
  public GeMapper(GeMapper arg) : this(quadariafebPINVOKE.new_GeMapper__SWIG_1(GeMapper.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public GeMapper assign(GeMapper arg) {
    // The result is wrapped with ownership false, so disposing it does not delete the native
    // object.
    GeMapper ret = new GeMapper(quadariafebPINVOKE.GeMapper_assign(swigCPtr, GeMapper.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The mapDict overload hands its map's handle to native code together with this object. Both
  /// clone overloads return null for a zero pointer.
  /// </summary>
  public virtual GeMapper clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.GeMapper_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone is wrapped with ownership false, so disposing this wrapper does not delete the
    // native clone.
    return (cPtr == IntPtr.Zero) ? null : new GeMapper(cPtr, false);
  }

  public virtual GeMapper clone() {
    IntPtr cPtr = quadariafebPINVOKE.GeMapper_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new GeMapper(cPtr, false);
  }

  public void copy(GeMapper orig) {
    quadariafebPINVOKE.GeMapper_copy(swigCPtr, GeMapper.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both arguments go to native code as handles, and a null argument is sent as a zero pointer.
  /// Native errors are rethrown after the call.
  /// </summary>
  public void map(GeModel _gemodel, VectReal _params) {
    quadariafebPINVOKE.GeMapper_map(swigCPtr, GeModel.getCPtr(_gemodel), VectReal.getCPtr(_params));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void add(GeMapping _mapping) {
    // add does no pending-error check after the native call.
    quadariafebPINVOKE.GeMapper_add(swigCPtr, GeMapping.getCPtr(_mapping));
  }

  public int numberOfParameters() {
    return quadariafebPINVOKE.GeMapper_numberOfParameters(swigCPtr);
  }

}
}
