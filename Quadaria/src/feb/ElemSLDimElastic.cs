/*
 * Handle to a native designer derived from CroSecDesigner, built from a Response and up to four
 * limits: maximum ULS iterations, maximum SLS iterations, limit utilization and sample count. The
 * five constructors drop trailing arguments one at a time, and each calls its own native
 * constructor. It overrides the add overloads and the beam utilization with load case so they
 * reach this type's native entries. It also adds add(Model), clone, and buckling lengths by index.
 * Other settings come from the base.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElemSLDimElastic : CroSecDesigner {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives an upcast pointer, while this class keeps the derived one for its own native
  /// calls.
  /// </summary>
  internal ElemSLDimElastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ElemSLDimElastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElemSLDimElastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElemSLDimElastic() {
    Dispose();
  }

  /// <summary>
  /// Dispose chains as in the base: the derived native delete runs first and clears the shared
  /// flag, and the base then only zeroes its handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_ElemSLDimElastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The iteration counts and n_samples are unsigned, so negative values cannot be passed. The new
  /// native designer is owned by this wrapper.
  /// </summary>
  public ElemSLDimElastic(Response response, uint max_ULS_design_iter, uint max_SLS_design_iter, double lim_util, uint n_samples) : this(quadariaPINVOKE.new_ElemSLDimElastic__SWIG_0(Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util, n_samples), true) {
  }

  public ElemSLDimElastic(Response response, uint max_ULS_design_iter, uint max_SLS_design_iter, double lim_util) : this(quadariaPINVOKE.new_ElemSLDimElastic__SWIG_1(Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter, lim_util), true) {
  }

  public ElemSLDimElastic(Response response, uint max_ULS_design_iter, uint max_SLS_design_iter) : this(quadariaPINVOKE.new_ElemSLDimElastic__SWIG_2(Response.getCPtr(response), max_ULS_design_iter, max_SLS_design_iter), true) {
  }

  public ElemSLDimElastic(Response response, uint max_ULS_design_iter) : this(quadariaPINVOKE.new_ElemSLDimElastic__SWIG_3(Response.getCPtr(response), max_ULS_design_iter), true) {
  }

  public ElemSLDimElastic(Response response) : this(quadariaPINVOKE.new_ElemSLDimElastic__SWIG_4(Response.getCPtr(response)), true) {
  }

  /// <summary>
  /// The clone does not own its pointer, so disposing it does not free the copy.
  /// </summary>
  public virtual ElemSLDimElastic clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.ElemSLDimElastic_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new ElemSLDimElastic(cPtr, false);
  }

  public virtual ElemSLDimElastic clone() {
    IntPtr cPtr = quadariaPINVOKE.ElemSLDimElastic_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ElemSLDimElastic(cPtr, false);
  }

  /// <summary>
  /// Adds a whole Model, an input that only this type accepts. A pending native exception is
  /// rethrown.
  /// </summary>
  public virtual void add(Model model) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void add(VectCroSec element_props) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_1(swigCPtr, VectCroSec.getCPtr(element_props));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void add(ElementCroSec crosec) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_2(swigCPtr, ElementCroSec.getCPtr(crosec));
  }

  public override void add(Element element, bool can_buckle) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_3(swigCPtr, Element.getCPtr(element), can_buckle);
  }

  public override void add(Element element) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_4(swigCPtr, Element.getCPtr(element));
  }

  public override void add(VectElem elements, bool can_buckle) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_5(swigCPtr, VectElem.getCPtr(elements), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void add(VectElem elements) {
    quadariaPINVOKE.ElemSLDimElastic_add__SWIG_6(swigCPtr, VectElem.getCPtr(elements));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the four-argument utilization is overridden. The index form and the three-argument form
  /// still run through the base's upcast pointer and the base's native entries.
  /// </summary>
  public override double utilization(ElementStraightLine beam, bool can_buckle, Beam3DCroSec props, uint lc) {
    double ret = quadariaPINVOKE.ElemSLDimElastic_utilization(swigCPtr, ElementStraightLine.getCPtr(beam), can_buckle, Beam3DCroSec.getCPtr(props), lc);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Returns the buckling length about Z, then about Y, for element index ind as stored in the
  /// native designer.
  /// </summary>
  public double bucklingLengthZ(uint ind) 
    => quadariaPINVOKE.ElemSLDimElastic_bucklingLengthZ(swigCPtr, ind);
  
  public double bucklingLengthY(uint ind) 
    => quadariaPINVOKE.ElemSLDimElastic_bucklingLengthY(swigCPtr, ind);
  
}
}
