/*
 * Wraps the native state of a straight line element as a subclass of ElementState. It adds forces,
 * displacement and length queries to the base state interface. Ownership and disposal follow the
 * same flag-and-handle scheme as ElementStraightLine, including handing the base a pointer
 * converted by ElementStraightLineState_SWIGUpcast.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ElementStraightLineState : ElementState {
  private HandleRef swigCPtr;

  internal ElementStraightLineState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElementStraightLineState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementStraightLineState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership to the caller. It throws if this wrapper does not own the object, and
  /// otherwise returns the saved pointer after disposing without deleting.
  /// </summary>
  internal static HandleRef swigRelease(ElementStraightLineState obj) {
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
  /// It clears the flag before deleting, then always calls base.Dispose inside the same lock.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementStraightLineState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each call returns a new owned wrapper that the caller must dispose. ind is forwarded without a
  /// range check.
  /// </summary>
  public override SWIGTYPE_p_VecReal6 force_glo(int ind) {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.ElementStraightLineState_force_glo(swigCPtr, ind), true);
  }

  public SWIGTYPE_p_VecReal dispItrNatural(double L) {
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.ElementStraightLineState_dispItrNatural(swigCPtr, L), true);
  }

  public override double force_axial() {
    return quadariafebPINVOKE.ElementStraightLineState_force_axial(swigCPtr);
  }

  public double externalAxialNormalForce() {
    return quadariafebPINVOKE.ElementStraightLineState_externalAxialNormalForce(swigCPtr);
  }

  public double currentLength() {
    return quadariafebPINVOKE.ElementStraightLineState_currentLength(swigCPtr);
  }

}
}
