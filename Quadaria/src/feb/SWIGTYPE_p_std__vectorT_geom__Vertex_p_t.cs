/*
 * Holds an opaque pointer to a native vector of Vertex pointers so it can be handed back to native
 * calls. The class has no Dispose or finalizer and never frees what it points to. The futureUse
 * argument is ignored.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_geom__Vertex_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_geom__Vertex_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
