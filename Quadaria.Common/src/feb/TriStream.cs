/*
 * Wraps a native tracer built from a Mesh and a vector of nodal positions, with optional iteration
 * and tolerance settings. Vectors of nodal scalars, nodal vectors and element vectors are passed
 * in through the add methods, each of which returns an int from the native side. The trace methods
 * select a result through res_ind. They run between two points p1 and p2, from a start triangle
 * and point, or, for iso lines, from a value. numberOfFlowPaths and flowpath then read back the
 * flow paths held by the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class TriStream : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public ownership flag; Dispose deletes the native tracer only while it is true.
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
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The lock and the zeroed handle make repeated disposal a no-op.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_TriStream(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// The shorter overloads drop dLtol, then Ltol, then maxits, and each maps to its own native
    /// constructor; each checks for a pending native exception after construction.
    /// </summary>
    public TriStream(Mesh mesh, VectVec3d nodal_disp_pos, int maxits, double Ltol, double dLtol) : this(quadariafebPINVOKE.new_TriStream__SWIG_0(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos), maxits, Ltol, dLtol), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriStream(Mesh mesh, VectVec3d nodal_disp_pos, int maxits, double Ltol) : this(quadariafebPINVOKE.new_TriStream__SWIG_1(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos), maxits, Ltol), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriStream(Mesh mesh, VectVec3d nodal_disp_pos, int maxits) : this(quadariafebPINVOKE.new_TriStream__SWIG_2(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos), maxits), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriStream(Mesh mesh, VectVec3d nodal_disp_pos) : this(quadariafebPINVOKE.new_TriStream__SWIG_3(Mesh.getCPtr(mesh), VectVec3d.getCPtr(nodal_disp_pos)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public int addNodalScals(VectReal nscals) {
      // Passes the scalar vector by handle and returns the native int result, rethrowing any
      // native error after the call.
      int ret = quadariafebPINVOKE.TriStream_addNodalScals(swigCPtr, VectReal.getCPtr(nscals));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int addNodalVecs(VectVec3d nvecs) {
      int ret = quadariafebPINVOKE.TriStream_addNodalVecs(swigCPtr, VectVec3d.getCPtr(nvecs));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int addElemVecs(VectVec3d nvecs) {
      // Same call shape as addNodalVecs, but it goes to the native element entry point.
      int ret = quadariafebPINVOKE.TriStream_addElemVecs(swigCPtr, VectVec3d.getCPtr(nvecs));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void traceNodalDirections(int res_ind, TriStreamTriangle str_tri, Vec3d x0, TriStreamParticle particle, SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t pathes, SWIGTYPE_p_std__setT_TriStreamTriangle_p_t str_tri_visited, int max_iter) {
      // pathes and str_tri_visited are native containers passed by pointer, so anything the native
      // trace writes into them lands in the caller's objects; the next overload omits max_iter.
      quadariafebPINVOKE.TriStream_traceNodalDirections__SWIG_0(swigCPtr, res_ind, TriStreamTriangle.getCPtr(str_tri), Vec3d.getCPtr(x0), TriStreamParticle.getCPtr(particle), SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t.getCPtr(pathes), SWIGTYPE_p_std__setT_TriStreamTriangle_p_t.getCPtr(str_tri_visited), max_iter);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void traceNodalDirections(int res_ind, TriStreamTriangle str_tri, Vec3d x0, TriStreamParticle particle, SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t pathes, SWIGTYPE_p_std__setT_TriStreamTriangle_p_t str_tri_visited) {
      quadariafebPINVOKE.TriStream_traceNodalDirections__SWIG_1(swigCPtr, res_ind, TriStreamTriangle.getCPtr(str_tri), Vec3d.getCPtr(x0), TriStreamParticle.getCPtr(particle), SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t.getCPtr(pathes), SWIGTYPE_p_std__setT_TriStreamTriangle_p_t.getCPtr(str_tri_visited));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Overloads that take two points; the shorter ones drop inertia, max_iter and sec_length, in
    /// that order.
    /// </summary>
    public void traceNodalDirections(int res_ind, Vec3d p1, Vec3d p2, double sec_length, int max_iter, bool inertia) {
      quadariafebPINVOKE.TriStream_traceNodalDirections__SWIG_2(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length, max_iter, inertia);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void traceNodalDirections(int res_ind, Vec3d p1, Vec3d p2, double sec_length, int max_iter) {
      quadariafebPINVOKE.TriStream_traceNodalDirections__SWIG_3(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length, max_iter);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void traceNodalDirections(int res_ind, Vec3d p1, Vec3d p2, double sec_length) {
      quadariafebPINVOKE.TriStream_traceNodalDirections__SWIG_4(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void traceNodalDirections(int res_ind, Vec3d p1, Vec3d p2) {
      quadariafebPINVOKE.TriStream_traceNodalDirections__SWIG_5(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public double traceIsoLine(int res_ind, TriStreamTriangle str_tri, Vec3d x0, TriStreamParticle particle, SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t pathes, SWIGTYPE_p_std__setT_TriStreamTriangle_p_t str_tri_visited) {
      // This overload returns a double straight from native code instead of a vector.
      double ret = quadariafebPINVOKE.TriStream_traceIsoLine__SWIG_0(swigCPtr, res_ind, TriStreamTriangle.getCPtr(str_tri), Vec3d.getCPtr(x0), TriStreamParticle.getCPtr(particle), SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t.getCPtr(pathes), SWIGTYPE_p_std__setT_TriStreamTriangle_p_t.getCPtr(str_tri_visited));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public VectReal traceIsoLine(int res_ind, Vec3d p1, Vec3d p2, double sec_length) {
      // The result is owned, so disposing the VectReal deletes the native vector.
      VectReal ret = new VectReal(quadariafebPINVOKE.TriStream_traceIsoLine__SWIG_1(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2), sec_length), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public VectReal traceIsoLine(int res_ind, Vec3d p1, Vec3d p2) {
      VectReal ret = new VectReal(quadariafebPINVOKE.TriStream_traceIsoLine__SWIG_2(swigCPtr, res_ind, Vec3d.getCPtr(p1), Vec3d.getCPtr(p2)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public VectReal traceIsoLine(int res_ind, double val, double sec_length) {
      // The value-based overloads return an owned VectReal and do not check for a pending native
      // exception after the call.
      VectReal ret = new VectReal(quadariafebPINVOKE.TriStream_traceIsoLine__SWIG_3(swigCPtr, res_ind, val, sec_length), true);
      return ret;
    }

    public VectReal traceIsoLine(int res_ind, double val) {
      VectReal ret = new VectReal(quadariafebPINVOKE.TriStream_traceIsoLine__SWIG_4(swigCPtr, res_ind, val), true);
      return ret;
    }

    public int numberOfFlowPaths() {
      // Returns the native count; use it as the upper bound for ind in flowpath.
      return quadariafebPINVOKE.TriStream_numberOfFlowPaths(swigCPtr);
    }

    public VectFlowPathPos flowpath(int ind) {
      // The returned VectFlowPathPos wraps the native path without ownership and does not check
      // ind on the managed side.
      return new VectFlowPathPos(quadariafebPINVOKE.TriStream_flowpath(swigCPtr, ind), false);
    }

  }

}
