/*
 * Wrapper for the state of a family-based element, layered over CSOptiElement_State with an upcast
 * pointer passed to the base. Its native destructor is not reachable. Disposing an owning instance
 * therefore throws MethodAccessException instead of freeing memory.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiElement_FamilyBased_State : CSOptiElement_State {
  private HandleRef swigCPtr;

  internal CSOptiElement_FamilyBased_State(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CSOptiElement_FamilyBased_State_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiElement_FamilyBased_State obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing ownership before Dispose is what lets Dispose skip the throwing branch. A non-owning
  /// argument is rejected, and null maps to a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(CSOptiElement_FamilyBased_State obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// An owning wrapper throws here whether disposed explicitly or finalised. A non-owning one just
  /// zeroes its handle and passes on to the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

}

}
