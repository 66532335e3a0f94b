/*
 * Wraps an opaque native pointer in a HandleRef so it can be passed back into native calls; it
 * offers no operations of its own.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_VecIndexes {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecIndexes(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecIndexes() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecIndexes obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
