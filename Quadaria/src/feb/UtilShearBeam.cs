/*
 * Wraps a native object exposing three factors and a util() result. The properties read and write
 * the native fields directly on each access, so nothing is cached on the C# side. util() passes
 * only the handle. Owned instances are deleted once in Dispose, after which the handle is zeroed.
 */
namespace feb
{
  using System;
  using System.Runtime.InteropServices;

  public class UtilShearBeam : IDisposable
  {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;

    internal UtilShearBeam(IntPtr cPtr, bool cMemoryOwn)
    {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(UtilShearBeam obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~UtilShearBeam()
    {
      Dispose();
    }

    public virtual void Dispose()
    {
      lock (this)
      {
        if (swigCPtr.Handle != IntPtr.Zero)
        {
          if (swigCMemOwn)
          {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_UtilShearBeam(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public UtilShearBeam() : this(quadariaPINVOKE.new_UtilShearBeam(), true)
    {
    }

    public UtilShearBeam assign(UtilShearBeam arg)
    {
      // The result wraps the native assignment's return pointer without ownership.
      UtilShearBeam ret = new UtilShearBeam(quadariaPINVOKE.UtilShearBeam_assign(swigCPtr, getCPtr(arg)), false);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void copy(UtilShearBeam orig)
    {
      // Overwrites this object's native state from orig. A null orig becomes a zero pointer, and
      // native errors are rethrown.
      quadariaPINVOKE.UtilShearBeam_copy(swigCPtr, getCPtr(orig));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public double fac_Vy
    {
      get { return quadariaPINVOKE.UtilShearBeam_fac_Vy_get(swigCPtr); }
      // The setter writes straight to the native field, and no value is checked on the C# side.
      set { quadariaPINVOKE.UtilShearBeam_fac_Vy_set(swigCPtr, value); }
    }

    public double fac_Vz
    {
      get { return quadariaPINVOKE.UtilShearBeam_fac_Vz_get(swigCPtr); }
      set { quadariaPINVOKE.UtilShearBeam_fac_Vz_set(swigCPtr, value); }
    }

    public double fac_Mt
    {
      get { return quadariaPINVOKE.UtilShearBeam_fac_Mt_get(swigCPtr); }
      set { quadariaPINVOKE.UtilShearBeam_fac_Mt_set(swigCPtr, value); }
    }

    public double util()
    {
      // Only the handle is passed, so the result depends solely on the native object's current
      // state.
      return quadariaPINVOKE.UtilShearBeam_util(swigCPtr);
    }
  }
}
