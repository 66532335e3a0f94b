/*
 * Wraps a native eccentricity object derived from DeepCloneable and forwards each call through
 * quadariaPINVOKE using swigCPtr. The constructor overloads take from zero to six doubles and
 * create a native object this wrapper owns. The copy constructor, assign, copy and ecc_global
 * rethrow any pending native exception after the call. Dispose frees the native object when owned,
 * then lets the base wrapper release its own handle.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class Eccentricity : DeepCloneable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by Eccentricity_SWIGUpcast while this class keeps the
  /// original in swigCPtr, so both levels hold a handle to the same native object.
  /// </summary>
  internal Eccentricity(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Eccentricity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Eccentricity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Eccentricity() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is inherited; clearing it before the delete keeps base.Dispose and any later
        // call from deleting the object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Eccentricity(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs after this level's handle is zeroed, so the base clears its own handle as well.
      base.Dispose();
    }
  }

  /// <summary>
  /// Each shorter overload below drops arguments from the end and calls a separate native entry
  /// point, so the omitted values are chosen on the native side.
  /// </summary>
  public Eccentricity(double x_g, double y_g, double z_g, double x_l, double y_l, double z_l) : this(quadariaPINVOKE.new_Eccentricity__SWIG_0(x_g, y_g, z_g, x_l, y_l, z_l), true) {
  }

  public Eccentricity(double x_g, double y_g, double z_g, double x_l, double y_l) : this(quadariaPINVOKE.new_Eccentricity__SWIG_1(x_g, y_g, z_g, x_l, y_l), true) {
  }

  public Eccentricity(double x_g, double y_g, double z_g, double x_l) : this(quadariaPINVOKE.new_Eccentricity__SWIG_2(x_g, y_g, z_g, x_l), true) {
  }

  public Eccentricity(double x_g, double y_g, double z_g) : this(quadariaPINVOKE.new_Eccentricity__SWIG_3(x_g, y_g, z_g), true) {
  }

  public Eccentricity(double x_g, double y_g) : this(quadariaPINVOKE.new_Eccentricity__SWIG_4(x_g, y_g), true) {
  }

  public Eccentricity(double x_g) : this(quadariaPINVOKE.new_Eccentricity__SWIG_5(x_g), true) {
  }

  public Eccentricity() : this(quadariaPINVOKE.new_Eccentricity__SWIG_6(), true) {
  }

  public Eccentricity(Eccentricity arg) : this(quadariaPINVOKE.new_Eccentricity__SWIG_7(Eccentricity.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Eccentricity assign(Eccentricity arg) {
    Eccentricity ret = new Eccentricity(quadariaPINVOKE.Eccentricity_assign(swigCPtr, Eccentricity.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Eccentricity_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Eccentricity ret = (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Eccentricity_clone__SWIG_1(swigCPtr);
    Eccentricity ret = (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
    return ret;
  }

  public void copy(Eccentricity orig) {
    quadariaPINVOKE.Eccentricity_copy(swigCPtr, Eccentricity.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d ecc_global(SWIGTYPE_p_Mat33 tmat_l2g, ElementCroSec crosec) {
    // Unlike clone and assign, the returned Vec3d is created with ownership true, so it frees its
    // native vector when disposed.
    Vec3d ret = new Vec3d(quadariaPINVOKE.Eccentricity_ecc_global(swigCPtr, SWIGTYPE_p_Mat33.getCPtr(tmat_l2g), ElementCroSec.getCPtr(crosec)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both ind overloads return the native result unchanged; this one also passes new_ind to the
  /// native call.
  /// </summary>
  public uint ind(uint new_ind) {
    uint ret = quadariaPINVOKE.Eccentricity_ind__SWIG_0(swigCPtr, new_ind);
    return ret;
  }

  public uint ind() {
    uint ret = quadariaPINVOKE.Eccentricity_ind__SWIG_1(swigCPtr);
    return ret;
  }

}

}
