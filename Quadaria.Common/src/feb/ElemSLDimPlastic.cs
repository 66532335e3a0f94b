/*
 * Derives a second native design object from ElemSLDimElastic and adds only construction, handle
 * access and disposal. All adding, utilization, clone and buckling calls run through the inherited
 * members with the base's upcast handle. Disposal calls delete_ElemSLDimPlastic at this level
 * first; the base levels then only zero their own handles.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// clone is not overridden here, so on this type it calls ElemSLDimElastic_clone and wraps the
/// result as an ElemSLDimElastic.
/// </summary>
public class ElemSLDimPlastic : ElemSLDimElastic {
  /// <summary>
  /// Holds the unconverted pointer, while the base receives the address returned by
  /// ElemSLDimPlastic_SWIGUpcast.
  /// </summary>
  private HandleRef swigCPtr;

  internal ElemSLDimPlastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElemSLDimPlastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElemSLDimPlastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Works like the base version. A non-owning wrapper throws, and a null argument gives a zero
  /// handle.
  /// </summary>
  internal static HandleRef swigRelease(ElemSLDimPlastic obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The ownership flag is not redeclared, so every level reads the same one. Clearing it here
  /// before base.Dispose stops ElemSLDimElastic.Dispose from calling delete_ElemSLDimElastic on the
  /// same object.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElemSLDimPlastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each overload passes true, so the new wrapper owns the object. They differ only in which entry
  /// point receives the trailing arguments, and a recorded native error is rethrown after
  /// construction.
  /// </summary>
  public ElemSLDimPlastic(Model model, Response response, int max_ULS_design_iter, int max_SLS_design_iter, double lim_util, int n_samples) : this(quadariafebPINVOKE.new_ElemSLDimPlastic__SWIG_0(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util, n_samples), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimPlastic(Model model, Response response, int max_ULS_design_iter, int max_SLS_design_iter, double lim_util) : this(quadariafebPINVOKE.new_ElemSLDimPlastic__SWIG_1(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimPlastic(Model model, Response response, int max_ULS_design_iter, int max_SLS_design_iter) : this(quadariafebPINVOKE.new_ElemSLDimPlastic__SWIG_2(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimPlastic(Model model, Response response, int max_ULS_design_iter) : this(quadariafebPINVOKE.new_ElemSLDimPlastic__SWIG_3(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimPlastic(Model model, Response response) : this(quadariafebPINVOKE.new_ElemSLDimPlastic__SWIG_4(Model.getCPtr(model), Response.getCPtr(response)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
