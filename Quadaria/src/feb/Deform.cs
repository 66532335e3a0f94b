/*
 * Wraps a native Deform object for managed callers: each method passes swigCPtr to a
 * quadariaPINVOKE entry point and converts the result back. The constructors taking a Model or
 * another Deform create a native object that this wrapper owns and deletes on Dispose or
 * finalization. assign, clone and model instead wrap pointers they do not own. Calls that can
 * raise a native error check SWIGPendingException afterward and rethrow it as a managed exception.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class Deform : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; it is cleared before the delete so a later
  /// Dispose or the finalizer cannot delete it twice.
  /// </summary>
  public bool swigCMemOwn;

  internal Deform(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Deform obj) {
    // A null wrapper maps to a zero handle, so the native call receives a null pointer instead of
    // a managed exception being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Deform() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Resetting the handle to zero after the first pass makes repeated Dispose calls, including
      // the finalizer's, do nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Deform(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Deform(Model model) : this(quadariaPINVOKE.new_Deform__SWIG_1(Model.getCPtr(model)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Deform(Deform arg) : this(quadariaPINVOKE.new_Deform__SWIG_2(Deform.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Deform assign(Deform arg) {
    // Wraps the pointer returned by the native assignment without owning it; the exception check
    // runs after the wrapper is built, so on error that wrapper is simply dropped.
    Deform ret = new Deform(quadariaPINVOKE.Deform_assign(swigCPtr, Deform.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Deform clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Deform_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer becomes null; otherwise the clone is wrapped with ownership false, so
    // disposing it does not delete the native clone.
    Deform ret = (cPtr == IntPtr.Zero) ? null : new Deform(cPtr, false);
    return ret;
  }

  public virtual Deform clone() {
    IntPtr cPtr = quadariaPINVOKE.Deform_clone__SWIG_1(swigCPtr);
    Deform ret = (cPtr == IntPtr.Zero) ? null : new Deform(cPtr, false);
    return ret;
  }

  public virtual void copy(Deform orig) {
    quadariaPINVOKE.Deform_copy(swigCPtr, Deform.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Model model() {
    IntPtr cPtr = quadariaPINVOKE.Deform_model(swigCPtr);
    // The Model wrapper is created without ownership, so disposing it leaves the native model
    // alive.
    Model ret = (cPtr == IntPtr.Zero) ? null : new Model(cPtr, false);
    return ret;
  }

  public virtual int analyze() {
    int ret = quadariaPINVOKE.Deform_analyze(swigCPtr);
    return ret;
  }

  public double compliance(uint lc) {
    double ret = quadariaPINVOKE.Deform_compliance(swigCPtr, lc);
    return ret;
  }

  public double deadWeight(uint lc) {
    double ret = quadariaPINVOKE.Deform_deadWeight(swigCPtr, lc);
    return ret;
  }

  public void touch() {
    quadariaPINVOKE.Deform_touch(swigCPtr);
  }

  public uint stiffness_bandwidth() {
    uint ret = quadariaPINVOKE.Deform_stiffness_bandwidth(swigCPtr);
    return ret;
  }

  public uint stiffness_numequ() {
    uint ret = quadariaPINVOKE.Deform_stiffness_numequ(swigCPtr);
    return ret;
  }

}

}
