/*
 * Wraps a native GeModel that derives from DeepCloneable and can be built from a Model or copied
 * from another GeModel. Calls go through quadariaPINVOKE, and pending native exceptions are
 * rethrown after construction, assign and copy. The Model objects returned by femodel and
 * handOverFEModel are non-owning wrappers.
 */
namespace feb;
using System;
using System.Runtime.InteropServices;

public class GeModel : DeepCloneable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer converted to its DeepCloneable part, while this class keeps
  /// its own typed pointer; ownership is tracked by the inherited swigCMemOwn.
  /// </summary>
  internal GeModel(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.GeModel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeModel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeModel() {
     Dispose();
  }

  /// <summary>
  /// Deletes the native GeModel only if owned, clears this handle, then lets the base class release
  /// its own handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_GeModel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Constructs an owned native GeModel from the given Model.
  /// </summary>
  public GeModel(Model femodel) : this(quadariaPINVOKE.new_GeModel__SWIG_1(Model.getCPtr(femodel)), true) {
  }

  public GeModel(GeModel arg) : this(quadariaPINVOKE.new_GeModel__SWIG_2(GeModel.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public GeModel assign(GeModel arg) {
    GeModel ret = new GeModel(quadariaPINVOKE.GeModel_assign(swigCPtr, GeModel.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the base type DeepCloneable; callers that need a GeModel must cast.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.GeModel_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    GeModel ret = (cPtr == IntPtr.Zero) ? null : new GeModel(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.GeModel_clone__SWIG_1(swigCPtr);
    GeModel ret = (cPtr == IntPtr.Zero) ? null : new GeModel(cPtr, false);
    return ret;
  }

  public void copy(GeModel orig) {
    quadariaPINVOKE.GeModel_copy(swigCPtr, GeModel.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model femodel() {
    IntPtr cPtr = quadariaPINVOKE.GeModel_femodel(swigCPtr);
    // The returned Model does not own its native object, so disposing it leaves the model in
    // place.
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

  public Model handOverFEModel() {
    IntPtr cPtr = quadariaPINVOKE.GeModel_handOverFEModel(swigCPtr);
    // This wrapper is also created without ownership and will not free the native model on
    // Dispose.
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

}
