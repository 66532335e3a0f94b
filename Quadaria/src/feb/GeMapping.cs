/*
 * Wraps a native mapping object behind a HandleRef and forwards each call through quadariaPINVOKE.
 * After a call, any exception the native side left pending is rethrown. A wrapper either owns its
 * native object or only views one. An owning wrapper has its object deleted once, by Dispose or
 * the finalizer. Wrappers returned by assign and clone only view. Stitch and StackedStitch derive
 * from this class and override clone, map and the parameter counts.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class GeMapping : IDisposable {
  /// <summary>
  /// Native pointer; the HandleRef also keeps this wrapper reachable during each native call.
  /// Dispose replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. It is public so that derived
  /// Dispose methods can clear it before deleting at their own level.
  /// </summary>
  public bool swigCMemOwn;

  internal GeMapping(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeMapping obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeMapping() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The lock plus the zero check turn every call after the first, including the finalizer's,
      // into a no-op.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so no later Dispose, here or in a base class, deletes the
          // same object twice.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_GeMapping(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public GeMapping assign(GeMapping arg) {
    // The returned wrapper does not own its pointer, so disposing it never deletes the native
    // object.
    GeMapping ret = new GeMapping(quadariaPINVOKE.GeMapping_assign(swigCPtr, GeMapping.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.GeMapping_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer yields null; any other clone is wrapped without ownership.
    GeMapping ret = (cPtr == IntPtr.Zero) ? null : new GeMapping(cPtr, false);
    return ret;
  }

  public virtual GeMapping clone() {
    IntPtr cPtr = quadariaPINVOKE.GeMapping_clone__SWIG_1(swigCPtr);
    GeMapping ret = (cPtr == IntPtr.Zero) ? null : new GeMapping(cPtr, false);
    return ret;
  }

  public void copy(GeMapping orig) {
    quadariaPINVOKE.GeMapping_copy(swigCPtr, GeMapping.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint parametersPerConnection() {
    uint ret = quadariaPINVOKE.GeMapping_parametersPerConnection(swigCPtr);
    return ret;
  }

  public virtual uint numberOfParameters() {
    uint ret = quadariaPINVOKE.GeMapping_numberOfParameters(swigCPtr);
    return ret;
  }

  public virtual void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariaPINVOKE.GeMapping_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
