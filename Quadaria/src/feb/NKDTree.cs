/*
 * Wraps a native point tree that stores 3D points by index and answers nearest, radius and
 * snapping queries, each forwarded to a quadariaPINVOKE entry point with swigCPtr. Points go in
 * through insert, and queries return point indices, either as an int or as a VectInt owned by the
 * returned wrapper. The DeepCloneable base receives an upcast pointer to the same native object,
 * and the inherited swigCMemOwn flag decides which Dispose frees it.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class NKDTree : DeepCloneable {
    /// <summary>
    /// Pointer typed as the tree itself; the base class keeps the upcast pointer, and both refer to
    /// one native object.
    /// </summary>
    private HandleRef swigCPtr;
    
    /// <summary>
    /// NKDTree_SWIGUpcast converts the pointer before it reaches the base constructor, which also
    /// receives the ownership flag.
    /// </summary>
    internal NKDTree(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.NKDTree_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(NKDTree obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    ~NKDTree() {
       Dispose();
    }
    
    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Clearing the shared flag before base.Dispose runs keeps the base class from deleting
            // the same native object again.
            swigCMemOwn = false;
            quadariaPINVOKE.delete_NKDTree(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        // Runs inside the lock and after this handle is zeroed, so the base only releases its own
        // handle state.
        base.Dispose();
      }
    }

    /// <summary>
    /// Every public constructor passes true, so the new wrapper owns its native tree and deletes it
    /// on Dispose.
    /// </summary>
    public NKDTree(uint number_of_points) : this(quadariaPINVOKE.new_NKDTree__SWIG_0(number_of_points), true) {
    }

    public NKDTree() : this(quadariaPINVOKE.new_NKDTree__SWIG_1(), true) {
    }

    /// <summary>
    /// The map is passed by handle only; a null map or a null arg reaches native code as a zero
    /// pointer, and any exception recorded there is rethrown after the wrapper is built.
    /// </summary>
    public NKDTree(NKDTree arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_NKDTree__SWIG_2(NKDTree.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public NKDTree(NKDTree arg) : this(quadariaPINVOKE.new_NKDTree__SWIG_3(NKDTree.getCPtr(arg)), true) {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void copy(NKDTree orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      quadariaPINVOKE.NKDTree_copy__SWIG_0(swigCPtr, NKDTree.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual void copy(NKDTree orig) {
      quadariaPINVOKE.NKDTree_copy__SWIG_1(swigCPtr, NKDTree.getCPtr(orig));
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariaPINVOKE.NKDTree_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      // A zero pointer from native code yields null; otherwise the wrapper is created without
      // ownership, so disposing it does not delete the clone.
      NKDTree ret = (cPtr == IntPtr.Zero) ? null : new NKDTree(cPtr, false);
      return ret;
    }

    public override DeepCloneable clone() {
      IntPtr cPtr = quadariaPINVOKE.NKDTree_clone__SWIG_1(swigCPtr);
      NKDTree ret = (cPtr == IntPtr.Zero) ? null : new NKDTree(cPtr, false);
      return ret;
    }

    public NKDTree assign(NKDTree arg) {
      // Wraps the pointer the native assign returns without taking ownership, and checks for a
      // pending exception only after that wrapper exists.
      NKDTree ret = new NKDTree(quadariaPINVOKE.NKDTree_assign(swigCPtr, NKDTree.getCPtr(arg)), false);
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void insert(double x, double y, double z) {
      quadariaPINVOKE.NKDTree_insert(swigCPtr, x, y, z);
    }

    public int nearest(double x, double y, double z) {
      int ret = quadariaPINVOKE.NKDTree_nearest__SWIG_0(swigCPtr, x, y, z);
      return ret;
    }

    public VectInt nearest(double x, double y, double z, double limit_dist) {
      // Ownership true: the returned vector wrapper is responsible for the native vector this call
      // created.
      VectInt ret = new VectInt(quadariaPINVOKE.NKDTree_nearest__SWIG_1(swigCPtr, x, y, z, limit_dist), true);
      return ret;
    }

    /// <summary>
    /// Takes its limit under the name square_limit_dist, whereas the vector-returning nearest
    /// overload takes limit_dist.
    /// </summary>
    public int isNear(double x, double y, double z, double square_limit_dist) {
      int ret = quadariaPINVOKE.NKDTree_isNear(swigCPtr, x, y, z, square_limit_dist);
      return ret;
    }

    public VectInt nNearest(double x, double y, double z, int num_results) {
      VectInt ret = new VectInt(quadariaPINVOKE.NKDTree_nNearest(swigCPtr, x, y, z, num_results), true);
      return ret;
    }

    public VectInt rNearest(double x, double y, double z, double r) {
      VectInt ret = new VectInt(quadariaPINVOKE.NKDTree_rNearest(swigCPtr, x, y, z, r), true);
      return ret;
    }

    public Vec3d point(int ind) {
      // The point comes back as a Vec3d wrapper that owns its native object.
      Vec3d ret = new Vec3d(quadariaPINVOKE.NKDTree_point(swigCPtr, ind), true);
      return ret;
    }

    public int snapIndex(int ind) {
      int ret = quadariaPINVOKE.NKDTree_snapIndex(swigCPtr, ind);
      return ret;
    }

    public int snapIndex_nearest(double x, double y, double z) {
      int ret = quadariaPINVOKE.NKDTree_snapIndex_nearest(swigCPtr, x, y, z);
      return ret;
    }

    public Vec3d snapPoint_nearest(int snap_index) {
      Vec3d ret = new Vec3d(quadariaPINVOKE.NKDTree_snapPoint_nearest(swigCPtr, snap_index), true);
      return ret;
    }

    public int snapIndex_isNear(double x, double y, double z, double square_limit_dist) {
      int ret = quadariaPINVOKE.NKDTree_snapIndex_isNear(swigCPtr, x, y, z, square_limit_dist);
      return ret;
    }

    public void order() {
      quadariaPINVOKE.NKDTree_order__SWIG_0(swigCPtr);
    }

    /// <summary>
    /// Unlike the parameterless order, which returns nothing, both limit_dist overloads return an
    /// owned VectInt; do_not_snap_first_n is passed to native code unchanged.
    /// </summary>
    public VectInt order(double limit_dist, uint do_not_snap_first_n) {
      VectInt ret = new VectInt(quadariaPINVOKE.NKDTree_order__SWIG_1(swigCPtr, limit_dist, do_not_snap_first_n), true);
      return ret;
    }

    public VectInt order(double limit_dist) {
      VectInt ret = new VectInt(quadariaPINVOKE.NKDTree_order__SWIG_2(swigCPtr, limit_dist), true);
      return ret;
    }

    public bool containsNoElements() {
      bool ret = quadariaPINVOKE.NKDTree_containsNoElements(swigCPtr);
      return ret;
    }

    public uint numberOfPoints() {
      uint ret = quadariaPINVOKE.NKDTree_numberOfPoints(swigCPtr);
      return ret;
    }

    public double limitDist() {
      double ret = quadariaPINVOKE.NKDTree_limitDist(swigCPtr);
      return ret;
    }

}

}
