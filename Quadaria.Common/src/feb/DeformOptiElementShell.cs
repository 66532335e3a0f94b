/*
 * Wraps a native shell deform-optimization element built from a vector of triangular membrane
 * elements and a cross-section family, extending the family-based element wrapper. The instance
 * keeps its own native handle while giving the base an upcast handle. On disposal it deletes the
 * native object first and then lets the base chain run.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class DeformOptiElementShell : DeformOptiElement_FamilyBased {
  private HandleRef swigCPtr;

  internal DeformOptiElementShell(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformOptiElementShell_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformOptiElementShell obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DeformOptiElementShell obj) {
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
          quadariafebPINVOKE.delete_DeformOptiElementShell(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a new native object that this wrapper owns. A native-side error raised during
  /// construction is rethrown here as a managed exception once the call returns.
  /// </summary>
  public DeformOptiElementShell(VectTriMembrane3D elems, TriShell3D_CSFamily cs_family) : this(quadariafebPINVOKE.new_DeformOptiElementShell(VectTriMembrane3D.getCPtr(elems), TriShell3D_CSFamily.getCPtr(cs_family)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
