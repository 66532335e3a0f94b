/*
 * Holds a native list of Load objects and exposes adding, reading by index, counting and
 * initialization. add passes the Load's handle without changing its managed ownership flag. load
 * and loads return wrappers that never own what they point at. Copy construction, assign and copy
 * check for a pending native exception after the call.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadCaseElement : DeepCloneable {
  private HandleRef swigCPtr;

  internal LoadCaseElement(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.LoadCaseElement_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadCaseElement obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases ownership by clearing the flag before Dispose, so only the handle is zeroed and the
  /// returned pointer stays usable. Throws when the wrapper does not own its object.
  /// </summary>
  internal static HandleRef swigRelease(LoadCaseElement obj) {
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
      // A delete happens only while swigCMemOwn is set. Zeroing the handle afterwards makes repeat
      // disposal harmless at this level.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_LoadCaseElement(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public LoadCaseElement() : this(quadariafebPINVOKE.new_LoadCaseElement__SWIG_0(), true) {
  }

  public LoadCaseElement(LoadCaseElement arg) : this(quadariafebPINVOKE.new_LoadCaseElement__SWIG_1(LoadCaseElement.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the pointer returned by the native assignment without ownership.
  /// </summary>
  public LoadCaseElement assign(LoadCaseElement arg) {
    LoadCaseElement ret = new LoadCaseElement(quadariafebPINVOKE.LoadCaseElement_assign(swigCPtr, LoadCaseElement.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseElement_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseElement(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseElement_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LoadCaseElement(cPtr, false);
  }

  public virtual void copy(LoadCaseElement orig) {
    quadariafebPINVOKE.LoadCaseElement_copy(swigCPtr, LoadCaseElement.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// swigRelease is not called here, so the passed Load wrapper keeps its ownership flag, and its
  /// own Dispose still decides whether the native Load is deleted.
  /// </summary>
  public void add(Load load) {
    quadariafebPINVOKE.LoadCaseElement_add(swigCPtr, Load.getCPtr(load));
  }

  /// <summary>
  /// The vector wrapper is non-owning, so disposing it does not free the native list.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_Load_p_t loads() {
    return new SWIGTYPE_p_std__vectorT_Load_p_t(quadariafebPINVOKE.LoadCaseElement_loads__SWIG_0(swigCPtr), false);
  }

  /// <summary>
  /// Wraps the native pointer at ind as a plain Load without ownership. A zero pointer gives null.
  /// </summary>
  public Load load(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.LoadCaseElement_load(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Load(cPtr, false);
  }

  public int size() {
    return quadariafebPINVOKE.LoadCaseElement_size(swigCPtr);
  }

  public virtual void init() {
    quadariafebPINVOKE.LoadCaseElement_init(swigCPtr);
  }

}

}
