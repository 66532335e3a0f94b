/*
 * Wraps a native ElementDirectionStrategy built from direction vectors, positions, a list of
 * TriMembrane3D elements and a node vector. The only query, elementDir, asks the native object for
 * the direction of element i and returns it as a Vec3d that does not own its native memory.
 * Disposal and ownership transfer follow the same pattern as the other wrappers, using the
 * inherited ownership flag.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class NeaerstElementDirectionStrategy : ElementDirectionStrategy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, and this class keeps the raw one for its own native
  /// calls.
  /// </summary>
  internal NeaerstElementDirectionStrategy(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.NeaerstElementDirectionStrategy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(NeaerstElementDirectionStrategy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws unless this wrapper owns the native object. It clears ownership before Dispose so the
  /// returned handle stays valid.
  /// </summary>
  internal static HandleRef swigRelease(NeaerstElementDirectionStrategy obj) {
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
    // Deletes only when the handle is live and owned. It then zeroes the handle and always runs
    // the base cleanup.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_NeaerstElementDirectionStrategy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// All four collections are passed by handle, and the wrapper takes ownership of the new native
  /// object. Native errors are rethrown below.
  /// </summary>
  public NeaerstElementDirectionStrategy(VectVec3d dirs, VectVec3d pos, VectTriMembrane3D elems, SWIGTYPE_p_std__vectorT_geom__Vertex_p_t nodes) : this(quadariafebPINVOKE.new_NeaerstElementDirectionStrategy(VectVec3d.getCPtr(dirs), VectVec3d.getCPtr(pos), VectTriMembrane3D.getCPtr(elems), SWIGTYPE_p_std__vectorT_geom__Vertex_p_t.getCPtr(nodes)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3d elementDir(int i) {
    // The Vec3d wrapper is created with ownership false, so disposing it never frees the native
    // vector.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.NeaerstElementDirectionStrategy_elementDir(swigCPtr, i), false);
    return ret;
  }

}
}
