/*
 * Wraps a native StackedStitch, a Stitch subtype, and forwards construction, cloning and map to
 * native entry points specific to it through quadariafebPINVOKE. It keeps its own pointer next to
 * the one its Stitch base holds, and clone returns StackedStitch wrappers typed as GeMapping.
 * Members it does not override, such as addEdge or edgesCount, come from Stitch and act through
 * the base pointer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class StackedStitch : Stitch {
  private HandleRef swigCPtr;

  /// <summary>
  /// The Stitch base gets the upcast pointer; this class keeps the original for its own native
  /// calls.
  /// </summary>
  internal StackedStitch(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.StackedStitch_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StackedStitch obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out: throws when not owned, otherwise clears the flag, disposes without
  /// deleting and returns the handle read before disposal.
  /// </summary>
  internal static HandleRef swigRelease(StackedStitch obj) {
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
  /// Deletes through this class's own native function only while owned, then zeroes the handle so
  /// repeated calls do nothing.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_StackedStitch(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public StackedStitch(int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_StackedStitch__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  /// <summary>
  /// edges is passed as a native vector handle together with the connection count and element
  /// handle.
  /// </summary>
  public StackedStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_StackedStitch__SWIG_2(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public StackedStitch(StackedStitch arg) : this(quadariafebPINVOKE.new_StackedStitch__SWIG_3(StackedStitch.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero native pointer becomes null; any other result is wrapped as a non-owning StackedStitch.
  /// </summary>
  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.StackedStitch_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new StackedStitch(cPtr, false);
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariafebPINVOKE.StackedStitch_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new StackedStitch(cPtr, false);
  }

  /// <summary>
  /// params_begin and params_end are native iterators over a vector of doubles, passed as a pair
  /// that marks the parameter range; the mapping onto gemodel happens in native code.
  /// </summary>
  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariafebPINVOKE.StackedStitch_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
