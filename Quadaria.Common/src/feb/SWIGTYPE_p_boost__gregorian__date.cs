/*
 * Wraps a native pointer opaquely so it can be handed to native calls as a HandleRef without any
 * managed access to the object behind it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_boost__gregorian__date {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_boost__gregorian__date(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_boost__gregorian__date() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_boost__gregorian__date obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_boost__gregorian__date obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
