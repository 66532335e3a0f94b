/*
 * Wraps a native truss cross section built from a material and an area A, and answers stress
 * queries for given force values. Truss3D.crosec hands out instances of this type, and the element
 * constructors take one as props. Each member forwards to a quadariafebPINVOKE entry point with
 * swigCPtr; the uuid and copy constructors and the methods taking object arguments check
 * SWIGPendingException afterwards, while the A property, the material getter and the stress
 * methods return directly. Public constructors create owning wrappers, whereas clone, assign and
 * material hand back non-owning ones.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class Truss3DCroSec : ElementCroSec {
  /// <summary>
  /// Pointer to the native Truss3DCroSec, separate from the upcast pointer held by the base.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Wraps an existing pointer; the base gets the Truss3DCroSec_SWIGUpcast result together with
  /// cMemoryOwn.
  /// </summary>
  internal Truss3DCroSec(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Truss3DCroSec_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// area of cross section

  public double A {
    // Setter and getter read and write the native field directly; nothing is cached on the managed
    // side.
    set {
      quadariafebPINVOKE.Truss3DCroSec_A_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.Truss3DCroSec_A_get(swigCPtr);
    } 
  }

  /// <summary>
  /// Constructors without an id run no pending-exception check; those taking a uuid or another
  /// cross section do.
  /// </summary>
  public Truss3DCroSec() : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_0(), true) {
  }

  /// <summary>
  /// family_idx_ is passed through unchanged; the two-argument form calls a native entry point
  /// without it.
  /// </summary>
  public Truss3DCroSec(Material material, double A, int family_idx_) : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_1(Material.getCPtr(material), A, family_idx_), true) {
  }

  public Truss3DCroSec(Material material, double A) : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_2(Material.getCPtr(material), A), true) {
  }

  /// <summary>
  /// Same as the material and area constructors, with an explicit uuid id handed to the native
  /// side.
  /// </summary>
  public Truss3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, int family_idx_) : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_3(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, family_idx_), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A) : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_4(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy construction with mapDict passed to the native copy; this wrapper owns the result.
  /// </summary>
  public Truss3DCroSec(Truss3DCroSec arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_5(Truss3DCroSec.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3DCroSec(Truss3DCroSec arg) : this(quadariafebPINVOKE.new_Truss3DCroSec__SWIG_6(Truss3DCroSec.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper around the native assignment result.
  /// </summary>
  public Truss3DCroSec assign(Truss3DCroSec arg) {
    Truss3DCroSec ret = new Truss3DCroSec(quadariafebPINVOKE.Truss3DCroSec_assign(swigCPtr, Truss3DCroSec.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Clones on the native side; a zero pointer gives null, otherwise a non-owning Truss3DCroSec.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Truss3DCroSec_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Truss3DCroSec(cPtr, false);
  }

  /// composite copy-constructor: a virtual variant copy-constructor

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Truss3DCroSec_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Truss3DCroSec(cPtr, false);
  }

  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Truss3DCroSec_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Truss3DCroSec_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the material as a non-owning wrapper.
  /// </summary>
  public override Material material() {
    return new Material(quadariafebPINVOKE.Truss3DCroSec_material__SWIG_0(swigCPtr), false);
  }

  /// Sets a new material. 

  public virtual Material material(Material mat) {
    // Passes mat to the native setter and wraps the returned material without ownership.
    Material ret = new Material(quadariafebPINVOKE.Truss3DCroSec_material__SWIG_1(swigCPtr, Material.getCPtr(mat)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void accept(CroSecVisitor v) {
    quadariafebPINVOKE.Truss3DCroSec_accept__SWIG_0(swigCPtr, CroSecVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Utilization for element e under forces f, computed by the visitor on the native side and
  /// returned as a double.
  /// </summary>
  public override double accept(CroSecVisitor_Utilization v, Element e, CSForceCollection f) {
    double ret = quadariafebPINVOKE.Truss3DCroSec_accept__SWIG_1(swigCPtr, CroSecVisitor_Utilization.getCPtr(v), Element.getCPtr(e), CSForceCollection.getCPtr(f));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Shorter overloads drop Mz, then My, and call separate native entry points without them; no
  /// pending-exception check follows.
  /// </summary>
  public virtual double sig_min(double N, double My, double Mz) {
    return quadariafebPINVOKE.Truss3DCroSec_sig_min__SWIG_0(swigCPtr, N, My, Mz);
  }

  public virtual double sig_min(double N, double My) {
    return quadariafebPINVOKE.Truss3DCroSec_sig_min__SWIG_1(swigCPtr, N, My);
  }

  public virtual double sig_min(double N) {
    return quadariafebPINVOKE.Truss3DCroSec_sig_min__SWIG_2(swigCPtr, N);
  }

  /// <summary>
  /// sig_max follows the same overload pattern as sig_min through its own native entry points.
  /// </summary>
  public virtual double sig_max(double N, double My, double Mz) {
    return quadariafebPINVOKE.Truss3DCroSec_sig_max__SWIG_0(swigCPtr, N, My, Mz);
  }

  public virtual double sig_max(double N, double My) {
    return quadariafebPINVOKE.Truss3DCroSec_sig_max__SWIG_1(swigCPtr, N, My);
  }

  public virtual double sig_max(double N) {
    return quadariafebPINVOKE.Truss3DCroSec_sig_max__SWIG_2(swigCPtr, N);
  }

  /// <summary>
  /// tau_y_max, tau_z_max and tau_max each take Mt, then optionally Vy and Vz, dropping them from
  /// the end in the shorter overloads.
  /// </summary>
  public virtual double tau_y_max(double Mt, double Vy, double Vz) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_y_max__SWIG_0(swigCPtr, Mt, Vy, Vz);
  }

  public virtual double tau_y_max(double Mt, double Vy) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_y_max__SWIG_1(swigCPtr, Mt, Vy);
  }

  public virtual double tau_y_max(double Mt) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_y_max__SWIG_2(swigCPtr, Mt);
  }

  public virtual double tau_z_max(double Mt, double Vy, double Vz) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_z_max__SWIG_0(swigCPtr, Mt, Vy, Vz);
  }

  public virtual double tau_z_max(double Mt, double Vy) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_z_max__SWIG_1(swigCPtr, Mt, Vy);
  }

  public virtual double tau_z_max(double Mt) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_z_max__SWIG_2(swigCPtr, Mt);
  }

  public virtual double tau_max(double Mt, double Vy, double Vz) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_max__SWIG_0(swigCPtr, Mt, Vy, Vz);
  }

  public virtual double tau_max(double Mt, double Vy) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_max__SWIG_1(swigCPtr, Mt, Vy);
  }

  public virtual double tau_max(double Mt) {
    return quadariafebPINVOKE.Truss3DCroSec_tau_max__SWIG_2(swigCPtr, Mt);
  }

  /// <summary>
  /// A null obj maps to a zero HandleRef.
  /// </summary>
  internal static new HandleRef getCPtr(Truss3DCroSec obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership as Truss3D.swigRelease does: throws if not owned, clears the flag so
  /// Dispose skips delete_Truss3DCroSec, and returns the held pointer.
  /// </summary>
  internal static HandleRef swigRelease(Truss3DCroSec obj) {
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
  /// Deletes the native cross section at most once under the lock, zeroes the handle, then always
  /// calls base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Truss3DCroSec(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

}

}
