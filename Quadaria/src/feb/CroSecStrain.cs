/*
 * Wraps a native cross-section strain object reached through quadariaPINVOKE, holding only a
 * handle and an ownership flag. Public constructors allocate an owned native object. Dispose
 * deletes it at most once, then zeroes the handle so that later calls, including the finalizer's,
 * do nothing. Query methods pass the handle to the native functions. Native errors are stored as a
 * pending exception, which is rethrown right after the calls that check for it.
 */
namespace feb
{
  using System;
  using System.Runtime.InteropServices;

  public class CroSecStrain : IDisposable
  {
    /// <summary>
    /// HandleRef keeps this wrapper reachable for the whole duration of each native call that
    /// receives it.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// When true, Dispose deletes the native object. Wrappers built with cMemoryOwn false leave
    /// deletion to whoever created the object.
    /// </summary>
    public bool swigCMemOwn;

    internal CroSecStrain(IntPtr cPtr, bool cMemoryOwn)
    {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(CroSecStrain obj)
    {
      // A null wrapper maps to a zero handle, so null reaches the native side as a null pointer.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~CroSecStrain()
    {
      Dispose();
    }

    public virtual void Dispose()
    {
      lock (this)
      {
        // The ownership flag is cleared before delete_CroSecStrain, so the delete cannot run
        // twice. Zeroing the handle afterwards turns every later Dispose into a no-op.
        if (swigCPtr.Handle != IntPtr.Zero)
        {
          if (swigCMemOwn)
          {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_CroSecStrain(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // After an explicit Dispose the finalizer is suppressed, so it never calls Dispose a
        // second time.
        GC.SuppressFinalize(this);
      }
    }

    public CroSecStrain() : this(quadariaPINVOKE.new_CroSecStrain__SWIG_0(), true)
    {
    }

    public CroSecStrain(Vec3d eps, Vec3d kapa)
      : this(quadariaPINVOKE.new_CroSecStrain__SWIG_1(Vec3d.getCPtr(eps), Vec3d.getCPtr(kapa)), true)
    {
      // The native constructor signals failure through a pending exception rather than a return
      // value, so the check must follow the call immediately. The constructors that take only
      // doubles have no such check.
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public CroSecStrain(double kapa_y, double kapa_z, double eps_x)
      : this(quadariaPINVOKE.new_CroSecStrain__SWIG_2(kapa_y, kapa_z, eps_x), true)
    {
    }

    public CroSecStrain(PointState state, double invEA, double invEIyy, double invEIzz)
      : this(quadariaPINVOKE.new_CroSecStrain__SWIG_3(PointState.getCPtr(state), invEA, invEIyy, invEIzz), true)
    {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public double strainAt(double y, double z)
    {
      return quadariaPINVOKE.CroSecStrain_strainAt__SWIG_0(swigCPtr, y, z);
    }

    public Vec3d strainAt(double z)
    {
      // The returned Vec3d owns its native memory and deletes it when disposed, unlike the vector
      // returned by kapa.
      return new Vec3d(quadariaPINVOKE.CroSecStrain_strainAt__SWIG_1(swigCPtr, z), true);
    }

    /// <summary>
    /// A null material is passed as a zero pointer; the error it raises is thrown here.
    /// </summary>
    public Vec3d stressAt(double z, Material material)
    {
      Vec3d ret = new Vec3d(quadariaPINVOKE.CroSecStrain_stressAt(swigCPtr, z, Material.getCPtr(material)), true);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public double kapa_y()
    {
      return quadariaPINVOKE.CroSecStrain_kapa_y(swigCPtr);
    }

    public double kapa_z()
    {
      return quadariaPINVOKE.CroSecStrain_kapa_z(swigCPtr);
    }

    public double eps_x()
    {
      return quadariaPINVOKE.CroSecStrain_eps_x(swigCPtr);
    }

    public Vec3d kapa()
    {
      // This vector is wrapped with ownership false, so disposing the returned Vec3d never deletes
      // the native vector it refers to.
      return new Vec3d(quadariaPINVOKE.CroSecStrain_kapa(swigCPtr), false);
    }
  }
}
