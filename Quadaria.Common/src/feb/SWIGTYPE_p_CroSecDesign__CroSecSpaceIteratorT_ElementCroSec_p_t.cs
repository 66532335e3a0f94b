/*
 * Wraps a native pointer as an opaque object with no methods beyond those that hand the pointer
 * back out as a HandleRef.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t() {
    // Only subclasses can call this; it leaves a zero handle with no wrapper object attached.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
