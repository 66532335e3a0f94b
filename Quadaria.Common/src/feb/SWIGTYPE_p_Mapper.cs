/*
 * Wraps a native pointer in a HandleRef tied to its wrapper object; getCPtr and swigRelease both
 * return that handle, or a zero-pointer handle when given null, and the protected constructor
 * builds such an empty wrapper.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_Mapper {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Mapper(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Mapper() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Mapper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(SWIGTYPE_p_Mapper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
