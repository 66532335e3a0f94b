/*
 * Managed handle to a native cross-section designer, reached through quadariaPINVOKE calls that
 * take a HandleRef to the native pointer. Callers register elements or cross-sections with the add
 * overloads, run design or optimize, and then query utilization and settings such as iteration
 * limits, sample points, strength factor and deformation target. Many calls check afterwards for
 * an exception the native side left pending and rethrow it. The ownership flag given at
 * construction decides whether Dispose deletes the native object. The nested ElemGrp wraps a
 * native element group in the same way.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class CroSecDesigner : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call, so the finalizer
  /// cannot free the pointer while a call is using it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object. Because the field is public, other code can
  /// change which wrapper frees it.
  /// </summary>
  public bool swigCMemOwn;

  internal CroSecDesigner(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CroSecDesigner obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer and no
    // managed NullReferenceException is raised.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CroSecDesigner() {
    // An undisposed wrapper still frees an owned native object when it is collected, through the
    // same Dispose path.
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serializes an explicit Dispose against a concurrent one.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, and the handle is zeroed below, so a second
          // Dispose neither deletes again nor calls native code.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_CroSecDesigner(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Once disposed, the finalizer is not run again for this object.
      GC.SuppressFinalize(this);
    }
  }

  public CroSecDesigner assign(CroSecDesigner arg) {
    // The returned wrapper does not own its pointer, so disposing it leaves that native object
    // alone. A null arg is passed as a zero handle.
    CroSecDesigner ret = new CroSecDesigner(quadariaPINVOKE.CroSecDesigner_assign(swigCPtr, CroSecDesigner.getCPtr(arg)), false);
    // Native failures are recorded as a pending exception instead of crossing the boundary.
    // Checking right after the call turns them into managed exceptions.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void copy(CroSecDesigner orig) {
    quadariaPINVOKE.CroSecDesigner_copy(swigCPtr, CroSecDesigner.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public int optimize() 
    => quadariaPINVOKE.CroSecDesigner_optimize(swigCPtr);
  
  /// <summary>
  /// insufficiency and changes are passed to the native side as int pointers, not as values. The
  /// bool result is returned unchanged.
  /// </summary>
  public bool design(ElemGrp elem_grp, SWIGTYPE_p_int insufficiency, SWIGTYPE_p_int changes) {
    bool ret = quadariaPINVOKE.CroSecDesigner_design(swigCPtr, ElemGrp.getCPtr(elem_grp), SWIGTYPE_p_int.getCPtr(insufficiency), SWIGTYPE_p_int.getCPtr(changes));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  public virtual void add(VectCroSec element_props) {
    quadariaPINVOKE.CroSecDesigner_add__SWIG_0(swigCPtr, VectCroSec.getCPtr(element_props));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void add(ElementCroSec crosec) {
    quadariaPINVOKE.CroSecDesigner_add__SWIG_1(swigCPtr, ElementCroSec.getCPtr(crosec));
  }

  public virtual void add(Element element, bool can_buckle) {
    quadariaPINVOKE.CroSecDesigner_add__SWIG_2(swigCPtr, Element.getCPtr(element), can_buckle);
  }

  public virtual void add(Element element) {
    quadariaPINVOKE.CroSecDesigner_add__SWIG_3(swigCPtr, Element.getCPtr(element));
  }

  public virtual void add(VectElem elements, bool can_buckle) {
    quadariaPINVOKE.CroSecDesigner_add__SWIG_4(swigCPtr, VectElem.getCPtr(elements), can_buckle);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void add(VectElem elements) {
    quadariaPINVOKE.CroSecDesigner_add__SWIG_5(swigCPtr, VectElem.getCPtr(elements));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Utilization has three forms: a beam with cross-section and load case lc, an element index with
  /// lc, and a beam with cross-section but no lc. Each form calls its own native entry.
  /// </summary>
  public virtual double utilization(ElementStraightLine beam, bool can_buckle, Beam3DCroSec crosec, uint lc) {
    double ret = quadariaPINVOKE.CroSecDesigner_utilization__SWIG_0(swigCPtr, ElementStraightLine.getCPtr(beam), can_buckle, Beam3DCroSec.getCPtr(crosec), lc);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  public double utilization(uint elem_ind, bool can_buckle, uint lc) 
    => quadariaPINVOKE.CroSecDesigner_utilization__SWIG_1(swigCPtr, elem_ind, can_buckle, lc);
  
  public double utilization(ElementStraightLine beam, bool can_buckle, Beam3DCroSec crosec) {
    double ret = quadariaPINVOKE.CroSecDesigner_utilization__SWIG_2(swigCPtr, ElementStraightLine.getCPtr(beam), can_buckle, Beam3DCroSec.getCPtr(crosec));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  public double limitUtilization() 
    => quadariaPINVOKE.CroSecDesigner_limitUtilization(swigCPtr);
  
  /// <summary>
  /// Each setting comes in two forms. The form with no argument reads it, and the form with an
  /// argument passes n to the native setter; both return the native int.
  /// </summary>
  public int maxULSDesignIterations() 
    => quadariaPINVOKE.CroSecDesigner_maxULSDesignIterations__SWIG_0(swigCPtr);

  public int maxULSDesignIterations(int n) 
    => quadariaPINVOKE.CroSecDesigner_maxULSDesignIterations__SWIG_1(swigCPtr, n);

  public int maxSLSDesignIterations() 
    => quadariaPINVOKE.CroSecDesigner_maxSLSDesignIterations__SWIG_0(swigCPtr);

  public int maxSLSDesignIterations(int n) 
    => quadariaPINVOKE.CroSecDesigner_maxSLSDesignIterations__SWIG_1(swigCPtr, n);

  public int nSamplePoints() 
    => quadariaPINVOKE.CroSecDesigner_nSamplePoints__SWIG_0(swigCPtr);
  
  public int nSamplePoints(uint n) 
    => quadariaPINVOKE.CroSecDesigner_nSamplePoints__SWIG_1(swigCPtr, n);

  /// <summary>
  /// Maps a cross-section index, by model or by element, to a pool index using the designer's
  /// native tables.
  /// </summary>
  public int crosecModelInd2PoolInd(uint ind) 
    => quadariaPINVOKE.CroSecDesigner_crosecModelInd2PoolInd(swigCPtr, ind);

  public int crosecElemInd2PoolInd(uint ind) 
    => quadariaPINVOKE.CroSecDesigner_crosecElemInd2PoolInd(swigCPtr, ind);

  public double globalStrengthFactor() 
    => quadariaPINVOKE.CroSecDesigner_globalStrengthFactor__SWIG_0(swigCPtr);

  public double globalStrengthFactor(double val) 
    => quadariaPINVOKE.CroSecDesigner_globalStrengthFactor__SWIG_1(swigCPtr, val);

  public double maxDeformationTarget() 
    => quadariaPINVOKE.CroSecDesigner_maxDeformationTarget__SWIG_0(swigCPtr);

  public double maxDeformationTarget(double val) 
    => quadariaPINVOKE.CroSecDesigner_maxDeformationTarget__SWIG_1(swigCPtr, val);

  public void setBeamCroSecForces(bool flg) {
    quadariaPINVOKE.CroSecDesigner_setBeamCroSecForces__SWIG_0(swigCPtr, flg);
  }

  /// <summary>
  /// The enum goes across as its underlying int value.
  /// </summary>
  public void setBeamCroSecForces(Beam3DState.CSF csf, bool flg) {
    quadariaPINVOKE.CroSecDesigner_setBeamCroSecForces__SWIG_1(swigCPtr, (int)csf, flg);
  }

  /// <summary>
  /// Nested handle for a native element group. members, can_buckle and opti_crosec are native
  /// fields, read and written through get and set calls, and the group uses the same ownership
  /// pattern as the outer class.
  /// </summary>
  public class ElemGrp : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;

    internal ElemGrp(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ElemGrp obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ElemGrp() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariaPINVOKE.delete_CroSecDesigner_ElemGrp(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public VectElem members {
      set {
        quadariaPINVOKE.CroSecDesigner_ElemGrp_members_set(swigCPtr, VectElem.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariaPINVOKE.CroSecDesigner_ElemGrp_members_get(swigCPtr);
        // The returned VectElem does not own its pointer, so disposing it leaves the group's
        // storage in place. A zero pointer gives null.
        return (cPtr == IntPtr.Zero) ? null : new VectElem(cPtr, false);
      } 
    }

    public bool can_buckle {
      set {
        quadariaPINVOKE.CroSecDesigner_ElemGrp_can_buckle_set(swigCPtr, value);
      } 
      get {
        bool ret = quadariaPINVOKE.CroSecDesigner_ElemGrp_can_buckle_get(swigCPtr);
        return ret;
      } 
    }

    public ElementCroSec opti_crosec {
      set {
        quadariaPINVOKE.CroSecDesigner_ElemGrp_opti_crosec_set(swigCPtr, ElementCroSec.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariaPINVOKE.CroSecDesigner_ElemGrp_opti_crosec_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
      } 
    }

    /// <summary>
    /// Creates a new native group, and this wrapper owns it.
    /// </summary>
    public ElemGrp() : this(quadariaPINVOKE.new_CroSecDesigner_ElemGrp(), true) {
    }

    public ElemGrp checkedGroup(SWIGTYPE_p_std__setT_Element_p_t already_included_elems) {
        // Unlike the property getters, this result owns its native group, so disposing it frees
        // that group. already_included_elems is passed as a native set pointer.
        ElemGrp ret = new ElemGrp(quadariaPINVOKE.CroSecDesigner_ElemGrp_checkedGroup(swigCPtr, SWIGTYPE_p_std__setT_Element_p_t.getCPtr(already_included_elems)), true);
        if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        return ret;
    }
  }
}
}
