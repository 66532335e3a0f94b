/*
 * Wraps a native collection of element cross-sections. The public constructor creates and owns it,
 * and add registers a cross-section under an integer id. croSecs, croSecIter and mapCroSecToUID
 * then read the collection back through native calls. The two search-iterator setters and the
 * croSecIter setter only forward to native code, where the iterator choice is kept.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class ElementCroSecSpace : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public and read by Dispose: when true, disposing deletes the native collection.
    /// </summary>
    public bool swigCMemOwn;

    internal ElementCroSecSpace(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ElementCroSecSpace obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Cleanup path for wrappers that are never disposed; Dispose() suppresses it once cleanup has
    /// run.
    /// </summary>
    ~ElementCroSecSpace() {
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
            quadariafebPINVOKE.delete_ElementCroSecSpace(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Creates a new native collection and takes ownership of it.
    /// </summary>
    public ElementCroSecSpace() : this(quadariafebPINVOKE.new_ElementCroSecSpace(), true) {
    }

    /// <summary>
    /// Passes only the pointer and crosec_uid; the ownership flag of the crosec wrapper is not
    /// changed here.
    /// </summary>
    public void add(ElementCroSec crosec, int crosec_uid) {
      quadariafebPINVOKE.ElementCroSecSpace_add(swigCPtr, ElementCroSec.getCPtr(crosec), crosec_uid);
    }

    /// <summary>
    /// Non-owning view: disposing it leaves the native collection intact.
    /// </summary>
    public VectCroSec croSecs() {
      return new VectCroSec(quadariafebPINVOKE.ElementCroSecSpace_croSecs(swigCPtr), false);
    }

    /// <summary>
    /// Null when the native iterator pointer is zero; a returned iterator wrapper never owns native
    /// memory.
    /// </summary>
    public SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t croSecIter() {
      IntPtr cPtr = quadariafebPINVOKE.ElementCroSecSpace_croSecIter__SWIG_0(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t(cPtr, false);
    }

    public void croSecIter(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t crosec_iter) {
      quadariafebPINVOKE.ElementCroSecSpace_croSecIter__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t.getCPtr(crosec_iter));
    }

    public void setLinearSearchIterator() {
      quadariafebPINVOKE.ElementCroSecSpace_setLinearSearchIterator(swigCPtr);
    }

    public void setBisectionSearchIterator() {
      quadariafebPINVOKE.ElementCroSecSpace_setBisectionSearchIterator(swigCPtr);
    }

    /// <summary>
    /// Passes a native map keyed by cross-section pointer with long values; a native exception is
    /// rethrown here.
    /// </summary>
    public void mapCroSecToUID(SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t crosec_to_uid) {
      quadariafebPINVOKE.ElementCroSecSpace_mapCroSecToUID(swigCPtr, SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t.getCPtr(crosec_to_uid));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
