/*
 * Wraps a native vertex: a position, an index, and an optional local coordinate system. It is the
 * base of Node. Every member forwards through quadariaPINVOKE using swigCPtr. clone and copy are
 * virtual hooks that Node overrides. Getters that return wrappers, pos and coosys, alias native
 * storage. x, y, z, ind and distance return plain values.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Vertex : DeepCloneable {
  /// <summary>
  /// Pointer to the Vertex part of the native object. Node passes in the address it upcast to
  /// Vertex.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The DeepCloneable base receives the pointer upcast once more by Vertex_SWIGUpcast.
  /// </summary>
  internal Vertex(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Vertex_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vertex() {
    Dispose();
  }

  /// <summary>
  /// Under the lock, deletes the native vertex only if this wrapper owns it, zeroes the pointer,
  /// suppresses finalization, then calls base.Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Vertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owns (true) the native vertex it creates from the three coordinates.
  /// </summary>
  public Vertex(double X, double Y, double Z) : this(quadariaPINVOKE.new_Vertex__SWIG_1(X, Y, Z), true) {
  }

  /// <summary>
  /// Copy constructor taking a pointer map, the same map type that clone and copy accept.
  /// </summary>
  public Vertex(Vertex arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Vertex__SWIG_2(Vertex.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vertex(Vertex arg) : this(quadariaPINVOKE.new_Vertex__SWIG_3(Vertex.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper around the pointer from native assign.
  /// </summary>
  public Vertex assign(Vertex arg) {
    Vertex ret = new Vertex(quadariaPINVOKE.Vertex_assign(swigCPtr, Vertex.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Null for a zero pointer. Otherwise a non-owning Vertex wrapper.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Vertex_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Vertex_clone__SWIG_1(swigCPtr);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Virtual, so Node.copy runs instead when the object is a Node.
  /// </summary>
  public virtual void copy(Vertex orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Vertex_copy__SWIG_0(swigCPtr, Vertex.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public  virtual void copy(Vertex orig) {
    quadariaPINVOKE.Vertex_copy__SWIG_1(swigCPtr, Vertex.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The Vec3d is created with false: it views native storage and must not be used after the vertex
  /// is freed.
  /// </summary>
  public Vec3d pos() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Vertex_pos__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Passes new_pos by pointer. A null argument is reported through the pending-exception check.
  /// </summary>
  public void pos(Vec3d new_pos) {
    quadariaPINVOKE.Vertex_pos__SWIG_1(swigCPtr, Vec3d.getCPtr(new_pos));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public double x() {
    double ret = quadariaPINVOKE.Vertex_x(swigCPtr);
    return ret;
  }

  public double y() {
    double ret = quadariaPINVOKE.Vertex_y(swigCPtr);
    return ret;
  }

  public double z() {
    double ret = quadariaPINVOKE.Vertex_z(swigCPtr);
    return ret;
  }

  public void setToPosition(Vec3d new_pos) {
    quadariaPINVOKE.Vertex_setToPosition(swigCPtr, Vec3d.getCPtr(new_pos));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the displacement to native code, which applies it to the stored position.
  /// </summary>
  public void addToPosition(Vec3d disp) {
    quadariaPINVOKE.Vertex_addToPosition(swigCPtr, Vec3d.getCPtr(disp));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Setter overload: passes new_ind to native code and returns the uint that comes back.
  /// </summary>
  public uint ind(uint new_ind) {
    uint ret = quadariaPINVOKE.Vertex_ind__SWIG_0(swigCPtr, new_ind);
    return ret;
  }

  public uint ind() {
    uint ret = quadariaPINVOKE.Vertex_ind__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns a plain double for the distance to n. A native error surfaces as a rethrown exception.
  /// </summary>
  public double distance(Vertex n) {
    double ret = quadariaPINVOKE.Vertex_distance(swigCPtr, Vertex.getCPtr(n));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool hasLocalCooSys() {
    bool ret = quadariaPINVOKE.Vertex_hasLocalCooSys(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Non-owning CooSys wrapper. hasLocalCooSys reports whether a local system is set.
  /// </summary>
  public CooSys coosys() {
    CooSys ret = new CooSys(quadariaPINVOKE.Vertex_coosys__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Passes the CooSys pointer to native code without checking the pending-exception slot.
  /// </summary>
  public void coosys(CooSys coosys) {
    quadariaPINVOKE.Vertex_coosys__SWIG_1(swigCPtr, CooSys.getCPtr(coosys));
  }

}

}
