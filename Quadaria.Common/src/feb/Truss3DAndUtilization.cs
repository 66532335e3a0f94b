/*
 * Lets managed code drive native objects for 3D truss load info, truss state and cross-section
 * families, and for utilization checks built from bending-beam factors, checkers and visitors, by
 * forwarding every call through quadariafebPINVOKE. Each wrapper holds a HandleRef to its native
 * object plus an ownership flag, and Dispose deletes the native object only when that flag is set,
 * then zeros the handle. Derived wrappers give their base an upcast pointer and keep their own
 * typed pointer to the same object, so disposal clears both levels. Native calls that can report
 * errors are followed by a SWIGPendingException check that rethrows the error in managed code.
 * Checkers and visitors meet through accept on the checker and overloaded visit methods on the
 * visitor.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class Truss3DLoadInfo : ElementStraightLineLoadInfo {
  /// <summary>
  /// Typed pointer for this level of the hierarchy; the base class keeps its own upcast pointer,
  /// and both are zeroed on dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer after the native upcast, while this class keeps the original
  /// one; ownership is recorded only once, in the inherited swigCMemOwn flag.
  /// </summary>
  internal Truss3DLoadInfo(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Truss3DLoadInfo_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, which native code receives as a null pointer; otherwise
  /// the stored HandleRef also keeps obj reachable while the native call runs.
  /// </summary>
  internal static HandleRef getCPtr(Truss3DLoadInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Passes the native object to a new owner: throws if this wrapper does not own it, otherwise
  /// clears the flag before Dispose so Dispose only zeros the handles without deleting, and returns
  /// the pointer captured first. A null argument yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Truss3DLoadInfo obj) {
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

  /// <summary>
  /// lock(this) keeps two Dispose calls, including the finalizer path, from both deleting. The flag
  /// is cleared before delete_Truss3DLoadInfo and is still false when base.Dispose runs, so only
  /// this most-derived delete frees the object; a second call finds a zero handle and only forwards
  /// to the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Truss3DLoadInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A null element or state reaches native code as a null pointer through getCPtr; an error raised
  /// by the native constructor is rethrown once it returns.
  /// </summary>
  public Truss3DLoadInfo(ElementStraightLine element, ElementStraightLineState state) : this(quadariafebPINVOKE.new_Truss3DLoadInfo__SWIG_0(ElementStraightLine.getCPtr(element), ElementStraightLineState.getCPtr(state)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new, owned load info from an existing one and max_deg, which passes by value without
  /// any check here.
  /// </summary>
  public Truss3DLoadInfo(ElementStraightLineLoadInfo info, int max_deg) : this(quadariafebPINVOKE.new_Truss3DLoadInfo__SWIG_1(ElementStraightLineLoadInfo.getCPtr(info), max_deg), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each override below calls the Truss3DLoadInfo native entry, so callers holding an
  /// ElementStraightLineLoadInfo reference reach the truss-specific code.
  /// </summary>
  public override SWIGTYPE_p_VecReal6 aj() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.Truss3DLoadInfo_aj(swigCPtr), false);
  }

  public override SWIGTYPE_p_VecReal6 bjy() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.Truss3DLoadInfo_bjy(swigCPtr), false);
  }

  public override SWIGTYPE_p_VecReal6 bjz() {
    return new SWIGTYPE_p_VecReal6(quadariafebPINVOKE.Truss3DLoadInfo_bjz(swigCPtr), false);
  }

  /// <summary>
  /// Like the other accessors in this class, it returns the native value directly, with no
  /// pending-exception check after the call.
  /// </summary>
  public override bool bjConverged() {
    return quadariafebPINVOKE.Truss3DLoadInfo_bjConverged(swigCPtr);
  }

  public override double ky() {
    return quadariafebPINVOKE.Truss3DLoadInfo_ky(swigCPtr);
  }

  public override double kz() {
    return quadariafebPINVOKE.Truss3DLoadInfo_kz(swigCPtr);
  }

  public override double gammay() {
    return quadariafebPINVOKE.Truss3DLoadInfo_gammay(swigCPtr);
  }

  public override double gammaz() {
    return quadariafebPINVOKE.Truss3DLoadInfo_gammaz(swigCPtr);
  }

  public override double nII() {
    return quadariafebPINVOKE.Truss3DLoadInfo_nII(swigCPtr);
  }

  public override void setPos(double pos) {
    quadariafebPINVOKE.Truss3DLoadInfo_setPos(swigCPtr, pos);
  }

  /// <summary>
  /// Position and boundary state live only in native code; onBoundary and onBoundaryNodeIndex below
  /// read that state back, and the wrapper keeps no copy.
  /// </summary>
  public override void setPosAndCheckForBoundary(double pos) {
    quadariafebPINVOKE.Truss3DLoadInfo_setPosAndCheckForBoundary(swigCPtr, pos);
  }

  public override double length() {
    return quadariafebPINVOKE.Truss3DLoadInfo_length(swigCPtr);
  }

  public override double epsXX() {
    return quadariafebPINVOKE.Truss3DLoadInfo_epsXX(swigCPtr);
  }

  public override double invEIy() {
    return quadariafebPINVOKE.Truss3DLoadInfo_invEIy(swigCPtr);
  }

  public override double invGAz() {
    return quadariafebPINVOKE.Truss3DLoadInfo_invGAz(swigCPtr);
  }

  public override double invEIz() {
    return quadariafebPINVOKE.Truss3DLoadInfo_invEIz(swigCPtr);
  }

  public override double invGAy() {
    return quadariafebPINVOKE.Truss3DLoadInfo_invGAy(swigCPtr);
  }

  public override bool onBoundary() {
    return quadariafebPINVOKE.Truss3DLoadInfo_onBoundary(swigCPtr);
  }

  /// <summary>
  /// The index comes back exactly as native code returns it; no range is enforced on the managed
  /// side.
  /// </summary>
  public override int onBoundaryNodeIndex() {
    return quadariafebPINVOKE.Truss3DLoadInfo_onBoundaryNodeIndex(swigCPtr);
  }

}

public class Truss3DState : ElementStraightLineState {
  /// <summary>
  /// Typed pointer for Truss3DState; the base keeps the upcast one.
  /// </summary>
  private HandleRef swigCPtr;

  internal Truss3DState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Truss3DState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Truss3DState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership on as in the other wrappers: throws if not owned, otherwise clears the flag so
  /// Dispose deletes nothing, then returns the saved pointer.
  /// </summary>
  internal static HandleRef swigRelease(Truss3DState obj) {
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

  /// <summary>
  /// Deletes once through delete_Truss3DState, then clears the handle and lets the base clear its
  /// own without deleting again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Truss3DState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Object arguments pass as native pointers, so a null elem, model_state or nII_initial becomes a
  /// null pointer; both indices and initial_length pass by value unchecked, and a native error is
  /// rethrown after construction.
  /// </summary>
  public Truss3DState(Element elem, ModelState model_state, int element_state_ind, int boundary_state_ind, double initial_length, SWIGTYPE_p_VecReal3 nII_initial) : this(quadariafebPINVOKE.new_Truss3DState__SWIG_2(Element.getCPtr(elem), ModelState.getCPtr(model_state), element_state_ind, boundary_state_ind, initial_length, SWIGTYPE_p_VecReal3.getCPtr(nII_initial)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These overrides let callers holding an ElementStraightLineState reference get the
  /// truss-specific counts from native code.
  /// </summary>
  public override int nodes_count() {
    return quadariafebPINVOKE.Truss3DState_nodes_count(swigCPtr);
  }

  public override int dofs_nodal_count() {
    return quadariafebPINVOKE.Truss3DState_dofs_nodal_count(swigCPtr);
  }

  public override int force_nat_count() {
    return quadariafebPINVOKE.Truss3DState_force_nat_count(swigCPtr);
  }

  public override int disp_nat_count() {
    return quadariafebPINVOKE.Truss3DState_disp_nat_count(swigCPtr);
  }

  public override int rigid_dofs_count() {
    return quadariafebPINVOKE.Truss3DState_rigid_dofs_count(swigCPtr);
  }

  public SWIGTYPE_p_VecReal dispItrNatural() {
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Truss3DState_dispItrNatural(swigCPtr), true);
  }

  /// <summary>
  /// Members take the values 0 to 3 in declaration order, so n_dofs is 3, equal to the number of
  /// members before it.
  /// </summary>
  public enum CSF {
    Nx,
    Vy,
    Vz,
    n_dofs
  }
}

public class Truss3D_CSFamily : CSFamily {
  private HandleRef swigCPtr;

  /// <summary>
  /// Upcasts for the CSFamily base and keeps the typed pointer here.
  /// </summary>
  internal Truss3D_CSFamily(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Truss3D_CSFamily_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Truss3D_CSFamily obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Same ownership handoff as the other wrappers; a non-owning wrapper throws
  /// ApplicationException.
  /// </summary>
  internal static HandleRef swigRelease(Truss3D_CSFamily obj) {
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

  /// <summary>
  /// Deletes through delete_Truss3D_CSFamily only when owned, then lets the base clear its handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Truss3D_CSFamily(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The new native family is owned by this wrapper and freed by Dispose.
  /// </summary>
  public Truss3D_CSFamily() : this(quadariafebPINVOKE.new_Truss3D_CSFamily(), true) {
  }

  /// <summary>
  /// Passes the cross-section pointer and its integer uid to native code; no pending-exception
  /// check follows this overload.
  /// </summary>
  public void add(Truss3DCroSec crosec, int crosec_uid) {
    quadariafebPINVOKE.Truss3D_CSFamily_add__SWIG_0(swigCPtr, Truss3DCroSec.getCPtr(crosec), crosec_uid);
  }

  /// <summary>
  /// Both collections pass as native pointers; an error raised natively is rethrown after the call.
  /// </summary>
  public void add(SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t crosecs, VectLong crosecs_uid) {
    quadariafebPINVOKE.Truss3D_CSFamily_add__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_Truss3DCroSec_p_t.getCPtr(crosecs), VectLong.getCPtr(crosecs_uid));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

/// <summary>
/// Does not derive from System.Exception, so C# cannot throw or catch it; it only wraps a native
/// object.
/// </summary>
public class UnknownLoadException : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public, so outside code can clear it; once false, Dispose zeros the handle without deleting.
  /// </summary>
  public bool swigCMemOwn;

  internal UnknownLoadException(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UnknownLoadException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that are never disposed: an owned native object is still deleted, on the
  /// finalizer thread.
  /// </summary>
  ~UnknownLoadException() {
    Dispose(false);
  }

  /// <summary>
  /// After Dispose(true) the handle is already zero, so finalization is suppressed.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UnknownLoadException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public UnknownLoadException() : this(quadariafebPINVOKE.new_UnknownLoadException(), true) {
  }

}

public class UtilBendingBeam : IDisposable {
  /// <summary>
  /// UtilBendingBeam has no base wrapper, so this handle and swigCMemOwn below are its only native
  /// state.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal UtilBendingBeam(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilBendingBeam obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UtilBendingBeam() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Zeroes the handle whether or not it owned the object, so any later native call gets a null
  /// pointer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilBendingBeam(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Owns the new native object.
  /// </summary>
  public UtilBendingBeam() : this(quadariafebPINVOKE.new_UtilBendingBeam(), true) {
  }

  /// <summary>
  /// Both pointers go to the native assign; the result wraps the returned pointer with ownership
  /// false, so disposing it deletes nothing. A native error is rethrown first.
  /// </summary>
  public UtilBendingBeam assign(UtilBendingBeam arg) {
    UtilBendingBeam ret = new UtilBendingBeam(quadariafebPINVOKE.UtilBendingBeam_assign(swigCPtr, UtilBendingBeam.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native copy from orig; a null orig arrives as a null pointer, and any native error is
  /// rethrown.
  /// </summary>
  public void copy(UtilBendingBeam orig) {
    quadariafebPINVOKE.UtilBendingBeam_copy(swigCPtr, UtilBendingBeam.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each get and set goes straight to native code; the wrapper caches none of the three factors.
  /// </summary>
  public double fac_N {
    set {
      quadariafebPINVOKE.UtilBendingBeam_fac_N_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.UtilBendingBeam_fac_N_get(swigCPtr);
    } 
  }

  public double fac_My {
    set {
      quadariafebPINVOKE.UtilBendingBeam_fac_My_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.UtilBendingBeam_fac_My_get(swigCPtr);
    } 
  }

  public double fac_Mz {
    set {
      quadariafebPINVOKE.UtilBendingBeam_fac_Mz_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.UtilBendingBeam_fac_Mz_get(swigCPtr);
    } 
  }

  /// <summary>
  /// Evaluated in native code on every call, from the native object's current state.
  /// </summary>
  public double util() {
    return quadariafebPINVOKE.UtilBendingBeam_util(swigCPtr);
  }

}

public class UtilChecker : CroSecVisitor_Utilization {
  private HandleRef swigCPtr;

  /// <summary>
  /// Upcasts for CroSecVisitor_Utilization and keeps the typed pointer.
  /// </summary>
  internal UtilChecker(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.UtilChecker_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilChecker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership handoff; throws when this wrapper does not own its object.
  /// </summary>
  internal static HandleRef swigRelease(UtilChecker obj) {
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

  /// <summary>
  /// Deletes through delete_UtilChecker only when owned, then defers to the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilChecker(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The result is a non-owning wrapper around the pointer the native assign returns.
  /// </summary>
  public UtilChecker assign(UtilChecker arg) {
    UtilChecker ret = new UtilChecker(quadariafebPINVOKE.UtilChecker_assign(swigCPtr, UtilChecker.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when native code returns a null pointer, otherwise a wrapper created with
  /// ownership false, so Dispose on it never deletes the native clone; mapDict passes through by
  /// pointer.
  /// </summary>
  public virtual UtilChecker clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker(cPtr, false);
  }

  /// <summary>
  /// Same null handling and ownership as the overload above.
  /// </summary>
  public virtual UtilChecker clone() {
    IntPtr cPtr = quadariafebPINVOKE.UtilChecker_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new UtilChecker(cPtr, false);
  }

  /// <summary>
  /// Passes orig and mapDict to the native copy and rethrows any pending native error.
  /// </summary>
  public void copy(UtilChecker orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.UtilChecker_copy__SWIG_0(swigCPtr, UtilChecker.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void copy(UtilChecker orig) {
    quadariafebPINVOKE.UtilChecker_copy__SWIG_1(swigCPtr, UtilChecker.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native result is returned only after the pending-exception check, so a failed call throws
  /// instead of returning a value.
  /// </summary>
  public virtual double visitForUtilization(Element elem, ElementCroSec crosec, CSForceCollection cs_forces) {
    double ret = quadariafebPINVOKE.UtilChecker_visitForUtilization__SWIG_0(swigCPtr, Element.getCPtr(elem), ElementCroSec.getCPtr(crosec), CSForceCollection.getCPtr(cs_forces));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a vector of elements plus util_target, which passes by value; null collections become
  /// null pointers.
  /// </summary>
  public virtual double visitForUtilization(VectElem elems, ElementCroSec crosec, double util_target, CSForceCollection cs_forces) {
    double ret = quadariafebPINVOKE.UtilChecker_visitForUtilization__SWIG_1(swigCPtr, VectElem.getCPtr(elems), ElementCroSec.getCPtr(crosec), util_target, CSForceCollection.getCPtr(cs_forces));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native result for the element vector and cs_forces, rethrowing a native error
  /// first.
  /// </summary>
  public virtual double visitForMaximumUtilization(VectElem elems, CSForceCollection cs_forces) {
    double ret = quadariafebPINVOKE.UtilChecker_visitForMaximumUtilization(swigCPtr, VectElem.getCPtr(elems), CSForceCollection.getCPtr(cs_forces));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// These four read values back from native code and do no pending-exception check.
  /// </summary>
  public double utilization() {
    return quadariafebPINVOKE.UtilChecker_utilization(swigCPtr);
  }

  public double utilization_signed() {
    return quadariafebPINVOKE.UtilChecker_utilization_signed(swigCPtr);
  }

  public bool compressive() {
    return quadariafebPINVOKE.UtilChecker_compressive(swigCPtr);
  }

  public bool unsignedUtilValues() {
    return quadariafebPINVOKE.UtilChecker_unsignedUtilValues(swigCPtr);
  }

  /// <summary>
  /// Subclasses such as UtilCheckerEC3_Simple_Plastic override this with their own native entry, so
  /// a call through a UtilChecker reference still reaches the subclass's native accept.
  /// </summary>
  public virtual void accept(UtilCheckerVisitor visitor) {
    quadariafebPINVOKE.UtilChecker_accept(swigCPtr, UtilCheckerVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

public class UtilCheckerEC3_Simple_Plastic : UtilChecker_EC3_Simple_Elastic {
  private HandleRef swigCPtr;

  /// <summary>
  /// Upcasts to UtilChecker_EC3_Simple_Elastic and keeps the typed pointer.
  /// </summary>
  internal UtilCheckerEC3_Simple_Plastic(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.UtilCheckerEC3_Simple_Plastic_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilCheckerEC3_Simple_Plastic obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership handoff, same as the other wrappers.
  /// </summary>
  internal static HandleRef swigRelease(UtilCheckerEC3_Simple_Plastic obj) {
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

  /// <summary>
  /// Deletes through delete_UtilCheckerEC3_Simple_Plastic only when owned, then lets every base
  /// level clear its handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilCheckerEC3_Simple_Plastic(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A null bkl_len becomes a null native pointer; the new checker is owned by this wrapper.
  /// </summary>
  public UtilCheckerEC3_Simple_Plastic(BucklingLength bkl_len) : this(quadariafebPINVOKE.new_UtilCheckerEC3_Simple_Plastic(BucklingLength.getCPtr(bkl_len)), true) {
  }

  /// <summary>
  /// Sends the visitor to this class's own native accept instead of the base one, rethrowing any
  /// native error.
  /// </summary>
  public override void accept(UtilCheckerVisitor visitor) {
    quadariafebPINVOKE.UtilCheckerEC3_Simple_Plastic_accept(swigCPtr, UtilCheckerVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

public class UtilCheckerVisitor : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public ownership flag; derived visitors share it, so the most-derived Dispose decides whether
  /// anything is deleted.
  /// </summary>
  public bool swigCMemOwn;

  internal UtilCheckerVisitor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilCheckerVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes an owned native visitor when the wrapper is collected without being disposed.
  /// </summary>
  ~UtilCheckerVisitor() {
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
          quadariafebPINVOKE.delete_UtilCheckerVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// C# picks among these visit overloads by the argument's compile-time type;
  /// UtilCheckerVisitor_EC3 overrides each overload separately.
  /// </summary>
  public virtual void visit(UtilChecker_EC3_Simple_Elastic arg0) {
    quadariafebPINVOKE.UtilCheckerVisitor_visit__SWIG_0(swigCPtr, UtilChecker_EC3_Simple_Elastic.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic arg0) {
    quadariafebPINVOKE.UtilCheckerVisitor_visit__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(UtilChecker_EC3_Elastic arg0) {
    quadariafebPINVOKE.UtilCheckerVisitor_visit__SWIG_2(swigCPtr, UtilChecker_EC3_Elastic.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void visit(UtilChecker_EC3_Plastic arg0) {
    quadariafebPINVOKE.UtilCheckerVisitor_visit__SWIG_3(swigCPtr, UtilChecker_EC3_Plastic.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

public class UtilCheckerVisitor_EC3 : UtilCheckerVisitor {
  private HandleRef swigCPtr;

  /// <summary>
  /// Upcasts to UtilCheckerVisitor and keeps the typed pointer.
  /// </summary>
  internal UtilCheckerVisitor_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.UtilCheckerVisitor_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UtilCheckerVisitor_EC3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership handoff; throws ApplicationException if not owned.
  /// </summary>
  internal static HandleRef swigRelease(UtilCheckerVisitor_EC3 obj) {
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

  /// <summary>
  /// Deletes through delete_UtilCheckerVisitor_EC3 when owned, then the base clears its handle
  /// without deleting.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_UtilCheckerVisitor_EC3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Owns the new native visitor.
  /// </summary>
  public UtilCheckerVisitor_EC3() : this(quadariafebPINVOKE.new_UtilCheckerVisitor_EC3(), true) {
  }

  /// <summary>
  /// The getter returns null for a null native pointer, otherwise a non-owning wrapper; the setter
  /// passes value's pointer, with null becoming a null pointer.
  /// </summary>
  public UtilDetailsEC3 util {
    set {
      quadariafebPINVOKE.UtilCheckerVisitor_EC3_util_set(swigCPtr, UtilDetailsEC3.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.UtilCheckerVisitor_EC3_util_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new UtilDetailsEC3(cPtr, false);
    } 
  }

  /// <summary>
  /// Same null and ownership handling as util.
  /// </summary>
  public CalcDetailsEC3 calc {
    set {
      quadariafebPINVOKE.UtilCheckerVisitor_EC3_calc_set(swigCPtr, CalcDetailsEC3.getCPtr(value));
    } 
    get {
      IntPtr cPtr = quadariafebPINVOKE.UtilCheckerVisitor_EC3_calc_get(swigCPtr);
      return (cPtr == IntPtr.Zero) ? null : new CalcDetailsEC3(cPtr, false);
    } 
  }

  /// <summary>
  /// Each override calls the EC3 visitor's native entry and rethrows any native error right after.
  /// </summary>
  public override void visit(SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic arg0) {
    quadariafebPINVOKE.UtilCheckerVisitor_EC3_visit__SWIG_0(swigCPtr, SWIGTYPE_p_CroSecDesign__UtilChecker_EC3_Simple_Plastic.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(UtilChecker_EC3_Simple_Elastic arg0) {
    quadariafebPINVOKE.UtilCheckerVisitor_EC3_visit__SWIG_1(swigCPtr, UtilChecker_EC3_Simple_Elastic.getCPtr(arg0));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(UtilChecker_EC3_Elastic checker) {
    quadariafebPINVOKE.UtilCheckerVisitor_EC3_visit__SWIG_2(swigCPtr, UtilChecker_EC3_Elastic.getCPtr(checker));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(UtilChecker_EC3_Plastic checker) {
    quadariafebPINVOKE.UtilCheckerVisitor_EC3_visit__SWIG_3(swigCPtr, UtilChecker_EC3_Plastic.getCPtr(checker));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
