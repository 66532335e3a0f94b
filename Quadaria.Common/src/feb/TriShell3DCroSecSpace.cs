/*
 * Wraps a native collection of Surface3DCroSec cross sections, each added with an integer id,
 * whose iterator strategy can be switched between linear and bisection search. The public
 * constructor creates an owned native object. Dispose or the finalizer, whichever runs first,
 * deletes it. The instance lock and the zeroed handle turn the second call into a no-op.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class TriShell3DCroSecSpace : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public ownership flag; when it is false, Dispose drops the handle without deleting the
    /// native object.
    /// </summary>
    public bool swigCMemOwn;

    internal TriShell3DCroSecSpace(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(TriShell3DCroSecSpace obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~TriShell3DCroSecSpace() {
      // The finalizer passes false but still deletes owned native memory.
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // Suppressing finalization after an explicit dispose skips the finalizer's redundant
      // Dispose.
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_TriShell3DCroSecSpace(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public TriShell3DCroSecSpace() : this(quadariafebPINVOKE.new_TriShell3DCroSecSpace(), true) {
    }

    public void add(Surface3DCroSec crosec, int crosec_uid) {
      quadariafebPINVOKE.TriShell3DCroSecSpace_add(swigCPtr, Surface3DCroSec.getCPtr(crosec), crosec_uid);
    }

    public SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t croSecs() {
      // The returned vector wrapper borrows the native pointer, so disposing it does not delete
      // the collection's vector.
      return new SWIGTYPE_p_std__vectorT_Surface3DCroSec_p_t(quadariafebPINVOKE.TriShell3DCroSecSpace_croSecs(swigCPtr), false);
    }

    public SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t croSecIter() {
      IntPtr cPtr = quadariafebPINVOKE.TriShell3DCroSecSpace_croSecIter__SWIG_0(swigCPtr);
      // A zero native pointer becomes null.
      return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t(cPtr, false);
    }

    public void croSecIter(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t crosec_iter) {
      quadariafebPINVOKE.TriShell3DCroSecSpace_croSecIter__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t.getCPtr(crosec_iter));
    }

    public void setLinearSearchIterator() {
      // Both selectors change only the native object's iterator; nothing is cached on the managed
      // side.
      quadariafebPINVOKE.TriShell3DCroSecSpace_setLinearSearchIterator(swigCPtr);
    }

    public void setBisectionSearchIterator() {
      quadariafebPINVOKE.TriShell3DCroSecSpace_setBisectionSearchIterator(swigCPtr);
    }

    public void mapCroSecToUID(SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t crosec_to_uid) {
      // Passes crosec_to_uid, a native map from cross-section pointer to long, by pointer; this is
      // the only method in the class that checks for a pending native exception.
      quadariafebPINVOKE.TriShell3DCroSecSpace_mapCroSecToUID(swigCPtr, SWIGTYPE_p_std__mapT_Surface3DCroSec_const_p_long_std__lessT_Surface3DCroSec_const_p_t_t.getCPtr(crosec_to_uid));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
  }

}
