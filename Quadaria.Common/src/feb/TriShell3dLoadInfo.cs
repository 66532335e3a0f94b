/*
 * Wraps a native per-triangle load record derived from TriFaceInfo and exposes two of its native
 * fields as properties. The getters and setters call native accessors directly, so the values live
 * in the native object and are never held in managed fields. The base class receives an upcast
 * pointer to the same object.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class TriShell3dLoadInfo : TriFaceInfo {
    private HandleRef swigCPtr;

    internal TriShell3dLoadInfo(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriShell3dLoadInfo_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(TriShell3dLoadInfo obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(TriShell3dLoadInfo obj) {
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
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_TriShell3dLoadInfo(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The getter wraps a pointer to the native field without ownership and returns null for a zero
    /// pointer; the setter passes the given vector's handle to the native setter.
    /// </summary>
    public VectReal edgeLengthInitial {
      set {
        quadariafebPINVOKE.TriShell3dLoadInfo_edgeLengthInitial_set(swigCPtr, VectReal.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariafebPINVOKE.TriShell3dLoadInfo_edgeLengthInitial_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new VectReal(cPtr, false);
      } 
    }

    public SWIGTYPE_p_VecReal kapa_ct {
      set {
        // The setter checks for a pending native exception after the assignment.
        quadariafebPINVOKE.TriShell3dLoadInfo_kapa_ct_set(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(value));
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Unlike edgeLengthInitial, the getter returns an owned wrapper, so the native object it
        // refers to is deleted when that wrapper is disposed.
        SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.TriShell3dLoadInfo_kapa_ct_get(swigCPtr), true);
        if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public TriShell3dLoadInfo() : this(quadariafebPINVOKE.new_TriShell3dLoadInfo(), true) {
    }

  }

}
