/*
 * Keeps a native pointer in an opaque wrapper so it can travel between native calls; the wrapper
 * has no Dispose and never deletes the pointer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic(IntPtr cPtr, bool futureUse) {
    // The pointer is stored as given and is not checked; a zero IntPtr gives a zero handle.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
