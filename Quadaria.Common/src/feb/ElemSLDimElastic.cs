/*
 * Wraps a native element-design object behind a managed class whose members forward the stored
 * handle to quadariafebPINVOKE entry points. The constructor keeps two handles: CroSecDesigner
 * receives the address from ElemSLDimElastic_SWIGUpcast, and this class keeps the raw one. The
 * inherited ownership flag decides whether Dispose passes the handle to delete_ElemSLDimElastic.
 * Calls that may record a native error check SWIGPendingException right after the call and rethrow
 * it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElemSLDimElastic : CroSecDesigner {
  /// <summary>
  /// Raw pointer for this level. It shadows the base's handle, which holds the upcast address, so
  /// each level passes its own address to its own entry points.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Used by the public constructors, which pass true so the wrapper owns the object, and by clone,
  /// which passes false.
  /// </summary>
  internal ElemSLDimElastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElemSLDimElastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so it reaches native calls as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ElemSLDimElastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the pointer to the caller. The flag is cleared before Dispose runs, so Dispose only
  /// zeroes the handles and the returned pointer stays usable. Throws ApplicationException if this
  /// wrapper does not own its object; a null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(ElemSLDimElastic obj) {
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
  /// Runs under a lock on the wrapper. Once the handle is zero, later calls skip straight to
  /// base.Dispose. The flag is cleared before the delete call, so the base levels see it false and
  /// only clear their own handles.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElemSLDimElastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The five overloads differ only in how many trailing arguments they pass, each to its own entry
  /// point; omitted ones are left to the native side. The pending check runs after the chained
  /// constructor has already stored the handle with ownership set.
  /// </summary>
  public ElemSLDimElastic(Model model, Response response, int max_ULS_design_iter, int max_SLS_design_iter, double lim_util, int n_samples) : this(quadariafebPINVOKE.new_ElemSLDimElastic__SWIG_0(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util, n_samples), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimElastic(Model model, Response response, int max_ULS_design_iter, int max_SLS_design_iter, double lim_util) : this(quadariafebPINVOKE.new_ElemSLDimElastic__SWIG_1(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimElastic(Model model, Response response, int max_ULS_design_iter, int max_SLS_design_iter) : this(quadariafebPINVOKE.new_ElemSLDimElastic__SWIG_2(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimElastic(Model model, Response response, int max_ULS_design_iter) : this(quadariafebPINVOKE.new_ElemSLDimElastic__SWIG_3(Model.getCPtr(model), Response.getCPtr(response), max_ULS_design_iter), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElemSLDimElastic(Model model, Response response) : this(quadariafebPINVOKE.new_ElemSLDimElastic__SWIG_4(Model.getCPtr(model), Response.getCPtr(response)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is wrapped without ownership, so disposing it never deletes the clone; a zero
  /// pointer gives null.
  /// </summary>
  public virtual ElemSLDimElastic clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.ElemSLDimElastic_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new ElemSLDimElastic(cPtr, false);
  }

  public virtual ElemSLDimElastic clone() {
    IntPtr cPtr = quadariafebPINVOKE.ElemSLDimElastic_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ElemSLDimElastic(cPtr, false);
  }

  public virtual void add(Model model) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The vector overloads check for a pending native exception. The single-crosec and
  /// single-element overloads below return without that check.
  /// </summary>
  public override void add(VectCroSec element_props) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_1(swigCPtr, VectCroSec.getCPtr(element_props));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void add(ElementCroSec crosec) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_2(swigCPtr, ElementCroSec.getCPtr(crosec));
  }

  public override void add(Element element, bool can_buckle) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_3(swigCPtr, Element.getCPtr(element), can_buckle);
  }

  public override void add(Element element) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_4(swigCPtr, Element.getCPtr(element));
  }

  public override void add(VectElem elements, bool can_buckle) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_5(swigCPtr, VectElem.getCPtr(elements), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void add(VectElem elements) {
    quadariafebPINVOKE.ElemSLDimElastic_add__SWIG_6(swigCPtr, VectElem.getCPtr(elements));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is returned only after the pending check, so a recorded native error throws instead
  /// of yielding ret.
  /// </summary>
  public override double utilization(ElementStraightLine beam, bool can_buckle, Beam3DCroSecYZSymm props, int lc) {
    double ret = quadariafebPINVOKE.ElemSLDimElastic_utilization(swigCPtr, ElementStraightLine.getCPtr(beam), can_buckle, Beam3DCroSecYZSymm.getCPtr(props), lc);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ind is passed through unchecked; bucklingLengthY works the same way.
  /// </summary>
  public double bucklingLengthZ(int ind) {
    return quadariafebPINVOKE.ElemSLDimElastic_bucklingLengthZ(swigCPtr, ind);
  }

  public double bucklingLengthY(int ind) {
    return quadariafebPINVOKE.ElemSLDimElastic_bucklingLengthY(swigCPtr, ind);
  }

}

}
