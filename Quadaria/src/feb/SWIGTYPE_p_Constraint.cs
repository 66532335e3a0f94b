/*
 * Opaque handle to a native Constraint pointer with no methods of its own. It only carries the
 * pointer into other native calls and never frees it, because it has no Dispose or finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_Constraint {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Constraint(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Constraint() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Constraint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
