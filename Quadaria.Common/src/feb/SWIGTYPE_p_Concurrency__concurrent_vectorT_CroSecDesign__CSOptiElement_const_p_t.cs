/*
 * Carries a native pointer opaquely, with no managed access to what it points at and no Dispose or
 * finalizer, so it can be handed from one native call to another.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t obj) {
    // A null wrapper maps to a zero handle, which reaches native code as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
