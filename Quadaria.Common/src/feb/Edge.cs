/*
 * Wraps a native Edge, a VertexSet built from two Vertex wrappers with an optional Vec3d dir and
 * theta, or copied from another Edge with or without a pointer map. Constructors own the native
 * object. assign, clone, segment, nearNode and coosys return non-owning wrappers, or null for a
 * zero pointer, while pointOnAxis, pointsOnAxis and both direction overloads return owned values.
 * Most methods forward swigCPtr to a quadariafebPINVOKE entry and rethrow any native error
 * recorded during the call. As with the other wrappers, Dispose deletes the native object at most
 * once and only while this wrapper owns it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Edge : VertexSet {
  /// <summary>
  /// Native Edge pointer kept alongside the base VertexSet handle; Dispose clears it before calling
  /// the base Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast by Edge_SWIGUpcast for VertexSet, while this class keeps the unconverted
  /// one for Edge calls.
  /// </summary>
  internal Edge(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Edge_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Edge obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Edge obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Edge(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The vertices are passed by handle only; the Edge wrapper keeps no managed reference to them
  /// and leaves their ownership unchanged.
  /// </summary>
  public Edge(Vertex v0, Vertex v1, double theta) : this(quadariafebPINVOKE.new_Edge__SWIG_1(Vertex.getCPtr(v0), Vertex.getCPtr(v1), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Edge(Vertex v0, Vertex v1) : this(quadariafebPINVOKE.new_Edge__SWIG_2(Vertex.getCPtr(v0), Vertex.getCPtr(v1)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Edge(Vertex v0, Vertex v1, Vec3d dir, double theta) : this(quadariafebPINVOKE.new_Edge__SWIG_3(Vertex.getCPtr(v0), Vertex.getCPtr(v1), Vec3d.getCPtr(dir), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Edge(Vertex v0, Vertex v1, Vec3d dir) : this(quadariafebPINVOKE.new_Edge__SWIG_4(Vertex.getCPtr(v0), Vertex.getCPtr(v1), Vec3d.getCPtr(dir)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// mapDict is a native map keyed by const pointers and is passed through unchanged by handle. The
  /// copy and clone overloads that take it do the same.
  /// </summary>
  public Edge(Edge arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Edge__SWIG_5(Edge.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Edge(Edge arg) : this(quadariafebPINVOKE.new_Edge__SWIG_6(Edge.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(Edge orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Edge_copy__SWIG_0(swigCPtr, Edge.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(Edge orig) {
    quadariafebPINVOKE.Edge_copy__SWIG_1(swigCPtr, Edge.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Edge_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer becomes null; otherwise the clone wrapper is created without ownership, so
    // its Dispose does not delete the native copy.
    return (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Edge_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, false);
  }

  public Edge assign(Edge arg) {
    // The returned Edge does not own its native object, so disposing it leaves that object in
    // place.
    Edge ret = new Edge(quadariafebPINVOKE.Edge_assign(swigCPtr, Edge.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double characteristicLength() {
    double ret = quadariafebPINVOKE.Edge_characteristicLength(swigCPtr);
    return ret;
  }

  public virtual double length() {
    double ret = quadariafebPINVOKE.Edge_length(swigCPtr);
    return ret;
  }

  public virtual Seg3d segment() {
    IntPtr cPtr = quadariafebPINVOKE.Edge_segment(swigCPtr);
    // segment, nearNode and coosys all wrap their result with ownership false, so the objects they
    // return refer to native memory that these wrappers never delete; a zero pointer gives null.
    return (cPtr == IntPtr.Zero) ? null : new Seg3d(cPtr, false);
  }

  public virtual Vertex nearNode(Vertex node, double lim_distance) {
    IntPtr cPtr = quadariafebPINVOKE.Edge_nearNode(swigCPtr, Vertex.getCPtr(node), lim_distance);
    return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
  }

  public virtual CooSys coosys() {
    IntPtr cPtr = quadariafebPINVOKE.Edge_coosys(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
  }

  public Vec3d pointOnAxis(double t, Vec3d ex0, Vec3d ex1) {
    // The point is returned as an owned Vec3d; null ex0 or ex1 reach the native side as zero
    // pointers.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Edge_pointOnAxis(swigCPtr, t, Vec3d.getCPtr(ex0), Vec3d.getCPtr(ex1)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectVec3d pointsOnAxis(int n, Vec3d ex0, Vec3d ex1) {
    // pointsOnAxis returns an owned VectVec3d, which is deleted when the returned wrapper is
    // disposed.
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Edge_pointsOnAxis(swigCPtr, n, Vec3d.getCPtr(ex0), Vec3d.getCPtr(ex1)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void updateCooSys() {
    // This overload does no pending-exception check, unlike the one taking dir.
    quadariafebPINVOKE.Edge_updateCooSys__SWIG_0(swigCPtr);
  }

  public virtual void updateCooSys(Vec3d dir) {
    quadariafebPINVOKE.Edge_updateCooSys__SWIG_1(swigCPtr, Vec3d.getCPtr(dir));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3d direction(int edge_ind) {
    // Both direction overloads return an owned Vec3d and check for no pending native error.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Edge_direction__SWIG_0(swigCPtr, edge_ind), true);
    return ret;
  }

  public override Vec3d direction() {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Edge_direction__SWIG_1(swigCPtr), true);
    return ret;
  }

  public override bool openTopology() {
    bool ret = quadariafebPINVOKE.Edge_openTopology(swigCPtr);
    return ret;
  }

}

}
