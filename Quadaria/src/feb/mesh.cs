/*
 * Wraps a native mesh of VertexSet faces and Vertex vertexes, forwarding each call through
 * quadariaPINVOKE with the held pointer. Constructors, copy and clone create or fill native
 * meshes, and add puts in faces or whole meshes. Counts, index lookups and adjacency queries
 * (faces of a vertex or of an edge) then read the native structure. A result comes back either in
 * a wrapper that owns a fresh native object or in a non-owning view of storage inside the mesh,
 * and the ownership flag passed to each wrapper says which.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;

public class Mesh : DeepCloneable {
  /// <summary>
  /// Pointer typed as the native mesh. The base class gets its own copy converted by
  /// Mesh_SWIGUpcast, so calls at each level use the pointer of their own native type.
  /// </summary>
  private HandleRef swigCPtr;

  internal Mesh(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Mesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Mesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Mesh() {  Dispose();  }

  public override void Dispose() {
    lock(this) {
      // swigCMemOwn is inherited from DeepCloneable, so clearing it before delete_Mesh is also
      // what base.Dispose sees when it runs afterwards.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        quadariaPINVOKE.delete_Mesh(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Mesh() : this(quadariaPINVOKE.new_Mesh__SWIG_0(), true) {
  }

  public Mesh(Mesh arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Mesh__SWIG_1(Mesh.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Mesh(Mesh arg) : this(quadariaPINVOKE.new_Mesh__SWIG_2(Mesh.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Mesh orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Mesh_copy__SWIG_0(swigCPtr, Mesh.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Mesh orig) {
    quadariaPINVOKE.Mesh_copy__SWIG_1(swigCPtr, Mesh.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Mesh_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone is wrapped with ownership false, so disposing the returned Mesh does not delete
    // the native copy. A zero pointer gives null.
    Mesh ret = (cPtr == IntPtr.Zero) ? null : new Mesh(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Mesh_clone__SWIG_1(swigCPtr);
    Mesh ret = (cPtr == IntPtr.Zero) ? null : new Mesh(cPtr, false);
    return ret;
  }

  public Mesh assign(Mesh arg) {
    // The result is wrapped without ownership, so disposing it does not delete the mesh it refers
    // to. A pending native exception is rethrown only after that wrapper is built.
    Mesh ret = new Mesh(quadariaPINVOKE.Mesh_assign(swigCPtr, Mesh.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint add(VertexSet face) {
    uint ret = quadariaPINVOKE.Mesh_add__SWIG_0(swigCPtr, VertexSet.getCPtr(face));
    return ret;
  }

  public uint add(Mesh mesh) {
    uint ret = quadariaPINVOKE.Mesh_add__SWIG_1(swigCPtr, Mesh.getCPtr(mesh));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void finalizeConstruction() {
    quadariaPINVOKE.Mesh_finalizeConstruction(swigCPtr);
  }

  public uint numberOfFaces() {
    uint ret = quadariaPINVOKE.Mesh_numberOfFaces(swigCPtr);
    return ret;
  }

  public VertexSet face(uint ind) {
    IntPtr cPtr = quadariaPINVOKE.Mesh_face__SWIG_0(swigCPtr, ind);
    VertexSet ret = (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
    return ret;
  }

  public SWIGTYPE_p_VecIndexes vertexIndexesOfFace(uint ind) {
    // Owning wrapper: each call yields a separate native index list that is freed when the wrapper
    // is disposed. facesOfVertex, by contrast, returns a non-owning view.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariaPINVOKE.Mesh_vertexIndexesOfFace(swigCPtr, ind), true);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t faces() {
    // Non-owning view of the native face list, so disposing it does not free the mesh's faces.
    SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t ret = new SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t(quadariaPINVOKE.Mesh_faces(swigCPtr), false);
    return ret;
  }

  public uint numberOfVertexes() {
    uint ret = quadariaPINVOKE.Mesh_numberOfVertexes(swigCPtr);
    return ret;
  }

  public Vertex vertex(uint ind) {
    IntPtr cPtr = quadariaPINVOKE.Mesh_vertex__SWIG_0(swigCPtr, ind);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
    SWIGTYPE_p_std__vectorT_geom__Vertex_p_t ret = new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariaPINVOKE.Mesh_vertexes__SWIG_0(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecIndexes facesOfVertex(uint vertex_index) {
    // Wrapped with ownership false, so the wrapper refers to a native index list it does not free.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariaPINVOKE.Mesh_facesOfVertex(swigCPtr, vertex_index), false);
    return ret;
  }

  public SWIGTYPE_p_VecIndexes facesOfEdge(uint n1, uint n2) {
    // Owning wrapper, so each call produces its own native index list for the caller to dispose.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariaPINVOKE.Mesh_facesOfEdge(swigCPtr, n1, n2), true);
    return ret;
  }

  /// <summary>
  /// Returns a signed int, unlike the uint indexes taken by vertex and face. A pending native
  /// exception is rethrown.
  /// </summary>
  public int meshInd(Vertex vert) {
    int ret = quadariaPINVOKE.Mesh_meshInd__SWIG_0(swigCPtr, Vertex.getCPtr(vert));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The same lookup by vertex id rather than by Vertex object.
  /// </summary>
  public int meshInd(uint vert_id) {
    int ret = quadariaPINVOKE.Mesh_meshInd__SWIG_1(swigCPtr, vert_id);
    return ret;
  }

}

}
