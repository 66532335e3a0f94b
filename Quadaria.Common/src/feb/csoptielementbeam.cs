/*
 * Family-based optimisation element built from straight-line elements and a Beam3D_CSFamily,
 * checked against a UtilChecker. It adds a further pointer level on top of
 * CSOptiElement_FamilyBased, each level holding its own upcast view of one native object. Both
 * public constructors own the native object they create and rethrow any pending native exception.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiElementBeam : CSOptiElement_FamilyBased {
  private HandleRef swigCPtr;

  /// <summary>
  /// Upcasts the raw pointer for the base chain while keeping the beam-level pointer for
  /// delete_CSOptiElementBeam.
  /// </summary>
  internal CSOptiElementBeam(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CSOptiElementBeam_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiElementBeam obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(CSOptiElementBeam obj) {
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
  /// Frees the beam-level object first and clears ownership, so CSOptiElement_FamilyBased only
  /// zeroes its handle instead of deleting again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiElementBeam(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// util_target is passed to native code unchanged; the three-argument overload omits it and calls
  /// a separate native constructor.
  /// </summary>
  public CSOptiElementBeam(VectElemStraightLine elems, Beam3D_CSFamily cs_family, UtilChecker util_checker, double util_target) : this(quadariafebPINVOKE.new_CSOptiElementBeam__SWIG_0(VectElemStraightLine.getCPtr(elems), Beam3D_CSFamily.getCPtr(cs_family), UtilChecker.getCPtr(util_checker), util_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiElementBeam(VectElemStraightLine elems, Beam3D_CSFamily cs_family, UtilChecker util_checker) : this(quadariafebPINVOKE.new_CSOptiElementBeam__SWIG_1(VectElemStraightLine.getCPtr(elems), Beam3D_CSFamily.getCPtr(cs_family), UtilChecker.getCPtr(util_checker)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
