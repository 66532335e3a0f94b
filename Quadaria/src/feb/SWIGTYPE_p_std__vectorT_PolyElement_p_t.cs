/*
 * Opaque handle to a native vector of PolyElement pointers. It only passes the pointer on to other
 * native calls and, having no Dispose or finalizer, never releases the vector.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_PolyElement_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_PolyElement_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_PolyElement_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_PolyElement_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
