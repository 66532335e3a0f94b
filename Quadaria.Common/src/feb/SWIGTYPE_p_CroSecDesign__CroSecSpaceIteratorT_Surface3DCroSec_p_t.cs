/*
 * Keeps a native pointer opaque so managed code can pass it around without reading it; nothing
 * here deletes the native object.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  /// <summary>
  /// Gives back the same handle as getCPtr; there is no ownership flag here, and the wrapper stays
  /// usable afterwards.
  /// </summary>
  internal static HandleRef swigRelease(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Surface3DCroSec_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
