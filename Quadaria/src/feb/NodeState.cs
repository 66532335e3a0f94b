/*
 * Wraps a native node state and forwards every call to a quadariaPINVOKE entry point with
 * swigCPtr. Per-lc vectors are read by passing an unsigned lc, while clear, scale, add and copy
 * change the native state in place. The DeepCloneable base holds an upcast pointer to the same
 * object, and the inherited swigCMemOwn flag decides which Dispose frees it.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class NodeState : DeepCloneable {
    private HandleRef swigCPtr;
    
    /// <summary>
    /// NodeState_SWIGUpcast gives the base its own typed pointer to this same native object.
    /// </summary>
    internal NodeState(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.NodeState_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(NodeState obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    ~NodeState() {
       Dispose();
    }
    
    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Cleared before base.Dispose runs, so the base sees no ownership and does not delete
            // the object a second time.
            swigCMemOwn = false;
            quadariaPINVOKE.delete_NodeState(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public NodeState(uint lc_num) : this(quadariaPINVOKE.new_NodeState__SWIG_0(lc_num), true) {
    }

    public NodeState() : this(quadariaPINVOKE.new_NodeState__SWIG_1(), true) {
    }

    public NodeState(NodeState arg) : this(quadariaPINVOKE.new_NodeState__SWIG_2(NodeState.getCPtr(arg)), true) {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public NodeState assign(NodeState arg) {
      // The wrapper around the native result is not owning, so disposing it leaves that object
      // alone.
      NodeState ret = new NodeState(quadariaPINVOKE.NodeState_assign(swigCPtr, NodeState.getCPtr(arg)), false);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariaPINVOKE.NodeState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // A zero pointer from native code yields null; a non-zero one is wrapped without ownership.
      NodeState ret = (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
      return ret;
    }

    public override DeepCloneable clone() {
      IntPtr cPtr = quadariaPINVOKE.NodeState_clone__SWIG_1(swigCPtr);
      NodeState ret = (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
      return ret;
    }

    public virtual void copy(NodeState orig) {
      quadariaPINVOKE.NodeState_copy(swigCPtr, NodeState.getCPtr(orig));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void clear() {
      quadariaPINVOKE.NodeState_clear(swigCPtr);
    }

    public virtual void scale(double fac) {
      quadariaPINVOKE.NodeState_scale(swigCPtr, fac);
    }

    /// <summary>
    /// A null other reaches native code as a zero pointer; any exception recorded there is rethrown
    /// here.
    /// </summary>
    public virtual void add(NodeState other) {
      quadariaPINVOKE.NodeState_add(swigCPtr, NodeState.getCPtr(other));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public SWIGTYPE_p_VecReal disp_global(uint lc) {
      // The opaque handle is created with false as its second argument, unlike disp_trans_global
      // and disp_rotat_global, which return owning Vec3d wrappers.
      SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.NodeState_disp_global__SWIG_0(swigCPtr, lc), false);
      return ret;
    }

    public Vec3d disp_trans_global(uint lc) {
      Vec3d ret = new Vec3d(quadariaPINVOKE.NodeState_disp_trans_global(swigCPtr, lc), true);
      return ret;
    }

    public Vec3d disp_rotat_global(uint lc) {
      Vec3d ret = new Vec3d(quadariaPINVOKE.NodeState_disp_rotat_global(swigCPtr, lc), true);
      return ret;
    }

    public SWIGTYPE_p_VecReal getFext_global(uint lc) {
      SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.NodeState_getFext_global__SWIG_0(swigCPtr, lc), false);
      return ret;
    }

    public SWIGTYPE_p_VecReal getFint_global(uint lc) {
      SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.NodeState_getFint_global(swigCPtr, lc), false);
      return ret;
    }

    public uint lcNum() {
      uint ret = quadariaPINVOKE.NodeState_lcNum__SWIG_0(swigCPtr);
      return ret;
    }

    /// <summary>
    /// This overload passes lc_num to native code and returns the uint it gives back; the
    /// parameterless overload passes no value.
    /// </summary>
    public uint lcNum(uint lc_num) {
      uint ret = quadariaPINVOKE.NodeState_lcNum__SWIG_1(swigCPtr, lc_num);
      return ret;
    }

}

}
