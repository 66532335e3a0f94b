/*
 * Wraps a second native designer with the same construction and optimize signature as
 * ElementDesigner. Its cross-section is read and replaced through getElementCroSec and
 * setElementCroSec instead of a crosec overload pair. It is built from a cross-section state and
 * space, and its optimize call reports counts through native int pointers. The constructor's
 * native object is owned, and each accessor returns a non-owning wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class ElementDesignerImp : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public and read by Dispose: when true, the native object is deleted on disposal.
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
            quadariafebPINVOKE.delete_ElementDesignerImp(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Allocates and owns the native object, then rethrows any exception the native constructor
    /// recorded.
    /// </summary>
    public ElementDesignerImp(CroSecState crosec_state, ElementCroSecSpace crosec_space) : this(quadariafebPINVOKE.new_ElementDesignerImp(CroSecState.getCPtr(crosec_state), ElementCroSecSpace.getCPtr(crosec_space)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The two int pointers receive the change and insufficiency counts natively, so results come
    /// back through them.
    /// </summary>
    public virtual void optimize(ActionVisitor action, BucklingLength bkl_len, SWIGTYPE_p_int n_changes, SWIGTYPE_p_int n_insufficient) {
      quadariafebPINVOKE.ElementDesignerImp_optimize(swigCPtr, ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), SWIGTYPE_p_int.getCPtr(n_changes), SWIGTYPE_p_int.getCPtr(n_insufficient));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public bool hasChanged() {
      return quadariafebPINVOKE.ElementDesignerImp_hasChanged(swigCPtr);
    }

    /// <summary>
    /// Non-owning, like the other getters here: disposing the returned wrapper deletes nothing.
    /// </summary>
    public CroSecState crosecState() {
      return new CroSecState(quadariafebPINVOKE.ElementDesignerImp_crosecState(swigCPtr), false);
    }

    public ElementCroSecSpace crosecSpace() {
      return new ElementCroSecSpace(quadariafebPINVOKE.ElementDesignerImp_crosecSpace(swigCPtr), false);
    }

    public VectElem elems() {
      return new VectElem(quadariafebPINVOKE.ElementDesignerImp_elems(swigCPtr), false);
    }

    /// <summary>
    /// Returns a non-owning wrapper over the current native cross-section.
    /// </summary>
    public ElementCroSec getElementCroSec() {
      return new ElementCroSec(quadariafebPINVOKE.ElementDesignerImp_getElementCroSec(swigCPtr), false);
    }

    /// <summary>
    /// Passes only the pointer; the wrapper's own ownership flag is not changed.
    /// </summary>
    public void setElementCroSec(ElementCroSec crosec) {
      quadariafebPINVOKE.ElementDesignerImp_setElementCroSec(swigCPtr, ElementCroSec.getCPtr(crosec));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
