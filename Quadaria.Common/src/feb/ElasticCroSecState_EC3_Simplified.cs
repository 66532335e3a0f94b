/*
 * Wraps a native cross-section state of the simplified kind behind a CroSecState subclass, keeping
 * the native pointer in swigCPtr and forwarding every member to quadariafebPINVOKE. Constructors
 * with true ownership create the native object; assign and clone only view it. Dispose releases
 * the native object when owned and then lets the base class clean up.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  /// <summary>
  ///  Cross section control checks acc. to ENV 1993-1-1.
  /// </summary>
  public class ElasticCroSecState_EC3_Simplified : CroSecState {
    /// <summary>
    /// Pointer for this type; the base holds the one converted by
    /// ElasticCroSecState_EC3_Simplified_SWIGUpcast.
    /// </summary>
    private HandleRef swigCPtr;
    
    /// <summary>
    /// When cMemoryOwn is false, disposing this wrapper leaves the native object alive.
    /// </summary>
    internal ElasticCroSecState_EC3_Simplified(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElasticCroSecState_EC3_Simplified_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(ElasticCroSecState_EC3_Simplified obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Returns the native pointer for native code to own; the flag is cleared before Dispose so
    /// nothing is deleted.
    /// </summary>
    internal static HandleRef swigRelease(ElasticCroSecState_EC3_Simplified obj) {
      if (obj != null) {
        // Throws ApplicationException for a wrapper that does not own its object.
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
      // Under the lock, delete happens at most once: the flag is cleared first and the handle
      // zeroed after.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_ElasticCroSecState_EC3_Simplified(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }
    
    /// <summary>
    /// These overloads take no elems and rethrow no pending native exception.
    /// </summary>
    public ElasticCroSecState_EC3_Simplified(bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_0(can_buckle, target_util), true) {
    }
    
    public ElasticCroSecState_EC3_Simplified(bool can_buckle) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_1(can_buckle), true) {
    }
    
    public ElasticCroSecState_EC3_Simplified() : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_2(), true) {
    }
    
    /// <summary>
    /// elems goes across as its handle, zero for null; any pending native exception is rethrown
    /// once the owning wrapper exists.
    /// </summary>
    public ElasticCroSecState_EC3_Simplified(VectElem elems, bool can_buckle, double target_util) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_3(VectElem.getCPtr(elems), can_buckle, target_util), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3_Simplified(VectElem elems, bool can_buckle) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_4(VectElem.getCPtr(elems), can_buckle), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public ElasticCroSecState_EC3_Simplified(VectElem elems) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_5(VectElem.getCPtr(elems)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <param name="arg">
    ///  - ElasticCroSecState_EC3_Simplified to be copied.
    /// </param>
    public ElasticCroSecState_EC3_Simplified(ElasticCroSecState_EC3_Simplified arg) : this(quadariafebPINVOKE.new_ElasticCroSecState_EC3_Simplified__SWIG_6(getCPtr(arg)), true) {
      // A null arg reaches the native copy constructor as a zero pointer.
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    ///  Assignment operator.
    /// </summary>
    /// <param name="arg">
    ///  - Object to be copied.
    /// </param>
    public ElasticCroSecState_EC3_Simplified assign(ElasticCroSecState_EC3_Simplified arg) {
      // Wraps the result without ownership, so disposing the returned object does not delete it.
      ElasticCroSecState_EC3_Simplified ret = new ElasticCroSecState_EC3_Simplified(quadariafebPINVOKE.ElasticCroSecState_EC3_Simplified_assign(swigCPtr, getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    ///  Pseudo constructor.
    /// </summary>
    public virtual ElasticCroSecState_EC3_Simplified clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      // A zero native result gives null; otherwise the wrapper does not own the clone.
      IntPtr cPtr = quadariafebPINVOKE.ElasticCroSecState_EC3_Simplified_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      return (cPtr == IntPtr.Zero) ? null : new ElasticCroSecState_EC3_Simplified(cPtr, false);
    }
    
    /// <summary>
    ///  Pseudo constructor.
    /// </summary>
    public virtual ElasticCroSecState_EC3_Simplified clone() {
      // Like the overload with mapDict but without a map; a non-null result is likewise unowned.
      IntPtr cPtr = quadariafebPINVOKE.ElasticCroSecState_EC3_Simplified_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new ElasticCroSecState_EC3_Simplified(cPtr, false);
    }
    
    /// <summary>
    ///  Clone.
    /// </summary>
    public void copy(CroSecState orig) {
      // Accepts any CroSecState, passing only its base-class handle.
      quadariafebPINVOKE.ElasticCroSecState_EC3_Simplified_copy(swigCPtr, CroSecState.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    ///  Initializes an ElasticCroSecState_EC3_Simplified specific data.
    /// </summary>
    public override void init(VectElem elems, bool can_buckle) {
      // Override of the base init, so base-typed callers reach
      // ElasticCroSecState_EC3_Simplified_init.
      quadariafebPINVOKE.ElasticCroSecState_EC3_Simplified_init(swigCPtr, VectElem.getCPtr(elems), can_buckle);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

}

}
