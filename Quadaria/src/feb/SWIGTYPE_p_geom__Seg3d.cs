/*
 * Holds an opaque native geom Seg3d pointer for passing between native calls. It never frees that
 * pointer, and the protected constructor gives a zero handle.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_geom__Seg3d {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_geom__Seg3d(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_geom__Seg3d() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_geom__Seg3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
