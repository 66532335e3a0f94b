/*
 * Wraps a native shell mesh of TriShell3D elements and forwards building, copying, topology
 * queries and result extraction to quadariaPINVOKE using the derived pointer. Elements or whole
 * meshes are added with add, and finalizeConstruction is a separate native call. Most result
 * methods come in pairs: one takes a single load case lc with a scale fac, the other a VectReal
 * lc_fac of per-case factors. Returned vectors either are owned by their wrapper and freed on its
 * Dispose, or wrap native storage without ownership, as noted per member.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// swigCMemOwn is inherited from DeepCloneable; this class adds a second handle for the derived
/// type.
/// </summary>
public class ShellMesh : DeepCloneable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by ShellMesh_SWIGUpcast, which may differ from the
  /// derived one. swigCPtr keeps the unconverted pointer that the ShellMesh entries expect.
  /// </summary>
  internal ShellMesh(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ShellMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the derived pointer, not the upcast one held by the base.
  /// </summary>
  internal static HandleRef getCPtr(ShellMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ShellMesh() {
    Dispose();
  }

  /// <summary>
  /// Deletes through the derived native entry while owned, then calls base.Dispose. The ownership
  /// flag is the inherited one and is already false by then, so the base sees the object as not
  /// owned.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ShellMesh(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates and owns a new native mesh.
  /// </summary>
  public ShellMesh() : this(quadariaPINVOKE.new_ShellMesh__SWIG_0(), true) {
  }

  /// <summary>
  /// Copy-constructs from arg while threading mapDict, a native map keyed by const void pointers,
  /// through the copy. A native error is rethrown after construction.
  /// </summary>
  public ShellMesh(ShellMesh arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_ShellMesh__SWIG_1(ShellMesh.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy-constructs from arg without a map; the result is owned.
  /// </summary>
  public ShellMesh(ShellMesh arg) : this(quadariaPINVOKE.new_ShellMesh__SWIG_2(ShellMesh.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public ShellMesh assign(ShellMesh arg) {
    // The returned wrapper does not own its pointer, so disposing it frees nothing.
    ShellMesh ret = new ShellMesh(quadariaPINVOKE.ShellMesh_assign(swigCPtr, ShellMesh.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.ShellMesh_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Returns null when the native clone yields a zero pointer. Otherwise the clone is wrapped
    // without ownership, so Dispose on it does not delete the clone.
    ShellMesh ret = (cPtr == IntPtr.Zero) ? null : new ShellMesh(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.ShellMesh_clone__SWIG_1(swigCPtr);
    // Uses the same null and ownership handling as the mapDict overload.
    ShellMesh ret = (cPtr == IntPtr.Zero) ? null : new ShellMesh(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The copy overloads mirror the copy constructors: this one threads mapDict through the native
  /// copy, and the next one does not.
  /// </summary>
  public virtual void copy(ShellMesh orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.ShellMesh_copy__SWIG_0(swigCPtr, ShellMesh.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(ShellMesh orig) {
    quadariaPINVOKE.ShellMesh_copy__SWIG_1(swigCPtr, ShellMesh.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards the element's pointer and returns the native uint result; a null elem sends a zero
  /// handle.
  /// </summary>
  public uint add(TriShell3D elem) {
    uint ret = quadariaPINVOKE.ShellMesh_add__SWIG_0(swigCPtr, TriShell3D.getCPtr(elem));
    return ret;
  }

  public uint add(ShellMesh mesh) {
    uint ret = quadariaPINVOKE.ShellMesh_add__SWIG_1(swigCPtr, ShellMesh.getCPtr(mesh));
    return ret;
  }

  public void finalizeConstruction() {
    quadariaPINVOKE.ShellMesh_finalizeConstruction(swigCPtr);
  }

  /// <summary>
  /// Returns a non-owning Mesh wrapper, so disposing it leaves the native mesh in place.
  /// </summary>
  public Mesh mesh() {
    Mesh ret = new Mesh(quadariaPINVOKE.ShellMesh_mesh__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Looks up by Vertex object. Only this overload checks for a pending native exception; the id
  /// overload below returns directly.
  /// </summary>
  public int meshInd(Vertex vert) {
    int ret = quadariaPINVOKE.ShellMesh_meshInd__SWIG_0(swigCPtr, Vertex.getCPtr(vert));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int meshInd(uint vert_id) {
    int ret = quadariaPINVOKE.ShellMesh_meshInd__SWIG_1(swigCPtr, vert_id);
    return ret;
  }

  public SWIGTYPE_p_VecIndexes facesOfEdge(uint n1, uint n2) {
    // This index list is owned by its wrapper, whereas facesOfVertex returns a non-owning one, so
    // only this result frees native memory on Dispose.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariaPINVOKE.ShellMesh_facesOfEdge(swigCPtr, n1, n2), true);
    return ret;
  }

  public SWIGTYPE_p_VecIndexes facesOfVertex(uint vertex_index) {
    // The index list is wrapped without ownership.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariaPINVOKE.ShellMesh_facesOfVertex(swigCPtr, vertex_index), false);
    return ret;
  }

  public uint numberOfElems() {
    uint ret = quadariaPINVOKE.ShellMesh_numberOfElems(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns null for a zero pointer and otherwise a non-owning TriShell3D wrapper.
  /// </summary>
  public TriShell3D elem(uint ind) {
    IntPtr cPtr = quadariaPINVOKE.ShellMesh_elem__SWIG_0(swigCPtr, ind);
    TriShell3D ret = (cPtr == IntPtr.Zero) ? null : new TriShell3D(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Returns a non-owning view over the native element vector.
  /// </summary>
  public VectTriShell3D elems() {
    VectTriShell3D ret = new VectTriShell3D(quadariaPINVOKE.ShellMesh_elems__SWIG_0(swigCPtr), false);
    return ret;
  }

  public SWIGTYPE_p_VecIndexes vertexIndexesOfFace(uint ind) {
    // Returns an owned index list for face ind.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariaPINVOKE.ShellMesh_vertexIndexesOfFace(swigCPtr, ind), true);
    return ret;
  }

  public uint numberOfVertexes() {
    uint ret = quadariaPINVOKE.ShellMesh_numberOfVertexes(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns null for a zero pointer and otherwise a non-owning Vertex wrapper.
  /// </summary>
  public Vertex vertex(uint ind) {
    IntPtr cPtr = quadariaPINVOKE.ShellMesh_vertex__SWIG_0(swigCPtr, ind);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    return ret;
  }

  public Material material(Material mat) {
    // Passes mat to the native call and wraps the returned Material without ownership; a native
    // error is rethrown.
    Material ret = new Material(quadariaPINVOKE.ShellMesh_material(swigCPtr, Material.getCPtr(mat)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// tag crosses as its int value, while z, lc and fac pass unchanged, and the returned vector is
  /// owned. Like the other overloads that take only value arguments, this one has no
  /// pending-exception check after the call.
  /// </summary>
  public VectReal elementScalarResult(SurfaceResultTag tag, double z, uint lc, double fac) {
    VectReal ret = new VectReal(quadariaPINVOKE.ShellMesh_elementScalarResult(swigCPtr, (int)tag, z, lc, fac), true);
    return ret;
  }

  /// <summary>
  /// Scales by the single factor fac; the next overload takes per-case factors lc_fac instead. Both
  /// check for a native error because they pass wrapped objects.
  /// </summary>
  public VectVec3d elementPrincipalResult(Surface3DVecEvalStrategy eval_strat, double fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_elementPrincipalResult__SWIG_0(swigCPtr, Surface3DVecEvalStrategy.getCPtr(eval_strat), fac), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d elementPrincipalResult(Surface3DVecEvalStrategy eval_strat, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_elementPrincipalResult__SWIG_1(swigCPtr, Surface3DVecEvalStrategy.getCPtr(eval_strat), VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses per-case factors lc_fac at relative position z_rel; the next overload takes one case lc
  /// with fac and has no exception check.
  /// </summary>
  public VectVec3d elementVectorResult(SurfaceResultTag tag, double z_rel, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_elementVectorResult__SWIG_0(swigCPtr, (int)tag, z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d elementVectorResult(SurfaceResultTag tag, double z_rel, uint lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_elementVectorResult__SWIG_1(swigCPtr, (int)tag, z_rel, lc, fac), true);
    return ret;
  }

  /// <summary>
  /// Uses one load case with fac, with no exception check; the lc_fac overload below does check.
  /// </summary>
  public VectSurface3DSigEps elementSigEps(double z_rel, uint lc, double fac) {
    VectSurface3DSigEps ret = new VectSurface3DSigEps(quadariaPINVOKE.ShellMesh_elementSigEps__SWIG_0(swigCPtr, z_rel, lc, fac), true);
    return ret;
  }

  public VectSurface3DSigEps elementSigEps(double z_rel, VectReal lc_fac) {
    VectSurface3DSigEps ret = new VectSurface3DSigEps(quadariaPINVOKE.ShellMesh_elementSigEps__SWIG_1(swigCPtr, z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses the single-case form with no exception check; the lc_fac form below rethrows native
  /// errors.
  /// </summary>
  public VectSurface3DResultants elementResultants(uint lc, double fac) {
    VectSurface3DResultants ret = new VectSurface3DResultants(quadariaPINVOKE.ShellMesh_elementResultants__SWIG_0(swigCPtr, lc, fac), true);
    return ret;
  }

  public VectSurface3DResultants elementResultants(VectReal lc_fac) {
    VectSurface3DResultants ret = new VectSurface3DResultants(quadariaPINVOKE.ShellMesh_elementResultants__SWIG_1(swigCPtr, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Offers only the per-case lc_fac form, with an owned result.
  /// </summary>
  public VectVec3d nodalVectorResult(SurfaceResultTag tag, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalVectorResult(swigCPtr, (int)tag, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The single-case overload returns directly; the lc_fac overload below checks for a native
  /// error.
  /// </summary>
  public VectReal nodalScalarResult(SurfaceResultTag tag, double z_rel, uint lc, double fac) {
    VectReal ret = new VectReal(quadariaPINVOKE.ShellMesh_nodalScalarResult__SWIG_0(swigCPtr, (int)tag, z_rel, lc, fac), true);
    return ret;
  }

  public VectReal nodalScalarResult(SurfaceResultTag tag, double z_rel, VectReal lc_fac) {
    VectReal ret = new VectReal(quadariaPINVOKE.ShellMesh_nodalScalarResult__SWIG_1(swigCPtr, (int)tag, z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Principal results for each node, evaluated through eval_strat, with either one factor or
  /// per-case factors.
  /// </summary>
  public VectVec3d nodalPrincipalResult(Surface3DVecEvalStrategy eval_strat, double fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalPrincipalResult__SWIG_0(swigCPtr, Surface3DVecEvalStrategy.getCPtr(eval_strat), fac), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalPrincipalResult(Surface3DVecEvalStrategy eval_strat, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalPrincipalResult__SWIG_1(swigCPtr, Surface3DVecEvalStrategy.getCPtr(eval_strat), VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overloads combine one flow_dir or lists flow_dirs with flow_dirs_pos, one lc with fac or
  /// per-case lc_fac, and with or without theta, giving eight native entries. All return owned
  /// vectors and all check for native errors.
  /// </summary>
  public VectVec3d nodalFlowDirResult(Vec3d flow_dir, double z_rel, uint lc, double fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_0(swigCPtr, Vec3d.getCPtr(flow_dir), z_rel, lc, fac, theta), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The same as above but without theta.
  /// </summary>
  public VectVec3d nodalFlowDirResult(Vec3d flow_dir, double z_rel, uint lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_1(swigCPtr, Vec3d.getCPtr(flow_dir), z_rel, lc, fac), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Vec3d flow_dir, double z_rel, VectReal lc_fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_2(swigCPtr, Vec3d.getCPtr(flow_dir), z_rel, VectReal.getCPtr(lc_fac), theta), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Vec3d flow_dir, double z_rel, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_3(swigCPtr, Vec3d.getCPtr(flow_dir), z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a list of directions flow_dirs paired with positions flow_dirs_pos instead of one
  /// flow_dir.
  /// </summary>
  public VectVec3d nodalFlowDirResult(VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, uint lc, double fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_4(swigCPtr, VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, lc, fac, theta), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, uint lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_5(swigCPtr, VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, lc, fac), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, VectReal lc_fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_6(swigCPtr, VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, VectReal.getCPtr(lc_fac), theta), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_7(swigCPtr, VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// lc is an int here, unlike the uint load-case index in the result methods.
  /// </summary>
  public double axialDeformationEnergy(int lc) {
    double ret = quadariaPINVOKE.ShellMesh_axialDeformationEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  /// <summary>
  /// Calls a separate native entry that takes no load case.
  /// </summary>
  public double axialDeformationEnergy() {
    double ret = quadariaPINVOKE.ShellMesh_axialDeformationEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// lc is an int here as well; the parameterless overload below calls its own native entry.
  /// </summary>
  public double bendingEnergy(int lc) {
    double ret = quadariaPINVOKE.ShellMesh_bendingEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public double bendingEnergy() {
    double ret = quadariaPINVOKE.ShellMesh_bendingEnergy__SWIG_1(swigCPtr);
    return ret;
  }

}

}
