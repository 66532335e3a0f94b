/*
 * Handle to a native designer derived from ElemSLDimElastic. It adds only its own disposal and
 * five constructors with the same argument patterns as the parent. Every other method is inherited
 * and runs through the upcast pointers, so it calls the ElemSLDimElastic or CroSecDesigner native
 * entries. The inherited clone returns an ElemSLDimElastic wrapper.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElemSLDimPlastic : ElemSLDimElastic {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast twice along the chain: here to ElemSLDimElastic, then in that
  /// constructor to CroSecDesigner.
  /// </summary>
  internal ElemSLDimPlastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ElemSLDimPlastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(ElemSLDimPlastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElemSLDimPlastic() {
    Dispose();
  }

  /// <summary>
  /// Disposal runs three levels deep. This level deletes the plastic native object and clears the
  /// flag, so the two base levels only zero their handles.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElemSLDimPlastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ElemSLDimPlastic(Response response, uint max_ULS_design_iter, uint max_SLS_design_iter, double lim_util, uint n_samples) : this(quadariaPINVOKE.new_ElemSLDimPlastic__SWIG_0(Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util, n_samples), true) {
  }

  public ElemSLDimPlastic(Response response, uint max_ULS_design_iter, uint max_SLS_design_iter, double lim_util) : this(quadariaPINVOKE.new_ElemSLDimPlastic__SWIG_1(Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util), true) {
  }

  public ElemSLDimPlastic(Response response, uint max_ULS_design_iter, uint max_SLS_design_iter) : this(quadariaPINVOKE.new_ElemSLDimPlastic__SWIG_2(Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter), true) {
  }

  public ElemSLDimPlastic(Response response, uint max_ULS_design_iter) : this(quadariaPINVOKE.new_ElemSLDimPlastic__SWIG_3(Response.getCPtr(response), max_ULS_design_iter), true) {
  }

  /// <summary>
  /// Only response is given; the remaining limits are left to the native constructor.
  /// </summary>
  public ElemSLDimPlastic(Response response) : this(quadariaPINVOKE.new_ElemSLDimPlastic__SWIG_4(Response.getCPtr(response)), true) {
  }
}
}
