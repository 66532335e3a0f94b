/*
 * Wraps a native stacked stitch, a Stitch subtype. It keeps its own pointer alongside the upcast
 * pointers held by Stitch and GeMapping. Disposal runs from the most derived level down: this
 * level deletes the native object if owned, then base.Dispose clears the remaining handles. clone
 * and map override the Stitch versions and call StackedStitch-specific native entry points.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class StackedStitch : Stitch {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer upcast by native code, which may differ from cPtr. This class
  /// keeps cPtr for its own calls.
  /// </summary>
  internal StackedStitch(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.StackedStitch_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StackedStitch obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StackedStitch() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Example: an owning StackedStitch deletes here and sets the shared flag to false.
        // Stitch.Dispose and GeMapping.Dispose then only zero their handles.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_StackedStitch(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owns the native object it creates; edges can be given later through the inherited addEdge.
  /// </summary>
  public StackedStitch(uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_StackedStitch__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  public StackedStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_StackedStitch__SWIG_2(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public StackedStitch(StackedStitch arg) : this(quadariaPINVOKE.new_StackedStitch__SWIG_3(StackedStitch.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.StackedStitch_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The return type is GeMapping, but the instance is a non-owning StackedStitch wrapper, or
    // null for a zero pointer.
    StackedStitch ret = (cPtr == IntPtr.Zero) ? null : new StackedStitch(cPtr, false);
    return ret;
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariaPINVOKE.StackedStitch_clone__SWIG_1(swigCPtr);
    StackedStitch ret = (cPtr == IntPtr.Zero) ? null : new StackedStitch(cPtr, false);
    return ret;
  }

  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    // Called through a GeMapping or Stitch reference, map reaches this override and the
    // StackedStitch native entry point.
    quadariaPINVOKE.StackedStitch_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
