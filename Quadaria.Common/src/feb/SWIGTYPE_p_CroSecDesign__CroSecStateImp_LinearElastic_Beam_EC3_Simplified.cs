/*
 * Holds a native pointer opaquely for
 * SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified; managed code cannot
 * inspect it, only pass it on to native calls.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified(IntPtr cPtr, bool futureUse) {
    // The HandleRef ties the pointer to this wrapper so the wrapper is not collected during a
    // native call that uses it.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_CroSecDesign__CroSecStateImp_LinearElastic_Beam_EC3_Simplified obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
