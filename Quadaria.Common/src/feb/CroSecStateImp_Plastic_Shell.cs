/*
 * Wraps a native plastic shell cross-section state that extends the linear-elastic shell state. It
 * overrides construction, cloning and visitor dispatch and inherits utilization. accept calls the
 * plastic shell's own native entry point rather than the parent's. Disposal releases this level's
 * pointer before the parent and root levels.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStateImp_Plastic_Shell : CroSecStateImp_LinearElastic_Shell {
  private HandleRef swigCPtr;

  /// <summary>
  /// The parent is given the upcast address, and this level keeps the original for its own native
  /// calls.
  /// </summary>
  internal CroSecStateImp_Plastic_Shell(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.CroSecStateImp_Plastic_Shell_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStateImp_Plastic_Shell obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if the wrapper does not own the object. Otherwise it drops ownership, disposes only the
  /// managed handles and returns the native pointer.
  /// </summary>
  internal static HandleRef swigRelease(CroSecStateImp_Plastic_Shell obj) {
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
  /// The native object is deleted at most once across the chain, because the shared ownership flag
  /// is cleared before the base Dispose runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStateImp_Plastic_Shell(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CroSecStateImp_Plastic_Shell() : this(quadariafebPINVOKE.new_CroSecStateImp_Plastic_Shell(), true) {
  }

  /// <summary>
  /// A null native copy yields null; a non-null one is wrapped as this type without ownership.
  /// </summary>
  public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_Plastic_Shell_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_Plastic_Shell(cPtr, false);
  }

  public override CroSecStateImp clone() {
    IntPtr cPtr = quadariafebPINVOKE.CroSecStateImp_Plastic_Shell_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_Plastic_Shell(cPtr, false);
  }

  /// <summary>
  /// Overrides the parent so dispatch starts from this type's native accept; a pending native error
  /// is rethrown afterwards.
  /// </summary>
  public override void accept(CroSecStateVisitor visitor) {
    quadariafebPINVOKE.CroSecStateImp_Plastic_Shell_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
