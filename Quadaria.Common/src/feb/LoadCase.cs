/*
 * Manages a native load case. A load case can be built empty, copied, or filled from a Model at a
 * load-case index. It collects point loads per node index and line loads per element index.
 * Constructors own the native object they create, while assign and both clones return wrappers
 * that do not. After calls that check it, the pending-exception slot turns a stored native error
 * into a managed exception on the calling thread.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadCase : DeepCloneable {
  private HandleRef swigCPtr;

  internal LoadCase(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadCase_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadCase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing swigCMemOwn before Dispose makes Dispose skip delete_LoadCase, so the returned
  /// pointer is still valid for whoever takes it. Calling this on a non-owning wrapper throws.
  /// </summary>
  internal static HandleRef swigRelease(LoadCase obj) {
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
      // Only an owning wrapper deletes. Zeroing the handle makes a repeat Dispose, or one from the
      // finalizer path, a no-op for this level.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadCase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public LoadCase() : this(quadariafebPINVOKE.new_LoadCase__SWIG_0(), true) {
  }

  /// <summary>
  /// getCPtr turns a null argument into a zero handle, so the copy constructor passes IntPtr.Zero
  /// rather than failing in managed code.
  /// </summary>
  public LoadCase(LoadCase arg) : this(quadariafebPINVOKE.new_LoadCase__SWIG_1(LoadCase.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public LoadCase(Model model, int lc_ind) : this(quadariafebPINVOKE.new_LoadCase__SWIG_2(Model.getCPtr(model), lc_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the pointer returned by the native assignment without ownership, so disposing the result
  /// never frees native memory. This object itself is unchanged as a wrapper.
  /// </summary>
  public LoadCase assign(LoadCase arg) {
    LoadCase ret = new LoadCase(quadariafebPINVOKE.LoadCase_assign(swigCPtr, LoadCase.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCase_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadCase(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadCase_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadCase(cPtr, false);
  }

  public virtual void copy(LoadCase orig) {
    quadariafebPINVOKE.LoadCase_copy(swigCPtr, LoadCase.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Refills this existing case from model at lc_ind, the same source the two-argument constructor
  /// uses.
  /// </summary>
  public void Replace(Model model, int lc_ind) {
    quadariafebPINVOKE.LoadCase_Replace(swigCPtr, Model.getCPtr(model), lc_ind);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The overloads are chosen by load type: a LoadPoint attaches at a node index, and a LoadOnLine
  /// attaches at an element index.
  /// </summary>
  public void Add(int node_ind, LoadPoint load) {
    quadariafebPINVOKE.LoadCase_Add__SWIG_0(swigCPtr, node_ind, LoadPoint.getCPtr(load));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(int elem_ind, LoadOnLine load) {
    quadariafebPINVOKE.LoadCase_Add__SWIG_1(swigCPtr, elem_ind, LoadOnLine.getCPtr(load));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
