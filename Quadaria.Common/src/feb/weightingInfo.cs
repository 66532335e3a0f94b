/*
 * Managed handle for a native record of four numeric factors named for tension, compression, shear
 * and moment. Each property reads or writes the native field directly with no pending-exception
 * check. An owning instance deletes the record once, on Dispose or finalization, under a lock.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
  public class weightingInfo : IDisposable {
    public bool swigCMemOwn;
    private HandleRef swigCPtr;

    internal weightingInfo(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(weightingInfo obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~weightingInfo() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // Skips the finalizer once explicit disposal has run.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Clearing the handle after deletion makes later Dispose calls or the finalizer skip the
    /// native delete.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_weightingInfo(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// The four arguments go straight to native construction, and the new instance owns the record.
    /// </summary>
    public weightingInfo(double t, double c, double s, double m) : this(quadariafebPINVOKE.new_weightingInfo(t, c, s, m), true) {
    }

    public double fac_tension {
      set {
        quadariafebPINVOKE.weightingInfo_fac_tension_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.weightingInfo_fac_tension_get(swigCPtr);
      } 
    }

    public double fac_compression {
      set {
        quadariafebPINVOKE.weightingInfo_fac_compression_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.weightingInfo_fac_compression_get(swigCPtr);
      } 
    }

    public double fac_shear {
      set {
        quadariafebPINVOKE.weightingInfo_fac_shear_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.weightingInfo_fac_shear_get(swigCPtr);
      } 
    }

    public double fac_moment {
      set {
        quadariafebPINVOKE.weightingInfo_fac_moment_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.weightingInfo_fac_moment_get(swigCPtr);
      } 
    }
  }
}
