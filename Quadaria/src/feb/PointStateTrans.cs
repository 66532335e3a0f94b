/*
 * Wraps a native PointStateTrans derived from PointState, routing every call through
 * quadariafebPINVOKE rather than quadariaPINVOKE. It keeps its own pointer while the base receives
 * the upcast one. Owned instances are released in the Dispose(bool) override, which deletes the
 * native object, zeroes the handle and then defers to the base. Constructors create owned objects,
 * either empty, from a CooSys, or as copies. Clone and assign return unowned wrappers, while
 * dispTransGlobal returns an owned vector.
 */
namespace feb
{
  using System;
  using System.Runtime.InteropServices;

  public class PointStateTrans : PointState
  {
    /// <summary>
    /// Handle for PointStateTrans-specific calls, kept apart from the upcast handle held by
    /// PointState.
    /// </summary>
    private HandleRef swigCPtr;

    internal PointStateTrans(IntPtr cPtr, bool cMemoryOwn)
      : base(quadariafebPINVOKE.PointStateTrans_SWIGUpcast(cPtr), cMemoryOwn)
    {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(PointStateTrans obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~PointStateTrans()
    {
      // The finalizer calls the parameterless Dispose inherited from PointState; this class's
      // cleanup lives in the Dispose(bool) override.
      Dispose();
    }

    protected override void Dispose(bool disposing)
    {
      lock (this)
      {
        if (swigCPtr.Handle != IntPtr.Zero)
        {
          // swigCMemOwn is inherited. Clearing it before deletion means base.Dispose(disposing)
          // finds ownership already false.
          if (swigCMemOwn)
          {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_PointStateTrans(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        // The base is disposed on every call, including when this handle is already zero.
        base.Dispose(disposing);
      }
    }

    public PointStateTrans() : this(quadariafebPINVOKE.new_PointStateTrans__SWIG_0(), true)
    {
    }

    /// <summary>
    /// A null CooSys becomes a zero pointer, and this constructor performs no pending-exception
    /// check.
    /// </summary>
    public PointStateTrans(CooSys coosys) : this(quadariafebPINVOKE.new_PointStateTrans__SWIG_1(CooSys.getCPtr(coosys)), true)
    {
    }

    /// <summary>
    /// Copy constructors rethrow any pending native error raised while copying.
    /// </summary>
    public PointStateTrans(PointStateTrans arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
      : this(quadariafebPINVOKE.new_PointStateTrans__SWIG_2(getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true)
    {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public PointStateTrans(PointStateTrans arg) : this(quadariafebPINVOKE.new_PointStateTrans__SWIG_3(getCPtr(arg)), true)
    {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public PointStateTrans assign(PointStateTrans arg)
    {
      // The result wraps the native assignment's return pointer without ownership.
      PointStateTrans ret = new PointStateTrans(quadariafebPINVOKE.PointStateTrans_assign(swigCPtr, getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
    {
      IntPtr cPtr = quadariafebPINVOKE.PointStateTrans_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // The clone is wrapped without ownership, so disposing it never deletes the native clone; a
      // zero pointer yields null.
      return (cPtr == IntPtr.Zero) ? null : new PointStateTrans(cPtr, false);
    }

    public override DeepCloneable clone()
    {
      IntPtr cPtr = quadariafebPINVOKE.PointStateTrans_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new PointStateTrans(cPtr, false);
    }

    /// <summary>
    /// The map overload is a new virtual method, while copy(PointState) overrides the base. Both
    /// rethrow any pending native error.
    /// </summary>
    public virtual void copy(PointState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
    {
      quadariafebPINVOKE.PointStateTrans_copy__SWIG_0(swigCPtr, PointState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public override void copy(PointState orig)
    {
      quadariafebPINVOKE.PointStateTrans_copy__SWIG_1(swigCPtr, PointState.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public override Vec3d dispTransGlobal()
    {
      // Returns an owned Vec3d that is deleted when its wrapper is disposed.
      return new Vec3d(quadariafebPINVOKE.PointStateTrans_dispTransGlobal(swigCPtr), true);
    }
  }
}
