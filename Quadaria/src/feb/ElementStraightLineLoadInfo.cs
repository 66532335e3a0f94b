/*
 * Wraps a native straight-line element load-information object and forwards every accessor to a
 * quadariaPINVOKE entry point, passing swigCPtr as the native object. Lifetime rests on two
 * fields: swigCPtr holds the native address and swigCMemOwn says whether Dispose deletes it. The
 * finalizer and an explicit Dispose share one path, so the native object is freed at most once,
 * and derived wrappers reuse swigCMemOwn and call this Dispose last.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class ElementStraightLineLoadInfo : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public so a derived wrapper can clear it after freeing the native object itself, which stops
    /// this class from deleting the same object a second time.
    /// </summary>
    public bool swigCMemOwn;
    
    internal ElementStraightLineLoadInfo(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(ElementStraightLineLoadInfo obj) {
      // A null wrapper becomes a zero handle, so native code receives a null pointer instead of
      // the call failing in managed code.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    ~ElementStraightLineLoadInfo() {
       Dispose();
    }
    
    public virtual void Dispose() {
      // Locks so a finalizer and an explicit call cannot both run the delete; after the first pass
      // the handle is zero, and later calls only suppress finalization.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_ElementStraightLineLoadInfo(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }
    
    public virtual VectReal aj() {
      // The vector wrapper is built with ownership false, so disposing it does not delete the
      // native vector it refers to.
      VectReal ret = new VectReal(quadariaPINVOKE.ElementStraightLineLoadInfo_aj(swigCPtr), false);
      return ret;
    }
    
    public virtual VectReal bjy() {
      VectReal ret = new VectReal(quadariaPINVOKE.ElementStraightLineLoadInfo_bjy(swigCPtr), false);
      return ret;
    }
    
    public virtual VectReal bjz() {
      VectReal ret = new VectReal(quadariaPINVOKE.ElementStraightLineLoadInfo_bjz(swigCPtr), false);
      return ret;
    }
    
    public virtual double ky() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_ky(swigCPtr);
      return ret;
    }
    
    public virtual double kz() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_kz(swigCPtr);
      return ret;
    }
    
    public virtual double gammay() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_gammay(swigCPtr);
      return ret;
    }
    
    public virtual double gammaz() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_gammaz(swigCPtr);
      return ret;
    }
    
    public virtual double nII() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_nII(swigCPtr);
      return ret;
    }
    
    public virtual void setPos(double pos) {
      quadariaPINVOKE.ElementStraightLineLoadInfo_setPos(swigCPtr, pos);
    }
    
    public virtual double length() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_length(swigCPtr);
      return ret;
    }
    
    public virtual double invEIy() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_invEIy(swigCPtr);
      return ret;
    }
    
    public virtual double invGAz() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_invGAz(swigCPtr);
      return ret;
    }
    
    public virtual double invEIz() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_invEIz(swigCPtr);
      return ret;
    }
    
    public virtual double invGAy() {
      double ret = quadariaPINVOKE.ElementStraightLineLoadInfo_invGAy(swigCPtr);
      return ret;
    }
    
    public void addPsi0(Vec3d psi0) {
      quadariaPINVOKE.ElementStraightLineLoadInfo_addPsi0(swigCPtr, Vec3d.getCPtr(psi0));
      // Native code records an exception instead of throwing across the call boundary; this check
      // rethrows any pending one as a managed exception.
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }
    
    public Vec3d psi0() {
      Vec3d ret = new Vec3d(quadariaPINVOKE.ElementStraightLineLoadInfo_psi0(swigCPtr), false);
      return ret;
    }
    
    /// <summary>
    /// Read from native code once, when the class is first initialised.
    /// </summary>
    public readonly static uint maxDegAj = quadariaPINVOKE.ElementStraightLineLoadInfo_maxDegAj_get();
  }

}
