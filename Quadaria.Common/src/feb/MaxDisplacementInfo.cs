/*
 * Wraps a native max-displacement record behind a handle, so C# code can build, query, compare and
 * update it and run the static searches over a response. Each wrapper holds a native pointer and
 * an ownership flag. Dispose or the finalizer frees the native object only when that flag is set,
 * and later calls then pass a zero handle. Calls that can fail natively are followed by a check of
 * the pending-exception slot, which is rethrown as a managed exception.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class MaxDisplacementInfo : IDisposable {
  /// <summary>
  /// Native address; reset to zero on disposal, so any later call passes a null pointer to native
  /// code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, disposal deletes the native object; it is public, so code outside the class can
  /// clear or set it.
  /// </summary>
  public bool swigCMemOwn;

  internal MaxDisplacementInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MaxDisplacementInfo obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
    // managed exception being raised.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MaxDisplacementInfo() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock stops two threads disposing at once from both passing the check below; the flag is
    // cleared before the delete, so a repeated call never frees twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_MaxDisplacementInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public MaxDisplacementInfo() : this(quadariafebPINVOKE.new_MaxDisplacementInfo__SWIG_0(), true) {
  }

  public MaxDisplacementInfo(int load_case_idx, Vec3d disp, Vec3d disp_proj, int ind) : this(quadariafebPINVOKE.new_MaxDisplacementInfo__SWIG_1(load_case_idx, Vec3d.getCPtr(disp), Vec3d.getCPtr(disp_proj), ind), true) {
    // A native error during construction is stored rather than thrown; this rethrows it after the
    // wrapper already holds the new, owned pointer.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public MaxDisplacementInfo(int load_case_idx, Vec3d disp, Vec3d disp_proj, int ind, double pos) : this(quadariafebPINVOKE.new_MaxDisplacementInfo__SWIG_2(load_case_idx, Vec3d.getCPtr(disp), Vec3d.getCPtr(disp_proj), ind, pos), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public DisplacementType type() {
    return (DisplacementType)quadariafebPINVOKE.MaxDisplacementInfo_type(swigCPtr);
  }

  public int item_idx() {
    return quadariafebPINVOKE.MaxDisplacementInfo_item_idx(swigCPtr);
  }

  public int load_case_idx() {
    return quadariafebPINVOKE.MaxDisplacementInfo_load_case_idx(swigCPtr);
  }

  public double disp_length() {
    return quadariafebPINVOKE.MaxDisplacementInfo_disp_length(swigCPtr);
  }

  public Vec3d disp() {
    // The returned vector wraps a native object marked as owned, so disposing it frees that vector
    // independently of this record.
    return new Vec3d(quadariafebPINVOKE.MaxDisplacementInfo_disp(swigCPtr), true);
  }

  public double disp_proj_length() {
    return quadariafebPINVOKE.MaxDisplacementInfo_disp_proj_length(swigCPtr);
  }

  public Vec3d disp_proj() {
    return new Vec3d(quadariafebPINVOKE.MaxDisplacementInfo_disp_proj(swigCPtr), true);
  }

  public bool equals(MaxDisplacementInfo other) {
    bool ret = quadariafebPINVOKE.MaxDisplacementInfo_equals(swigCPtr, MaxDisplacementInfo.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint hash() {
    return quadariafebPINVOKE.MaxDisplacementInfo_hash(swigCPtr);
  }

  /// <summary>
  /// Returns nothing, so results can only come back through the native vectors passed in, which the
  /// caller reads after the call.
  /// </summary>
  public static void maxNodeDisplacement(Response response, int load_case_ind, VectVec3dProjector projectors, VectMaxDisplacementInfo max_disp_info, VectReal max_disp_abs) {
    quadariafebPINVOKE.MaxDisplacementInfo_maxNodeDisplacement(Response.getCPtr(response), load_case_ind, VectVec3dProjector.getCPtr(projectors), VectMaxDisplacementInfo.getCPtr(max_disp_info), VectReal.getCPtr(max_disp_abs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void maxElementDisplacement(Response response, int load_case_ind, int n_samples, VectVec3dProjector projectors, VectMaxDisplacementInfo max_disp_info, VectReal max_disp_abs) {
    // Same call shape as the node search, with the sample count passed straight through.
    quadariafebPINVOKE.MaxDisplacementInfo_maxElementDisplacement(Response.getCPtr(response), load_case_ind, n_samples, VectVec3dProjector.getCPtr(projectors), VectMaxDisplacementInfo.getCPtr(max_disp_info), VectReal.getCPtr(max_disp_abs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void update(Model model, Vec3dProjector projector) {
    quadariafebPINVOKE.MaxDisplacementInfo_update(swigCPtr, Model.getCPtr(model), Vec3dProjector.getCPtr(projector));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addUnitLoad(Model model, int load_case_ind) {
    quadariafebPINVOKE.MaxDisplacementInfo_addUnitLoad(swigCPtr, Model.getCPtr(model), load_case_ind);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
