/*
 * Wraps a native mesh of faces and vertexes as a deep-cloneable object, forwarding construction,
 * copying, lookups and index queries to native code. The subclass keeps its own pointer while the
 * base receives an upcast pointer, and both use the base's ownership flag. Disposal deletes the
 * mesh here, then hands on to the base. Returned wrappers differ in ownership: some own a fresh
 * native object, others only view memory the mesh keeps.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Mesh : DeepCloneable {
  /// <summary>
  /// Pointer to the native mesh itself, kept apart from the upcast pointer held by the base.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast address because, with native inheritance, the base part may sit at a
  /// different address than the derived object.
  /// </summary>
  internal Mesh(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Mesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Mesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner: it throws unless this wrapper owns it, then clears the
  /// flag so Dispose resets the handle without deleting, and returns the saved handle; a null mesh
  /// yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Mesh obj) {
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
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag belongs to the base, so clearing it here leaves it false when base.Dispose
          // runs below.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Mesh(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Mesh() : this(quadariafebPINVOKE.new_Mesh__SWIG_0(), true) {
  }

  public Mesh(Mesh arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Mesh__SWIG_1(Mesh.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Mesh(Mesh arg) : this(quadariafebPINVOKE.new_Mesh__SWIG_2(Mesh.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Mesh orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Mesh_copy__SWIG_0(swigCPtr, Mesh.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Mesh orig) {
    quadariafebPINVOKE.Mesh_copy__SWIG_1(swigCPtr, Mesh.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Mesh_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone is wrapped without ownership, so disposing the returned wrapper does not free the
    // native copy; a zero pointer becomes null.
    return (cPtr == IntPtr.Zero) ? null : new Mesh(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Mesh_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Mesh(cPtr, false);
  }

  public Mesh assign(Mesh arg) {
    // The result is a non-owning wrapper around the address native code returns, not a new mesh.
    Mesh ret = new Mesh(quadariafebPINVOKE.Mesh_assign(swigCPtr, Mesh.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int add(VertexSet face) {
    // Unlike the mesh overload, no pending native exception is checked after this call.
    return quadariafebPINVOKE.Mesh_add__SWIG_0(swigCPtr, VertexSet.getCPtr(face));
  }

  public int add(Mesh mesh) {
    int ret = quadariafebPINVOKE.Mesh_add__SWIG_1(swigCPtr, Mesh.getCPtr(mesh));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void finalizeConstruction() {
    quadariafebPINVOKE.Mesh_finalizeConstruction(swigCPtr);
  }

  public int numberOfFaces() {
    return quadariafebPINVOKE.Mesh_numberOfFaces(swigCPtr);
  }

  public VertexSet face(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.Mesh_face__SWIG_0(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
  }

  public SWIGTYPE_p_VecIndexes vertexIndexesOfFace(int ind) {
    // This list is owned by the returned wrapper, while facesOfVertex returns a non-owning one;
    // disposing the first frees native memory, the second does not.
    return new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mesh_vertexIndexesOfFace(swigCPtr, ind), true);
  }

  public SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t faces() {
    // Non-owning view of the mesh's face list; disposing the returned wrapper does not free it.
    return new SWIGTYPE_p_std__vectorT_geom__VertexSet_p_t(quadariafebPINVOKE.Mesh_faces__SWIG_0(swigCPtr), false);
  }

  public int numberOfVertexes() {
    return quadariafebPINVOKE.Mesh_numberOfVertexes(swigCPtr);
  }

  public Vertex vertex(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.Mesh_vertex__SWIG_0(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
  }

  public SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
    return new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariafebPINVOKE.Mesh_vertexes__SWIG_0(swigCPtr), false);
  }

  public SWIGTYPE_p_VecIndexes facesOfVertex(int vertex_index) {
    return new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mesh_facesOfVertex(swigCPtr, vertex_index), false);
  }

  public SWIGTYPE_p_VecIndexes facesOfEdge(int n1, int n2) {
    return new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mesh_facesOfEdge(swigCPtr, n1, n2), true);
  }

  public int meshInd(Vertex vert) {
    // A null vertex reaches native code as a null pointer through getCPtr.
    int ret = quadariafebPINVOKE.Mesh_meshInd__SWIG_0(swigCPtr, Vertex.getCPtr(vert));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int meshInd(int vert_id) {
    return quadariafebPINVOKE.Mesh_meshInd__SWIG_1(swigCPtr, vert_id);
  }

}

}
