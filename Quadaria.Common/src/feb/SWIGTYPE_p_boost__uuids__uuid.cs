/*
 * Holds a native pointer in an opaque wrapper that has no methods of its own; other code reads it
 * back as a HandleRef.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_boost__uuids__uuid {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_boost__uuids__uuid(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_boost__uuids__uuid() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_boost__uuids__uuid obj) {
    // A null wrapper gives a zero handle rather than an exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_boost__uuids__uuid obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
