/*
 * Stores a native pointer behind an opaque type that has no lifetime management, so it is never
 * deleted from here.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified obj) {
    // A null argument returns a zero handle; otherwise the stored handle is returned unchanged.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_CroSecDesign__CroSecStateImp_Plastic_Beam_EC3_Simplified obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
