/*
 * Wraps a native designer object behind a managed handle and forwards each public call to a native
 * entry point along with that handle. The constructor builds the native object from a model, a
 * response, a set of load-case indexes and numeric factors and limits. add passes groups in,
 * optimize runs the native routine, and history, numberOfHistories, maxDisplacement and
 * weightsDitribution read values back. Disposal deletes the native object only when this wrapper
 * owns it.
 */
using System;
using System.Runtime.InteropServices;
namespace feb {
public class BESODesigner : IDisposable {
    /// <summary>
    /// Native pointer paired with this wrapper, so the garbage collector keeps the wrapper alive
    /// during each native call; it is replaced by a zero handle once disposed.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper must delete the native object; it is cleared before deletion so a
    /// later Dispose or the finalizer cannot delete it again.
    /// </summary>
    public bool swigCMemOwn;
    internal BESODesigner(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }
    internal static HandleRef getCPtr(BESODesigner obj) {
        // A null wrapper maps to a zero handle, so null arguments reach native code as null
        // pointers.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    ~BESODesigner() {
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        // A repeated Dispose finds a zero handle here and does nothing.
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_BESODesigner(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }
    public BESODesigner(Model model, Response response, VectIndexes lcs, double fac_tension, double fac_compression, double fac_shear, double fac_moment, double target_volume_ratio, int volume_iter, int max_iter) : this (quadariafebPINVOKE.new_BESODesigner(Model.getCPtr(model), Response.getCPtr(response), VectIndexes.getCPtr(lcs), fac_tension, fac_compression, fac_shear, fac_moment, target_volume_ratio, volume_iter, max_iter), true) {
      // Rethrows in managed code any exception the native constructor recorded, after the wrapper
      // has already taken ownership of whatever pointer came back.
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public void add(BESOGroup grp) {
      quadariafebPINVOKE.BESODesigner_add(swigCPtr, BESOGroup.getCPtr(grp));
    }

    public VectBool history(int step) {
      // The vector wrapper is created as owner, so disposing it frees the native vector returned
      // for this step.
      VectBool ret = new VectBool(quadariafebPINVOKE.BESODesigner_history(swigCPtr, step), true);
      return ret;
    }

    public int numberOfHistories() {
      return quadariafebPINVOKE.BESODesigner_numberOfHistories(swigCPtr);
    }

    public int optimize() {
      return quadariafebPINVOKE.BESODesigner_optimize(swigCPtr);
    }

    public double maxDisplacement() {
      return quadariafebPINVOKE.BESODesigner_maxDisplacement(swigCPtr);
    }

    public double pilgrimStepFactor(double f) {
      return quadariafebPINVOKE.BESODesigner_pilgrimStepFactor(swigCPtr, f);
    }

    public double minElemDistance(double d) {
      return quadariafebPINVOKE.BESODesigner_minElemDistance(swigCPtr, d);
    }

    public double minElemWeightRatio(double min_wr) {
      return quadariafebPINVOKE.BESODesigner_minElemWeightRatio(swigCPtr, min_wr);
    }

    public VectReal weightsDitribution() {
      // Like history, the returned vector is owned by the new wrapper and is freed when that
      // wrapper is disposed.
      VectReal ret = new VectReal(quadariafebPINVOKE.BESODesigner_weightsDitribution(swigCPtr), true);
      return ret;
    }
}
}
