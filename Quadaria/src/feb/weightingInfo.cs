/*
 * Managed wrapper around a native weightingInfo object that is reached through quadariaPINVOKE
 * calls. It holds the native handle and an ownership flag. The four factor properties read and
 * write the native fields directly on each access, with no managed copy. Dispose deletes the
 * native object only when this wrapper owns it and then zeroes the handle. The finalizer calls
 * Dispose.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class weightingInfo : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; wrappers built with false leave deletion to
  /// whoever owns it.
  /// </summary>
  public bool swigCMemOwn;

  internal weightingInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(weightingInfo obj) {
    
if (obj != null) {
					return(obj.swigCPtr); 
				} else { 
					// A null wrapper is passed to native calls as a zero handle.
					return new HandleRef(null, IntPtr.Zero);
				}
   }

  ~weightingInfo() {
    Dispose();
  }

  public virtual void Dispose() {
// The lock keeps Dispose calls from overlapping; because the handle is zeroed, a second call does
// nothing.
lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The flag is cleared before deletion, so the native object is never deleted twice
          // through this wrapper.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_weightingInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native object from the four values; this wrapper owns it, so Dispose deletes it.
  /// </summary>
  public weightingInfo(double t, double c, double s, double m) : this(quadariaPINVOKE.new_weightingInfo(t, c, s, m), true) {
  }

  public double fac_tension {
    set {
      quadariaPINVOKE.weightingInfo_fac_tension_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.weightingInfo_fac_tension_get(swigCPtr);
      return ret;
    } 
  }

  public double fac_compression {
    set {
      quadariaPINVOKE.weightingInfo_fac_compression_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.weightingInfo_fac_compression_get(swigCPtr);
      return ret;
    } 
  }

  public double fac_shear {
    set {
      quadariaPINVOKE.weightingInfo_fac_shear_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.weightingInfo_fac_shear_get(swigCPtr);
      return ret;
    } 
  }

  public double fac_moment {
    set {
      quadariaPINVOKE.weightingInfo_fac_moment_set(swigCPtr, value);
    } 
    get {
      double ret = quadariaPINVOKE.weightingInfo_fac_moment_get(swigCPtr);
      return ret;
    } 
  }

}

}
