/*
 * Managed handle to a native Buckling object, which extends NaturalVibe. Every call goes through
 * quadariaPINVOKE using the pointer stored in swigCPtr. Constructors create an owned native object
 * and then rethrow any exception the native side recorded. assign and clone return non-owning
 * wrappers, while loadFactors returns an owning vector.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Buckling : NaturalVibe {
  /// <summary>
  /// Holds the pointer for this class level; the base classes receive the upcast pointer for their
  /// own levels.
  /// </summary>
  private HandleRef swigCPtr;

  internal Buckling(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Buckling_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Buckling obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Buckling() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // The native object is deleted only when this wrapper owns it. The flag is cleared first, so
      // the base-level Dispose calls reached through base.Dispose see it false and do not delete
      // the object again.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Buckling(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Buckling(Model model, int nat_il, int nat_iu, double nat_fac) : this(quadariaPINVOKE.new_Buckling__SWIG_1(Model.getCPtr(model), nat_il, nat_iu, nat_fac), true) {
    // Native errors are stored as pending and surfaced here as managed exceptions, after the
    // wrapper already exists.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int nat_il, int nat_iu) : this(quadariaPINVOKE.new_Buckling__SWIG_2(Model.getCPtr(model), nat_il, nat_iu), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac) : this(quadariaPINVOKE.new_Buckling__SWIG_3(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling(Buckling arg) : this(quadariaPINVOKE.new_Buckling__SWIG_4(Buckling.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Buckling assign(Buckling arg) {
    // The result does not own its native object, so disposing it leaves that object in place.
    Buckling ret = new Buckling(quadariaPINVOKE.Buckling_assign(swigCPtr, Buckling.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Deform clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Buckling_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A null native pointer yields null; otherwise the returned wrapper does not own the clone.
    Buckling ret = (cPtr == IntPtr.Zero) ? null : new Buckling(cPtr, false);
    return ret;
  }

  public override Deform clone() {
    IntPtr cPtr = quadariaPINVOKE.Buckling_clone__SWIG_1(swigCPtr);
    Buckling ret = (cPtr == IntPtr.Zero) ? null : new Buckling(cPtr, false);
    return ret;
  }

  public override void copy(Deform orig) {
    quadariaPINVOKE.Buckling_copy(swigCPtr, Deform.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int analyze() {
    // Returns the native integer result unchanged, and no pending-exception check follows this
    // call.
    int ret = quadariaPINVOKE.Buckling_analyze(swigCPtr);
    return ret;
  }

  public new bool NII_defined() {
    bool ret = quadariaPINVOKE.Buckling_NII_defined(swigCPtr);
    return ret;
  }

  public VectReal loadFactors() {
    // The returned vector owns its native memory and frees it when disposed.
    VectReal ret = new VectReal(quadariaPINVOKE.Buckling_loadFactors(swigCPtr), true);
    return ret;
  }

}

}
