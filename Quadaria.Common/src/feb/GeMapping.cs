/*
 * Wraps a native mapping. Its only constructor is internal, so instances come from native pointers
 * such as the ones returned by clone. assign, copy and both map calls rethrow pending native
 * errors. map passes a pair of native const iterators over a vector of doubles rather than a
 * managed collection. The wrapper deletes its native object only if it owns it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class GeMapping : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal GeMapping(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeMapping obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeMapping() {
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
          quadariafebPINVOKE.delete_GeMapping(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public GeMapping assign(GeMapping arg) {
    // The returned wrapper has ownership false, so disposing it frees nothing.
    GeMapping ret = new GeMapping(quadariafebPINVOKE.GeMapping_assign(swigCPtr, GeMapping.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.GeMapping_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Native clone results are wrapped without ownership. A zero pointer returns null.
    return (cPtr == IntPtr.Zero) ? null : new GeMapping(cPtr, false);
  }

  public virtual GeMapping clone() {
    IntPtr cPtr = quadariafebPINVOKE.GeMapping_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new GeMapping(cPtr, false);
  }

  public void copy(GeMapping orig) {
    quadariafebPINVOKE.GeMapping_copy(swigCPtr, GeMapping.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This method and numberOfParameters are virtual, so a subclass can override them on the managed
  /// side. Each forwards to native code and returns an int.
  /// </summary>
  public virtual int parametersPerConnection() {
    return quadariafebPINVOKE.GeMapping_parametersPerConnection(swigCPtr);
  }

  public virtual int numberOfParameters() {
    return quadariafebPINVOKE.GeMapping_numberOfParameters(swigCPtr);
  }

  /// <summary>
  /// params_begin and params_end go to native code as two handles that mark a range of doubles.
  /// Native errors are rethrown afterwards.
  /// </summary>
  public virtual void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariafebPINVOKE.GeMapping_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
