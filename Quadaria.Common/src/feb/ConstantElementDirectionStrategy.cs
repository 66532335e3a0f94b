namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Direction strategy that gives one fixed direction, taken from the constructor argument.
/// </summary>
public class ConstantElementDirectionStrategy : ElementDirectionStrategy {
  private HandleRef swigCPtr;

  internal ConstantElementDirectionStrategy(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ConstantElementDirectionStrategy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConstantElementDirectionStrategy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ConstantElementDirectionStrategy obj) {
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

  /// <summary>
  /// The derived native object is deleted first. With ownership cleared, base.Dispose does not
  /// delete again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ConstantElementDirectionStrategy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A native error raised while reading dir is rethrown here.
  /// </summary>
  public ConstantElementDirectionStrategy(Vec3d dir) : this(quadariafebPINVOKE.new_ConstantElementDirectionStrategy(Vec3d.getCPtr(dir)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// i is passed through unchecked. The returned Vec3d does not own its memory, so disposing it
  /// never frees native data.
  /// </summary>
  public override Vec3d elementDir(int i) {
    return new Vec3d(quadariafebPINVOKE.ConstantElementDirectionStrategy_elementDir(swigCPtr, i), false);
  }
}

}
