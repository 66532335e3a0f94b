/*
 * Opaque handle to a native tvmet vector type that holds the raw pointer for passing to native
 * calls and releases nothing itself.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_tvmet__VectorT_real_2_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_tvmet__VectorT_real_2_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The protected constructor leaves a zero handle, so getCPtr on such an instance hands native
  /// code a null pointer.
  /// </summary>
  protected SWIGTYPE_p_tvmet__VectorT_real_2_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_tvmet__VectorT_real_2_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
