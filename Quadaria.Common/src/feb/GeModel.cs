/*
 * Wraps a native model that derives from DeepCloneable and is built either from a finite-element
 * Model or by copying another GeModel. Like the other derived wrappers, it passes an upcast
 * pointer to the base and keeps the original for its own calls. Its disposal releases its own
 * native object first and then the base's handle. Both clone overrides return a GeModel typed as
 * DeepCloneable. femodel and handOverFEModel each return a Model wrapper without ownership.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class GeModel : DeepCloneable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base is given the upcast pointer, while this level keeps cPtr for its own native entry
  /// points.
  /// </summary>
  internal GeModel(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.GeModel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeModel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws if this wrapper does not own its object. Otherwise it clears ownership, disposes
  /// without deleting, and returns the pointer for a new owner.
  /// </summary>
  internal static HandleRef swigRelease(GeModel obj) {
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
  /// Clearing the inherited flag before deleting keeps base.Dispose from deleting the same object
  /// again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_GeModel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// This constructor does not check for pending native errors, unlike the copy constructor below.
  /// </summary>
  public GeModel(Model femodel) : this(quadariafebPINVOKE.new_GeModel__SWIG_1(Model.getCPtr(femodel)), true) {
  }

  public GeModel(GeModel arg) : this(quadariafebPINVOKE.new_GeModel__SWIG_2(GeModel.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public GeModel assign(GeModel arg) {
    GeModel ret = new GeModel(quadariafebPINVOKE.GeModel_assign(swigCPtr, GeModel.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.GeModel_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The result is typed as DeepCloneable but built as a GeModel wrapper without ownership. A
    // zero pointer gives null.
    return (cPtr == IntPtr.Zero) ? null : new GeModel(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.GeModel_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new GeModel(cPtr, false);
  }

  public void copy(GeModel orig) {
    quadariafebPINVOKE.GeModel_copy(swigCPtr, GeModel.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model femodel() {
    IntPtr cPtr = quadariafebPINVOKE.GeModel_femodel(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

  /// <summary>
  /// Like femodel, this wraps the returned Model with ownership false, so disposing it does not
  /// free the native model.
  /// </summary>
  public Model handOverFEModel() {
    IntPtr cPtr = quadariafebPINVOKE.GeModel_handOverFEModel(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
  }

}
}
