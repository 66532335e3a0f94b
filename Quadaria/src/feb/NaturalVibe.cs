/*
 * Managed handle to a native NaturalVibe object, derived from Eigenform and extended by Buckling.
 * Construction, copying, cloning and analyze follow the same pattern as the base classes, each
 * calling its own quadariaPINVOKE entry. Its result accessors differ in ownership.
 * naturalFrequencies returns an owning vector, while modalMass and partCoeff return wrappers that
 * do not free their native memory.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class NaturalVibe : Eigenform {
  private HandleRef swigCPtr;

  internal NaturalVibe(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.NaturalVibe_SWIGUpcast(cPtr), cMemoryOwn) {
    // This level keeps the original pointer, while Eigenform receives the upcast one for its own
    // calls.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(NaturalVibe obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NaturalVibe() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_NaturalVibe(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The four-argument overload passes eigen_fac explicitly; the three-argument overload calls a
  /// separate native entry that leaves this value to the native side.
  /// </summary>
  public NaturalVibe(Model model, int nat_il, int nat_iu, double eigen_fac) : this(quadariaPINVOKE.new_NaturalVibe__SWIG_1(Model.getCPtr(model), nat_il, nat_iu, eigen_fac), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(Model model, int nat_il, int nat_iu) : this(quadariaPINVOKE.new_NaturalVibe__SWIG_2(Model.getCPtr(model), nat_il, nat_iu), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The full form also passes max_iter, eps and sign, which the shorter overloads do not expose.
  /// </summary>
  public NaturalVibe(Model model, int eigen_il, int eigen_iu, int max_iter, double eps, int sign, double eigen_fac) : this(quadariaPINVOKE.new_NaturalVibe__SWIG_3(Model.getCPtr(model), eigen_il, eigen_iu, max_iter, eps, sign, eigen_fac), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe(NaturalVibe arg) : this(quadariaPINVOKE.new_NaturalVibe__SWIG_4(NaturalVibe.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public NaturalVibe assign(NaturalVibe arg) {
    NaturalVibe ret = new NaturalVibe(quadariaPINVOKE.NaturalVibe_assign(swigCPtr, NaturalVibe.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Deform clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.NaturalVibe_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    NaturalVibe ret = (cPtr == IntPtr.Zero) ? null : new NaturalVibe(cPtr, false);
    return ret;
  }

  public override Deform clone() {
    IntPtr cPtr = quadariaPINVOKE.NaturalVibe_clone__SWIG_1(swigCPtr);
    NaturalVibe ret = (cPtr == IntPtr.Zero) ? null : new NaturalVibe(cPtr, false);
    return ret;
  }

  public override void copy(Deform orig) {
    quadariaPINVOKE.NaturalVibe_copy(swigCPtr, Deform.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int analyze() {
    // Dispatches to the native NaturalVibe analysis; Buckling overrides this again with its own
    // entry.
    int ret = quadariaPINVOKE.NaturalVibe_analyze(swigCPtr);
    return ret;
  }

  public VectReal naturalFrequencies() {
    // This vector owns its native memory, so disposing it frees that memory.
    VectReal ret = new VectReal(quadariaPINVOKE.NaturalVibe_naturalFrequencies(swigCPtr), true);
    return ret;
  }

  public VectReal modalMass() {
    // Passing false means disposing the returned vector does not free the native data, unlike
    // naturalFrequencies.
    VectReal ret = new VectReal(quadariaPINVOKE.NaturalVibe_modalMass(swigCPtr), false);
    return ret;
  }

  public VectVec3d partCoeff() {
    // Non-owning like modalMass, so disposing it leaves the native data in place.
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.NaturalVibe_partCoeff(swigCPtr), false);
    return ret;
  }

}

}
