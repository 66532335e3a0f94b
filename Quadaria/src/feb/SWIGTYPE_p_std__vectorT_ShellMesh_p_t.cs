/*
 * Opaque handle to a native pointer for a vector of ShellMesh pointers. It ignores futureUse and
 * has no Dispose, and the protected constructor leaves a zero handle for derived types.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class SWIGTYPE_p_std__vectorT_ShellMesh_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_ShellMesh_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_ShellMesh_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_ShellMesh_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
