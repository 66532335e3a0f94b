/*
 * Managed handle to a native ConstantElementDirectionStrategy built from a single Vec3d.
 * elementDir forwards the element index i to the native object and wraps the vector it returns.
 * The public constructor owns the native object, and Dispose deletes it once before calling the
 * base Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class ConstantElementDirectionStrategy : ElementDirectionStrategy {
  private HandleRef swigCPtr;

  internal ConstantElementDirectionStrategy(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ConstantElementDirectionStrategy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConstantElementDirectionStrategy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ConstantElementDirectionStrategy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ConstantElementDirectionStrategy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ConstantElementDirectionStrategy(Vec3d dir) : this(quadariaPINVOKE.new_ConstantElementDirectionStrategy(Vec3d.getCPtr(dir)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Vec3d elementDir(uint i) {
    // The returned Vec3d wrapper is created without ownership, so disposing it does not delete the
    // native vector.
    Vec3d ret = new Vec3d(quadariaPINVOKE.ConstantElementDirectionStrategy_elementDir(swigCPtr, i), false);
    return ret;
  }
}

}
