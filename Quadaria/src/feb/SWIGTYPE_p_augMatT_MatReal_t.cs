/*
 * Holds an opaque native pointer that can be passed back to native calls; nothing here frees the
 * object it points to.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class SWIGTYPE_p_augMatT_MatReal_t {
    private HandleRef swigCPtr;
    
    /// <summary>
    /// The second argument is unused.
    /// </summary>
    internal SWIGTYPE_p_augMatT_MatReal_t(IntPtr cPtr, bool futureUse) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    protected SWIGTYPE_p_augMatT_MatReal_t() {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    
    internal static HandleRef getCPtr(SWIGTYPE_p_augMatT_MatReal_t obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
  }

}
