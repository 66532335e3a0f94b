/*
 * Wraps a native object behind a managed class. Every member forwards to an entry point on
 * quadariafebPINVOKE and passes the stored native handle. The internal constructor records that
 * handle and gives the upcast pointer to the base class, so base members and this class's members
 * reach the same native object through separate handles. Every public constructor marks its new
 * object as owned, while clone and assign return wrappers that do not own their pointer. Ownership
 * decides whether Dispose deletes the native object, and swigRelease lets a caller take that
 * ownership away. Many calls check the pending-exception slot right after returning from native
 * code and rethrow what is stored there.
 */
namespace feb {
  
/// <summary>
/// Managed handle for one native instance. Beyond the pointer it stores no values of its own, so
/// every number or flag read through it comes from the native side at call time.
/// </summary>
public class Beam3DCroSecYZSymm : Beam3DCroSec {
  /// <summary>
  /// Handle to the native object as this class addresses it, kept apart from the base class's
  /// upcast handle. It becomes a zero handle once Dispose has run, and calls made after that pass a
  /// null pointer.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// Wraps an existing native pointer. With cMemoryOwn true this wrapper deletes the object on
  /// Dispose; with false some other owner frees it. The pointer is upcast before it reaches the
  /// base, so the base holds the address its own native calls expect.
  /// </summary>
  internal Beam3DCroSecYZSymm(System.IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DCroSecYZSymm_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef pairs the pointer with this wrapper, so the wrapper stays reachable while a native
    // call that received the handle is still running.
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object into native calls. A null object maps to a zero handle
  /// instead of throwing, so the native side receives a null pointer.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(Beam3DCroSecYZSymm obj) {
    // Returns this class's own handle, not the base's upcast one.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Moves native ownership out of the wrapper. It returns the handle and leaves the wrapper
  /// disposed but the native object alive, so the caller becomes responsible for deleting it.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef swigRelease(Beam3DCroSecYZSymm obj) {
    // The null check comes first, so a null wrapper never touches ownership state.
    if (obj != null) {
      // Only an owning wrapper can give up ownership. A borrowed one, such as the wrappers
      // returned by clone or assign, throws here instead.
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
      // HandleRef is a struct, so this copy keeps the pointer even after Dispose below resets the
      // field to a zero handle.
      System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      // Clearing ownership first makes Dispose skip the native delete, so the returned pointer
      // still refers to a live object.
      obj.swigCMemOwn = false;
      // Dispose clears the field and runs the base cleanup, so any later call through this wrapper
      // passes a zero pointer.
      obj.Dispose();
      return ptr;
    } else {
      // A null wrapper releases to a zero handle, which matches what getCPtr returns for null.
      return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
  }

  /// <summary>
  /// Deletes the native object only when this wrapper owns it. If the handle is nonzero it is then
  /// reset, and the base Dispose is called in every case.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Locking on the wrapper serializes concurrent Dispose calls. The second caller then sees a
    // zero handle and cannot delete the same native object again.
    lock(this) {
      // A zero handle means Dispose already ran or no pointer was ever stored. Repeated calls then
      // do nothing here apart from the base call.
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        // Borrowed wrappers, such as those from clone or assign, skip the delete and only drop
        // their handle.
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so no later path can try a second delete of
          // the same pointer.
          swigCMemOwn = false;
          // The delete routine receives this class's typed handle rather than the base's upcast
          // one.
          quadariafebPINVOKE.delete_Beam3DCroSecYZSymm(swigCPtr);
        }
        // Owned and borrowed wrappers are both reset to a zero handle. Later member calls then
        // pass a null pointer instead of a freed or foreign address.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      // The base class gets its Dispose call inside the same lock, after this class has cleared
      // its own handle.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Default construction: the native routine builds the object with no arguments, and this wrapper
  /// owns it.
  /// </summary>
  public Beam3DCroSecYZSymm() : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_0(), true) {
  }

  /// <summary>
  /// Nineteen constructors follow, each taking material and a run of trailing values. Each one
  /// drops the last parameter of the one before it and calls its own numbered native routine.
  /// Values left off are never passed across; whatever the native object uses for them is decided
  /// natively. The routine number is 23 minus the argument count: the full twenty-two arguments
  /// reach __SWIG_1, and (material, a, Iyy, Izz) reaches __SWIG_19.
  /// </summary>
  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT, double zg) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_1(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT, zg), true) {
  }

  /// <summary>
  /// Same as the full form with zg left off, so it reaches __SWIG_2 (23 minus 21 arguments).
  /// </summary>
  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_2(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_3(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_4(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_5(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_6(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
  }

  /// <summary>
  /// Ends at Wplz, so Wt, Ay_, Az_, Cw, alpha_LT and zg are never sent. Sixteen arguments give
  /// routine __SWIG_7.
  /// </summary>
  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_7(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_8(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_9(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_10(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_11(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_12(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_13(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_14(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely), true) {
  }

  /// <summary>
  /// Ends at family_idx, the only integer parameter in these lists. Eight arguments give routine
  /// __SWIG_15.
  /// </summary>
  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_15(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_16(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp, double ky) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_17(Material.getCPtr(material), a, Iyy, Izz, Ipp, ky), true) {
  }

  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_18(Material.getCPtr(material), a, Iyy, Izz, Ipp), true) {
  }

  /// <summary>
  /// Shortest form in this group; material, a, Iyy and Izz appear in every constructor that takes
  /// values.
  /// </summary>
  public Beam3DCroSecYZSymm(Material material, double a, double Iyy, double Izz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_19(Material.getCPtr(material), a, Iyy, Izz), true) {
  }

  /// <summary>
  /// Nineteen constructors follow that match the ones above with an id handle in front. The routine
  /// number is 43 minus the argument count: the full twenty-three arguments reach __SWIG_20, and
  /// (id, material, a, Iyy, Izz) reaches __SWIG_38. The id is passed as a pointer through its own
  /// wrapper's getCPtr.
  /// </summary>
  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT, double zg) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_20(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT, zg), true) {
    // The pending-exception slot is checked once the native call has returned. If it is set, the
    // stored exception is thrown from this constructor even though this() has already wrapped the
    // returned pointer.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw, double alpha_LT) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_21(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw, alpha_LT), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_22(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_, Cw), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_, double Az_) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_23(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_, Az_), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt, double Ay_) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_24(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt, Ay_), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz, double Wt) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_25(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz, Wt), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply, double Wplz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_26(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply, Wplz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z, double Wply) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_27(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z, Wply), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y, double alpha_z) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_28(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y, alpha_z), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz, double alpha_y) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_29(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz, alpha_y), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz, double iz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_30(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz, iz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy, double Welz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_31(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy, Welz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely, double iy) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_32(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely, iy), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx, double Wely) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_33(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx, Wely), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz, int family_idx) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_34(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz, family_idx), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky, double kz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_35(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky, kz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp, double ky) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_36(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp, ky), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_37(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz, Ipp), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest form with an id: five arguments, routine __SWIG_38.
  /// </summary>
  public Beam3DCroSecYZSymm(SWIGTYPE_p_boost__uuids__uuid id, Material material, double a, double Iyy, double Izz) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_38(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), a, Iyy, Izz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy-style construction that also passes a map of pointers to the native routine. The same map
  /// type is accepted by clone and copy below; the new object is owned by this wrapper.
  /// </summary>
  public Beam3DCroSecYZSymm(Beam3DCroSecYZSymm arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_39(Beam3DCroSecYZSymm.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy-style construction from another wrapper. A null arg reaches the native side as a zero
  /// pointer through getCPtr, and the result is owned.
  /// </summary>
  public Beam3DCroSecYZSymm(Beam3DCroSecYZSymm arg) : this(quadariafebPINVOKE.new_Beam3DCroSecYZSymm__SWIG_40(Beam3DCroSecYZSymm.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native assignment onto this object from arg. The result wraps whatever pointer the native
  /// routine returns without taking ownership, so disposing it never deletes the native object.
  /// </summary>
  public Beam3DCroSecYZSymm assign(Beam3DCroSecYZSymm arg) {
    // The wrapper is built before the exception check. On a pending error it is discarded, and
    // since it does not own its pointer nothing is deleted.
    Beam3DCroSecYZSymm ret = new Beam3DCroSecYZSymm(quadariafebPINVOKE.Beam3DCroSecYZSymm_assign(swigCPtr, Beam3DCroSecYZSymm.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native cloning that also takes a pointer map. A zero pointer from the native side gives null
  /// rather than a wrapper.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    System.IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSecYZSymm_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone is wrapped as Beam3DCroSecYZSymm with ownership false, so disposing this wrapper
    // leaves the native clone in place. Callers see it through the DeepCloneable return type.
    return (cPtr == System.IntPtr.Zero) ? null : new Beam3DCroSecYZSymm(cPtr, false);
  }

  /// <summary>
  /// Same as the map form but with no map argument; it reaches a separate native routine and
  /// returns null on a zero pointer in the same way.
  /// </summary>
  public override DeepCloneable clone() {
    System.IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSecYZSymm_clone__SWIG_1(swigCPtr);
    return (cPtr == System.IntPtr.Zero) ? null : new Beam3DCroSecYZSymm(cPtr, false);
  }

  /// <summary>
  /// Copies state from orig into this native object. orig is passed through ElementCroSec.getCPtr,
  /// so the managed side accepts any ElementCroSec and does no type check of its own.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A native error raised during the copy is rethrown here, after the call has returned.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same copy with no pointer map; it uses its own native routine and the same exception check.
  /// </summary>
  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The queries below read straight from the native object on every call. Nothing is cached in the
  /// wrapper, so results reflect any earlier assign or copy.
  /// </summary>
  public virtual bool isHollow() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_isHollow(swigCPtr);
  }

  public virtual bool isIProfile() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_isIProfile(swigCPtr);
  }

  /// <summary>
  /// Virtual, like isHollow, isIProfile, Wely_min_abs, isCircular and croSecClass, so a managed
  /// subclass can replace it.
  /// </summary>
  public virtual double height() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_height(swigCPtr);
  }

  /// <summary>
  /// Apart from Wely_min_abs, the getters from here through Wt are not virtual, so managed
  /// subclasses cannot override them.
  /// </summary>
  public double iy() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_iy(swigCPtr);
  }

  public double iz() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_iz(swigCPtr);
  }

  public double alpha_y() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_alpha_y(swigCPtr);
  }

  public double alpha_z() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_alpha_z(swigCPtr);
  }

  public double alpha_LT() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_alpha_LT(swigCPtr);
  }

  public double zg() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_zg(swigCPtr);
  }

  public double Iyy() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Iyy(swigCPtr);
  }

  public double Izz() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Izz(swigCPtr);
  }

  /// <summary>
  /// Ay and Az carry no trailing underscore here, while the constructors take them as Ay_ and Az_.
  /// </summary>
  public double Ay() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Ay(swigCPtr);
  }

  public double Az() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Az(swigCPtr);
  }

  /// <summary>
  /// Wely_min_abs is virtual but its counterpart Welz_min_abs below is not, so only the first can
  /// be replaced in a managed subclass.
  /// </summary>
  public virtual double Wely_min_abs() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Wely_min_abs(swigCPtr);
  }

  public double Wply() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Wply(swigCPtr);
  }

  public double Welz_min_abs() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Welz_min_abs(swigCPtr);
  }

  public double Wplz() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Wplz(swigCPtr);
  }

  public double Wt() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_Wt(swigCPtr);
  }

  public virtual bool isCircular() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_isCircular(swigCPtr);
  }

  /// <summary>
  /// Returns an integer computed natively from Ncompr, My, Mz and eps. The wrapper applies no range
  /// check to the result.
  /// </summary>
  public virtual int croSecClass(double Ncompr, double My, double Mz, double eps) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_croSecClass(swigCPtr, Ncompr, My, Mz, eps);
  }

  /// <summary>
  /// Visitor entry: the native object is handed to v. An error raised during the visit is rethrown
  /// once the call returns.
  /// </summary>
  public override void accept(CroSecVisitor v) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_accept__SWIG_0(swigCPtr, CroSecVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Utilization form of accept. It passes the element and force-collection handles and returns the
  /// double computed by the native visit. The value is read before the exception check, so it is
  /// lost if an error is pending.
  /// </summary>
  public override double accept(CroSecVisitor_Utilization v, Element e, CSForceCollection f) {
    double ret = quadariafebPINVOKE.Beam3DCroSecYZSymm_accept__SWIG_1(swigCPtr, CroSecVisitor_Utilization.getCPtr(v), Element.getCPtr(e), CSForceCollection.getCPtr(f));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// sig_min and sig_max each come in three forms that drop Mz, then My. Each form reaches its own
  /// native routine, so the managed side never fills in a value for the missing loads.
  /// </summary>
  public override double sig_min(double N, double My, double Mz) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_sig_min__SWIG_0(swigCPtr, N, My, Mz);
  }

  public override double sig_min(double N, double My) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_sig_min__SWIG_1(swigCPtr, N, My);
  }

  public override double sig_min(double N) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_sig_min__SWIG_2(swigCPtr, N);
  }

  /// <summary>
  /// Mirrors sig_min: routine _0 takes N, My and Mz; _1 takes N and My; _2 takes N alone.
  /// </summary>
  public override double sig_max(double N, double My, double Mz) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_sig_max__SWIG_0(swigCPtr, N, My, Mz);
  }

  public override double sig_max(double N, double My) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_sig_max__SWIG_1(swigCPtr, N, My);
  }

  public override double sig_max(double N) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_sig_max__SWIG_2(swigCPtr, N);
  }

  /// <summary>
  /// tau_y_max and tau_z_max drop Vz, then Vy, in the same way, and each form reaches its own
  /// native routine.
  /// </summary>
  public override double tau_y_max(double Mt, double Vy, double Vz) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_tau_y_max__SWIG_0(swigCPtr, Mt, Vy, Vz);
  }

  public override double tau_y_max(double Mt, double Vy) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_tau_y_max__SWIG_1(swigCPtr, Mt, Vy);
  }

  public override double tau_y_max(double Mt) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_tau_y_max__SWIG_2(swigCPtr, Mt);
  }

  public override double tau_z_max(double Mt, double Vy, double Vz) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_tau_z_max__SWIG_0(swigCPtr, Mt, Vy, Vz);
  }

  public override double tau_z_max(double Mt, double Vy) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_tau_z_max__SWIG_1(swigCPtr, Mt, Vy);
  }

  public override double tau_z_max(double Mt) {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_tau_z_max__SWIG_2(swigCPtr, Mt);
  }

  /// <summary>
  /// First of the loc_to_pri and pri_to_loc pairs. The Vec3d and CooSys forms return a new wrapper
  /// built with ownership true, so the caller's wrapper deletes the native result when it is
  /// disposed.
  /// </summary>
  public override Vec3d loc_to_pri(Vec3d v) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_0(swigCPtr, Vec3d.getCPtr(v)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d pri_to_loc(Vec3d v) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_0(swigCPtr, Vec3d.getCPtr(v)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// These forms return nothing, so any result reaches the caller only through the native objects
  /// passed in. x and y go across as two separate double pointers.
  /// </summary>
  public override void loc_to_pri(SWIGTYPE_p_double x, SWIGTYPE_p_double y) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_1(swigCPtr, SWIGTYPE_p_double.getCPtr(x), SWIGTYPE_p_double.getCPtr(y));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void pri_to_loc(SWIGTYPE_p_double x, SWIGTYPE_p_double y) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_1(swigCPtr, SWIGTYPE_p_double.getCPtr(x), SWIGTYPE_p_double.getCPtr(y));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each overload type has its own native routine number: Vec3d 0, two doubles 1, VecReal6 2,
  /// VecReal8 3, VecReal12 4, VecReal 5, CooSys 6 and VecVecReal 7.
  /// </summary>
  public override void loc_to_pri(SWIGTYPE_p_VecReal6 vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal6.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void pri_to_loc(SWIGTYPE_p_VecReal6 vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal6.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void loc_to_pri(SWIGTYPE_p_VecReal8 vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_3(swigCPtr, SWIGTYPE_p_VecReal8.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void pri_to_loc(SWIGTYPE_p_VecReal8 vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_3(swigCPtr, SWIGTYPE_p_VecReal8.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void loc_to_pri(SWIGTYPE_p_VecReal12 vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_4(swigCPtr, SWIGTYPE_p_VecReal12.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void pri_to_loc(SWIGTYPE_p_VecReal12 vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_4(swigCPtr, SWIGTYPE_p_VecReal12.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void loc_to_pri(SWIGTYPE_p_VecReal vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_5(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void pri_to_loc(SWIGTYPE_p_VecReal vec) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_5(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The input is passed by handle and the result is a separate owned CooSys wrapper, so disposing
  /// one does not affect the other.
  /// </summary>
  public override CooSys loc_to_pri(CooSys coosys_loc) {
    CooSys ret = new CooSys(quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_6(swigCPtr, CooSys.getCPtr(coosys_loc)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CooSys pri_to_loc(CooSys coosys_loc) {
    CooSys ret = new CooSys(quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_6(swigCPtr, CooSys.getCPtr(coosys_loc)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes the nested vector type through its own wrapper handle and returns nothing, like the
  /// other pointer-based forms.
  /// </summary>
  public override void loc_to_pri(SWIGTYPE_p_VecVecReal vecs) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_loc_to_pri__SWIG_7(swigCPtr, SWIGTYPE_p_VecVecReal.getCPtr(vecs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void pri_to_loc(SWIGTYPE_p_VecVecReal vecs) {
    quadariafebPINVOKE.Beam3DCroSecYZSymm_pri_to_loc__SWIG_7(swigCPtr, SWIGTYPE_p_VecVecReal.getCPtr(vecs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a double read from the native object and takes no arguments, unlike the other
  /// pri_to_loc forms, which act on a value passed in.
  /// </summary>
  public override double phi_x_pri_to_loc() {
    return quadariafebPINVOKE.Beam3DCroSecYZSymm_phi_x_pri_to_loc(swigCPtr);
  }

} 

}
