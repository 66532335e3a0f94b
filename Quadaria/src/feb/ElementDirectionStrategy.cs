/*
 * Thin wrapper over a native strategy object that reports a direction vector for an element index.
 * Ownership and disposal follow the same swigCMemOwn rule as the other handle wrappers, and
 * elementDir is virtual.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElementDirectionStrategy : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal ElementDirectionStrategy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementDirectionStrategy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementDirectionStrategy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElementDirectionStrategy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual Vec3d elementDir(uint i) {
    // The Vec3d wraps native memory without ownership, so disposing it leaves that memory alone.
    Vec3d ret = new Vec3d(quadariaPINVOKE.ElementDirectionStrategy_elementDir(swigCPtr, i), false);
    return ret;
  }

}

}
