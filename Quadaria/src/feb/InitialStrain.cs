/*
 * Wraps a native initial-strain load behind a .NET class derived from Load, forwarding every
 * operation through quadariaPINVOKE with the handle kept in swigCPtr. The public constructors
 * create a native object that this wrapper owns. The internal constructor also adopts pointers
 * returned by other calls, either owning them or not. Dispose, which the finalizer also reaches,
 * deletes the native object only when owned and then hands on to Load's cleanup.
 */
namespace feb {
    
using System;
using System.Runtime.InteropServices;

public class InitialStrain : Load {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast before Load's constructor receives it, so the base class and this class
  /// each keep a handle typed for their own level.
  /// </summary>
  internal InitialStrain(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.InitialStrain_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(InitialStrain obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~InitialStrain() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the delete, and the handle is zeroed afterwards, so a later
        // Dispose from the finalizer cannot delete the object a second time.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_InitialStrain(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public InitialStrain(double eps0) : this(quadariaPINVOKE.new_InitialStrain__SWIG_1(eps0), true) {
  }

  public InitialStrain(InitialStrain arg) : this(quadariaPINVOKE.new_InitialStrain__SWIG_2(InitialStrain.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public InitialStrain assign(InitialStrain arg) {
    // The result wraps the pointer that the native assign returns, without ownership, so disposing
    // it never deletes that object.
    InitialStrain ret = new InitialStrain(quadariaPINVOKE.InitialStrain_assign(swigCPtr, InitialStrain.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.InitialStrain_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer becomes null. Otherwise the clone is wrapped without ownership, so disposing
    // the returned wrapper does not free the native clone; the parameterless clone below behaves
    // the same way.
    InitialStrain ret = (cPtr == IntPtr.Zero) ? null : new InitialStrain(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.InitialStrain_clone__SWIG_1(swigCPtr);
    InitialStrain ret = (cPtr == IntPtr.Zero) ? null : new InitialStrain(cPtr, false);
    return ret;
  }

  public void copy(Load orig) {
    quadariaPINVOKE.InitialStrain_copy(swigCPtr, Load.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void update(CooSys coosys) {
    quadariaPINVOKE.InitialStrain_update(swigCPtr, CooSys.getCPtr(coosys));
  }

  public double eps0() {
    double ret = quadariaPINVOKE.InitialStrain_eps0(swigCPtr);
    return ret;
  }
}

}
