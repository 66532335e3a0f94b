/*
 * Wraps a native triangle object, built from a TriFace, an element index, node indexes and nodal
 * positions, and forwards coordinate conversions and tracing calls to quadariafebPINVOKE. The
 * trace methods take a TriStreamParticle and a vector list and return the native bool result. The
 * particle is passed by handle, so any change native code makes to it is seen through its L, b,
 * edge and path properties. Each call that can raise a native exception is followed by a
 * SWIGPendingException check that rethrows it in managed code. Ownership and disposal follow the
 * same flag-and-handle pattern as TriStreamParticle.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class TriStreamTriangle : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// This field is public so TriStreamTriangle2ndOrder shares the one flag. Its Dispose clears the
  /// flag first, so the base Dispose then only drops its pointer.
  /// </summary>
  public bool swigCMemOwn;

  internal TriStreamTriangle(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriStreamTriangle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TriStreamTriangle() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking the wrapper keeps concurrent Dispose calls from both passing the owned check and
    // deleting twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriStreamTriangle(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null argument is sent as a zero handle. The new native object is owned by this wrapper, and
  /// a pending native exception is rethrown before the caller receives it.
  /// </summary>
  public TriStreamTriangle(TriFace face, int elem_ind, VectIndexes node_ind, VectVec3d updated_nodal_pos) : this(quadariafebPINVOKE.new_TriStreamTriangle(TriFace.getCPtr(face), elem_ind, VectIndexes.getCPtr(node_ind), VectVec3d.getCPtr(updated_nodal_pos)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d global2barycentric(Vec3d p) {
    // The returned Vec3d owns its native result, so the caller should dispose it. If an exception
    // is pending, that wrapper is dropped and left to its finalizer.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.TriStreamTriangle_global2barycentric(swigCPtr, Vec3d.getCPtr(p)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public FlowPathPos barycentric2global(Vec3d L) {
    // The FlowPathPos is owned the same way as global2barycentric's result, and is dropped to its
    // finalizer if a native exception is pending.
    FlowPathPos ret = new FlowPathPos(quadariafebPINVOKE.TriStreamTriangle_barycentric2global(swigCPtr, Vec3d.getCPtr(L)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each overload calls its own native entry point. The shorter ones leave the omitted maxits,
  /// Ltol, dLtol and straighten_path to the native side instead of choosing values here.
  /// </summary>
  public bool traceVelocities(TriStreamParticle particle, VectVec3d v, int maxits, double Ltol, double dLtol, bool straighten_path) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_traceVelocities__SWIG_0(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits, Ltol, dLtol, straighten_path);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool traceVelocities(TriStreamParticle particle, VectVec3d v, int maxits, double Ltol, double dLtol) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_traceVelocities__SWIG_1(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits, Ltol, dLtol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool traceVelocities(TriStreamParticle particle, VectVec3d v, int maxits, double Ltol) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_traceVelocities__SWIG_2(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits, Ltol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool traceVelocities(TriStreamParticle particle, VectVec3d v, int maxits) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_traceVelocities__SWIG_3(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool traceVelocities(TriStreamParticle particle, VectVec3d v) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_traceVelocities__SWIG_4(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This uses the same overload scheme as traceVelocities, but has no straighten_path argument.
  /// </summary>
  public bool tracePrincipalDirection_2ndOrder(TriStreamParticle particle, VectVec3d v, int maxits, double Ltol, double dLtol) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_0(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits, Ltol, dLtol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool tracePrincipalDirection_2ndOrder(TriStreamParticle particle, VectVec3d v, int maxits, double Ltol) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_1(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits, Ltol);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool tracePrincipalDirection_2ndOrder(TriStreamParticle particle, VectVec3d v, int maxits) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_2(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v), maxits);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool tracePrincipalDirection_2ndOrder(TriStreamParticle particle, VectVec3d v) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_tracePrincipalDirection_2ndOrder__SWIG_3(swigCPtr, TriStreamParticle.getCPtr(particle), VectVec3d.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the particle's handle, a single Vec3d vertex_v and the iso value. The bool result comes
  /// straight from native code.
  /// </summary>
  public bool traceIsoLine(TriStreamParticle particle, Vec3d vertex_v, double iso_v) {
    bool ret = quadariafebPINVOKE.TriStreamTriangle_traceIsoLine(swigCPtr, TriStreamParticle.getCPtr(particle), Vec3d.getCPtr(vertex_v), iso_v);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TriFace face() {
    IntPtr cPtr = quadariafebPINVOKE.TriStreamTriangle_face(swigCPtr);
    // The TriFace wrapper is built with ownership false, so disposing it leaves the triangle's
    // face in place. A zero pointer comes back as null.
    return (cPtr == IntPtr.Zero) ? null : new TriFace(cPtr, false);
  }

  public int nodeInd(int ind) {
    return quadariafebPINVOKE.TriStreamTriangle_nodeInd(swigCPtr, ind);
  }

  public int elemInd() {
    return quadariafebPINVOKE.TriStreamTriangle_elemInd(swigCPtr);
  }

}

}
