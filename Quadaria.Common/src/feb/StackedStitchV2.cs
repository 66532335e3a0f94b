/*
 * Wraps a native StackedStitchV2, a second Stitch subtype whose constructors can also take an
 * unevenness value, and forwards construction, copy, cloning and map to its own native entry
 * points. Each constructor shape exists with and without unevenness and calls a separate native
 * function, so leaving it out passes no managed default. Ownership, release and disposal follow
 * the same pattern as Stitch, using this class's own pointer and delete function.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class StackedStitchV2 : Stitch {
  /// <summary>
  /// Native pointer typed as this class, distinct from the upcast pointer stored by the Stitch
  /// base.
  /// </summary>
  private HandleRef swigCPtr;

  internal StackedStitchV2(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.StackedStitchV2_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StackedStitchV2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws unless this wrapper owns the native object; otherwise clears ownership, disposes and
  /// returns the handle captured before disposal zeroes it.
  /// </summary>
  internal static HandleRef swigRelease(StackedStitchV2 obj) {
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

  /// <summary>
  /// Lock, ownership check and handle reset together ensure the native delete runs at most once per
  /// wrapper.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_StackedStitchV2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// unevenness goes to native code unchanged; no range is checked on the managed side.
  /// </summary>
  public StackedStitchV2(int n_connections, ElementStraightLine elem, double unevenness) : this(quadariafebPINVOKE.new_StackedStitchV2__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem), unevenness), true) {
  }

  public StackedStitchV2(int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_StackedStitchV2__SWIG_2(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  /// <summary>
  /// Edge-list variants also send a native vector handle and check for a pending native exception
  /// afterwards.
  /// </summary>
  public StackedStitchV2(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem, double unevenness) : this(quadariafebPINVOKE.new_StackedStitchV2__SWIG_3(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem), unevenness), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public StackedStitchV2(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_StackedStitchV2__SWIG_4(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor; a null orig is sent as a zero handle.
  /// </summary>
  public StackedStitchV2(StackedStitchV2 orig) : this(quadariafebPINVOKE.new_StackedStitchV2__SWIG_5(StackedStitchV2.getCPtr(orig)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero native pointer becomes null; otherwise the clone is wrapped without ownership.
  /// </summary>
  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.StackedStitchV2_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new StackedStitchV2(cPtr, false);
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariafebPINVOKE.StackedStitchV2_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new StackedStitchV2(cPtr, false);
  }

  /// <summary>
  /// Takes StackedStitchV2 rather than Stitch, so it is a new overload alongside the inherited
  /// Stitch.copy, not an override; which one runs depends on the argument's compile-time type.
  /// </summary>
  public void copy(StackedStitchV2 orig) {
    quadariafebPINVOKE.StackedStitchV2_copy(swigCPtr, StackedStitchV2.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards gemodel and the iterator pair marking the double parameters to this class's native
  /// map.
  /// </summary>
  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariafebPINVOKE.StackedStitchV2_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
