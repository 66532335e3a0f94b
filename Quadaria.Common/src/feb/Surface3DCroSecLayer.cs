/*
 * Wraps one native layer of a surface cross-section, which the constructors build from a material,
 * a height, a bending flag, an eccent value and a direct value, and which the getters read back.
 * Constructors create an owned native object, while clone, assign and material return non-owning
 * wrappers over native memory. Layers are handed by handle to Surface3DCroSec.addLayer and come
 * back as non-owning views from Surface3DCroSec.layer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Surface3DCroSecLayer : DeepCloneable {
  /// <summary>
  /// Handle to the native layer as this type. The DeepCloneable base holds its own handle built
  /// from the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  internal Surface3DCroSecLayer(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Surface3DCroSecLayer_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Surface3DCroSecLayer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives ownership to native code. It throws if this wrapper does not own the layer; otherwise it
  /// clears the flag so Dispose does not delete, and returns the handle. A null wrapper gives a
  /// zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Surface3DCroSecLayer obj) {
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
    // Zeroing the handle under the lock means repeated Dispose calls delete the native layer at
    // most once. The cleared flag also keeps the base from deleting it again.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Surface3DCroSecLayer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The parameter order differs from Surface3DCroSec, with bending coming before eccent and
  /// direct. The shorter overloads below drop direct, then eccent, then bending, and leave those
  /// values to native code.
  /// </summary>
  public Surface3DCroSecLayer(Material material, double height, bool bending, double eccent, double direct) : this(quadariafebPINVOKE.new_Surface3DCroSecLayer__SWIG_0(Material.getCPtr(material), height, bending, eccent, direct), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSecLayer(Material material, double height, bool bending, double eccent) : this(quadariafebPINVOKE.new_Surface3DCroSecLayer__SWIG_1(Material.getCPtr(material), height, bending, eccent), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSecLayer(Material material, double height, bool bending) : this(quadariafebPINVOKE.new_Surface3DCroSecLayer__SWIG_2(Material.getCPtr(material), height, bending), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSecLayer(Material material, double height) : this(quadariafebPINVOKE.new_Surface3DCroSecLayer__SWIG_3(Material.getCPtr(material), height), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor that passes mapDict through to the native copy and owns the new layer.
  /// </summary>
  public Surface3DCroSecLayer(Surface3DCroSecLayer arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Surface3DCroSecLayer__SWIG_4(Surface3DCroSecLayer.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Surface3DCroSecLayer(Surface3DCroSecLayer arg) : this(quadariafebPINVOKE.new_Surface3DCroSecLayer__SWIG_5(Surface3DCroSecLayer.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Assigns arg into this layer. The returned wrapper does not own its pointer.
  /// </summary>
  public Surface3DCroSecLayer assign(Surface3DCroSecLayer arg) {
    Surface3DCroSecLayer ret = new Surface3DCroSecLayer(quadariafebPINVOKE.Surface3DCroSecLayer_assign(swigCPtr, Surface3DCroSecLayer.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer yields null; otherwise the clone is wrapped as non-owning.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DCroSecLayer_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSecLayer(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Surface3DCroSecLayer_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSecLayer(cPtr, false);
  }

  /// <summary>
  /// Overwrites this layer from orig. Unlike Surface3DCroSec.copy, it is a new virtual method
  /// rather than an override, and it takes a layer.
  /// </summary>
  public virtual void copy(Surface3DCroSecLayer orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Surface3DCroSecLayer_copy__SWIG_0(swigCPtr, Surface3DCroSecLayer.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Surface3DCroSecLayer orig) {
    quadariafebPINVOKE.Surface3DCroSecLayer_copy__SWIG_1(swigCPtr, Surface3DCroSecLayer.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each getter queries the native layer on every call; no values are cached in managed code.
  /// </summary>
  public double height() {
    return quadariafebPINVOKE.Surface3DCroSecLayer_height__SWIG_0(swigCPtr);
  }

  public bool bending() {
    return quadariafebPINVOKE.Surface3DCroSecLayer_bending(swigCPtr);
  }

  public double eccent() {
    return quadariafebPINVOKE.Surface3DCroSecLayer_eccent(swigCPtr);
  }

  public double direct() {
    return quadariafebPINVOKE.Surface3DCroSecLayer_direct(swigCPtr);
  }

  /// <summary>
  /// Non-owning wrapper, so disposing it leaves the native material in place.
  /// </summary>
  public Material material() {
    return new Material(quadariafebPINVOKE.Surface3DCroSecLayer_material(swigCPtr), false);
  }

}

}
