/*
 * Wraps a native response object behind a P/Invoke handle: every query forwards the stored pointer
 * to a quadariafebPINVOKE entry point and wraps any returned pointer in a managed object. The
 * swigCMemOwn flag decides whether disposing this wrapper deletes the native object. Calls that
 * take object arguments check SWIGPendingException afterwards, so an error raised natively is
 * rethrown as a managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class Response : IDisposable {
    /// <summary>
    /// HandleRef keeps this wrapper reachable while a native call is using the pointer.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper must delete the native object on Dispose.
    /// </summary>
    public bool swigCMemOwn;

    internal Response(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper becomes a zero handle, so the native side receives a null pointer.
    /// </summary>
    internal static HandleRef getCPtr(Response obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// The finalizer passes false because other managed objects may already have been collected.
    /// </summary>
    ~Response() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The lock covers both the finalizer and an explicit Dispose. The flag is cleared before
    /// delete_Response and the handle is zeroed, so a second call finds a zero handle and does
    /// nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_Response(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Wraps a newly created native object and owns it (true), so Dispose will delete it.
    /// </summary>
    public Response(Deform analysis) : this(quadariafebPINVOKE.new_Response__SWIG_1(Deform.getCPtr(analysis)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public Response(Response arg) : this(quadariafebPINVOKE.new_Response__SWIG_2(Response.getCPtr(arg)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public Response assign(Response arg) {
      // The wrapper around the pointer returned by assign is created with ownership false, so
      // disposing it leaves the native object alone.
      Response ret = new Response(quadariafebPINVOKE.Response_assign(swigCPtr, Response.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A zero pointer yields null. Otherwise the wrapper is created with ownership false.
    /// </summary>
    public virtual Response clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
      IntPtr cPtr = quadariafebPINVOKE.Response_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
      return (cPtr == IntPtr.Zero) ? null : new Response(cPtr, false);
}

    public virtual Response clone() {
      IntPtr cPtr = quadariafebPINVOKE.Response_clone__SWIG_1(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Response(cPtr, false);
}

    public virtual void copy(Response orig) {
      quadariafebPINVOKE.Response_copy(swigCPtr, Response.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns a non-owning wrapper, or null when the native side returns a zero pointer.
    /// </summary>
    public Deform analysis() {
      IntPtr cPtr = quadariafebPINVOKE.Response_analysis(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Deform(cPtr, false);
}

    public Model model() {
      IntPtr cPtr = quadariafebPINVOKE.Response_model(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
}

    public double maxDisplacement(int n_interior_samples) {
      double ret = quadariafebPINVOKE.Response_maxDisplacement(swigCPtr, n_interior_samples);
      return ret;
    }

    /// <summary>
    /// The load case index and sample count are passed straight through; no pending-exception check
    /// follows.
    /// </summary>
    public double maxLoadCaseDisplacement(int load_case_ind, int n_interior_samples) {
      double ret = quadariafebPINVOKE.Response_maxLoadCaseDisplacement(swigCPtr, load_case_ind, n_interior_samples);
      return ret;
    }

    /// <summary>
    /// The returned map wrapper owns its native memory (true), so disposing it frees the map.
    /// </summary>
    public SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t maxLoadCaseCombinationDisplacement(int lc_combination_ind, SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t projectors, int n_interior_samples) {
      SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t ret = new SWIGTYPE_p_std__unordered_mapT_geom__Vec3dProjector_const_p_std__mapT_int_MaxDisplacementInfo_std__lessT_int_t_t_t(quadariafebPINVOKE.Response_maxLoadCaseCombinationDisplacement(swigCPtr, lc_combination_ind, SWIGTYPE_p_std__unordered_setT_geom__Vec3dProjector_p_t.getCPtr(projectors), n_interior_samples), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// This is the same query with vector types: a VectVec3dProjector goes in and an owning
    /// VectVectMaxDisplacementInfo comes out.
    /// </summary>
    public VectVectMaxDisplacementInfo maxLoadCaseCombinationDisplacementArray(int lc_combination_ind, VectVec3dProjector projectors, int n_interior_samples) {
      VectVectMaxDisplacementInfo ret = new VectVectMaxDisplacementInfo(quadariafebPINVOKE.Response_maxLoadCaseCombinationDisplacementArray(swigCPtr, lc_combination_ind, VectVec3dProjector.getCPtr(projectors), n_interior_samples), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public double deadWeight(int lc) {
      double ret = quadariafebPINVOKE.Response_deadWeight(swigCPtr, lc);
      return ret;
    }
    /// <summary>
    /// Both overloads return the native int unchanged; the overload without an index calls a
    /// separate entry point.
    /// </summary>
    public int update(int lc_combination_ind) {
      return quadariafebPINVOKE.Response_update__SWIG_0(swigCPtr, lc_combination_ind);
    }

    public int update() {
      return quadariafebPINVOKE.Response_update__SWIG_1(swigCPtr);
    }

    public void touch() {
      quadariafebPINVOKE.Response_touch(swigCPtr);
    }

  }

}
