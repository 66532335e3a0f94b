/*
 * Wraps a native ProxyStitch, a Stitch subclass, forwarding each call through quadariaPINVOKE
 * using swigCPtr. Constructors come in two groups, with or without an edges vector. Each takes a
 * connection count, a straight-line prototype element and optional offsets; only the edges group
 * and the copy constructor check for a pending native exception. clone returns its result typed as
 * GeMapping, and map passes a GeModel and a begin/end pair of native double-vector iterators to
 * the native side.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ProxyStitch : Stitch {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by ProxyStitch_SWIGUpcast while swigCPtr keeps the
  /// original, so each level disposes its own handle to the same native object.
  /// </summary>
  internal ProxyStitch(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ProxyStitch_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ProxyStitch obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ProxyStitch() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The inherited ownership flag is cleared before the delete so base.Dispose and later
        // calls do not delete the object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ProxyStitch(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called after this level's handle is zeroed so the base wrapper can release its own handle.
      base.Dispose();
    }
  }

  /// <summary>
  /// Each shorter overload drops max_offset, then min_offset, from the end and calls its own native
  /// entry point.
  /// </summary>
  public ProxyStitch(uint n_connections, ElementStraightLine elem, double min_offset, double max_offset) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem), min_offset, max_offset), true) {
  }

  public ProxyStitch(uint n_connections, ElementStraightLine elem, double min_offset) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_2(n_connections, ElementStraightLine.getCPtr(elem), min_offset), true) {
  }

  public ProxyStitch(uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_3(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  /// <summary>
  /// Here n_connections is int, while the overloads without edges take uint; the value is passed
  /// unchanged to the native side.
  /// </summary>
  public ProxyStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem, double min_offset, double max_offset) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_4(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem), min_offset, max_offset), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ProxyStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem, double min_offset) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_5(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem), min_offset), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ProxyStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_6(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ProxyStitch(ProxyStitch arg) : this(quadariaPINVOKE.new_ProxyStitch__SWIG_7(ProxyStitch.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.ProxyStitch_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer yields null; otherwise the clone is wrapped without ownership, so disposing
    // it leaves the native clone alive.
    ProxyStitch ret = (cPtr == IntPtr.Zero) ? null : new ProxyStitch(cPtr, false);
    return ret;
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariaPINVOKE.ProxyStitch_clone__SWIG_1(swigCPtr);
    ProxyStitch ret = (cPtr == IntPtr.Zero) ? null : new ProxyStitch(cPtr, false);
    return ret;
  }

  public void copy(ProxyStitch orig) {
    quadariaPINVOKE.ProxyStitch_copy(swigCPtr, ProxyStitch.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// params_begin and params_end are passed as native iterators, so they must delimit one range of
  /// the same native vector of doubles and stay valid for the call.
  /// </summary>
  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariaPINVOKE.ProxyStitch_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
