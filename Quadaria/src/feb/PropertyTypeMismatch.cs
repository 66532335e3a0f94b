/*
 * Wraps a native object whose only public entry is a constructor that creates and owns it.
 * Dispose, also run by the finalizer, deletes that object under a lock and zeroes the handle, so
 * repeated calls only suppress finalization.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class PropertyTypeMismatch : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;
    
    internal PropertyTypeMismatch(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(PropertyTypeMismatch obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    ~PropertyTypeMismatch() {
       Dispose();
    }
    
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_PropertyTypeMismatch(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public PropertyTypeMismatch() : this(quadariaPINVOKE.new_PropertyTypeMismatch(), true) {
    }

}

}
