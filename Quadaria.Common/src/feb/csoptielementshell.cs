/*
 * Family-based optimisation element for triangular membrane elements, paired with a
 * TriShell3D_CSFamily and a UtilChecker. It mirrors the beam element: its own pointer sits on top
 * of the upcast pointers held by CSOptiElement_FamilyBased and its bases. Instances made by the
 * public constructors own their native object.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

using System;
using System.Runtime.InteropServices;

public class CSOptiElementShell : CSOptiElement_FamilyBased {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base chain gets the upcast pointer; swigCPtr keeps the shell-level one used by
  /// delete_CSOptiElementShell.
  /// </summary>
  internal CSOptiElementShell(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CSOptiElementShell_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSOptiElementShell obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership out: it throws if this wrapper does not own the object, and clears the
  /// flag before Dispose so the native object survives. The pointer is returned.
  /// </summary>
  internal static HandleRef swigRelease(CSOptiElementShell obj) {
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
  /// Deletes the shell-level object when owning, then lets the base levels drop their handles with
  /// the flag already cleared.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CSOptiElementShell(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The four-argument form forwards util_target; the three-argument form below calls a different
  /// native constructor without it.
  /// </summary>
  public CSOptiElementShell(VectTriMembrane3D elems, TriShell3D_CSFamily cs_family, UtilChecker util_checker, double util_target) : this(quadariafebPINVOKE.new_CSOptiElementShell__SWIG_0(VectTriMembrane3D.getCPtr(elems), TriShell3D_CSFamily.getCPtr(cs_family), UtilChecker.getCPtr(util_checker), util_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CSOptiElementShell(VectTriMembrane3D elems, TriShell3D_CSFamily cs_family, UtilChecker util_checker) : this(quadariafebPINVOKE.new_CSOptiElementShell__SWIG_1(VectTriMembrane3D.getCPtr(elems), TriShell3D_CSFamily.getCPtr(cs_family), UtilChecker.getCPtr(util_checker)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
