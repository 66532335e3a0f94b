/*
 * Managed wrapper for a native family of beam cross-sections, built empty and then filled through
 * add. Each section is registered together with a numeric id, either one at a time or as a vector
 * of sections with a matching vector of ids. It extends the CSFamily wrapper and shares its
 * ownership flag.
 */
using System;
using System.Runtime.InteropServices;
namespace feb {
public class Beam3D_CSFamily : CSFamily {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the upcast pointer and this class keeps the original; both are cleared
  /// during Dispose.
  /// </summary>
  internal Beam3D_CSFamily(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3D_CSFamily_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3D_CSFamily obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Beam3D_CSFamily obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3D_CSFamily(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates an empty native family owned by this wrapper.
  /// </summary>
  public Beam3D_CSFamily() : this(quadariafebPINVOKE.new_Beam3D_CSFamily(), true) {
  }

  /// <summary>
  /// Passes the section pointer and its id to native code; a null section is sent as a null
  /// pointer, and no pending exception is checked here.
  /// </summary>
  public void add(Beam3DCroSecYZSymm crosec, int crosec_uid) {
    quadariafebPINVOKE.Beam3D_CSFamily_add__SWIG_0(swigCPtr, Beam3DCroSecYZSymm.getCPtr(crosec), crosec_uid);
  }

  /// <summary>
  /// Passes the section vector and the id vector as pointers, so the pairing of sections with ids
  /// is handled on the native side; any exception raised there is rethrown after the call.
  /// </summary>
  public void add(SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t crosecs, VectLong crosecs_uid) {
    quadariafebPINVOKE.Beam3D_CSFamily_add__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t.getCPtr(crosecs), VectLong.getCPtr(crosecs_uid));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
