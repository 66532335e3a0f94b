/*
 * Opaque handle to a native VecConstraints pointer. It only stores the pointer for getCPtr,
 * ignores futureUse, and has no Dispose, so it never deletes the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class SWIGTYPE_p_VecConstraints {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_VecConstraints(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_VecConstraints() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_VecConstraints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
