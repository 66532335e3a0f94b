/*
 * Wraps a native TriFace, a VertexSet built from three Vertex objects. It forwards geometry
 * queries to native code: area, characteristic length, the local coordinate system, local 2D
 * vertex coordinates, and global-to-barycentric conversion. The wrapper holds two handles to one
 * native object, the upcast VertexSet pointer kept by the base class and its own TriFace pointer.
 * The copy constructors, copy and clone take an optional map handle that is passed through
 * unchanged. Results that refer to existing native data come back as non-owning wrappers, while
 * new values such as barycentric coordinates are owned.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
using System;
using System.Runtime.InteropServices;

public class TriFace : VertexSet {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted by TriFace_SWIGUpcast, so base-class methods act
  /// on the VertexSet part while this class uses cPtr directly.
  /// </summary>
  internal TriFace(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.TriFace_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriFace obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TriFace() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is the flag inherited from VertexSet. It is cleared here, before
        // base.Dispose runs, so the base sees the object as no longer owned.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_TriFace(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TriFace(Vertex node_1, Vertex node_2, Vertex node_3) : this(quadariaPINVOKE.new_TriFace__SWIG_1(Vertex.getCPtr(node_1), Vertex.getCPtr(node_2), Vertex.getCPtr(node_3)), true) {
  }

  public TriFace(TriFace arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_TriFace__SWIG_2(TriFace.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriFace(TriFace arg) : this(quadariaPINVOKE.new_TriFace__SWIG_3(TriFace.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(TriFace orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.TriFace_copy__SWIG_0(swigCPtr, TriFace.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(TriFace orig) {
    quadariaPINVOKE.TriFace_copy__SWIG_1(swigCPtr, TriFace.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.TriFace_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer yields null; otherwise the clone is wrapped without ownership, so disposing
    // the returned object does not delete the native clone.
    TriFace ret = (cPtr == IntPtr.Zero) ? null : new TriFace(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.TriFace_clone__SWIG_1(swigCPtr);
    TriFace ret = (cPtr == IntPtr.Zero) ? null : new TriFace(cPtr, false);
    return ret;
  }

  public TriFace assign(TriFace arg) {
    // Wraps whatever pointer the native assignment returns, with no null check and without
    // ownership, so disposing the result frees nothing.
    TriFace ret = new TriFace(quadariaPINVOKE.TriFace_assign(swigCPtr, TriFace.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double characteristicLength() {
    double ret = quadariaPINVOKE.TriFace_characteristicLength(swigCPtr);
    return ret;
  }

  public virtual double area() {
    double ret = quadariaPINVOKE.TriFace_area(swigCPtr);
    return ret;
  }

  public virtual void updateCooSys() {
    quadariaPINVOKE.TriFace_updateCooSys(swigCPtr);
  }

  public virtual CooSys coosys() {
    IntPtr cPtr = quadariaPINVOKE.TriFace_coosys(swigCPtr);
    // A zero pointer gives null; otherwise the coordinate system is wrapped without ownership and
    // stays tied to the native face.
    CooSys ret = (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
    return ret;
  }

  public virtual void addInfo(TriFaceInfo info) {
    quadariaPINVOKE.TriFace_addInfo(swigCPtr, TriFaceInfo.getCPtr(info));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t localVertexCoordinates() {
    SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t ret = new SWIGTYPE_p_std__vectorT_tvmet__VectorT_real_2_t_t(quadariaPINVOKE.TriFace_localVertexCoordinates(swigCPtr), true);
    return ret;
  }

  public Vec3d global2barycentric(Vec3d x0) {
    // The returned Vec3d owns its native value, so its Dispose frees it; a pending native
    // exception is rethrown after the wrapper is built, and that wrapper is then dropped.
    Vec3d ret = new Vec3d(quadariaPINVOKE.TriFace_global2barycentric(swigCPtr, Vec3d.getCPtr(x0)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
