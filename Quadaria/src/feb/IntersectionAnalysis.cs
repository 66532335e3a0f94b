/*
 * Wraps a native intersection analysis object and forwards calls through quadariaPINVOKE with
 * swigCPtr. Objects built by the public constructors own their native object and delete it on
 * Dispose or finalization; wrappers from assign and clone do not. intersect has two families:
 * overloads taking two elements return a Node wrapper, or null when the native call returns a zero
 * pointer, and overloads taking a start_ind return nothing. Within each family, shorter overloads
 * drop trailing arguments and call a separate native entry point.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class IntersectionAnalysis : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only for objects built by the public constructors; cleared before the native delete so
  /// the delete happens at most once.
  /// </summary>
  public bool swigCMemOwn;

  internal IntersectionAnalysis(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties this wrapper to the pointer so the garbage collector keeps it alive until a
    // P/Invoke call using the handle returns.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IntersectionAnalysis obj) {
    // A null wrapper becomes a zero handle, which the native call receives as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IntersectionAnalysis() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the object was already disposed, so the finalizer running after an
      // explicit Dispose does nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_IntersectionAnalysis(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not a handle was present, so the finalizer does not run again after an
      // explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public IntersectionAnalysis() : this(quadariaPINVOKE.new_IntersectionAnalysis__SWIG_0(), true) {
  }

  /// <summary>
  /// elem reaches the native constructor through getCPtr, so a null elem arrives as a zero pointer.
  /// </summary>
  public IntersectionAnalysis(ElementStraightLine elem) : this(quadariaPINVOKE.new_IntersectionAnalysis__SWIG_1(ElementStraightLine.getCPtr(elem)), true) {
  }

  public IntersectionAnalysis(IntersectionAnalysis arg) : this(quadariaPINVOKE.new_IntersectionAnalysis__SWIG_2(IntersectionAnalysis.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public IntersectionAnalysis assign(IntersectionAnalysis arg) {
    // The returned wrapper does not own the native result of the assignment, so disposing it
    // deletes nothing.
    IntersectionAnalysis ret = new IntersectionAnalysis(quadariaPINVOKE.IntersectionAnalysis_assign(swigCPtr, IntersectionAnalysis.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual IntersectionAnalysis clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.IntersectionAnalysis_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    IntersectionAnalysis ret = (cPtr == IntPtr.Zero) ? null : new IntersectionAnalysis(cPtr, false);
    return ret;
  }

  public virtual IntersectionAnalysis clone() {
    IntPtr cPtr = quadariaPINVOKE.IntersectionAnalysis_clone__SWIG_1(swigCPtr);
    IntersectionAnalysis ret = (cPtr == IntPtr.Zero) ? null : new IntersectionAnalysis(cPtr, false);
    return ret;
  }

  public virtual void copy(IntersectionAnalysis orig) {
    quadariaPINVOKE.IntersectionAnalysis_copy(swigCPtr, IntersectionAnalysis.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Node intersect(Model model, Element e0, Element e1, double lim_dist, double split_tolerance, ElementStraightLine curr_proto_elem) {
    IntPtr cPtr = quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_0(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1), lim_dist, split_tolerance, ElementStraightLine.getCPtr(curr_proto_elem));
    // The returned Node is created without ownership, so disposing it leaves the native node
    // alive.
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  public Node intersect(Model model, Element e0, Element e1, double lim_dist, double split_tolerance) {
    IntPtr cPtr = quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_1(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1), lim_dist, split_tolerance);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  public Node intersect(Model model, Element e0, Element e1, double lim_dist) {
    IntPtr cPtr = quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_2(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1), lim_dist);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  public Node intersect(Model model, Element e0, Element e1) {
    IntPtr cPtr = quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_3(swigCPtr, Model.getCPtr(model), Element.getCPtr(e0), Element.getCPtr(e1));
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  /// <summary>
  /// This family takes no element pair and returns nothing to the caller; the model pointer,
  /// start_ind and the limits are passed through unchanged, including n_intersects as a signed int.
  /// </summary>
  public void intersect(Model model, uint start_ind, double lim_dist, double lim_length, int n_intersects, double max_length) {
    quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_4(swigCPtr, Model.getCPtr(model), start_ind, lim_dist, lim_length, n_intersects, max_length);
  }

  public void intersect(Model model, uint start_ind, double lim_dist, double lim_length, int n_intersects) {
    quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_5(swigCPtr, Model.getCPtr(model), start_ind, lim_dist, lim_length, n_intersects);
  }

  public void intersect(Model model, uint start_ind, double lim_dist, double lim_length) {
    quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_6(swigCPtr, Model.getCPtr(model), start_ind, lim_dist, lim_length);
  }

  public void intersect(Model model, uint start_ind, double lim_dist) {
    quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_7(swigCPtr, Model.getCPtr(model), start_ind, lim_dist);
  }

  /// <summary>
  /// The last two overloads narrow the call to a start index only, and then to the model alone.
  /// </summary>
  public void intersect(Model model, uint start_ind) {
    quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_8(swigCPtr, Model.getCPtr(model), start_ind);
  }

  public void intersect(Model model) {
    quadariaPINVOKE.IntersectionAnalysis_intersect__SWIG_9(swigCPtr, Model.getCPtr(model));
  }

}

}
