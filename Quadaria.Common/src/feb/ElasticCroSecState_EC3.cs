/*
 * Wraps a native cross-section state object in a .NET class derived from CroSecState, forwarding
 * each call through quadariafebPINVOKE with the native pointer held in swigCPtr. The public
 * constructors create the native object and make this wrapper its owner, while assign and clone
 * wrap pointers they do not own. Native errors are stored in SWIGPendingException and rethrown
 * right after the calls that check it. Dispose deletes the native object only when owned, then
 * passes on to the CroSecState base.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class ElasticCroSecState_EC3 : CroSecState {
    /// <summary>
    /// Native pointer for this type; the base class is given the pointer passed through
    /// ElasticCroSecState_EC3_SWIGUpcast instead.
    /// </summary>
    private HandleRef swigCPtr;
    
    /// <summary>
    /// cMemoryOwn decides whether Dispose deletes the native object: public constructors pass true,
    /// while assign and clone pass false.
    /// </summary>
    internal ElasticCroSecState_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElasticCroSecState_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    /// <summary>
    /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than the
    /// .NET side throwing.
    /// </summary>
    internal static HandleRef getCPtr(ElasticCroSecState_EC3 obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Hands ownership of the native object to the caller by clearing swigCMemOwn before Dispose,
    /// so Dispose only zeroes the handle and does not delete, and the returned pointer stays valid
    /// for native code.
    /// </summary>
    internal static HandleRef swigRelease(ElasticCroSecState_EC3 obj) {
      if (obj != null) {
        // A wrapper that never owned its object, such as one returned by assign or clone, throws
        // ApplicationException here.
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
      // The lock keeps two concurrent Dispose calls from both reaching
      // delete_ElasticCroSecState_EC3.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          // Clearing the flag before delete and zeroing the handle afterwards make a second
          // Dispose skip this block.
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_ElasticCroSecState_EC3(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // Runs even when the handle was already zero, so the CroSecState level still releases its
        // own state.
        base.Dispose(disposing);
      }
    }
    
    /// <summary>
    /// Each shorter overload calls its own native constructor without the trailing arguments;
    /// unlike the overloads taking elems, these do not check SWIGPendingException.
    /// </summary>
    public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_0(can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
    }
    
    public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_1(can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
    }
    
    public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_2(can_buckle, target_util, gamma_m0, gamma_m1), true) {
    }
    
    public ElasticCroSecState_EC3(bool can_buckle, double target_util, double gamma_m0) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_3(can_buckle, target_util, gamma_m0), true) {
    }
    
    public ElasticCroSecState_EC3(bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_4(can_buckle, target_util), true) {
    }
    
    public ElasticCroSecState_EC3(bool can_buckle) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_5(can_buckle), true) {
    }
    
    public ElasticCroSecState_EC3() : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_6(), true) {
    }
    
    /// <summary>
    /// The elems handle is zero when elems is null; a pending native exception is rethrown after
    /// this wrapper already owns the new native object.
    /// </summary>
    public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_7(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg, eps), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1, double zg) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_8(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1, zg), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_9(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0, gamma_m1), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util, double gamma_m0) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_10(VectElem.getCPtr(elems), can_buckle, target_util, gamma_m0), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3(VectElem elems, bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_11(VectElem.getCPtr(elems), can_buckle, target_util), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3(VectElem elems, bool can_buckle) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_12(VectElem.getCPtr(elems), can_buckle), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3(VectElem elems) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_13(VectElem.getCPtr(elems)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <param name="arg">
    ///  - ElasticCroSecState_EC3 to be copied.
    /// </param>
    public ElasticCroSecState_EC3(ElasticCroSecState_EC3 arg) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3__SWIG_14(getCPtr(arg)), true) {
      // A null arg passes a zero pointer to the native copy constructor.
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    ///  Assignment operator.
    /// </summary>
    /// <param name="arg">
    ///  - Object to be copied.
    /// </param>
    public ElasticCroSecState_EC3 assign(ElasticCroSecState_EC3 arg) {
      // The returned wrapper is built with ownership false, so disposing it never deletes the
      // native object it refers to.
      ElasticCroSecState_EC3 ret = new ElasticCroSecState_EC3(quadariafebPINVOKE.ElasticCroSecState_EC3_assign(swigCPtr, getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    ///  Pseudo constructor.
    /// </summary>
    public virtual ElasticCroSecState_EC3 clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      // mapDict goes to native code as an opaque map handle; a zero result yields null instead of
      // a wrapper.
      IntPtr cPtr = quadariafebPINVOKE.ElasticCroSecState_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      return (cPtr == IntPtr.Zero) ? null : new ElasticCroSecState_EC3(cPtr, false);
    }
    
    /// <summary>
    ///  Pseudo constructor.
    /// </summary>
    public virtual ElasticCroSecState_EC3 clone() {
      IntPtr cPtr = quadariafebPINVOKE.ElasticCroSecState_EC3_clone__SWIG_1(swigCPtr);
      // Same as the other clone without a map; a non-null result is not owned by its wrapper.
      return (cPtr == IntPtr.Zero) ? null : new ElasticCroSecState_EC3(cPtr, false);
    }
    
    /// <summary>
    ///  Clone.
    /// </summary>
    public void copy(CroSecState orig) {
      // orig may be any CroSecState, since only its base-class handle is passed.
      quadariafebPINVOKE.ElasticCroSecState_EC3_copy(swigCPtr, CroSecState.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    ///  Initializes an ElasticCroSecState_EC3 specific data.
    /// </summary>
    public override void init(VectElem elems, bool can_buckle) {
      // Overrides the CroSecState init, so calls made through a base reference also reach
      // ElasticCroSecState_EC3_init.
      quadariafebPINVOKE.ElasticCroSecState_EC3_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
