/*
 * Wraps a native collision-analysis object through quadariaPINVOKE. Each instance holds a handle
 * to the native object and a flag saying whether it owns it. Dispose, called directly or by the
 * finalizer, deletes the native object only when it is owned. Constructors create owned objects,
 * while assign and clone return non-owning wrappers, and some calls rethrow a pending native
 * exception after returning.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CollisionAnalysis : IDisposable {
  /// <summary>
  /// The native pointer, zeroed by Dispose so a second Dispose does nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; public so other code can hand ownership over.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; cMemoryOwn decides who deletes the native object.
  /// </summary>
  internal CollisionAnalysis(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps null to a zero handle so native calls can receive a null argument.
  /// </summary>
  internal static HandleRef getCPtr(CollisionAnalysis obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer calls Dispose so an owned native object is freed even if the caller never
  /// disposes.
  /// </summary>
  ~CollisionAnalysis() {
    Dispose();
  }

  /// <summary>
  /// Locked so that concurrent disposal cannot delete the native object twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so no later call repeats it.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_CollisionAnalysis(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every path, so the finalizer no longer runs after any Dispose.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Owned native object built from the model and start_ind; a native error is rethrown here as a
  /// managed exception.
  /// </summary>
  public CollisionAnalysis(Model model, uint start_ind) : this(quadariaPINVOKE.new_CollisionAnalysis__SWIG_0(Model.getCPtr(model), start_ind), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public CollisionAnalysis(Model model) : this(quadariaPINVOKE.new_CollisionAnalysis__SWIG_1(Model.getCPtr(model)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native copy of arg, owned by the new wrapper.
  /// </summary>
  public CollisionAnalysis(CollisionAnalysis arg) : this(quadariaPINVOKE.new_CollisionAnalysis__SWIG_2(CollisionAnalysis.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The wrapper returned does not own its pointer, so disposing it leaves the native object alone.
  /// </summary>
  public CollisionAnalysis assign(CollisionAnalysis arg) {
    CollisionAnalysis ret = new CollisionAnalysis(quadariaPINVOKE.CollisionAnalysis_assign(swigCPtr, CollisionAnalysis.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer comes back as null; otherwise the wrapper does not own the clone.
  /// </summary>
  public virtual CollisionAnalysis clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.CollisionAnalysis_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    CollisionAnalysis ret = (cPtr == IntPtr.Zero) ? null : new CollisionAnalysis(cPtr, false);
    return ret;
  }

  public virtual CollisionAnalysis clone() {
    IntPtr cPtr = quadariaPINVOKE.CollisionAnalysis_clone__SWIG_1(swigCPtr);
    CollisionAnalysis ret = (cPtr == IntPtr.Zero) ? null : new CollisionAnalysis(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Copies orig into this native object and rethrows any pending native error.
  /// </summary>
  public virtual void copy(CollisionAnalysis orig) {
    quadariaPINVOKE.CollisionAnalysis_copy(swigCPtr, CollisionAnalysis.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the constructors, no pending exception is checked after this call.
  /// </summary>
  public void add(CollisionItem _collItem) {
      quadariaPINVOKE.CollisionAnalysis_add(swigCPtr, CollisionItem.getCPtr(_collItem));
  }

  public uint nCollisions() {
    uint ret = quadariaPINVOKE.CollisionAnalysis_nCollisions__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Count restricted to the given collision item.
  /// </summary>
  public uint nCollisions(CollisionItem collItem) {
    uint ret = quadariaPINVOKE.CollisionAnalysis_nCollisions__SWIG_1(swigCPtr, CollisionItem.getCPtr(collItem));
    return ret;
  }

}

}
