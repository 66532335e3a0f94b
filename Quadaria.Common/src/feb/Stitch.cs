/*
 * Wraps a native Stitch, a GeMapping built from a connection count, an ElementStraightLine and
 * optionally a native vector of PolyElement edges, and forwards every operation through
 * quadariafebPINVOKE. Edges can also be added later with addEdge and counted with edgesCount, and
 * updatedEdges returns a native vector for a given Model. map applies the stitch to a GeModel
 * using a range of double parameters, and parametersPerConnection and numberOfParameters report
 * counts from the native object. StackedStitch and StackedStitchV2 derive from it and override
 * clone and map.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Stitch : GeMapping {
  private HandleRef swigCPtr;

  /// <summary>
  /// The GeMapping base receives the upcast pointer; swigCPtr keeps the Stitch-typed one used by
  /// every call here.
  /// </summary>
  internal Stitch(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Stitch_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Stitch obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership hand-off: throws if not owned, clears the flag so Dispose skips the delete, and
  /// returns the pre-dispose handle.
  /// </summary>
  internal static HandleRef swigRelease(Stitch obj) {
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
  /// Deletes only while owned and then zeroes the handle, before the GeMapping base runs its own
  /// cleanup inside the same lock.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Stitch(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Owning constructor from a connection count and an element handle.
  /// </summary>
  public Stitch(int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_Stitch__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  public Stitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_Stitch__SWIG_2(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Stitch(Stitch arg) : this(quadariafebPINVOKE.new_Stitch__SWIG_3(Stitch.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned Stitch is wrapped with ownership false, so disposing it never deletes native
  /// memory.
  /// </summary>
  public Stitch assign(Stitch arg) {
    Stitch ret = new Stitch(quadariafebPINVOKE.Stitch_assign(swigCPtr, Stitch.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Null when native code returns a zero pointer; otherwise a non-owning Stitch typed as
  /// GeMapping.
  /// </summary>
  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Stitch_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Stitch(cPtr, false);
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariafebPINVOKE.Stitch_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Stitch(cPtr, false);
  }

  /// <summary>
  /// Copies orig into this native object; a pending native exception is rethrown afterwards.
  /// </summary>
  public void copy(Stitch orig) {
    quadariafebPINVOKE.Stitch_copy(swigCPtr, Stitch.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// edge is passed by handle; a null edge is sent as a zero handle.
  /// </summary>
  public void addEdge(PolyElement edge) {
    quadariafebPINVOKE.Stitch_addEdge(swigCPtr, PolyElement.getCPtr(edge));
  }

  public int edgesCount() {
    return quadariafebPINVOKE.Stitch_edgesCount(swigCPtr);
  }

  /// <summary>
  /// The returned vector wrapper does not own its native memory, so disposing it leaves the vector
  /// in place.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_PolyElement_p_t updatedEdges(Model femodel) {
    return new SWIGTYPE_p_std__vectorT_PolyElement_p_t(quadariafebPINVOKE.Stitch_updatedEdges(swigCPtr, Model.getCPtr(femodel)), false);
  }

  /// <summary>
  /// Both counts are overrides of GeMapping and come straight from native code.
  /// </summary>
  public override int parametersPerConnection() {
    return quadariafebPINVOKE.Stitch_parametersPerConnection(swigCPtr);
  }

  public override int numberOfParameters() {
    return quadariafebPINVOKE.Stitch_numberOfParameters(swigCPtr);
  }

  /// <summary>
  /// params_begin and params_end are native iterators passed as a pair marking the parameter range
  /// for mapping onto gemodel.
  /// </summary>
  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariafebPINVOKE.Stitch_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
