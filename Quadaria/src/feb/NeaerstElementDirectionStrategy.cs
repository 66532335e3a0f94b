/*
 * Wraps a native strategy built from direction vectors, positions, triangular shell elements and
 * nodes. elementDir(i) returns a direction for element i as a Vec3d.
 */
namespace feb;
using System;
using System.Runtime.InteropServices;

public class NeaerstElementDirectionStrategy : ElementDirectionStrategy {
  private HandleRef swigCPtr;

  internal NeaerstElementDirectionStrategy(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.NeaerstElementDirectionStrategy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(NeaerstElementDirectionStrategy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NeaerstElementDirectionStrategy() {
     Dispose();
  }

  /// <summary>
  /// Deletes the native object only if owned, zeroes the handle, then releases the base wrapper.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_NeaerstElementDirectionStrategy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public NeaerstElementDirectionStrategy(VectVec3d dirs, VectVec3d pos, VectTriShell3D elems, SWIGTYPE_p_std__vectorT_geom__Vertex_p_t nodes) : this(quadariaPINVOKE.new_NeaerstElementDirectionStrategy(VectVec3d.getCPtr(dirs), VectVec3d.getCPtr(pos), VectTriShell3D.getCPtr(elems), SWIGTYPE_p_std__vectorT_geom__Vertex_p_t.getCPtr(nodes)), true) {
    // Construction is the only call here that checks for a pending native exception.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3d elementDir(uint i) {
    // The Vec3d wrapper is created with ownership false.
    Vec3d ret = new Vec3d(quadariaPINVOKE.NeaerstElementDirectionStrategy_elementDir(swigCPtr, i), false);
    return ret;
  }

}
