/*
 * Wraps a native stream tracer built on a Mesh and a vector of nodal positions, optionally with an
 * iteration limit and two tolerances. Nodal scalars, nodal vectors and element vectors are added
 * through methods that each return an unsigned value from the native side. The trace methods take
 * a res_ind together with either explicit triangle and particle state or two points p1 and p2.
 * numberOfFlowPaths and flowpath read flow paths held by the native object. Each overload set
 * passes fewer trailing arguments to a different native entry point, so native code supplies the
 * ones left out.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class TriStream : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True for objects from the public constructors. Dispose clears it before deleting the native
  /// tracer once.
  /// </summary>
  public bool swigCMemOwn;

  internal TriStream(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TriStream() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle marks a disposed wrapper, making later calls, including the finalizer's,
      // no-ops.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_TriStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Owning constructor. The next three overloads drop dLtol, then Ltol, then maxits, each calling
  /// its own native entry point.
  /// </summary>
  public TriStream(Mesh mesh, VectVec3d nodal_disp_pos, uint maxits, double Ltol, double dLtol) : this(quadariaPINVOKE.new_TriStream__SWIG_0(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos), maxits, Ltol, dLtol), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriStream(Mesh mesh, VectVec3d nodal_disp_pos, uint maxits, double Ltol) : this(quadariaPINVOKE.new_TriStream__SWIG_1(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos), maxits, Ltol), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriStream(Mesh mesh, VectVec3d nodal_disp_pos, uint maxits) : this(quadariaPINVOKE.new_TriStream__SWIG_2(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos), maxits), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriStream(Mesh mesh, VectVec3d nodal_disp_pos) : this(quadariaPINVOKE.new_TriStream__SWIG_3(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint addNodalScals(VectReal nscals) {
    // Any exception the native call left pending is rethrown before the unsigned result is
    // returned.
    uint ret = quadariaPINVOKE.TriStream_addNodalScals(swigCPtr, VectReal.getCPtr(nscals));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint addNodalVecs(VectVec3d nvecs) {
    uint ret = quadariaPINVOKE.TriStream_addNodalVecs(swigCPtr, VectVec3d.getCPtr(nvecs));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint addElemVecs(VectVec3d nvecs) {
    uint ret = quadariaPINVOKE.TriStream_addElemVecs(swigCPtr, VectVec3d.getCPtr(nvecs));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The pathes and str_tri_visited containers are passed by handle, not copied into managed
  /// objects. The overload without max_iter uses a separate native entry point.
  /// </summary>
  public void traceNodalDirections(uint res_ind, TriStreamTriangle str_tri, Vec3d x0, TriStreamParticle particle, SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t pathes, SWIGTYPE_p_std__setT_TriStreamTriangle_p_t str_tri_visited, uint max_iter) {
    quadariaPINVOKE.TriStream_traceNodalDirections__SWIG_0(swigCPtr, res_ind, TriStreamTriangle.getCPtr(str_tri), Vec3d.getCPtr(x0), TriStreamParticle.getCPtr(particle), SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t.getCPtr(pathes), SWIGTYPE_p_std__setT_TriStreamTriangle_p_t.getCPtr(str_tri_visited), max_iter);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void traceNodalDirections(uint res_ind, TriStreamTriangle str_tri, Vec3d x0, TriStreamParticle particle, SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t pathes, SWIGTYPE_p_std__setT_TriStreamTriangle_p_t str_tri_visited) {
    quadariaPINVOKE.TriStream_traceNodalDirections__SWIG_1(swigCPtr, res_ind, TriStreamTriangle.getCPtr(str_tri), Vec3d.getCPtr(x0), TriStreamParticle.getCPtr(particle), SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t.getCPtr(pathes), SWIGTYPE_p_std__setT_TriStreamTriangle_p_t.getCPtr(str_tri_visited));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Point-to-point variant. The following overloads drop inertia, then max_iter, then sec_length
  /// in turn.
  /// </summary>
  public void traceNodalDirections(uint res_ind, Vec3d p1, Vec3d p2, double sec_length, uint max_iter, bool inertia) {
    quadariaPINVOKE.TriStream_traceNodalDirections__SWIG_2(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length, max_iter, inertia);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void traceNodalDirections(uint res_ind, Vec3d p1, Vec3d p2, double sec_length, uint max_iter) {
    quadariaPINVOKE.TriStream_traceNodalDirections__SWIG_3(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length, max_iter);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void traceNodalDirections(uint res_ind, Vec3d p1, Vec3d p2, double sec_length) {
    quadariaPINVOKE.TriStream_traceNodalDirections__SWIG_4(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void traceNodalDirections(uint res_ind, Vec3d p1, Vec3d p2) {
    quadariaPINVOKE.TriStream_traceNodalDirections__SWIG_5(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload returns a double from the native call, while the point overloads return a
  /// vector.
  /// </summary>
  public double traceIsoLine(uint res_ind, TriStreamTriangle str_tri, Vec3d x0, TriStreamParticle particle, SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t pathes, SWIGTYPE_p_std__setT_TriStreamTriangle_p_t str_tri_visited) {
    double ret = quadariaPINVOKE.TriStream_traceIsoLine__SWIG_0(swigCPtr, res_ind, TriStreamTriangle.getCPtr(str_tri), Vec3d.getCPtr(x0), TriStreamParticle.getCPtr(particle), SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t.getCPtr(pathes), SWIGTYPE_p_std__setT_TriStreamTriangle_p_t.getCPtr(str_tri_visited));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal traceIsoLine(uint res_ind, Vec3d p1, Vec3d p2, double sec_length) {
    // The result wrapper is created with ownership, so disposing it deletes the native vector.
    VectReal ret = new VectReal(quadariaPINVOKE.TriStream_traceIsoLine__SWIG_1(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectReal traceIsoLine(uint res_ind, Vec3d p1, Vec3d p2) {
    VectReal ret = new VectReal(quadariaPINVOKE.TriStream_traceIsoLine__SWIG_2(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint numberOfFlowPaths() {
    uint ret = quadariaPINVOKE.TriStream_numberOfFlowPaths(swigCPtr);
    return ret;
  }

  public VectFlowPathPos flowpath(uint ind) {
    // Unlike the vectors from traceIsoLine, this wrapper is created without ownership. Each call
    // builds a new wrapper around the pointer the native side returns for ind.
    VectFlowPathPos ret = new VectFlowPathPos(quadariaPINVOKE.TriStream_flowpath(swigCPtr, ind), false);
    return ret;
  }

}

}
