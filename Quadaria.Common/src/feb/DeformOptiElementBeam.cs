/*
 * Wraps a native DeformOptiElementBeam built from a list of straight-line elements and a
 * Beam3D_CSFamily, on top of DeformOptiElement_FamilyBased. It adds only construction, release and
 * disposal.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class DeformOptiElementBeam : DeformOptiElement_FamilyBased {
  private HandleRef swigCPtr;

  internal DeformOptiElementBeam(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.DeformOptiElementBeam_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeformOptiElementBeam obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if the wrapper does not own its native object. Otherwise it clears the inherited flag,
  /// disposes without deleting, and returns the pointer.
  /// </summary>
  internal static HandleRef swigRelease(DeformOptiElementBeam obj) {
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
  /// Deletes through delete_DeformOptiElementBeam when owned, clearing the flag before base.Dispose
  /// runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_DeformOptiElementBeam(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates an owning wrapper; a null elems or cs_family is passed as a null pointer.
  /// </summary>
  public DeformOptiElementBeam(VectElemStraightLine elems, Beam3D_CSFamily cs_family) : this(quadariafebPINVOKE.new_DeformOptiElementBeam(VectElemStraightLine.getCPtr(elems), Beam3D_CSFamily.getCPtr(cs_family)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
