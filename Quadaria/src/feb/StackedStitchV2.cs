/*
 * Wraps a native StackedStitchV2, a Stitch subclass, forwarding calls through quadariaPINVOKE with
 * swigCPtr. Its constructors take a uint connection count and a straight-line prototype element,
 * optionally preceded by an edges vector and followed by an unevenness value, and own the native
 * object they create. clone hands back a non-owning wrapper typed as GeMapping. map forwards a
 * GeModel with a pair of native double-vector iterators, and calls that can report a native error
 * rethrow it afterward.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class StackedStitchV2 : Stitch {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by StackedStitchV2_SWIGUpcast, while swigCPtr keeps the
  /// original for this class's own native calls.
  /// </summary>
  internal StackedStitchV2(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.StackedStitchV2_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StackedStitchV2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StackedStitchV2() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Clearing the inherited ownership flag first keeps base.Dispose and later calls from
        // deleting the native object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_StackedStitchV2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs after this level's handle is zeroed so the base wrapper releases its handle too.
      base.Dispose();
    }
  }

  public StackedStitchV2(uint n_connections, ElementStraightLine elem, double unevenness) : this(quadariaPINVOKE.new_StackedStitchV2__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem), unevenness), true) {
  }

  /// <summary>
  /// Omits unevenness and calls a separate native entry point, leaving that value to the native
  /// side.
  /// </summary>
  public StackedStitchV2(uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_StackedStitchV2__SWIG_2(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  /// <summary>
  /// Unlike the ProxyStitch edges constructors, n_connections stays uint here.
  /// </summary>
  public StackedStitchV2(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, uint n_connections, ElementStraightLine elem, double unevenness) : this(quadariaPINVOKE.new_StackedStitchV2__SWIG_3(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem), unevenness), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public StackedStitchV2(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_StackedStitchV2__SWIG_4(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public StackedStitchV2(StackedStitchV2 orig) : this(quadariaPINVOKE.new_StackedStitchV2__SWIG_5(StackedStitchV2.getCPtr(orig)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.StackedStitchV2_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer yields null; otherwise the clone is wrapped without ownership, so disposing
    // it does not delete the native clone.
    StackedStitchV2 ret = (cPtr == IntPtr.Zero) ? null : new StackedStitchV2(cPtr, false);
    return ret;
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariaPINVOKE.StackedStitchV2_clone__SWIG_1(swigCPtr);
    StackedStitchV2 ret = (cPtr == IntPtr.Zero) ? null : new StackedStitchV2(cPtr, false);
    return ret;
  }

  public void copy(StackedStitchV2 orig) {
    quadariaPINVOKE.StackedStitchV2_copy(swigCPtr, StackedStitchV2.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two iterators must delimit one range of the same native vector of doubles and remain valid
  /// until the native map returns.
  /// </summary>
  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariaPINVOKE.StackedStitchV2_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
