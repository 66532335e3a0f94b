/*
 * Holds an opaque native pointer returned by and passed to native calls; it has no Dispose or
 * finalizer, so it never frees the referenced object.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t {
    private HandleRef swigCPtr;
    
    internal SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t(IntPtr cPtr, bool futureUse) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    /// <summary>
    /// Lets subclasses start from a zero pointer.
    /// </summary>
    protected SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t() {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    
    internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__vectorT_FlowPathPos_t_t obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
  }

}
