/*
 * Holds a native pointer as an opaque HandleRef and offers no other operations. getCPtr returns
 * that handle, or a zero handle for a null object, so the wrapper can be handed on to native
 * calls.
 */
using System.Runtime.CompilerServices;
using System;
using System.Runtime.InteropServices;

namespace feb {
public class SWIGTYPE_p_std__vectorT_VecReal_t {
  private HandleRef swigCPtr;
  
  internal SWIGTYPE_p_std__vectorT_VecReal_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  protected SWIGTYPE_p_std__vectorT_VecReal_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }
  
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_VecReal_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
