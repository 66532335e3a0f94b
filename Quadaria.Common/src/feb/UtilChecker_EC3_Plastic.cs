/*
 * Wraps a native plastic checker as a subclass of the elastic wrapper, which passes it the upcast
 * pointer. Construction, release and disposal follow the same ownership rules as its base. accept,
 * utilization_details and calculation_details are inherited, so they run the elastic native calls
 * with the elastic level's handle. Unlike its base, it offers no parameterless constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class UtilChecker_EC3_Plastic : UtilChecker_EC3_Elastic {
  /// <summary>
  /// Holds the pointer as this class's native type. UtilChecker_EC3_Elastic stores the upcast form
  /// in its own private field.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The converted pointer travels down the chain: the elastic constructor upcasts it again for its
  /// own base.
  /// </summary>
  internal UtilChecker_EC3_Plastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.UtilChecker_EC3_Plastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilChecker_EC3_Plastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Fails unless this wrapper owns the object. Clearing the flag before Dispose lets every level
  /// zero its handle without deleting anything, and the raw pointer is returned.
  /// </summary>
  internal static HandleRef swigRelease(UtilChecker_EC3_Plastic obj) {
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

  /// <summary>
  /// Deletes through the plastic native destructor only while owning, then clears the handle.
  /// base.Dispose then runs the elastic and simple-elastic levels, which see the flag already false
  /// and only zero their handles.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilChecker_EC3_Plastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each overload maps to a distinct native constructor, and all of them take ownership.
  /// </summary>
  public UtilChecker_EC3_Plastic(BucklingLength bkl_len, double gamma_m0, double gamma_m1, bool sway_frame, bool unsignedUtilValues) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_0(BucklingLength.getCPtr(bkl_len), gamma_m0, gamma_m1, sway_frame, unsignedUtilValues), true) {
  }

  public UtilChecker_EC3_Plastic(BucklingLength bkl_len, double gamma_m0, double gamma_m1, bool sway_frame) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_1(BucklingLength.getCPtr(bkl_len), gamma_m0, gamma_m1, sway_frame), true) {
  }

  public UtilChecker_EC3_Plastic(BucklingLength bkl_len, double gamma_m0, double gamma_m1) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_2(BucklingLength.getCPtr(bkl_len), gamma_m0, gamma_m1), true) {
  }

  public UtilChecker_EC3_Plastic(BucklingLength bkl_len, double gamma_m0) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_3(BucklingLength.getCPtr(bkl_len), gamma_m0), true) {
  }

  public UtilChecker_EC3_Plastic(BucklingLength bkl_len) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_4(BucklingLength.getCPtr(bkl_len)), true) {
  }

  public UtilChecker_EC3_Plastic(UtilChecker_EC3_Plastic arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_5(UtilChecker_EC3_Plastic.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilChecker_EC3_Plastic(UtilChecker_EC3_Plastic arg) : this(quadariafebPINVOKE.new_UtilChecker_EC3_Plastic__SWIG_6(UtilChecker_EC3_Plastic.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public UtilChecker_EC3_Plastic assign(UtilChecker_EC3_Plastic arg) {
    // The returned wrapper does not own its pointer, so disposing it leaves the native object
    // alone.
    UtilChecker_EC3_Plastic ret = new UtilChecker_EC3_Plastic(quadariafebPINVOKE.UtilChecker_EC3_Plastic_assign(swigCPtr, UtilChecker_EC3_Plastic.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UtilChecker clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_EC3_Plastic_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from the native clone returns null instead of an empty wrapper.
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker_EC3_Plastic(cPtr, false);
  }

  public override UtilChecker clone() {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_EC3_Plastic_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker_EC3_Plastic(cPtr, false);
  }

  public void copy(UtilChecker orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.UtilChecker_EC3_Plastic_copy__SWIG_0(swigCPtr, UtilChecker.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(UtilChecker orig) {
    // A null orig reaches the native copy as a zero handle, and any exception it leaves pending is
    // rethrown.
    quadariafebPINVOKE.UtilChecker_EC3_Plastic_copy__SWIG_1(swigCPtr, UtilChecker.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
