/*
 * Handle to a native element designer built from a cross-section state and a cross-section space.
 * optimize takes an action visitor and buckling lengths and passes the change and insufficiency
 * counts as native size_t pointers. hasChanged and the accessors then read the designer's state.
 * Each accessor wraps a native object without taking ownership, so disposing the result does not
 * free it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElementDesigner : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal ElementDesigner(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementDesigner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementDesigner() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElementDesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ElementDesigner(CroSecState crosec_state, CroSecSpace crosec_space) : this(quadariaPINVOKE.new_ElementDesigner(CroSecState.getCPtr(crosec_state), CroSecSpace.getCPtr(crosec_space)), true) {
    // A native construction failure is rethrown here, after the this(...) call has already stored
    // the returned pointer.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// n_changes and n_insufficient go across as size_t pointers, not as values.
  /// </summary>
  public virtual void optimize(ActionVisitor action, BucklingLength bkl_len, SWIGTYPE_p_size_t n_changes, SWIGTYPE_p_size_t n_insufficient) {
    quadariaPINVOKE.ElementDesigner_optimize(swigCPtr, ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), SWIGTYPE_p_size_t.getCPtr(n_changes), SWIGTYPE_p_size_t.getCPtr(n_insufficient));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool hasChanged() 
    => quadariaPINVOKE.ElementDesigner_hasChanged(swigCPtr);
  
  public CroSecState crosecState() 
    => new CroSecState(quadariaPINVOKE.ElementDesigner_crosecState(swigCPtr), false);
  
  public CroSecSpace crosecSpace() 
    => new CroSecSpace(quadariaPINVOKE.ElementDesigner_crosecSpace(swigCPtr), false);
  
  public VectElem elems() 
    => new VectElem(quadariaPINVOKE.ElementDesigner_elems(swigCPtr), false);

  public ElementCroSec crosec() 
    => new ElementCroSec(quadariaPINVOKE.ElementDesigner_crosec__SWIG_0(swigCPtr), false);

  /// <summary>
  /// Passes a new cross-section to the designer through the native setter and rethrows any pending
  /// native exception.
  /// </summary>
  public void crosec(ElementCroSec crosec) {
    quadariaPINVOKE.ElementDesigner_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(crosec));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
