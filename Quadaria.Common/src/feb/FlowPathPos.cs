/*
 * Wraps a native record holding two Vec3d positions, pos_disp and pos, and an on_boundary flag,
 * each exposed as a property that reads or writes through the handle. One constructor sets all
 * three fields and checks for pending native errors; the parameterless one does not check. The
 * wrapper owns its native record and deletes it once on Dispose or finalization.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class FlowPathPos : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal FlowPathPos(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FlowPathPos obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FlowPathPos() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_FlowPathPos(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The getter wraps the returned pointer with ownership false, so disposing the Vec3d it returns
  /// deletes nothing. A zero pointer gives null.
  /// </summary>
  public Vec3d pos_disp {
    set {
      // A null value is sent as a zero pointer.
      quadariafebPINVOKE.FlowPathPos_pos_disp_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.FlowPathPos_pos_disp_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    } 
  }

  public Vec3d pos {
    set {
      quadariafebPINVOKE.FlowPathPos_pos_set(swigCPtr, Vec3d.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.FlowPathPos_pos_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    } 
  }

  /// <summary>
  /// A plain bool is passed by value, so no handle or null check is involved.
  /// </summary>
  public bool on_boundary {
    set {
      quadariafebPINVOKE.FlowPathPos_on_boundary_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.FlowPathPos_on_boundary_get(swigCPtr);
    } 
  }

  public FlowPathPos(Vec3d _pos_disp, Vec3d _pos, bool _on_boundary) : this(quadariafebPINVOKE.new_FlowPathPos__SWIG_0(Vec3d.getCPtr(_pos_disp), Vec3d.getCPtr(_pos), _on_boundary), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the three-argument constructor, this one does not check for pending native errors after
  /// construction.
  /// </summary>
  public FlowPathPos() : this(quadariafebPINVOKE.new_FlowPathPos__SWIG_1(), true) {
  }

}
}
