/*
 * Wraps a native element built from a list of element indices and an optional min_split_length,
 * forwarding each call to quadariaPINVOKE with swigCPtr. Queries at a parameter t take a Model on
 * each call, passed only as a handle. Ownership follows swigCMemOwn, and Dispose, shared with the
 * finalizer, frees the native object at most once.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;
  
  public class PolyElement : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;
    
    internal PolyElement(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }
    
    internal static HandleRef getCPtr(PolyElement obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    ~PolyElement() {
       Dispose();
    }
    
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_PolyElement(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public PolyElement(double min_split_length) : this(quadariaPINVOKE.new_PolyElement__SWIG_0(min_split_length), true) {
    }

    public PolyElement() : this(quadariaPINVOKE.new_PolyElement__SWIG_1(), true) {
    }

    /// <summary>
    /// elem_inds is passed by handle, so a null list arrives as a zero pointer; any exception
    /// recorded by native code is rethrown after the wrapper is built.
    /// </summary>
    public PolyElement(VectSizeT elem_inds, double min_split_length) : this(quadariaPINVOKE.new_PolyElement__SWIG_2(VectSizeT.getCPtr(elem_inds), min_split_length), true) {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public PolyElement(VectSizeT elem_inds) : this(quadariaPINVOKE.new_PolyElement__SWIG_3(VectSizeT.getCPtr(elem_inds)), true) {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    public PolyElement(PolyElement orig) : this(quadariaPINVOKE.new_PolyElement__SWIG_4(PolyElement.getCPtr(orig)), true) {
      if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// A zero pointer from native code yields null; otherwise the clone is wrapped without
    /// ownership.
    /// </summary>
    public virtual PolyElement clone() {
      IntPtr cPtr = quadariaPINVOKE.PolyElement_clone(swigCPtr);
      PolyElement ret = (cPtr == IntPtr.Zero) ? null : new PolyElement(cPtr, false);
      return ret;
    }

    public virtual void AddElem(uint elem_ind) {
      quadariaPINVOKE.PolyElement_AddElem(swigCPtr, elem_ind);
    }

    public virtual uint node_ind_at(Model model, double t) {
      uint ret = quadariaPINVOKE.PolyElement_node_ind_at(swigCPtr, Model.getCPtr(model), t);
      return ret;
    }

    public virtual void update(Model model) {
      quadariaPINVOKE.PolyElement_update(swigCPtr, Model.getCPtr(model));
    }

    public double length() {
      double ret = quadariaPINVOKE.PolyElement_length(swigCPtr);
      return ret;
    }

    public virtual Vec3d pointAt(Model model, double t) {
      // Returns an owning Vec3d, whereas cooSys returns a non-owning CooSys wrapper.
      Vec3d ret = new Vec3d(quadariaPINVOKE.PolyElement_pointAt(swigCPtr, Model.getCPtr(model), t), true);
      return ret;
    }

    public virtual CooSys cooSys(Model model, double t) {
      IntPtr cPtr = quadariaPINVOKE.PolyElement_cooSys(swigCPtr, Model.getCPtr(model), t);
      // A zero pointer becomes null, so callers must check the result before using it.
      CooSys ret = (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
      return ret;
    }

    public virtual double minSplitLength() {
      double ret = quadariaPINVOKE.PolyElement_minSplitLength(swigCPtr);
      return ret;
    }

}

}
