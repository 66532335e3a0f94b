/*
 * Wraps a native container of per-element state arrays. Its public constructor creates and owns a
 * new native instance, and resize and init are forwarded to native code as they are. Each property
 * getter returns a non-owning view of the stored vector, or null when the native pointer is zero.
 * Each setter hands over the given wrapper's pointer, and a null value is sent as a zero pointer.
 * Cleanup follows the same ownership-flag pattern as ElementState.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class ElementStateData : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True for instances made with the public constructor, so their native object is deleted on
  /// Dispose or finalization.
  /// </summary>
  public bool swigCMemOwn;

  internal ElementStateData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ElementStateData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElementStateData() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes only when owning; the handle is zeroed afterwards so a second call does nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementStateData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// size goes to native code unchecked, so a negative value is not rejected here.
  /// </summary>
  public void resize(int size) {
    quadariafebPINVOKE.ElementStateData_resize(swigCPtr, size);
  }

  /// <summary>
  /// state is passed by pointer without a pending-exception check; a null state goes across as a
  /// zero pointer.
  /// </summary>
  public void init(int ind, ElementState state) {
    quadariafebPINVOKE.ElementStateData_init(swigCPtr, ind, ElementState.getCPtr(state));
  }

  /// <summary>
  /// The getter returns a view tied to this object's native storage, not a copy. Assigning through
  /// the setter passes only the source wrapper's pointer.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_Quaternion_t rotation {
    set {
      quadariafebPINVOKE.ElementStateData_rotation_set(swigCPtr, SWIGTYPE_p_std__vectorT_Quaternion_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_rotation_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_Quaternion_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_Quaternion_t(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Same getter and setter pattern as rotation; null comes back when the native member pointer is
  /// zero.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_VecReal3_t nII_current {
    set {
      quadariafebPINVOKE.ElementStateData_nII_current_set(swigCPtr, SWIGTYPE_p_std__vectorT_VecReal3_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_nII_current_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_VecReal3_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_VecReal3_t(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The four VecReal12 vector properties below share this pattern and differ only in which native
  /// member they read or write.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_VecReal12_t fint_nat_inc {
    set {
      quadariafebPINVOKE.ElementStateData_fint_nat_inc_set(swigCPtr, SWIGTYPE_p_std__vectorT_VecReal12_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_fint_nat_inc_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_VecReal12_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_VecReal12_t(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_std__vectorT_VecReal12_t fint_nat_ite {
    set {
      quadariafebPINVOKE.ElementStateData_fint_nat_ite_set(swigCPtr, SWIGTYPE_p_std__vectorT_VecReal12_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_fint_nat_ite_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_VecReal12_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_VecReal12_t(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_std__vectorT_VecReal12_t disp_nat_inc {
    set {
      quadariafebPINVOKE.ElementStateData_disp_nat_inc_set(swigCPtr, SWIGTYPE_p_std__vectorT_VecReal12_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_disp_nat_inc_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_VecReal12_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_VecReal12_t(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_std__vectorT_VecReal12_t disp_nat_ite {
    set {
      quadariafebPINVOKE.ElementStateData_disp_nat_ite_set(swigCPtr, SWIGTYPE_p_std__vectorT_VecReal12_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_disp_nat_ite_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_VecReal12_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_VecReal12_t(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// VecReal6 counterpart of the properties above, with the same null and ownership handling.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_VecReal6_t disp_rig_ite {
    set {
      quadariafebPINVOKE.ElementStateData_disp_rig_ite_set(swigCPtr, SWIGTYPE_p_std__vectorT_VecReal6_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_disp_rig_ite_get(swigCPtr);
      SWIGTYPE_p_std__vectorT_VecReal6_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_VecReal6_t(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Exposed as a VectBool view rather than a copy, so changes made through the returned wrapper
  /// act on the native member.
  /// </summary>
  public VectBool has_increment {
    set {
      quadariafebPINVOKE.ElementStateData_has_increment_set(swigCPtr, VectBool.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.ElementStateData_has_increment_get(swigCPtr);
      VectBool ret = (cPtr == IntPtr.Zero) ? null : new VectBool(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native instance and passes true, so this wrapper owns it and deletes it on
  /// Dispose.
  /// </summary>
  public ElementStateData() : this(quadariafebPINVOKE.new_ElementStateData(), true) {
  }

}

}
