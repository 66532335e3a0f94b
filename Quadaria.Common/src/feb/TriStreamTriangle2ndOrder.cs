/*
 * Wraps a native second-order triangle that is handled as a TriStreamTriangle: the base gets an
 * upcast pointer, while this class keeps its own pointer in swigCPtr. Both levels share the base's
 * ownership flag, so disposal deletes once, through the derived entry point, and the base then
 * only clears its handle.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class TriStreamTriangle2ndOrder : TriStreamTriangle {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer because the derived and base pointers need not be equal.
  /// </summary>
  internal TriStreamTriangle2ndOrder(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriStreamTriangle2ndOrder_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TriStreamTriangle2ndOrder obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to the caller. Clearing the flag before Dispose makes it zero both
  /// handles without deleting anything. An unowned wrapper throws instead.
  /// </summary>
  internal static HandleRef swigRelease(TriStreamTriangle2ndOrder obj) {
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
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriStreamTriangle2ndOrder(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public TriStreamTriangle2ndOrder(TriFace face, int elem_ind, VectIndexes node_ind, VectVec3d updated_nodal_pos) : this(quadariafebPINVOKE.new_TriStreamTriangle2ndOrder(TriFace.getCPtr(face), elem_ind, VectIndexes.getCPtr(node_ind), VectVec3d.getCPtr(updated_nodal_pos)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
