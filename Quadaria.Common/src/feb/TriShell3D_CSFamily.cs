/*
 * Wraps a native family of triangular-shell cross sections derived from CSFamily, using the same
 * upcast pointer, ownership flag and locked dispose as the element wrappers. Cross sections can be
 * added one at a time with an integer id, or as a native vector paired with a VectLong of ids.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class TriShell3D_CSFamily : CSFamily {
    private HandleRef swigCPtr;

    internal TriShell3D_CSFamily(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriShell3D_CSFamily_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(TriShell3D_CSFamily obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Returns the pointer and leaves the native object alive for the caller; throws when this
    /// wrapper does not own it.
    /// </summary>
    internal static HandleRef swigRelease(TriShell3D_CSFamily obj) {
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
            quadariafebPINVOKE.delete_TriShell3D_CSFamily(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // The base dispose runs after this level has cleared its handle and the shared ownership
        // flag.
        base.Dispose(disposing);
      }
    }

    public TriShell3D_CSFamily() : this(quadariafebPINVOKE.new_TriShell3D_CSFamily(), true) {
    }

    public void add(Surface3DCroSec crosec, int crosec_uid) {
      quadariafebPINVOKE.TriShell3D_CSFamily_add__SWIG_0(swigCPtr, Surface3DCroSec.getCPtr(crosec), crosec_uid);
    }

    public void add(SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t crosecs, VectLong crosecs_uid) {
      // Of the two add overloads, only the vector one checks for a pending native exception after
      // the call.
      quadariafebPINVOKE.TriShell3D_CSFamily_add__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t.getCPtr(crosecs), VectLong.getCPtr(crosecs_uid));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
  }

}
