/*
 * Wraps a native layered surface cross-section so managed code can build, copy, query and visit
 * it, with every call passing the handle in swigCPtr to a quadariafebPINVOKE entry point. Public
 * constructors create the native object and mark it owned, so Dispose deletes it. Accessors such
 * as assign, clone, material and layer wrap returned pointers as non-owning views and leave the
 * object's lifetime to native code. The ownership flag swigCMemOwn is inherited from ElementCroSec
 * and shared with it. Dispose clears this class's handle first and then lets the base release its
 * own.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DCroSec : ElementCroSec {
  /// <summary>
  /// Handle to the native object as this derived type. The base keeps a separate handle built from
  /// the upcast pointer, and getCPtr returns this one, or a zero handle when given null.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast natively before the base stores it, because the base part of a derived
  /// native object need not sit at the same address. cMemoryOwn decides whether Dispose will delete
  /// the native object.
  /// </summary>
  internal Surface3DCroSec(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3DCroSec_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DCroSec obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object over to native code. It throws ApplicationException when this wrapper
  /// does not own the object; otherwise it clears ownership, disposes the wrapper and returns the
  /// old handle. A null wrapper yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Surface3DCroSec obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // This must come before Dispose, or Dispose would delete the very object being handed over.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // The lock and the zeroing of the handle below make a second call skip this class's deletion
    // step.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Only owned objects are deleted. Non-owning views returned by accessors just drop their
        // handle.
        if (swigCMemOwn) {
          // The flag is cleared before the base Dispose runs, so the base sees the object as not
          // owned and does not delete it a second time.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3DCroSec(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base runs even when the handle was already zero, so its own cleanup still happens.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Reads a value by index straight from the native call. What ind selects and which values are
  /// valid are decided natively.
  /// </summary>
  public double h(int ind) {
    return quadariafebPINVOKE.Surface3DCroSec_h__SWIG_0(swigCPtr, ind);
  }

  public double h() {
    return quadariafebPINVOKE.Surface3DCroSec_h__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Unlike the constructors below, this one does not check for a pending native exception.
  /// </summary>
  public Surface3DCroSec() : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_0(), true) {
  }

  /// <summary>
  /// The constructors down to the copy constructors form an overload chain. Each shorter parameter
  /// list calls its own native constructor, so omitted trailing arguments (family_idx, then
  /// bending, direct, eccent) take whatever values the native side uses. The material is passed
  /// only by handle.
  /// </summary>
  public Surface3DCroSec(Material material, double height, double eccent, double direct, bool bending, int family_idx) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_1(Material.getCPtr(material), height, eccent, direct, bending, family_idx), true) {
    // A native error is rethrown here, after the wrapper has already been built around the
    // returned pointer with ownership.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(Material material, double height, double eccent, double direct, bool bending) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_2(Material.getCPtr(material), height, eccent, direct, bending), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(Material material, double height, double eccent, double direct) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_3(Material.getCPtr(material), height, eccent, direct), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(Material material, double height, double eccent) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_4(Material.getCPtr(material), height, eccent), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(Material material, double height) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_5(Material.getCPtr(material), height), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The same chain as above, with an id handed to the native constructor ahead of the other
  /// arguments.
  /// </summary>
  public Surface3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double height, double eccent, double direct, bool bending, int family_idx) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_6(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), height, eccent, direct, bending, family_idx), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double height, double eccent, double direct, bool bending) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_7(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), height, eccent, direct, bending), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double height, double eccent, double direct) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_8(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), height, eccent, direct), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double height, double eccent) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_9(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), height, eccent), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double height) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_10(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), height), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor that passes mapDict, an opaque native map, to the native copy. The result is
  /// a new owned object.
  /// </summary>
  public Surface3DCroSec(Surface3DCroSec arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_11(Surface3DCroSec.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSec(Surface3DCroSec arg) : this(quadariafebPINVOKE.new_Surface3DCroSec__SWIG_12(Surface3DCroSec.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies arg into this native object. ret wraps whatever pointer the native assignment returns,
  /// without ownership, so disposing ret deletes nothing.
  /// </summary>
  public Surface3DCroSec assign(Surface3DCroSec arg) {
    Surface3DCroSec ret = new Surface3DCroSec(quadariafebPINVOKE.Surface3DCroSec_assign(swigCPtr, Surface3DCroSec.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native clone gives null. Otherwise the clone is wrapped as non-owning,
  /// so this wrapper never deletes it.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DCroSec_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSec(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DCroSec_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSec(cPtr, false);
  }

  /// <summary>
  /// Overwrites this object's native state from orig, which may be any ElementCroSec.
  /// </summary>
  public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Surface3DCroSec_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(ElementCroSec orig) {
    quadariafebPINVOKE.Surface3DCroSec_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Adds the layer on the native side, passing only its handle.
  /// </summary>
  public void addLayer(Surface3DCroSecLayer layer) {
    quadariafebPINVOKE.Surface3DCroSec_addLayer(swigCPtr, Surface3DCroSecLayer.getCPtr(layer));
  }

  /// <summary>
  /// Compares natively with another cross-section of any ElementCroSec type and rethrows any native
  /// error.
  /// </summary>
  public override bool strongerThan(ElementCroSec other) {
    bool ret = quadariafebPINVOKE.Surface3DCroSec_strongerThan(swigCPtr, ElementCroSec.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a non-owning Material wrapper, so disposing it leaves the native material in place.
  /// </summary>
  public override Material material() {
    return new Material(quadariafebPINVOKE.Surface3DCroSec_material__SWIG_0(swigCPtr), false);
  }

  public virtual Material material(int ind) {
    return new Material(quadariafebPINVOKE.Surface3DCroSec_material__SWIG_1(swigCPtr, ind), false);
  }

  /// <summary>
  /// Opaque non-owning wrapper over the native layer vector. From managed code, use numberOfLayers
  /// with layer(ind) to walk the layers.
  /// </summary>
  public virtual SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t layers() {
    return new SWIGTYPE_p_std__vectorT_Surface3DCroSecLayer_p_t(quadariafebPINVOKE.Surface3DCroSec_layers(swigCPtr), false);
  }

  /// <summary>
  /// Returns null when the native side gives a zero pointer; otherwise returns a non-owning layer
  /// wrapper.
  /// </summary>
  public virtual Surface3DCroSecLayer layer(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DCroSec_layer(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSecLayer(cPtr, false);
  }

  public virtual int numberOfLayers() {
    return quadariafebPINVOKE.Surface3DCroSec_numberOfLayers(swigCPtr);
  }

  /// <summary>
  /// Hands this cross-section to the visitor in native code.
  /// </summary>
  public override void accept(CroSecVisitor v) {
    quadariafebPINVOKE.Surface3DCroSec_accept__SWIG_0(swigCPtr, CroSecVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The utilization overload passes the element and the force collection along with the visitor,
  /// and returns the native result as a double.
  /// </summary>
  public override double accept(CroSecVisitor_Utilization v, Element e, CSForceCollection f) {
    double ret = quadariafebPINVOKE.Surface3DCroSec_accept__SWIG_1(swigCPtr, CroSecVisitor_Utilization.getCPtr(v), Element.getCPtr(e), CSForceCollection.getCPtr(f));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
