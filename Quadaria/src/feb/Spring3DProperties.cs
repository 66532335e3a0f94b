/*
 * Wraps a native spring property set derived from ElementCroSec, going through quadariafebPINVOKE
 * rather than quadariaPINVOKE. Public constructors create an owned native object from nothing,
 * from a VectReal, from one to six doubles named ctx through crz, or from another instance.
 * Disposal follows the Dispose(bool) pattern and ends in the base class. Results of assign, clone
 * and c are wrapped without ownership.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class Spring3DProperties : ElementCroSec {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by Spring3DProperties_SWIGUpcast while swigCPtr keeps
  /// the original pointer for calls made here.
  /// </summary>
  internal Spring3DProperties(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Spring3DProperties_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Spring3DProperties obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Spring3DProperties() {
    // Calls the parameterless Dispose inherited from a base class, not the Dispose(bool) override
    // directly.
    Dispose();
  }

  /// <summary>
  /// Frees the native object only when owned, zeroes the handle so repeat calls do nothing, then
  /// forwards disposing to the base class.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Spring3DProperties(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose(disposing);
    }
  }

  public Spring3DProperties() : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_0(), true) {
  }

  /// <summary>
  /// This and the copy constructor are the only constructors here that check for a pending native
  /// exception.
  /// </summary>
  public Spring3DProperties(VectReal c) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_1(VectReal.getCPtr(c)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each shorter overload drops crz, then cry, and so on down to ctx alone, calling a separate
  /// native entry point each time.
  /// </summary>
  public Spring3DProperties(double ctx, double cty, double ctz, double crx, double cry, double crz) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_2(ctx, cty, ctz, crx, cry, crz), true) {
  }

  public Spring3DProperties(double ctx, double cty, double ctz, double crx, double cry) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_3(ctx, cty, ctz, crx, cry), true) {
  }

  public Spring3DProperties(double ctx, double cty, double ctz, double crx) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_4(ctx, cty, ctz, crx), true) {
  }

  public Spring3DProperties(double ctx, double cty, double ctz) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_5(ctx, cty, ctz), true) {
  }

  public Spring3DProperties(double ctx, double cty) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_6(ctx, cty), true) {
  }

  public Spring3DProperties(double ctx) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_7(ctx), true) {
  }

  public Spring3DProperties(Spring3DProperties arg) : this(quadariafebPINVOKE.new_Spring3DProperties__SWIG_8(Spring3DProperties.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3DProperties assign(Spring3DProperties arg) {
    Spring3DProperties ret = new Spring3DProperties(quadariafebPINVOKE.Spring3DProperties_assign(swigCPtr, Spring3DProperties.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Spring3DProperties_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Spring3DProperties ret = (cPtr == IntPtr.Zero) ? null : new Spring3DProperties(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Spring3DProperties_clone__SWIG_1(swigCPtr);
    Spring3DProperties ret = (cPtr == IntPtr.Zero) ? null : new Spring3DProperties(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Accepts any ElementCroSec, not only Spring3DProperties, and passes it to the native copy; a
  /// native error surfaces as the rethrown pending exception.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Spring3DProperties_copy(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectReal c() {
    // The VectReal is created with ownership false, so disposing it leaves the native vector in
    // place.
    VectReal ret = new VectReal(quadariafebPINVOKE.Spring3DProperties_c(swigCPtr), false);
    return ret;
  }

}

}
