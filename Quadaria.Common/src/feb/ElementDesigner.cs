/*
 * Wraps a native designer built from a cross-section state and a cross-section space. Its optimize
 * pass takes an action visitor and a buckling length and reports two counts through native int
 * pointers. hasChanged, crosecState, crosecSpace, elems and crosec then read the designer's native
 * state, and the crosec setter replaces its cross-section. Only the constructor's object is owned;
 * every accessor returns a non-owning wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class ElementDesigner : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public and read by Dispose: when true, the native designer is deleted on disposal.
    /// </summary>
    public bool swigCMemOwn;

    internal ElementDesigner(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ElementDesigner obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ElementDesigner() {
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
            quadariafebPINVOKE.delete_ElementDesigner(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Creates and owns the native designer. If the native constructor records an exception, it is
    /// thrown here after the wrapper already holds the returned pointer.
    /// </summary>
    public ElementDesigner(CroSecState crosec_state, ElementCroSecSpace crosec_space) : this(quadariafebPINVOKE.new_ElementDesigner(CroSecState.getCPtr(crosec_state), ElementCroSecSpace.getCPtr(crosec_space)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// n_changes and n_insufficient are native int pointers, so the counts come back through them
    /// and the method returns nothing.
    /// </summary>
    public virtual void optimize(ActionVisitor action, BucklingLength bkl_len, SWIGTYPE_p_int n_changes, SWIGTYPE_p_int n_insufficient) {
      quadariafebPINVOKE.ElementDesigner_optimize(swigCPtr, ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), SWIGTYPE_p_int.getCPtr(n_changes), SWIGTYPE_p_int.getCPtr(n_insufficient));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public bool hasChanged() {
      return quadariafebPINVOKE.ElementDesigner_hasChanged(swigCPtr);
    }

    /// <summary>
    /// The accessors below wrap native results without ownership, so disposing them deletes nothing
    /// the designer refers to.
    /// </summary>
    public CroSecState crosecState() {
      return new CroSecState(quadariafebPINVOKE.ElementDesigner_crosecState(swigCPtr), false);
    }

    public ElementCroSecSpace crosecSpace() {
      return new ElementCroSecSpace(quadariafebPINVOKE.ElementDesigner_crosecSpace(swigCPtr), false);
    }

    public VectElem elems() {
      return new VectElem(quadariafebPINVOKE.ElementDesigner_elems(swigCPtr), false);
    }

    public ElementCroSec crosec() {
      return new ElementCroSec(quadariafebPINVOKE.ElementDesigner_crosec__SWIG_0(swigCPtr), false);
    }

    /// <summary>
    /// Passes only the pointer of crosec; a native exception is rethrown after the call.
    /// </summary>
    public void crosec(ElementCroSec crosec) {
      quadariafebPINVOKE.ElementDesigner_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(crosec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
