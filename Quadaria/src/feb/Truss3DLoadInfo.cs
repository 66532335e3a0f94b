/*
 * Specialises the straight-line load info, overriding each accessor to call a Truss3DLoadInfo_
 * entry point with its own typed pointer, while the base holds an upcast pointer to the same
 * native object. The public constructor creates that object from length and nII and owns it. The
 * swigCMemOwn flag, declared in the base, is shared by both Dispose methods, and the derived one
 * runs first.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class Truss3DLoadInfo : ElementStraightLineLoadInfo {
    private HandleRef swigCPtr;
    
    /// <summary>
    /// Truss3DLoadInfo_SWIGUpcast converts the pointer for the base, which stores it together with
    /// the ownership flag.
    /// </summary>
    internal Truss3DLoadInfo(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Truss3DLoadInfo_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(Truss3DLoadInfo obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    ~Truss3DLoadInfo() {
       Dispose();
    }
    
    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Clearing the base's public flag here means base.Dispose, called next, only zeroes
            // its handle and does not delete the native object again.
            swigCMemOwn = false;
            quadariaPINVOKE.delete_Truss3DLoadInfo(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        // Runs inside this lock, after the derived handle has been zeroed.
        base.Dispose();
      }
    }

    public Truss3DLoadInfo(double length, double nII) : this(quadariaPINVOKE.new_Truss3DLoadInfo(length, nII), true) {
    }

    public override VectReal aj() {
      // Built without ownership, as in the base accessor, so disposing the vector does not delete
      // native data.
      VectReal ret = new VectReal(quadariaPINVOKE.Truss3DLoadInfo_aj(swigCPtr), false);
      return ret;
    }

    public override VectReal bjy() {
      VectReal ret = new VectReal(quadariaPINVOKE.Truss3DLoadInfo_bjy(swigCPtr), false);
      return ret;
    }

    public override VectReal bjz() {
      VectReal ret = new VectReal(quadariaPINVOKE.Truss3DLoadInfo_bjz(swigCPtr), false);
      return ret;
    }

    public override double ky() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_ky(swigCPtr);
      return ret;
    }

    public override double kz() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_kz(swigCPtr);
      return ret;
    }

    public override double gammay() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_gammay(swigCPtr);
      return ret;
    }

    public override double gammaz() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_gammaz(swigCPtr);
      return ret;
    }

    public override double nII() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_nII(swigCPtr);
      return ret;
    }

    public override void setPos(double pos) {
      quadariaPINVOKE.Truss3DLoadInfo_setPos(swigCPtr, pos);
    }

    public override double length() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_length(swigCPtr);
      return ret;
    }

    public override double invEIy() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_invEIy(swigCPtr);
      return ret;
    }

    public override double invGAz() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_invGAz(swigCPtr);
      return ret;
    }

    public override double invEIz() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_invEIz(swigCPtr);
      return ret;
    }

    public override double invGAy() {
      double ret = quadariaPINVOKE.Truss3DLoadInfo_invGAy(swigCPtr);
      return ret;
    }

}

}
