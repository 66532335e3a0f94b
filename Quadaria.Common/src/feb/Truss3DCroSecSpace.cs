using System;
using System.Runtime.InteropServices;

namespace feb {
/// <summary>
/// Owns a native library of candidate cross sections. It has no managed base, so it keeps its own
/// ownership flag and finalizer.
/// </summary>
public class Truss3DCroSecSpace : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public flag. Clearing it stops Dispose from deleting the native space.
  /// </summary>
  public bool swigCMemOwn;

  internal Truss3DCroSecSpace(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Truss3DCroSecSpace obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Truss3DCroSecSpace() {
    // The finalizer passes false, and an owned native space is still deleted on this path.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit Dispose, the finalizer is skipped.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a second call cannot delete again.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Truss3DCroSecSpace(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Truss3DCroSecSpace() : this(quadariafebPINVOKE.new_Truss3DCroSecSpace(), true) {
  }

  /// Adds a new crosec to the crosec map. 

  public void add(Truss3DCroSec crosec, int crosec_uid) {
    // crosec_uid is passed as given, with no pending-exception check after the call.
    quadariafebPINVOKE.Truss3DCroSecSpace_add(swigCPtr, Truss3DCroSec.getCPtr(crosec), crosec_uid);
  }

  /// Returns a list of all cross sections in this design library.

  public SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t croSecs() {
    // The returned vector wrapper does not own its native data.
    return new SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t(quadariafebPINVOKE.Truss3DCroSecSpace_croSecs(swigCPtr), false);
  }

  /// Makes a new iterator that points to the first crosec of this space. The caller of this function assumes ownership.

  public SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Truss3DCroSec_p_t croSecIter() {
    IntPtr cPtr = quadariafebPINVOKE.Truss3DCroSecSpace_croSecIter__SWIG_0(swigCPtr);
    // A zero pointer gives null. The iterator is wrapped without ownership.
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Truss3DCroSec_p_t(cPtr, false);
  }

  /// Takes an iterator as output parameter and makes it point to the first rod in this space.

  public void croSecIter(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Truss3DCroSec_p_t crosec_iter) {
    quadariafebPINVOKE.Truss3DCroSecSpace_croSecIter__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Truss3DCroSec_p_t.getCPtr(crosec_iter));
  }

  /// Switches this space to a linear search iterator. See: rod_space.h.

  public void setLinearSearchIterator() {
    quadariafebPINVOKE.Truss3DCroSecSpace_setLinearSearchIterator(swigCPtr);
  }

  /// Switches this space to a bisection search iterator. See: rod_space.h.

  public void setBisectionSearchIterator() {
    quadariafebPINVOKE.Truss3DCroSecSpace_setBisectionSearchIterator(swigCPtr);
  }

  /// Assigns a sequential index number to each cross section in this space. CroSecs are sorted by size (e.g. area).

  public void mapCroSecToUID(SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t crosec_to_uid) {
    quadariafebPINVOKE.Truss3DCroSecSpace_mapCroSecToUID(swigCPtr, SWIGTYPE_p_std__mapT_Truss3DCroSec_const_p_long_std__lessT_Truss3DCroSec_const_p_t_t.getCPtr(crosec_to_uid));
    // Native errors from the mapping surface here as managed exceptions.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
