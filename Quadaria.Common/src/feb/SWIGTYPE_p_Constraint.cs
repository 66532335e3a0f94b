/*
 * Opaque holder for a native pointer: it is built from an IntPtr and read back as a HandleRef, and
 * it has no Dispose or finalizer, so it never frees what it points to.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_Constraint {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Constraint(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Constraint() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Constraint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  internal static HandleRef swigRelease(SWIGTYPE_p_Constraint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
