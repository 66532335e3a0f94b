/*
 * Wraps a native strategy object that maps an integer index to a direction vector. There is no
 * public constructor, so instances come only from native pointers wrapped inside this assembly,
 * and the object is owned only if that code says so.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class ElementDirectionStrategy : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public and read by Dispose: when true, the native object is deleted.
    /// </summary>
    public bool swigCMemOwn;

    internal ElementDirectionStrategy(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ElementDirectionStrategy obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ElementDirectionStrategy() {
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
            quadariafebPINVOKE.delete_ElementDirectionStrategy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Wraps the native vector without ownership, so disposing the returned Vec3d frees nothing,
    /// and no exception check follows.
    /// </summary>
    public virtual Vec3d elementDir(int i) {
      return new Vec3d(quadariafebPINVOKE.ElementDirectionStrategy_elementDir(swigCPtr, i), false);
    }

  }

}
