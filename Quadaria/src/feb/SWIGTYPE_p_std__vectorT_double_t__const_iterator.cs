/*
 * Keeps an opaque native pointer for passing between native calls; with no Dispose or finalizer,
 * it never releases what the pointer refers to.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class SWIGTYPE_p_std__vectorT_double_t__const_iterator {
    private HandleRef swigCPtr;
    
    internal SWIGTYPE_p_std__vectorT_double_t__const_iterator(IntPtr cPtr, bool futureUse) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    /// <summary>
    /// Lets subclasses start from a zero pointer.
    /// </summary>
    protected SWIGTYPE_p_std__vectorT_double_t__const_iterator() {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    
    internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_double_t__const_iterator obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
  }

}
