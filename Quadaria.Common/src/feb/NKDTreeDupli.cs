/*
 * Extends the point tree with its own native type, replacing the copy, clone, assign and order
 * entry points and adding snapIndex_minConnect and initConnectionCount. It keeps a second pointer
 * typed as itself while NKDTree holds the upcast one. The ownership flag is a single inherited
 * field, so only one native delete ever runs. Inherited queries such as nearest or insert go
 * through the base pointer unchanged.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class NKDTreeDupli : NKDTree {
  /// <summary>
  /// Hides NKDTree's private field of the same name. Each class's methods read their own pointer.
  /// </summary>
  private HandleRef swigCPtr;

  internal NKDTreeDupli(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.NKDTreeDupli_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(NKDTreeDupli obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The new modifier hides NKDTree.swigRelease, so the static call resolves by the declared type
  /// of the argument.
  /// </summary>
  internal static new HandleRef swigRelease(NKDTreeDupli obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Clearing the shared ownership flag here means the base Dispose called below finds it
        // false and does not delete the same native object a second time through delete_NKDTree.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_NKDTreeDupli(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public NKDTreeDupli(int number_of_points) : this(quadariafebPINVOKE.new_NKDTreeDupli__SWIG_0(number_of_points), true) {
  }

  public NKDTreeDupli() : this(quadariafebPINVOKE.new_NKDTreeDupli__SWIG_1(), true) {
  }

  public NKDTreeDupli(NKDTreeDupli arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_NKDTreeDupli__SWIG_2(NKDTreeDupli.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NKDTreeDupli(NKDTreeDupli arg) : this(quadariafebPINVOKE.new_NKDTreeDupli__SWIG_3(NKDTreeDupli.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Accepts any NKDTree as the source to match the overridden signature, so it passes that
  /// source's base-typed pointer.
  /// </summary>
  public override void copy(NKDTree orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.NKDTreeDupli_copy__SWIG_0(swigCPtr, NKDTree.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(NKDTree orig) {
    quadariafebPINVOKE.NKDTreeDupli_copy__SWIG_1(swigCPtr, NKDTree.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.NKDTreeDupli_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Declared as DeepCloneable but created as NKDTreeDupli, without ownership, so disposing it
    // leaves the native clone allocated.
    return (cPtr == IntPtr.Zero) ? null : new NKDTreeDupli(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.NKDTreeDupli_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new NKDTreeDupli(cPtr, false);
  }

  public NKDTreeDupli assign(NKDTreeDupli arg) {
    NKDTreeDupli ret = new NKDTreeDupli(quadariafebPINVOKE.NKDTreeDupli_assign(swigCPtr, NKDTreeDupli.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int snapIndex_minConnect(double x, double y, double z, double limit_dist) {
    return quadariafebPINVOKE.NKDTreeDupli_snapIndex_minConnect__SWIG_0(swigCPtr, x, y, z, limit_dist);
  }

  /// <summary>
  /// Without limit_dist this reaches a separate native overload. Any default distance it uses is
  /// applied on the native side.
  /// </summary>
  public virtual int snapIndex_minConnect(double x, double y, double z) {
    return quadariafebPINVOKE.NKDTreeDupli_snapIndex_minConnect__SWIG_1(swigCPtr, x, y, z);
  }

  /// <summary>
  /// Calls the native initializer with no arguments and returns nothing.
  /// </summary>
  public void initConnectionCount() {
    quadariafebPINVOKE.NKDTreeDupli_initConnectionCount(swigCPtr);
  }

  /// <summary>
  /// These overrides replace NKDTree's order entry points, so calling order through a base
  /// reference still reaches them.
  /// </summary>
  public override void order() {
    quadariafebPINVOKE.NKDTreeDupli_order__SWIG_0(swigCPtr);
  }

  public override VectIndexes order(double limit_dist, int do_not_snap_first_n) {
    // Owning wrapper: disposing the returned VectIndexes frees the native list.
    return new VectIndexes(quadariafebPINVOKE.NKDTreeDupli_order__SWIG_1(swigCPtr, limit_dist, do_not_snap_first_n), true);
  }

  public override VectIndexes order(double limit_dist) {
    return new VectIndexes(quadariafebPINVOKE.NKDTreeDupli_order__SWIG_2(swigCPtr, limit_dist), true);
  }

}

}
