/*
 * Drives native cross-section design for structural elements. Elements or groups are registered
 * through the add overloads, then optimize or design runs natively, and the utilization overloads
 * return the computed ratio for an element and cross-section. Numeric settings such as iteration
 * limits, sample-point count, strength factor and deformation target each have a getter and a
 * setter overload, and the setter also returns a value from native code. ElemGrp is a nested
 * native group of elements with a buckling flag and a chosen cross-section, and it is what design
 * takes.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class CroSecDesigner : IDisposable {
  /// <summary>
  /// Native handle. It is zero after disposal, which is also what getCPtr returns for a null
  /// wrapper.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native designer; wrappers built with false leave it alone.
  /// </summary>
  public bool swigCMemOwn;

  internal CroSecDesigner(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecDesigner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecDesigner() {
    // Finalizer path: releases the native object if the owning wrapper was never disposed
    // explicitly.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on this serializes an explicit Dispose with any concurrent call, so the native
    // delete runs at most once.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_CroSecDesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Returns whatever int the native optimizer returns; this wrapper adds no checks of its own.
  /// </summary>
  public int optimize() {
    return quadariafebPINVOKE.CroSecDesigner_optimize(swigCPtr);
  }

  /// <summary>
  /// insufficiency and changes are passed as native int pointers, not copied values. The bool
  /// result is returned only after any pending native exception has been rethrown.
  /// </summary>
  public bool design(CroSecDesigner.ElemGrp elem_grp, SWIGTYPE_p_int insufficiency, SWIGTYPE_p_int changes) {
    bool ret = quadariafebPINVOKE.CroSecDesigner_design(swigCPtr, CroSecDesigner.ElemGrp.getCPtr(elem_grp), SWIGTYPE_p_int.getCPtr(insufficiency), SWIGTYPE_p_int.getCPtr(changes));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The add overloads differ in what they register: a vector of cross-sections, one cross-section,
  /// one element or a vector of elements, with or without a can_buckle flag.
  /// </summary>
  public virtual void add(VectCroSec element_props) {
    quadariafebPINVOKE.CroSecDesigner_add__SWIG_0(swigCPtr, VectCroSec.getCPtr(element_props));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void add(ElementCroSec crosec) {
    quadariafebPINVOKE.CroSecDesigner_add__SWIG_1(swigCPtr, ElementCroSec.getCPtr(crosec));
  }

  public virtual void add(Element element, bool can_buckle) {
    quadariafebPINVOKE.CroSecDesigner_add__SWIG_2(swigCPtr, Element.getCPtr(element), can_buckle);
  }

  public virtual void add(Element element) {
    quadariafebPINVOKE.CroSecDesigner_add__SWIG_3(swigCPtr, Element.getCPtr(element));
  }

  public virtual void add(VectElem elements, bool can_buckle) {
    quadariafebPINVOKE.CroSecDesigner_add__SWIG_4(swigCPtr, VectElem.getCPtr(elements), can_buckle);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void add(VectElem elements) {
    quadariafebPINVOKE.CroSecDesigner_add__SWIG_5(swigCPtr, VectElem.getCPtr(elements));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// lc is forwarded as given; the three-argument overload below passes no such argument to native
  /// code.
  /// </summary>
  public virtual double utilization(ElementStraightLine beam, bool can_buckle, Beam3DCroSecYZSymm crosec, int lc) {
    double ret = quadariafebPINVOKE.CroSecDesigner_utilization__SWIG_0(swigCPtr, ElementStraightLine.getCPtr(beam), can_buckle, Beam3DCroSecYZSymm.getCPtr(crosec), lc);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Looks the element up by elem_ind on the native side instead of taking element and
  /// cross-section wrappers.
  /// </summary>
  public double utilization(int elem_ind, bool can_buckle, int lc) {
    return quadariafebPINVOKE.CroSecDesigner_utilization__SWIG_1(swigCPtr, elem_ind, can_buckle, lc);
  }

  public double utilization(ElementStraightLine beam, bool can_buckle, Beam3DCroSecYZSymm crosec) {
    double ret = quadariafebPINVOKE.CroSecDesigner_utilization__SWIG_2(swigCPtr, ElementStraightLine.getCPtr(beam), can_buckle, Beam3DCroSecYZSymm.getCPtr(crosec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double limitUtilization() {
    return quadariafebPINVOKE.CroSecDesigner_limitUtilization(swigCPtr);
  }

  public int maxULSDesignIterations() {
    return quadariafebPINVOKE.CroSecDesigner_maxULSDesignIterations__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Passing n calls the native setter variant, and its int result is returned as is.
  /// </summary>
  public int maxULSDesignIterations(int n) {
    return quadariafebPINVOKE.CroSecDesigner_maxULSDesignIterations__SWIG_1(swigCPtr, n);
  }

  public int maxSLSDesignIterations() {
    return quadariafebPINVOKE.CroSecDesigner_maxSLSDesignIterations__SWIG_0(swigCPtr);
  }

  public int maxSLSDesignIterations(int n) {
    return quadariafebPINVOKE.CroSecDesigner_maxSLSDesignIterations__SWIG_1(swigCPtr, n);
  }

  public int nSamplePoints() {
    return quadariafebPINVOKE.CroSecDesigner_nSamplePoints__SWIG_0(swigCPtr);
  }

  public int nSamplePoints(int n) {
    return quadariafebPINVOKE.CroSecDesigner_nSamplePoints__SWIG_1(swigCPtr, n);
  }

  /// <summary>
  /// Both index mappings are computed natively; ind is forwarded unchecked.
  /// </summary>
  public int crosecModelInd2PoolInd(int ind) {
    return quadariafebPINVOKE.CroSecDesigner_crosecModelInd2PoolInd(swigCPtr, ind);
  }

  public int crosecElemInd2PoolInd(int ind) {
    return quadariafebPINVOKE.CroSecDesigner_crosecElemInd2PoolInd(swigCPtr, ind);
  }

  public double globalStrengthFactor() {
    return quadariafebPINVOKE.CroSecDesigner_globalStrengthFactor__SWIG_0(swigCPtr);
  }

  public double globalStrengthFactor(double val) {
    return quadariafebPINVOKE.CroSecDesigner_globalStrengthFactor__SWIG_1(swigCPtr, val);
  }

  public double maxDeformationTarget() {
    return quadariafebPINVOKE.CroSecDesigner_maxDeformationTarget__SWIG_0(swigCPtr);
  }

  public double maxDeformationTarget(double val) {
    return quadariafebPINVOKE.CroSecDesigner_maxDeformationTarget__SWIG_1(swigCPtr, val);
  }

  public void setBeamCroSecForces(bool flg) {
    quadariafebPINVOKE.CroSecDesigner_setBeamCroSecForces__SWIG_0(swigCPtr, flg);
  }

  public void setBeamCroSecForces(Beam3DState.CSF csf, bool flg) {
    // The enum is passed as its int value.
    quadariafebPINVOKE.CroSecDesigner_setBeamCroSecForces__SWIG_1(swigCPtr, (int)csf, flg);
  }

  /// <summary>
  /// A group of elements handled together in design. Its fields live in native memory and are read
  /// and written through the properties below.
  /// </summary>
  public class ElemGrp : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;

    internal ElemGrp(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(CroSecDesigner.ElemGrp obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ElemGrp() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_CroSecDesigner_ElemGrp(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public VectElem members {
      set {
        quadariafebPINVOKE.CroSecDesigner_ElemGrp_members_set(swigCPtr, VectElem.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariafebPINVOKE.CroSecDesigner_ElemGrp_members_get(swigCPtr);
        // The members vector is wrapped without ownership, so disposing it leaves the group's
        // vector intact. A null native pointer gives null.
        return (cPtr == IntPtr.Zero) ? null : new VectElem(cPtr, false);
      } 
    }

    public bool can_buckle {
      set {
        quadariafebPINVOKE.CroSecDesigner_ElemGrp_can_buckle_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.CroSecDesigner_ElemGrp_can_buckle_get(swigCPtr);
      } 
    }

    public ElementCroSec opti_crosec {
      set {
        quadariafebPINVOKE.CroSecDesigner_ElemGrp_opti_crosec_set(swigCPtr, ElementCroSec.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariafebPINVOKE.CroSecDesigner_ElemGrp_opti_crosec_get(swigCPtr);
        // Wrapped without ownership, like members.
        return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
      } 
    }

    /// <summary>
    /// Creates a new group owned by this wrapper.
    /// </summary>
    public ElemGrp() : this(quadariafebPINVOKE.new_CroSecDesigner_ElemGrp(), true) {
    }

    public CroSecDesigner.ElemGrp checkedGroup(SWIGTYPE_p_std__setT_Element_p_t already_included_elems) {
      // already_included_elems is passed as a native set pointer. The returned group is a new
      // object owned by its wrapper.
      CroSecDesigner.ElemGrp ret = new CroSecDesigner.ElemGrp(quadariafebPINVOKE.CroSecDesigner_ElemGrp_checkedGroup(swigCPtr, SWIGTYPE_p_std__setT_Element_p_t.getCPtr(already_included_elems)), true);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
}
