/*
 * Holds a native collection of symmetric beam cross-sections. add appends one, size and prop read
 * them back by index, and largest returns one of them. design runs the native design of a
 * straight-line element, starting at a given iterator over the family and using a CroSecDesigner.
 * Every pointer returned here is wrapped without ownership, so disposing the results never deletes
 * the family's cross-sections.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class CroSecFamily : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecFamily(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecFamily obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecFamily() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecFamily(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CroSecFamily() : this(quadariafebPINVOKE.new_CroSecFamily(), true) {
  }

  public void add(Beam3DCroSecYZSymm crosec) {
    quadariafebPINVOKE.CroSecFamily_add(swigCPtr, Beam3DCroSecYZSymm.getCPtr(crosec));
  }

  public int size() {
    return quadariafebPINVOKE.CroSecFamily_size(swigCPtr);
  }

  public Beam3DCroSecYZSymm prop(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.CroSecFamily_prop(swigCPtr, ind);
    // A null native pointer becomes null instead of an empty wrapper.
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSecYZSymm(cPtr, false);
  }

  /// <summary>
  /// crosec_itr is a native const iterator handle, passed through as a pointer.
  /// </summary>
  public void design(ElementStraightLine line_element, bool can_buckle, SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator crosec_itr, CroSecDesigner csd) {
    quadariafebPINVOKE.CroSecFamily_design(swigCPtr, ElementStraightLine.getCPtr(line_element), can_buckle, SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t__const_iterator.getCPtr(crosec_itr), CroSecDesigner.getCPtr(csd));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm largest() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecFamily_largest(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Beam3DCroSecYZSymm(cPtr, false);
  }

  public SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t members() {
    // Unlike prop and largest, this makes no null check, so the vector wrapper is always created.
    return new SWIGTYPE_p_std__vectorT_Beam3DCroSecYZSymm_p_t(quadariafebPINVOKE.CroSecFamily_members(swigCPtr), false);
  }
}
}
