/*
 * Managed wrapper for native beam load data that extends the Truss3DLoadInfo wrapper. It can be
 * built from an element and its state with stiffness inputs, or from another load-info object with
 * a degree limit. Its overrides read coefficient vectors, a convergence flag and inverse stiffness
 * terms, or set the current position along the element.
 */
using System;
using System.Runtime.InteropServices;
namespace feb {
public class Beam3DLoadInfo : Truss3DLoadInfo {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the upcast pointer and this class keeps the original one; both share a
  /// single ownership flag.
  /// </summary>
  internal Beam3DLoadInfo(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DLoadInfo_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3DLoadInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Beam3DLoadInfo obj) {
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
  /// Deletes through the derived native destructor at most once, because the shared ownership flag
  /// is cleared before base.Dispose runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3DLoadInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Builds the data from an element and its state together with material and section values; the
  /// wrapper owns the result, and native exceptions are rethrown.
  /// </summary>
  public Beam3DLoadInfo(ElementStraightLine elem, ElementStraightLineState state, double E, double G, double Iy, double Iz, double ky, double kz, double Ay, double Az) : this(quadariafebPINVOKE.new_Beam3DLoadInfo__SWIG_0(ElementStraightLine.getCPtr(elem), ElementStraightLineState.getCPtr(state), E, G, Iy, Iz, ky, kz, Ay, Az), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds from existing load data with a maximum degree; native exceptions are rethrown after
  /// construction.
  /// </summary>
  public Beam3DLoadInfo(ElementStraightLineLoadInfo info, int max_deg) : this(quadariafebPINVOKE.new_Beam3DLoadInfo__SWIG_1(ElementStraightLineLoadInfo.getCPtr(info), max_deg), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returned without ownership, so disposing the vector wrapper never frees the native data it
  /// refers to.
  /// </summary>
  public override SWIGTYPE_p_VecReal6 bjy() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.Beam3DLoadInfo_bjy(swigCPtr), false);
  }

  public override SWIGTYPE_p_VecReal6 bjz() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.Beam3DLoadInfo_bjz(swigCPtr), false);
  }

  public override bool bjConverged() {
    return quadariafebPINVOKE.Beam3DLoadInfo_bjConverged(swigCPtr);
  }

  public override double invEIy() {
    return quadariafebPINVOKE.Beam3DLoadInfo_invEIy(swigCPtr);
  }

  public override double invGAz() {
    return quadariafebPINVOKE.Beam3DLoadInfo_invGAz(swigCPtr);
  }

  public override double invEIz() {
    return quadariafebPINVOKE.Beam3DLoadInfo_invEIz(swigCPtr);
  }

  public override double invGAy() {
    return quadariafebPINVOKE.Beam3DLoadInfo_invGAy(swigCPtr);
  }

  public override void setPos(double pos) {
    quadariafebPINVOKE.Beam3DLoadInfo_setPos(swigCPtr, pos);
  }

  /// <summary>
  /// Forwards the position to native code in the same way as setPos, but through a separate native
  /// entry point.
  /// </summary>
  public override void setPosAndCheckForBoundary(double pos) {
    quadariafebPINVOKE.Beam3DLoadInfo_setPosAndCheckForBoundary(swigCPtr, pos);
  }

}
}
