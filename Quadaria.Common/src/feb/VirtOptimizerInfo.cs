/*
 * Managed handle for a native record of three matrix fields, each read and written through
 * quadariafebPINVOKE. The object carries its own ownership flag and finalizer, so an owning
 * instance deletes its native record on Dispose or when collected. The delete happens at most once
 * because the handle is cleared after the first release.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
  public class VirtOptimizerInfo : IDisposable {
    public bool swigCMemOwn;
    private HandleRef swigCPtr;

    /// <summary>
    /// cMemoryOwn decides whether Dispose deletes the native record; the parameterless public
    /// constructor passes true.
    /// </summary>
    internal VirtOptimizerInfo(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(VirtOptimizerInfo obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~VirtOptimizerInfo() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // Suppressing finalization after an explicit Dispose keeps the finalizer from repeating the
      // release.
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_VirtOptimizerInfo(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public SWIGTYPE_p_MatReal virt_info {
      set {
        // Setting passes the matrix by pointer; native errors are rethrown here.
        quadariafebPINVOKE.VirtOptimizerInfo_virt_info_set(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(value));
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      }
      get {
        // Each get wraps the returned matrix pointer with ownership set, and a new wrapper is
        // created on every read.
        SWIGTYPE_p_MatReal ret = new SWIGTYPE_p_MatReal(quadariafebPINVOKE.VirtOptimizerInfo_virt_info_get(swigCPtr), true);
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_MatReal target_delta_virt {
      set {
        quadariafebPINVOKE.VirtOptimizerInfo_target_delta_virt_set(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(value));
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      }
      get {
        SWIGTYPE_p_MatReal ret = new SWIGTYPE_p_MatReal(quadariafebPINVOKE.VirtOptimizerInfo_target_delta_virt_get(swigCPtr), true);
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_MatReal max_delta_virt {
      set {
        quadariafebPINVOKE.VirtOptimizerInfo_max_delta_virt_set(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(value));
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      }
      get {
        SWIGTYPE_p_MatReal ret = new SWIGTYPE_p_MatReal(quadariafebPINVOKE.VirtOptimizerInfo_max_delta_virt_get(swigCPtr), true);
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Creates a native record and owns it, so disposing this instance deletes it.
    /// </summary>
    public VirtOptimizerInfo() : this(quadariafebPINVOKE.new_VirtOptimizerInfo(), true) {
    }
  }
}
