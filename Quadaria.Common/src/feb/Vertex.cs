/*
 * Managed handle for a native vertex reached through quadariafebPINVOKE: every method forwards its
 * native pointer and wraps any returned pointer in a new managed object. Whether the native object
 * is freed depends on the ownership flag given at construction. Public constructors create owning
 * wrappers, while pos, coosys, assign and clone return non-owning views. After native calls that
 * can report an error, a pending exception is checked and rethrown in managed code.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
  public class Vertex : DeepCloneable {
    private HandleRef swigCPtr;

    /// <summary>
    /// The pointer upcast to the base type is handed to DeepCloneable, while this class keeps the
    /// original pointer for its own calls.
    /// </summary>
    internal Vertex(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Vertex_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(Vertex obj) {
      // A null wrapper maps to a zero handle, so native calls receive a null pointer rather than a
      // managed exception being thrown here.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    internal static HandleRef swigRelease(Vertex obj) {
      // Hands native ownership to the caller: the wrapper stops owning, disposes to clear its
      // handle without deleting, and returns the still-valid pointer. Throws if this wrapper never
      // owned the memory.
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
      // Deletes the native vertex only when owned; the handle is cleared either way so a second
      // Dispose does nothing, then the base class disposes its own state.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_Vertex(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    public Vertex(double X, double Y, double Z) : this(quadariafebPINVOKE.new_Vertex__SWIG_1(X, Y, Z), true) {
    }

    public Vertex(Vec3d pos) : this(quadariafebPINVOKE.new_Vertex__SWIG_2(Vec3d.getCPtr(pos)), true) {
      // Native errors raised during construction surface here as a managed exception after the
      // wrapper already exists.
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public Vertex(Vertex arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Vertex__SWIG_3(Vertex.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public Vertex(Vertex arg) : this(quadariafebPINVOKE.new_Vertex__SWIG_4(Vertex.getCPtr(arg)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public Vertex assign(Vertex arg) {
      // The returned wrapper does not own its pointer, so disposing it leaves the assigned vertex
      // alive.
      Vertex ret = new Vertex(quadariafebPINVOKE.Vertex_assign(swigCPtr, Vertex.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariafebPINVOKE.Vertex_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // A zero pointer from native code yields null; otherwise the result is wrapped without
      // ownership.
      return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    }

    public override DeepCloneable clone() {
      IntPtr cPtr = quadariafebPINVOKE.Vertex_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
    }

    public virtual void copy(Vertex orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      quadariafebPINVOKE.Vertex_copy__SWIG_0(swigCPtr, Vertex.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void copy(Vertex orig) {
      quadariafebPINVOKE.Vertex_copy__SWIG_1(swigCPtr, Vertex.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public Vec3d pos() {
      return new Vec3d(quadariafebPINVOKE.Vertex_pos__SWIG_0(swigCPtr), false);
    }

    public void pos(Vec3d new_pos) {
      quadariafebPINVOKE.Vertex_pos__SWIG_1(swigCPtr, Vec3d.getCPtr(new_pos));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public double x() {
      return quadariafebPINVOKE.Vertex_x(swigCPtr);
    }

    public double y() {
      return quadariafebPINVOKE.Vertex_y(swigCPtr);
    }

    public double z() {
      return quadariafebPINVOKE.Vertex_z(swigCPtr);
    }

    public void setToPosition(Vec3d new_pos) {
      quadariafebPINVOKE.Vertex_setToPosition(swigCPtr, Vec3d.getCPtr(new_pos));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void addToPosition(Vec3d disp) {
      quadariafebPINVOKE.Vertex_addToPosition(swigCPtr, Vec3d.getCPtr(disp));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Passes a new index to native code and returns whatever it reports; no pending-exception
    /// check follows.
    /// </summary>
    public int ind(int new_ind) {
      return quadariafebPINVOKE.Vertex_ind__SWIG_0(swigCPtr, new_ind);
    }

    public int ind() {
      return quadariafebPINVOKE.Vertex_ind__SWIG_1(swigCPtr);
    }

    public double distance(Vertex n) {
      double ret = quadariafebPINVOKE.Vertex_distance(swigCPtr, Vertex.getCPtr(n));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool hasLocalCooSys() {
      return quadariafebPINVOKE.Vertex_hasLocalCooSys(swigCPtr);
    }

    public CooSys coosys() {
      return new CooSys(quadariafebPINVOKE.Vertex_coosys__SWIG_0(swigCPtr), false);
    }

    public void coosys(CooSys coosys) {
      // Unlike most setters here, no pending-exception check follows this call.
      quadariafebPINVOKE.Vertex_coosys__SWIG_1(swigCPtr, CooSys.getCPtr(coosys));
    }
  }
}
