/*
 * Managed handle for a native set of vertices, forwarding each call through quadariafebPINVOKE
 * with the same ownership rules as Vertex: owning wrappers delete the native object on Dispose,
 * non-owning ones only clear their handle. Vertices added or set are passed by native pointer, and
 * vertex(ind) and vertexes() return non-owning wrappers. Geometric results such as direction, edge
 * and centerPoint come back wrapped with ownership set, unlike the vertex accessors.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
  public class VertexSet : DeepCloneable {
    private HandleRef swigCPtr;

    /// <summary>
    /// The upcast pointer goes to DeepCloneable; this class keeps its own pointer for set-specific
    /// calls.
    /// </summary>
    internal VertexSet(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.VertexSet_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(VertexSet obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(VertexSet obj) {
      // Transfers ownership out: throws if the wrapper never owned the native set, otherwise
      // clears ownership, disposes the wrapper and returns the pointer for the caller to manage.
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
      // Native delete runs only for an owning wrapper, and the handle is zeroed so repeated
      // disposal skips the delete.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_VertexSet(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    public VertexSet() : this(quadariafebPINVOKE.new_VertexSet__SWIG_0(), true) {
    }

    /// <summary>
    /// Builds a set from a native vector of vertex pointers; errors reported by native code are
    /// rethrown after construction.
    /// </summary>
    public VertexSet(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes) : this(quadariafebPINVOKE.new_VertexSet__SWIG_1(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t.getCPtr(vertexes)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public VertexSet(VertexSet arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_VertexSet__SWIG_2(VertexSet.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public VertexSet(VertexSet arg) : this(quadariafebPINVOKE.new_VertexSet__SWIG_3(VertexSet.getCPtr(arg)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void copy(VertexSet orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      quadariafebPINVOKE.VertexSet_copy__SWIG_0(swigCPtr, VertexSet.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void copy(VertexSet orig) {
      quadariafebPINVOKE.VertexSet_copy__SWIG_1(swigCPtr, VertexSet.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariafebPINVOKE.VertexSet_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // Null when native code returns a zero pointer; otherwise a non-owning wrapper.
      return (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
    }

    public override DeepCloneable clone() {
      IntPtr cPtr = quadariafebPINVOKE.VertexSet_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
    }

    public VertexSet assign(VertexSet arg) {
      // The wrapper returned here does not own its pointer.
      VertexSet ret = new VertexSet(quadariafebPINVOKE.VertexSet_assign(swigCPtr, VertexSet.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void addVertex(Vertex vertex) {
      // addVertex and setVertex pass the vertex by pointer and check for no pending native
      // exception; the ind argument goes to native code unchecked.
      quadariafebPINVOKE.VertexSet_addVertex(swigCPtr, Vertex.getCPtr(vertex));
    }

    public void setVertex(int ind, Vertex vertex) {
      quadariafebPINVOKE.VertexSet_setVertex(swigCPtr, ind, Vertex.getCPtr(vertex));
    }

    public Vertex vertex(int ind) {
      // Each call creates a new non-owning wrapper around the pointer native code returns.
      return new Vertex(quadariafebPINVOKE.VertexSet_vertex__SWIG_0(swigCPtr, ind), false);
    }

    public SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
      return new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariafebPINVOKE.VertexSet_vertexes__SWIG_0(swigCPtr), false);
    }

    public int nVertexes() {
      return quadariafebPINVOKE.VertexSet_nVertexes(swigCPtr);
    }

    public int nEdges() {
      return quadariafebPINVOKE.VertexSet_nEdges(swigCPtr);
    }

    public virtual Vec3d direction(int edge_ind) {
      // Unlike vertex(ind), the Vec3d produced here is marked as owned by the managed side.
      return new Vec3d(quadariafebPINVOKE.VertexSet_direction__SWIG_0(swigCPtr, edge_ind), true);
    }

    public virtual Vec3d direction() {
      return new Vec3d(quadariafebPINVOKE.VertexSet_direction__SWIG_1(swigCPtr), true);
    }

    public virtual Vec3d edge(int edge_ind) {
      return new Vec3d(quadariafebPINVOKE.VertexSet_edge__SWIG_0(swigCPtr, edge_ind), true);
    }

    public virtual Vec3d edge() {
      return new Vec3d(quadariafebPINVOKE.VertexSet_edge__SWIG_1(swigCPtr), true);
    }

    public virtual Vec3d centerPoint() {
      return new Vec3d(quadariafebPINVOKE.VertexSet_centerPoint(swigCPtr), true);
    }

    public double interiorAngle(int node_ind) {
      return quadariafebPINVOKE.VertexSet_interiorAngle(swigCPtr, node_ind);
    }

    public virtual bool openTopology() {
      return quadariafebPINVOKE.VertexSet_openTopology(swigCPtr);
    }

    public int ind(Vertex v) {
      // Returns the native index reported for v; a null v is passed as a zero pointer.
      return quadariafebPINVOKE.VertexSet_ind(swigCPtr, Vertex.getCPtr(v));
    }
  }
}
