/*
 * Managed handle to a native cross-section state. It holds a HandleRef and an ownership flag that
 * decides whether Dispose deletes the native object. clone, utilization and accept are virtual, so
 * subclasses that wrap derived native types can send them to their own native entries.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateImp : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal CroSecStateImp(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateImp obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecStateImp() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_CroSecStateImp(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// mapDict goes to the native clone as a pointer. The copy comes back in a wrapper that does not
  /// own it, and a zero pointer becomes null.
  /// </summary>
  public virtual CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp(cPtr, false);
  }

  public virtual CroSecStateImp clone() {
    IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp(cPtr, false);
  }

  /// <summary>
  /// Computes utilization for elem under the given action, buckling lengths, cross-section and
  /// buckling flag, then rethrows any pending native exception.
  /// </summary>
  public virtual double utilization(Element elem, ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec, bool can_buckle) {
    double ret = quadariaPINVOKE.CroSecStateImp_utilization(swigCPtr, Element.getCPtr(elem), ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  public virtual void accept(CroSecStateVisitor visitor) {
    quadariaPINVOKE.CroSecStateImp_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
