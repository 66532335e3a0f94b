/*
 * Wraps a native mapper object behind a HandleRef and forwards each call through quadariaPINVOKE.
 * Instances built by the public constructors own their native object and delete it on Dispose or
 * finalization. Wrappers returned by assign and clone do not own theirs. After native calls such
 * as copy and map, a pending native exception is rethrown as a .NET exception.
 */
namespace feb;
using System;
using System.Runtime.InteropServices;

public class GeMapper : IDisposable {
  /// <summary>
  /// Native address of the wrapped mapper; it becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; when false the wrapper only refers to memory
  /// owned elsewhere.
  /// </summary>
  public bool swigCMemOwn;

  internal GeMapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeMapper obj) {
    // A null wrapper is passed to native calls as a zero handle.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeMapper() {
     Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Once the handle is zeroed, later Dispose calls skip deletion, so finalizer and explicit
      // Dispose cannot free twice.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The flag is cleared before deleting, so a repeated Dispose cannot delete the same
          // object again.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_GeMapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public GeMapper() : this(quadariaPINVOKE.new_GeMapper__SWIG_0(), true) {
  }

  public GeMapper(GeMapper arg) : this(quadariaPINVOKE.new_GeMapper__SWIG_1(GeMapper.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public GeMapper assign(GeMapper arg) {
    // The result is created with ownership false, so disposing it leaves the native object alive.
    GeMapper ret = new GeMapper(quadariaPINVOKE.GeMapper_assign(swigCPtr, GeMapper.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual GeMapper clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.GeMapper_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero native pointer is returned as null instead of a wrapper around address zero.
    GeMapper ret = (cPtr == IntPtr.Zero) ? null : new GeMapper(cPtr, false);
    return ret;
  }

  public virtual GeMapper clone() {
    IntPtr cPtr = quadariaPINVOKE.GeMapper_clone__SWIG_1(swigCPtr);
    GeMapper ret = (cPtr == IntPtr.Zero) ? null : new GeMapper(cPtr, false);
    return ret;
  }

  public void copy(GeMapper orig) {
    quadariaPINVOKE.GeMapper_copy(swigCPtr, GeMapper.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void map(GeModel _gemodel, VectReal _params) {
    quadariaPINVOKE.GeMapper_map(swigCPtr, GeModel.getCPtr(_gemodel), VectReal.getCPtr(_params));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void add(GeMapping _mapping) {
    quadariaPINVOKE.GeMapper_add(swigCPtr, GeMapping.getCPtr(_mapping));
  }

  public uint numberOfParameters() {
    uint ret = quadariaPINVOKE.GeMapper_numberOfParameters(swigCPtr);
    return ret;
  }

}
