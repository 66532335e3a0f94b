/*
 * Specializes Load for loads placed along an element, adding only pos, which is read from native
 * code. Its own swigCPtr holds the LoadOnLine pointer. The Load base receives the pointer
 * converted by LoadOnLine_SWIGUpcast.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadOnLine : Load {
  private HandleRef swigCPtr;

  internal LoadOnLine(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadOnLine_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadOnLine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears ownership before Dispose so the native object survives and its pointer can be handed
  /// on. Throws if not owned.
  /// </summary>
  internal static HandleRef swigRelease(LoadOnLine obj) {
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
  /// The ownership flag is shared and inherited, so clearing it here before base.Dispose makes
  /// Load.Dispose only zero its handle, without deleting the object a second time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadOnLine(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public virtual double pos() {
    return quadariafebPINVOKE.LoadOnLine_pos(swigCPtr);
  }

}

}
