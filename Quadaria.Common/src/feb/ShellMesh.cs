/*
 * Wraps a native shell mesh in a managed class. Each method forwards its arguments through
 * quadariafebPINVOKE to a native function, passing swigCPtr as the target and turning managed
 * wrappers into handles and enums into ints. Whether the native memory is freed is tracked by
 * swigCMemOwn, inherited from DeepCloneable: wrappers built with true delete their native object
 * in Dispose, and those built with false never do. Many calls are followed by a
 * SWIGPendingException check, which rethrows on the managed side an error raised during the native
 * call. Computed result vectors come back as owning wrappers, while views such as mesh, elems,
 * elem and vertex come back as non-owning ones.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ShellMesh : DeepCloneable {
  /// <summary>
  /// Handle to the native ShellMesh itself. It is kept apart from the upcast pointer given to the
  /// base class, so delete_ShellMesh and every ShellMesh_ call receive this pointer rather than the
  /// base one.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Called by the public constructors, assign and clone. cMemoryOwn decides whether Dispose will
  /// delete the native object. The base class is handed the pointer converted by
  /// ShellMesh_SWIGUpcast, so its own calls see that converted pointer.
  /// </summary>
  internal ShellMesh(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ShellMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so passing null for a ShellMesh argument sends a null
  /// pointer to native code instead of throwing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(ShellMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner. Ownership is cleared before Dispose, so Dispose only
  /// zeroes the handle and does not delete. The copy of the handle saved first still holds the
  /// pointer and is returned. It throws when this wrapper does not own its memory, and returns a
  /// zero handle for null.
  /// </summary>
  internal new static HandleRef swigRelease(ShellMesh obj) {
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
  /// The lock on this keeps two Dispose calls from deleting the same native object. After the first
  /// call the handle is zero, so later calls go straight to base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so no later path through this method can reach
          // the delete again.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ShellMesh(swigCPtr);
        }
        // The handle is zeroed for non-owning wrappers too, so any method called after Dispose
        // passes a null pointer to the native side.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs after this class has cleared its own handle, so the base class does its cleanup on
      // its upcast handle last.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a new native mesh that this wrapper owns, so Dispose deletes it.
  /// </summary>
  public ShellMesh() : this(quadariafebPINVOKE.new_ShellMesh__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds an owned native copy of arg, with mapDict passed through. The pending-exception check
  /// runs only after the wrapper exists, so a native error is thrown from a constructor whose base
  /// has already been set up.
  /// </summary>
  public ShellMesh(ShellMesh arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_ShellMesh__SWIG_1(ShellMesh.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds an owned native copy of arg without a map. A null arg reaches native code as a zero
  /// pointer through getCPtr.
  /// </summary>
  public ShellMesh(ShellMesh arg) : this(quadariafebPINVOKE.new_ShellMesh__SWIG_2(ShellMesh.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper is built with false, so disposing it never deletes the native object it
  /// refers to.
  /// </summary>
  public ShellMesh assign(ShellMesh arg) {
    ShellMesh ret = new ShellMesh(quadariafebPINVOKE.ShellMesh_assign(swigCPtr, ShellMesh.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native clone becomes null. The new wrapper is built with false, so its
  /// Dispose does not delete the cloned object. No pending-exception check follows this call.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.ShellMesh_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new ShellMesh(cPtr, false);
  }

  /// <summary>
  /// Same as the overload above but with no map. It also returns null for a zero pointer.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.ShellMesh_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ShellMesh(cPtr, false);
  }

  /// <summary>
  /// Copies orig into this native object in place, with mapDict passed through. Native errors are
  /// rethrown here.
  /// </summary>
  public virtual void copy(ShellMesh orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.ShellMesh_copy__SWIG_0(swigCPtr, ShellMesh.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same copy without a map. A null orig is passed on as a zero pointer.
  /// </summary>
  public virtual void copy(ShellMesh orig) {
    quadariafebPINVOKE.ShellMesh_copy__SWIG_1(swigCPtr, ShellMesh.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the int produced by the native add. Neither this overload nor the ShellMesh one below
  /// checks for a pending exception.
  /// </summary>
  public int add(TriMembrane3D elem) {
    return quadariafebPINVOKE.ShellMesh_add__SWIG_0(swigCPtr, TriMembrane3D.getCPtr(elem));
  }

  public int add(ShellMesh mesh) {
    return quadariafebPINVOKE.ShellMesh_add__SWIG_1(swigCPtr, ShellMesh.getCPtr(mesh));
  }

  /// <summary>
  /// Forwards to native code with no return value and no exception check.
  /// </summary>
  public void finalizeConstruction() {
    quadariafebPINVOKE.ShellMesh_finalizeConstruction(swigCPtr);
  }

  /// <summary>
  /// The Mesh wrapper is built with false, so disposing it leaves the native mesh in place.
  /// </summary>
  public Mesh mesh() {
    Mesh ret = new Mesh(quadariafebPINVOKE.ShellMesh_mesh__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// This Vertex overload checks for a pending native exception. The int overload below calls
  /// straight through without that check.
  /// </summary>
  public int meshInd(Vertex vert) {
    int ret = quadariafebPINVOKE.ShellMesh_meshInd__SWIG_0(swigCPtr, Vertex.getCPtr(vert));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int meshInd(int vert_id) {
    return quadariafebPINVOKE.ShellMesh_meshInd__SWIG_1(swigCPtr, vert_id);
  }

  /// <summary>
  /// Built with true, so the returned VectIndexes owns its native vector and deletes it on Dispose.
  /// facesOfVertex below returns a non-owning wrapper instead.
  /// </summary>
  public VectIndexes facesOfEdge(int n1, int n2) {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.ShellMesh_facesOfEdge(swigCPtr, n1, n2), true);
    return ret;
  }

  /// <summary>
  /// Built with false, so the wrapper never deletes the native vector it refers to.
  /// </summary>
  public VectIndexes facesOfVertex(int vertex_index) {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.ShellMesh_facesOfVertex(swigCPtr, vertex_index), false);
    return ret;
  }

  /// <summary>
  /// Plain pass-through of the native count, with no exception check.
  /// </summary>
  public int numberOfElems() {
    return quadariafebPINVOKE.ShellMesh_numberOfElems(swigCPtr);
  }

  /// <summary>
  /// Returns null when native code gives a zero pointer, and otherwise a TriMembrane3D wrapper that
  /// does not own its pointer. The index is passed unchecked.
  /// </summary>
  public TriMembrane3D elem(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.ShellMesh_elem__SWIG_0(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
  }

  /// <summary>
  /// Non-owning wrapper: Dispose on the returned vector leaves the native elements alone.
  /// </summary>
  public VectTriMembrane3D elems() {
    VectTriMembrane3D ret = new VectTriMembrane3D(quadariafebPINVOKE.ShellMesh_elems__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Owning wrapper, like facesOfEdge, so the caller's Dispose frees the returned native vector.
  /// </summary>
  public VectIndexes vertexIndexesOfFace(int ind) {
    VectIndexes ret = new VectIndexes(quadariafebPINVOKE.ShellMesh_vertexIndexesOfFace(swigCPtr, ind), true);
    return ret;
  }

  public int numberOfVertexes() {
    return quadariafebPINVOKE.ShellMesh_numberOfVertexes(swigCPtr);
  }

  /// <summary>
  /// Returns null for a zero pointer, and otherwise a non-owning Vertex wrapper. The index is not
  /// checked on the managed side.
  /// </summary>
  public Vertex vertex(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.ShellMesh_vertex__SWIG_0(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
  }

  /// <summary>
  /// Virtual, so a subclass can replace it. This version only forwards the flag.
  /// </summary>
  public virtual void softKilled(bool soft_killed) {
    quadariafebPINVOKE.ShellMesh_softKilled(swigCPtr, soft_killed);
  }

  /// <summary>
  /// Every element and nodal result method from here on builds its returned vector with true, so
  /// the caller's wrapper owns it and frees it on Dispose. tag is passed as its int value.
  /// </summary>
  public VectReal elementScalarResult(Model model, SurfaceResultTag tag, double z, int lc, double fac, int layer_ind) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_elementScalarResult__SWIG_0(swigCPtr, Model.getCPtr(model), (int)tag, z, lc, fac, layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as above without layer_ind. It calls a separate native entry point rather than filling in
  /// a value on the managed side.
  /// </summary>
  public VectReal elementScalarResult(Model model, SurfaceResultTag tag, double z, int lc, double fac) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_elementScalarResult__SWIG_1(swigCPtr, Model.getCPtr(model), (int)tag, z, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload takes a single fac. The next one takes a VectReal lc_fac in its place.
  /// </summary>
  public VectVec3d elementPrincipalResult(Model model, Surface3DVecEvalStrategy eval_strat, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_elementPrincipalResult__SWIG_0(swigCPtr, Model.getCPtr(model), Surface3DVecEvalStrategy.getCPtr(eval_strat), fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d elementPrincipalResult(Model model, Surface3DVecEvalStrategy eval_strat, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_elementPrincipalResult__SWIG_1(swigCPtr, Model.getCPtr(model), Surface3DVecEvalStrategy.getCPtr(eval_strat), VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// There are four overloads: lc_fac as a VectReal, or lc and fac as separate values, each with or
  /// without layer_ind. Each maps to its own native entry point.
  /// </summary>
  public VectVec3d elementVectorResult(Model model, SurfaceResultTag tag, double z_rel, VectReal lc_fac, int layer_ind) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_elementVectorResult__SWIG_0(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, VectReal.getCPtr(lc_fac), layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d elementVectorResult(Model model, SurfaceResultTag tag, double z_rel, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_elementVectorResult__SWIG_1(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The lc and fac form with layer_ind. As with the others, tag is cast to int for the call.
  /// </summary>
  public VectVec3d elementVectorResult(Model model, SurfaceResultTag tag, double z_rel, int lc, double fac, int layer_ind) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_elementVectorResult__SWIG_2(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, lc, fac, layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d elementVectorResult(Model model, SurfaceResultTag tag, double z_rel, int lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_elementVectorResult__SWIG_3(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same four-way split as elementVectorResult (lc and fac or lc_fac, with or without layer_ind),
  /// but with no tag, and the result is a VectSurface3DSigEps.
  /// </summary>
  public VectSurface3DSigEps elementSigEps(Model model, double z_rel, int lc, double fac, int layer_ind) {
    VectSurface3DSigEps ret = new VectSurface3DSigEps(quadariafebPINVOKE.ShellMesh_elementSigEps__SWIG_0(swigCPtr, Model.getCPtr(model), z_rel, lc, fac, layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectSurface3DSigEps elementSigEps(Model model, double z_rel, int lc, double fac) {
    VectSurface3DSigEps ret = new VectSurface3DSigEps(quadariafebPINVOKE.ShellMesh_elementSigEps__SWIG_1(swigCPtr, Model.getCPtr(model), z_rel, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectSurface3DSigEps elementSigEps(Model model, double z_rel, VectReal lc_fac, int layer_ind) {
    VectSurface3DSigEps ret = new VectSurface3DSigEps(quadariafebPINVOKE.ShellMesh_elementSigEps__SWIG_2(swigCPtr, Model.getCPtr(model), z_rel, VectReal.getCPtr(lc_fac), layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectSurface3DSigEps elementSigEps(Model model, double z_rel, VectReal lc_fac) {
    VectSurface3DSigEps ret = new VectSurface3DSigEps(quadariafebPINVOKE.ShellMesh_elementSigEps__SWIG_3(swigCPtr, Model.getCPtr(model), z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Two overloads, lc and fac or lc_fac. Neither takes z_rel or layer_ind.
  /// </summary>
  public VectSurface3DResultants elementResultants(Model model, int lc, double fac) {
    VectSurface3DResultants ret = new VectSurface3DResultants(quadariafebPINVOKE.ShellMesh_elementResultants__SWIG_0(swigCPtr, Model.getCPtr(model), lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectSurface3DResultants elementResultants(Model model, VectReal lc_fac) {
    VectSurface3DResultants ret = new VectSurface3DResultants(quadariafebPINVOKE.ShellMesh_elementResultants__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike nodalScalarResult, neither overload takes z_rel or layer_ind.
  /// </summary>
  public VectVec3d nodalVectorResult(Model model, SurfaceResultTag tag, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalVectorResult__SWIG_0(swigCPtr, Model.getCPtr(model), (int)tag, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalVectorResult(Model model, SurfaceResultTag tag, int lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalVectorResult__SWIG_1(swigCPtr, Model.getCPtr(model), (int)tag, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Six overloads: lc and fac or lc_fac, crossed with three tails: layer_ind plus value_dist_type,
  /// layer_ind alone, or neither. value_dist_type is sent as its int value.
  /// </summary>
  public VectReal nodalScalarResult(Model model, SurfaceResultTag tag, double z_rel, int lc, double fac, int layer_ind, ValueDistributionType value_dist_type) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_nodalScalarResult__SWIG_0(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, lc, fac, layer_ind, (int)value_dist_type), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal nodalScalarResult(Model model, SurfaceResultTag tag, double z_rel, int lc, double fac, int layer_ind) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_nodalScalarResult__SWIG_1(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, lc, fac, layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal nodalScalarResult(Model model, SurfaceResultTag tag, double z_rel, int lc, double fac) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_nodalScalarResult__SWIG_2(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal nodalScalarResult(Model model, SurfaceResultTag tag, double z_rel, VectReal lc_fac, int layer_ind, ValueDistributionType value_dist_type) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_nodalScalarResult__SWIG_3(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, VectReal.getCPtr(lc_fac), layer_ind, (int)value_dist_type), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal nodalScalarResult(Model model, SurfaceResultTag tag, double z_rel, VectReal lc_fac, int layer_ind) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_nodalScalarResult__SWIG_4(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, VectReal.getCPtr(lc_fac), layer_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal nodalScalarResult(Model model, SurfaceResultTag tag, double z_rel, VectReal lc_fac) {
    VectReal ret = new VectReal(quadariafebPINVOKE.ShellMesh_nodalScalarResult__SWIG_5(swigCPtr, Model.getCPtr(model), (int)tag, z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three overloads: lc and fac, lc_fac as a VectReal, or fac alone.
  /// </summary>
  public VectVec3d nodalPrincipalResult(Model model, Surface3DVecEvalStrategy eval_strat, int lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalPrincipalResult__SWIG_0(swigCPtr, Model.getCPtr(model), Surface3DVecEvalStrategy.getCPtr(eval_strat), lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalPrincipalResult(Model model, Surface3DVecEvalStrategy eval_strat, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalPrincipalResult__SWIG_1(swigCPtr, Model.getCPtr(model), Surface3DVecEvalStrategy.getCPtr(eval_strat), VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalPrincipalResult(Model model, Surface3DVecEvalStrategy eval_strat, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalPrincipalResult__SWIG_2(swigCPtr, Model.getCPtr(model), Surface3DVecEvalStrategy.getCPtr(eval_strat), fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Eight overloads: a single Vec3d flow_dir, or VectVec3d flow_dirs with flow_dirs_pos, crossed
  /// with lc and fac or lc_fac, each with or without theta.
  /// </summary>
  public VectVec3d nodalFlowDirResult(Model model, Vec3d flow_dir, double z_rel, int lc, double fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_0(swigCPtr, Model.getCPtr(model), Vec3d.getCPtr(flow_dir), z_rel, lc, fac, theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Model model, Vec3d flow_dir, double z_rel, int lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_1(swigCPtr, Model.getCPtr(model), Vec3d.getCPtr(flow_dir), z_rel, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Model model, Vec3d flow_dir, double z_rel, VectReal lc_fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_2(swigCPtr, Model.getCPtr(model), Vec3d.getCPtr(flow_dir), z_rel, VectReal.getCPtr(lc_fac), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Model model, Vec3d flow_dir, double z_rel, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_3(swigCPtr, Model.getCPtr(model), Vec3d.getCPtr(flow_dir), z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// flow_dirs and flow_dirs_pos are passed to native code as two separate vector handles.
  /// </summary>
  public VectVec3d nodalFlowDirResult(Model model, VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, int lc, double fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_4(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, lc, fac, theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Model model, VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, int lc, double fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_5(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, lc, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Model model, VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, VectReal lc_fac, double theta) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_6(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, VectReal.getCPtr(lc_fac), theta), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectVec3d nodalFlowDirResult(Model model, VectVec3d flow_dirs, VectVec3d flow_dirs_pos, double z_rel, VectReal lc_fac) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.ShellMesh_nodalFlowDirResult__SWIG_7(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(flow_dirs), VectVec3d.getCPtr(flow_dirs_pos), z_rel, VectReal.getCPtr(lc_fac)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
