/*
 * Carries an opaque native pointer between calls without exposing its contents; there is no
 * Dispose or finalizer, so the pointed-to object is never freed here.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t {
    private HandleRef swigCPtr;
    
    /// <summary>
    /// futureUse is ignored; only the pointer is kept.
    /// </summary>
    internal SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t(IntPtr cPtr, bool futureUse) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    protected SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t() {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    
    internal static HandleRef getCPtr(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_ElementCroSec_p_t obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
  }

}
