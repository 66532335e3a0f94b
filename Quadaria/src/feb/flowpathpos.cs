/*
 * Wraps a native flow-path position that holds two Vec3d fields and a boundary flag. Each property
 * reads or writes its field through a quadariaPINVOKE call on the held handle, and Dispose deletes
 * the native object only when this wrapper owns it.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;

public class FlowPathPos : IDisposable {
  /// <summary>
  /// Handle to the native object, set to a zero pointer by Dispose so that later Dispose calls skip
  /// the delete.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Dispose deletes the native object only while this is true, and it clears the flag before
  /// deleting.
  /// </summary>
  public bool swigCMemOwn;

  internal FlowPathPos(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FlowPathPos obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FlowPathPos() {  Dispose();  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        quadariaPINVOKE.delete_FlowPathPos(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public Vec3d pos_disp {
    set {
      quadariaPINVOKE.FlowPathPos_pos_disp_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariaPINVOKE.FlowPathPos_pos_disp_get(swigCPtr);
      // The getter wraps the native field without ownership, or returns null for a zero pointer.
      // The setter passes value's handle, so a null value passes a zero pointer.
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      return ret;
    } 
  }

  public Vec3d pos {
    set {
      quadariaPINVOKE.FlowPathPos_pos_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariaPINVOKE.FlowPathPos_pos_get(swigCPtr);
      Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      return ret;
    } 
  }

  public bool on_boundary {
    set {
      quadariaPINVOKE.FlowPathPos_on_boundary_set(swigCPtr, value);
    } 
    get {
      bool ret = quadariaPINVOKE.FlowPathPos_on_boundary_get(swigCPtr);
      return ret;
    } 
  }

  public FlowPathPos(Vec3d _pos_disp, Vec3d _pos, bool _on_boundary) : this(quadariaPINVOKE.new_FlowPathPos__SWIG_0(Vec3d.getCPtr(_pos_disp), Vec3d.getCPtr(_pos), _on_boundary), true) {
    // Rethrows in managed code any exception that the native constructor left pending.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public FlowPathPos() : this(quadariaPINVOKE.new_FlowPathPos__SWIG_1(), true) {
  }

}

}
