/*
 * Opaque holder for a native pointer, created and read only by internal code and never freed by
 * this class.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_DofInfoElem {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_DofInfoElem(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_DofInfoElem() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_DofInfoElem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_DofInfoElem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
