/*
 * Exposes native finite-element design objects to C# through P/Invoke calls into quadariaPINVOKE.
 * Each wrapper keeps the native pointer in a HandleRef, and getCPtr turns a null wrapper into a
 * zero handle for native calls. ElementDesignerImp and CroSecSpace also carry an ownership flag.
 * Wrappers made by their public constructors own the native object and delete it once, in Dispose
 * or the finalizer, while wrappers returned by accessors are created non-owning. After calls that
 * can fail natively, a pending native exception is rethrown as a .NET exception.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
/// <summary>
/// Opaque handle to a native vector type; it offers no operations and only passes its pointer on,
/// and the second constructor argument is ignored.
/// </summary>
public class SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
public class ElementDesignerImp : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; the field is public, so outside code can
  /// change which wrapper releases it.
  /// </summary>
  public bool swigCMemOwn;

  internal ElementDesignerImp(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementDesignerImp obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementDesignerImp() {
    Dispose();
  }

  public virtual void Dispose() {
// Locked so concurrent Dispose calls and the finalizer delete the native object at most once;
// ownership is cleared before the delete and the handle zeroed after it, so further calls do
// nothing.
lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        swigCMemOwn = false;
        quadariaPINVOKE.delete_ElementDesignerImp(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // Runs on every Dispose, so once disposed the finalizer is not run for this wrapper.
    GC.SuppressFinalize(this);
  }
}

  /// <summary>
  /// Created as the owner of the new native designer, so disposing it deletes the native object.
  /// </summary>
  public ElementDesignerImp(CroSecState crosec_state, CroSecSpace crosec_space) : this(quadariaPINVOKE.new_ElementDesignerImp(CroSecState.getCPtr(crosec_state), CroSecSpace.getCPtr(crosec_space)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void optimize(ActionVisitor action, BucklingLength bkl_len, SWIGTYPE_p_size_t n_changes, SWIGTYPE_p_size_t n_insufficient) {
    quadariaPINVOKE.ElementDesignerImp_optimize(swigCPtr, ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), SWIGTYPE_p_size_t.getCPtr(n_changes), SWIGTYPE_p_size_t.getCPtr(n_insufficient));
    // Errors raised on the native side are stored as pending and rethrown here after the call
    // returns.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool hasChanged() {
    bool ret = quadariaPINVOKE.ElementDesignerImp_hasChanged(swigCPtr);
    return ret;
  }

  public CroSecState crosecState() {
    // Accessors wrap the returned pointer with ownership false, so disposing the result never
    // deletes the native object.
    CroSecState ret = new CroSecState(quadariaPINVOKE.ElementDesignerImp_crosecState(swigCPtr), false);
    return ret;
  }

  public CroSecSpace crosecSpace() {
    CroSecSpace ret = new CroSecSpace(quadariaPINVOKE.ElementDesignerImp_crosecSpace(swigCPtr), false);
    return ret;
  }

  public VectElem elems() {
    VectElem ret = new VectElem(quadariaPINVOKE.ElementDesignerImp_elems(swigCPtr), false);
    return ret;
  }

  public ElementCroSec getElementCroSec() {
    ElementCroSec ret = new ElementCroSec(quadariaPINVOKE.ElementDesignerImp_getElementCroSec(swigCPtr), false);
    return ret;
  }

  public void setElementCroSec(ElementCroSec crosec) {
    quadariaPINVOKE.ElementDesignerImp_setElementCroSec(swigCPtr, ElementCroSec.getCPtr(crosec));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}
public class CroSecSpace : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecSpace(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecSpace obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecSpace() {
    Dispose();
  }

  public virtual void Dispose() {
lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        swigCMemOwn = false;
        quadariaPINVOKE.delete_CroSecSpace(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    GC.SuppressFinalize(this);
  }
}

  /// <summary>
  /// Creates a new native space and owns it.
  /// </summary>
  public CroSecSpace() : this(quadariaPINVOKE.new_CroSecSpace(), true) {
  }

  public void add(ElementCroSec crosec, int crosec_uid) {
    quadariaPINVOKE.CroSecSpace_add(swigCPtr, ElementCroSec.getCPtr(crosec), crosec_uid);
  }

  public VectCroSec croSecs() {
    VectCroSec ret = new VectCroSec(quadariaPINVOKE.CroSecSpace_croSecs(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t croSecIter() {
    IntPtr cPtr = quadariaPINVOKE.CroSecSpace_croSecIter__SWIG_0(swigCPtr);
    // A zero native pointer is returned as null rather than as a wrapper around a zero handle.
    SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t(cPtr, false);
    return ret;
  }

  public void croSecIter(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t crosec_iter) {
    quadariaPINVOKE.CroSecSpace_croSecIter__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t.getCPtr(crosec_iter));
  }

  public void setLinearSearchIterator() {
    quadariaPINVOKE.CroSecSpace_setLinearSearchIterator(swigCPtr);
  }

  public void setBisectionSearchIterator() {
    quadariaPINVOKE.CroSecSpace_setBisectionSearchIterator(swigCPtr);
  }

  public void mapCroSecToUID(SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t crosec_to_uid) {
    quadariaPINVOKE.CroSecSpace_mapCroSecToUID(swigCPtr, SWIGTYPE_p_std__mapT_ElementCroSec_const_p_long_std__lessT_ElementCroSec_const_p_t_t.getCPtr(crosec_to_uid));
    // Native failures while filling the map surface here as a .NET exception.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
