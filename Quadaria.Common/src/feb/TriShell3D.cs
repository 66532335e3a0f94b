/*
 * Wraps a native triangular shell element in a managed class derived from TriMembrane3D.
 * Construction, copying, cloning, strain queries, visitor dispatch and state lookup all forward to
 * P/Invoke entry points on quadariafebPINVOKE. The constructor hands the base class an upcast
 * pointer to the same native object and keeps the TriShell3D-typed pointer for its own calls.
 * Dispose deletes that object only while swigCMemOwn marks this wrapper as its owner. After most
 * native calls the wrapper checks SWIGPendingException and rethrows any error raised on the native
 * side as a managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class TriShell3D : TriMembrane3D {
    /// <summary>
    /// TriShell3D-typed pointer used for every call in this class; the base class holds its own
    /// upcast pointer to the same object, and this one is set to zero on dispose, so later calls
    /// pass a zero handle.
    /// </summary>
    private HandleRef swigCPtr;

    /// <summary>
    /// cMemoryOwn decides whether Dispose deletes the native object; wrappers built around borrowed
    /// pointers, such as the results of assign and clone, pass false.
    /// </summary>
    internal TriShell3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriShell3D_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Lets other wrappers pass this object to native calls; a null wrapper becomes a zero handle
    /// instead of throwing.
    /// </summary>
    internal static HandleRef getCPtr(TriShell3D obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Hands ownership to the caller: it clears swigCMemOwn before Dispose, so Dispose empties the
    /// wrapper without deleting the native object, then returns the original pointer. It throws if
    /// this wrapper does not own the memory; a null argument yields a zero handle.
    /// </summary>
    internal static HandleRef swigRelease(TriShell3D obj) {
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
      // The lock and the zeroed handle make a second Dispose, whether from the finalizer or an
      // explicit call, a no-op. Clearing the ownership flag before the delete keeps that delete
      // from running twice.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_TriShell3D(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // swigCMemOwn, inherited from the base, is already false when the base dispose runs.
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Builds the element from three nodes and a cross-section object; the shorter overloads drop
    /// z_ori, then x_ori, and each calls its own native constructor.
    /// </summary>
    public TriShell3D(Node node_1, Node node_2, Node node_3, Surface3DCroSec crosec, Vec3d x_ori, Vec3d z_ori) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_1(Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), Surface3DCroSec.getCPtr(crosec), Vec3d.getCPtr(x_ori), Vec3d.getCPtr(z_ori)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriShell3D(Node node_1, Node node_2, Node node_3, Surface3DCroSec crosec, Vec3d x_ori) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_2(Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), Surface3DCroSec.getCPtr(crosec), Vec3d.getCPtr(x_ori)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriShell3D(Node node_1, Node node_2, Node node_3, Surface3DCroSec crosec) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_3(Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), Surface3DCroSec.getCPtr(crosec)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// These overloads select the cross section by crosec_ind within model instead of passing a
    /// Surface3DCroSec object.
    /// </summary>
    public TriShell3D(Model model, Node node_1, Node node_2, Node node_3, int crosec_ind, Vec3d x_ori, Vec3d z_ori) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_4(Model.getCPtr(model), Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), crosec_ind, Vec3d.getCPtr(x_ori), Vec3d.getCPtr(z_ori)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriShell3D(Model model, Node node_1, Node node_2, Node node_3, int crosec_ind, Vec3d x_ori) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_5(Model.getCPtr(model), Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), crosec_ind, Vec3d.getCPtr(x_ori)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriShell3D(Model model, Node node_1, Node node_2, Node node_3, int crosec_ind) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_6(Model.getCPtr(model), Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), crosec_ind), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Copy constructors; the first also passes mapDict, a native map between void pointers,
    /// through to the native copy.
    /// </summary>
    public TriShell3D(TriShell3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_7(TriShell3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriShell3D(TriShell3D arg) : this(quadariafebPINVOKE.new_TriShell3D__SWIG_8(TriShell3D.getCPtr(arg)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public TriShell3D assign(TriShell3D arg) {
      // Wraps whatever pointer the native assign returns, without ownership, so disposing the
      // result never deletes a native object.
      TriShell3D ret = new TriShell3D(quadariafebPINVOKE.TriShell3D_assign(swigCPtr, TriShell3D.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariafebPINVOKE.TriShell3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // A zero pointer from the native clone becomes null; any other result is wrapped without
      // ownership, so disposing the returned object leaves the native clone alive.
      return (cPtr == IntPtr.Zero) ? null : new TriShell3D(cPtr, false);
    }

    public override DeepCloneable clone() {
      IntPtr cPtr = quadariafebPINVOKE.TriShell3D_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new TriShell3D(cPtr, false);
    }

    public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      quadariafebPINVOKE.TriShell3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public override void copy(Element orig) {
      quadariafebPINVOKE.TriShell3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public override SWIGTYPE_p_DofInfoElem dofInfo() {
      // The DofInfoElem wrapper borrows the native pointer, and this call skips the
      // pending-exception check.
      return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.TriShell3D_dofInfo(swigCPtr), false);
    }

    public override VectStrain strain(Model model, VectReal pos, int lc) {
      // Returns an owned VectStrain, so disposing it deletes the native result; the overloads
      // differ in whether the load case lc is passed.
      VectStrain ret = new VectStrain(quadariafebPINVOKE.TriShell3D_strain__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override VectStrain strain(Model model, VectReal pos) {
      VectStrain ret = new VectStrain(quadariafebPINVOKE.TriShell3D_strain__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override CroSecStrain strain(Model model, int lc) {
      // Without a position, the result is a CroSecStrain instead of a VectStrain, and it is still
      // owned by the wrapper.
      CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.TriShell3D_strain__SWIG_2(swigCPtr, Model.getCPtr(model), lc), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override CroSecStrain strain(Model model) {
      CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.TriShell3D_strain__SWIG_3(swigCPtr, Model.getCPtr(model)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override void accept(ElementVisitor v) {
      // Errors raised natively during the visit surface through the pending-exception check that
      // follows.
      quadariafebPINVOKE.TriShell3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public override int SWIG_typeid() {
      return quadariafebPINVOKE.TriShell3D_SWIG_typeid(swigCPtr);
    }

    public override ElementState state_pointer(ModelState model_state) {
      IntPtr cPtr = quadariafebPINVOKE.TriShell3D_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      // The pointer is always wrapped as Surface3DState, without ownership; a zero pointer becomes
      // null.
      ElementState ret = (cPtr == IntPtr.Zero) ? null : new Surface3DState(cPtr, false);
      return ret;
    }

    public override ElementState const_state_pointer(ModelState model_state) {
      IntPtr cPtr = quadariafebPINVOKE.TriShell3D_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      // Wrapped the same way as in state_pointer, but obtained through the native const accessor.
      ElementState ret = (cPtr == IntPtr.Zero) ? null : new Surface3DState(cPtr, false);
      return ret;
    }
  }

}
