/*
 * Keeps a native pointer opaque for passing between native calls; this class has no Dispose or
 * finalizer and never frees it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_date {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_date(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_date() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_date obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_date obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
