/*
 * Wraps a native conflicting-constraints object. The managed side holds a handle and an ownership
 * flag; the parameterless constructor creates an owned object, and Dispose or the finalizer
 * deletes it once.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Same ownership scheme as the other wrappers: owned objects are deleted in Dispose.
/// </summary>
public class ConflictingConstraints : IDisposable {
  /// <summary>
  /// Set to a zero handle after Dispose, which makes later Dispose calls skip the delete.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal ConflictingConstraints(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConflictingConstraints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ConflictingConstraints() {
    Dispose();
  }

  /// <summary>
  /// Under a lock, deletes only if the object is owned, then clears the handle and suppresses
  /// finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ConflictingConstraints(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates an owned native object; no pending native exception is checked here.
  /// </summary>
  public ConflictingConstraints() : this(quadariaPINVOKE.new_ConflictingConstraints(), true) {
  }

}

}
