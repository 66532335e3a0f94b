/*
 * Wraps a native stitch mapping derived from GeMapping. It is built from a connection count, an
 * ElementStraightLine and, optionally, a vector of PolyElement edges. Edges can be added later
 * with addEdge and counted with edgesCount. updatedEdges takes a Model and returns a native edge
 * vector without owning it. The class keeps its own handle alongside the upcast one in GeMapping.
 * Its Dispose deletes at this level before handing on to GeMapping.Dispose.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Stitch : GeMapping {
  /// <summary>
  /// Pointer typed for Stitch calls. It hides GeMapping's field of the same name, which holds the
  /// upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  internal Stitch(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Stitch_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Stitch obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Stitch() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // The flag is the public one inherited from GeMapping, so clearing it here stops
        // GeMapping.Dispose from deleting again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Stitch(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owns the native object it creates; edges can be supplied later through addEdge.
  /// </summary>
  public Stitch(uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_Stitch__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem)), true) {
  }

  public Stitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, uint n_connections, ElementStraightLine elem) : this(quadariaPINVOKE.new_Stitch__SWIG_2(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Stitch(Stitch arg) : this(quadariaPINVOKE.new_Stitch__SWIG_3(Stitch.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Stitch assign(Stitch arg) {
    // Disposing the returned wrapper does not delete the native object.
    Stitch ret = new Stitch(quadariaPINVOKE.Stitch_assign(swigCPtr, Stitch.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Stitch_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Stitch ret = (cPtr == IntPtr.Zero) ? null : new Stitch(cPtr, false);
    return ret;
  }

  public override GeMapping clone() {
    IntPtr cPtr = quadariaPINVOKE.Stitch_clone__SWIG_1(swigCPtr);
    Stitch ret = (cPtr == IntPtr.Zero) ? null : new Stitch(cPtr, false);
    return ret;
  }

  /// <summary>
  /// A new method, not an override. GeMapping.copy is not virtual, so calls through a GeMapping
  /// reference run the GeMapping version.
  /// </summary>
  public void copy(Stitch orig) {
    quadariaPINVOKE.Stitch_copy(swigCPtr, Stitch.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addEdge(PolyElement edge) {
    quadariaPINVOKE.Stitch_addEdge(swigCPtr, PolyElement.getCPtr(edge));
  }

  public uint edgesCount() {
    uint ret = quadariaPINVOKE.Stitch_edgesCount(swigCPtr);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_PolyElement_p_t updatedEdges(Model femodel) {
    // The returned vector wrapper is created without ownership of its native memory.
    SWIGTYPE_p_std__vectorT_PolyElement_p_t ret = new SWIGTYPE_p_std__vectorT_PolyElement_p_t(quadariaPINVOKE.Stitch_updatedEdges(swigCPtr, Model.getCPtr(femodel)), false);
    return ret;
  }

  /// <summary>
  /// Overrides the virtual GeMapping count, so calls through a base reference reach the Stitch
  /// native entry point.
  /// </summary>
  public override uint parametersPerConnection() {
    uint ret = quadariaPINVOKE.Stitch_parametersPerConnection(swigCPtr);
    return ret;
  }

  public override uint numberOfParameters() {
    uint ret = quadariaPINVOKE.Stitch_numberOfParameters(swigCPtr);
    return ret;
  }

  public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
    quadariaPINVOKE.Stitch_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
