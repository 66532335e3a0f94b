/*
 * Holds an opaque native pointer that is handed back to native calls unchanged; it has no Dispose,
 * so the pointed-to object is never freed here.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class SWIGTYPE_p_std__vectorT_PointState_p_t {
    private HandleRef swigCPtr;
    
    internal SWIGTYPE_p_std__vectorT_PointState_p_t(IntPtr cPtr, bool futureUse) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    protected SWIGTYPE_p_std__vectorT_PointState_p_t() {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    
    internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_PointState_p_t obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
  }

}
