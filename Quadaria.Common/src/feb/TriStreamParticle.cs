/*
 * Wraps a native particle object through P/Invoke calls on quadariafebPINVOKE, keeping the native
 * pointer in a HandleRef and forwarding every method and property to a native entry point. A
 * particle is built from a TriStreamTriangle or copied from another particle, and
 * TriStreamTriangle's trace methods take it as an argument. Whether Dispose or the finalizer frees
 * the native object depends on the ownership flag set at construction.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class TriStreamParticle : IDisposable {
  /// <summary>
  /// Holding the pointer in a HandleRef keeps this wrapper reachable for the length of each native
  /// call. The handle is reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. Dispose clears it before deleting,
  /// so a second Dispose or the finalizer never deletes twice.
  /// </summary>
  public bool swigCMemOwn;

  internal TriStreamParticle(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriStreamParticle obj) {
    // A null particle maps to a zero handle, so callers can pass null straight to native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TriStreamParticle() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriStreamParticle(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls no-ops. A wrapper that never owned the
        // object just drops its pointer here.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TriStreamParticle(TriStreamTriangle tri) : this(quadariafebPINVOKE.new_TriStreamParticle__SWIG_0(TriStreamTriangle.getCPtr(tri)), true) {
  }

  public TriStreamParticle(TriStreamParticle other) : this(quadariafebPINVOKE.new_TriStreamParticle__SWIG_1(TriStreamParticle.getCPtr(other)), true) {
    // The native copy may record an exception instead of failing outright. It is rethrown here,
    // after this wrapper has already taken ownership of the new native object.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void jumpTo(TriStreamTriangle tri_new) {
    quadariafebPINVOKE.TriStreamParticle_jumpTo(swigCPtr, TriStreamTriangle.getCPtr(tri_new));
  }

  public bool pathIsCircular(int first_ind) {
    return quadariafebPINVOKE.TriStreamParticle_pathIsCircular__SWIG_0(swigCPtr, first_ind);
  }

  public bool pathIsCircular() {
    return quadariafebPINVOKE.TriStreamParticle_pathIsCircular__SWIG_1(swigCPtr);
  }

  public void adjustBarycentricCoordinates(double Ltol) {
    quadariafebPINVOKE.TriStreamParticle_adjustBarycentricCoordinates(swigCPtr, Ltol);
  }

  public Vec3d L { 
    set {
      quadariafebPINVOKE.TriStreamParticle_L_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriStreamParticle_L_get(swigCPtr);
      // The Vec3d is built with ownership false, so disposing it never frees native memory. A zero
      // pointer comes back as null.
      return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    } 
  }

  public Vec3d b { 
    set {
      quadariafebPINVOKE.TriStreamParticle_b_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriStreamParticle_b_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    } 
  }

  public bool dir { 
    set {
      quadariafebPINVOKE.TriStreamParticle_dir_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.TriStreamParticle_dir_get(swigCPtr);
    } 
  }

  public bool inertia { 
    set {
      quadariafebPINVOKE.TriStreamParticle_inertia_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.TriStreamParticle_inertia_get(swigCPtr);
    } 
  }

  public int edge { 
    set {
      quadariafebPINVOKE.TriStreamParticle_edge_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.TriStreamParticle_edge_get(swigCPtr);
    } 
  }

  public VectFlowPathPos path { 
    set {
      quadariafebPINVOKE.TriStreamParticle_path_set(swigCPtr, VectFlowPathPos.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.TriStreamParticle_path_get(swigCPtr);
      // As with L and b, the returned vector wrapper does not own its native memory.
      return (cPtr == IntPtr.Zero) ? null : new VectFlowPathPos(cPtr, false);
    } 
  }

  public int edgeNodeInd(int ind) {
    return quadariafebPINVOKE.TriStreamParticle_edgeNodeInd(swigCPtr, ind);
  }

}

}
