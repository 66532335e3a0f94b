/*
 * Wraps a native cross-section strain state holding an eps_x value and kapa_y and kapa_z values.
 * These are given directly, given as vectors, or derived from a point state together with
 * stiffness values or a scaled beam cross-section. Queries return a scalar strain at a point, a
 * strain vector at a height, or a stress vector through a material, each computed natively.
 * Wrappers from the constructors, strainAt, stressAt and the static batch helper own their native
 * data, while kapa returns an unowned vector.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecStrain : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native strain object.
  /// </summary>
  public bool swigCMemOwn;

  internal CroSecStrain(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecStrain obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that are never disposed explicitly; owned native memory is freed at that
  /// point.
  /// </summary>
  ~CroSecStrain() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zero-handle check make repeated calls harmless, and the flag is cleared
  /// before the delete so the delete runs once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecStrain(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CroSecStrain() : this(quadariafebPINVOKE.new_CroSecStrain__SWIG_0(), true) {
  }

  /// <summary>
  /// A native error raised while reading the vectors is rethrown after construction; null vectors
  /// are passed as zero pointers.
  /// </summary>
  public CroSecStrain(Vec3d eps, Vec3d kapa) : this(quadariafebPINVOKE.new_CroSecStrain__SWIG_1(Vec3d.getCPtr(eps), Vec3d.getCPtr(kapa)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The argument order here is kapa_y, kapa_z, eps_x. Because all three are double, the compiler
  /// does not catch swapped arguments.
  /// </summary>
  public CroSecStrain(double kapa_y, double kapa_z, double eps_x) : this(quadariafebPINVOKE.new_CroSecStrain__SWIG_2(kapa_y, kapa_z, eps_x), true) {
  }

  /// <summary>
  /// The stiffness values go straight to native code along with the point state's pointer, and any
  /// native error is rethrown.
  /// </summary>
  public CroSecStrain(PointState state, double EA, double EIyy, double EIzz, double EIyz) : this(quadariafebPINVOKE.new_CroSecStrain__SWIG_3(PointState.getCPtr(state), EA, EIyy, EIzz, EIyz), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public CroSecStrain(PointState state, Beam3DCroSec cs_scaled) : this(quadariafebPINVOKE.new_CroSecStrain__SWIG_4(PointState.getCPtr(state), Beam3DCroSec.getCPtr(cs_scaled)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Computes one strain per point state in a single native call. The returned vector is owned by
  /// the caller, and an error raised natively is rethrown after wrapping.
  /// </summary>
  public static VectStrain croSecStrains(VectPointState states, double EA, double EIyy, double EIzz, double EIyz) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.CroSecStrain_croSecStrains(VectPointState.getCPtr(states), EA, EIyy, EIzz, EIyz), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a scalar from both coordinates, while the one-argument overload returns a vector that
  /// the caller owns.
  /// </summary>
  public double strainAt(double y, double z) {
    return quadariafebPINVOKE.CroSecStrain_strainAt__SWIG_0(swigCPtr, y, z);
  }

  public Vec3d strainAt(double z) {
    return new Vec3d(quadariafebPINVOKE.CroSecStrain_strainAt__SWIG_1(swigCPtr, z), true);
  }

  /// <summary>
  /// The new vector is owned by the caller, and native errors are rethrown after it is wrapped.
  /// </summary>
  public Vec3d stressAt(double z, Material material) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.CroSecStrain_stressAt(swigCPtr, z, Material.getCPtr(material)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double kapa_y() {
    return quadariafebPINVOKE.CroSecStrain_kapa_y(swigCPtr);
  }

  public double kapa_z() {
    return quadariafebPINVOKE.CroSecStrain_kapa_z(swigCPtr);
  }

  public double eps_x() {
    return quadariafebPINVOKE.CroSecStrain_eps_x(swigCPtr);
  }

  /// <summary>
  /// Unlike strainAt and stressAt, this wraps the vector without ownership, so disposing it does
  /// not delete the native data.
  /// </summary>
  public Vec3d kapa() {
    return new Vec3d(quadariafebPINVOKE.CroSecStrain_kapa(swigCPtr), false);
  }

}

}
