/*
 * Wraps a native intersection analysis that works either on a pair of elements in a Model,
 * returning a Node or null, or on a whole Model from start_ind on, returning nothing. Unlike the
 * LoadOnLine and GeMapping wrappers, this is a root class that holds its own ownership flag and
 * native pointer, implements IDisposable, and has a finalizer as a fallback. Each shorter
 * intersect overload calls a separate native entry point rather than forwarding to a longer
 * overload. assign, clone and the Node results are wrapped without ownership.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class IntersectionAnalysis : IDisposable {
  /// <summary>
  /// The ownership flag set here decides whether Dispose deletes the native object.
  /// </summary>
  internal IntersectionAnalysis(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IntersectionAnalysis obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs if Dispose was never called, so an owned native object is still deleted when the wrapper
  /// is collected.
  /// </summary>
  ~IntersectionAnalysis() {
    Dispose(false);
  }

  /// <summary>
  /// After an explicit disposal the finalizer is suppressed, since Dispose(true) has already freed
  /// and zeroed the handle.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Virtual so a subclass can release its own part and then call this. The lock and the zeroed
  /// handle make repeated or concurrent calls delete the native object at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_IntersectionAnalysis(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public IntersectionAnalysis() : this(quadariafebPINVOKE.new_IntersectionAnalysis__SWIG_0(), true) {
  }

  /// <summary>
  /// A null elem is sent as a zero handle to the native constructor.
  /// </summary>
  public IntersectionAnalysis(ElementStraightLine elem) : this(quadariafebPINVOKE.new_IntersectionAnalysis__SWIG_1(ElementStraightLine.getCPtr(elem)), true) {
  }

  public IntersectionAnalysis(IntersectionAnalysis arg) : this(quadariafebPINVOKE.new_IntersectionAnalysis__SWIG_2(IntersectionAnalysis.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public IntersectionAnalysis assign(IntersectionAnalysis arg) {
    // The returned wrapper has ownership false, so disposing it does not delete the native object.
    IntersectionAnalysis ret = new IntersectionAnalysis(quadariafebPINVOKE.IntersectionAnalysis_assign(swigCPtr, IntersectionAnalysis.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Virtual, so a subclass can return its own type; a zero native result gives null and any other
  /// result is wrapped without ownership.
  /// </summary>
  public virtual IntersectionAnalysis clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.IntersectionAnalysis_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new IntersectionAnalysis(cPtr, false);
  }

  public virtual IntersectionAnalysis clone() {
    IntPtr cPtr = quadariafebPINVOKE.IntersectionAnalysis_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new IntersectionAnalysis(cPtr, false);
  }

  public virtual void copy(IntersectionAnalysis orig) {
    quadariafebPINVOKE.IntersectionAnalysis_copy(swigCPtr, IntersectionAnalysis.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning Node, or null when the native call returns a zero pointer, so disposing
  /// the Node never frees native memory.
  /// </summary>
  public Node intersect(Model model, Element e0, Element e1, double lim_dist, double split_tolerance, ElementStraightLine curr_proto_elem) {
    IntPtr cPtr = quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_0(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1), lim_dist, split_tolerance, ElementStraightLine.getCPtr(curr_proto_elem));
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Each shorter pair overload drops trailing arguments in turn (curr_proto_elem, then
  /// split_tolerance, then lim_dist) and calls a distinct native entry point.
  /// </summary>
  public Node intersect(Model model, Element e0, Element e1, double lim_dist, double split_tolerance) {
    IntPtr cPtr = quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_1(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1), lim_dist, split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public Node intersect(Model model, Element e0, Element e1, double lim_dist) {
    IntPtr cPtr = quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_2(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1), lim_dist);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public Node intersect(Model model, Element e0, Element e1) {
    IntPtr cPtr = quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_3(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1));
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Model-wide form: it returns nothing, and no pending native exception is checked after the
  /// call.
  /// </summary>
  public void intersect(Model model, int start_ind, double lim_dist, double lim_length, int n_intersects, double max_length) {
    quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_4(swigCPtr, Model.getCPtr(model), start_ind, lim_dist, lim_length, n_intersects, max_length);
  }

  public void intersect(Model model, int start_ind, double lim_dist, double lim_length, int n_intersects) {
    quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_5(swigCPtr, Model.getCPtr(model), start_ind, lim_dist, lim_length, n_intersects);
  }

  /// <summary>
  /// Shorter model-wide overloads drop max_length, n_intersects, lim_length, lim_dist and start_ind
  /// in that order, each calling its own native function.
  /// </summary>
  public void intersect(Model model, int start_ind, double lim_dist, double lim_length) {
    quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_6(swigCPtr, Model.getCPtr(model), start_ind, lim_dist, lim_length);
  }

  public void intersect(Model model, int start_ind, double lim_dist) {
    quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_7(swigCPtr, Model.getCPtr(model), start_ind, lim_dist);
  }

  public void intersect(Model model, int start_ind) {
    quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_8(swigCPtr, Model.getCPtr(model), start_ind);
  }

  public void intersect(Model model) {
    quadariafebPINVOKE.IntersectionAnalysis_intersect__SWIG_9(swigCPtr, Model.getCPtr(model));
  }

  /// <summary>
  /// Public ownership flag. When it is true, Dispose deletes the native object; clearing it first
  /// leaves the native object alive.
  /// </summary>
  public bool swigCMemOwn;
  /// <summary>
  /// Zeroed by Dispose; getCPtr returns it for native calls, or a zero handle for a null wrapper.
  /// </summary>
  private HandleRef swigCPtr;

}

}
