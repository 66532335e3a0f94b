/*
 * Holds a raw native pointer inside SWIGTYPE_p_BoundaryState so other wrapper code can pass it
 * back into native calls; the class has no operations of its own and never frees the pointer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_BoundaryState {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_BoundaryState(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_BoundaryState() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_BoundaryState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_BoundaryState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
