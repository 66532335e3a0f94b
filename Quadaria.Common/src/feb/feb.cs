/*
 * Wraps native quaternion, reinforced-concrete shell optimisation element and node-reordering
 * objects in managed classes that forward every call to static entry points on quadariafebPINVOKE.
 * Each wrapper keeps a HandleRef to its native pointer, and an ownership flag decides whether
 * Dispose deletes the native object. Calls that can raise a native-side error check
 * SWIGPendingException right after returning and rethrow the stored exception in managed code.
 * Derived wrappers pass an upcast pointer to their base constructor, and their Dispose clears
 * their own handle before chaining to the base Dispose. ReorderHandler and its nested NodeInfo
 * stand alone and carry their own ownership flag and finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

/// <summary>
/// Managed handle to a native quaternion; arithmetic, conversions and component access all run in
/// native code, and managed code only decides who frees the result.
/// </summary>
public class Quaternion : DeepCloneable {
  /// <summary>
  /// Pointer typed as this class's native type; the base class keeps its own upcast copy, so each
  /// level of the hierarchy passes its own pointer to its own entry points.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is converted with Quaternion_SWIGUpcast before reaching DeepCloneable, so the base
  /// sees it as its own native type while this class keeps the original in swigCPtr.
  /// </summary>
  internal Quaternion(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Quaternion_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code receives a null pointer instead of a
  /// managed NullReferenceException being raised here.
  /// </summary>
  internal static HandleRef getCPtr(Quaternion obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the native caller: it throws if this wrapper does not
  /// own the memory, clears the flag so Dispose skips the delete, disposes the wrapper and returns
  /// the still-valid handle.
  /// </summary>
  internal static HandleRef swigRelease(Quaternion obj) {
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
  /// Under a lock, deletes the native object only when owned, then zeroes the handle so a second
  /// Dispose does nothing. The ownership flag is cleared before base.Dispose runs, so the base
  /// class sees the object as not owned.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Quaternion(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The native result is owned (true), so disposing or finalizing this wrapper deletes the
  /// quaternion.
  /// </summary>
  public Quaternion() : this(quadariafebPINVOKE.new_Quaternion__SWIG_0(), true) {
  }

  public Quaternion(double x, double y, double z, double w) : this(quadariafebPINVOKE.new_Quaternion__SWIG_1(x, y, z, w), true) {
  }

  /// <summary>
  /// Copy construction runs natively; a null arg passes a zero handle, and any native error is
  /// rethrown here after the call.
  /// </summary>
  public Quaternion(Quaternion arg) : this(quadariafebPINVOKE.new_Quaternion__SWIG_2(Quaternion.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Quaternion(Vec3d v, double w) : this(quadariafebPINVOKE.new_Quaternion__SWIG_3(Vec3d.getCPtr(v), w), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Quaternion(Vec3d v) : this(quadariafebPINVOKE.new_Quaternion__SWIG_4(Vec3d.getCPtr(v)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Mat33 is only an opaque pointer wrapper here, so the matrix must come from native code such as
  /// rotationMatrix.
  /// </summary>
  public Quaternion(SWIGTYPE_p_Mat33 a) : this(quadariafebPINVOKE.new_Quaternion__SWIG_5(SWIGTYPE_p_Mat33.getCPtr(a)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper is built with ownership false, so disposing it never deletes the native
  /// object it points to.
  /// </summary>
  public Quaternion assign(Quaternion arg) {
    Quaternion ret = new Quaternion(quadariafebPINVOKE.Quaternion_assign(swigCPtr, Quaternion.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The clone is wrapped with ownership false, so this wrapper will not delete it; a zero pointer
  /// from native code yields null instead of a wrapper.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Quaternion_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Quaternion(cPtr, false);
  }

  /// <summary>
  /// Same as the overload above but without a mapping dictionary; the result again is not owned by
  /// the returned wrapper.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Quaternion_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Quaternion(cPtr, false);
  }

  /// <summary>
  /// Copies orig into the existing native object in place, unlike the copy constructor, which
  /// creates a new one.
  /// </summary>
  public void copy(Quaternion orig) {
    quadariafebPINVOKE.Quaternion_copy(swigCPtr, Quaternion.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Component getters read straight from native memory and do no pending-exception check.
  /// </summary>
  public double x() {
    return quadariafebPINVOKE.Quaternion_x(swigCPtr);
  }

  public double y() {
    return quadariafebPINVOKE.Quaternion_y(swigCPtr);
  }

  public double z() {
    return quadariafebPINVOKE.Quaternion_z(swigCPtr);
  }

  public double w() {
    return quadariafebPINVOKE.Quaternion_w(swigCPtr);
  }

  public bool is_unit() {
    return quadariafebPINVOKE.Quaternion_is_unit(swigCPtr);
  }

  /// <summary>
  /// Each call returns a new owned Vec3d, so callers should dispose it when done to free the native
  /// vector promptly.
  /// </summary>
  public Vec3d complex_part() {
    return new Vec3d(quadariafebPINVOKE.Quaternion_complex_part__SWIG_0(swigCPtr), true);
  }

  /// <summary>
  /// Setter overload sharing the getter's name; it is chosen by the Vec3d argument and rethrows
  /// native errors.
  /// </summary>
  public void complex_part(Vec3d c) {
    quadariafebPINVOKE.Quaternion_complex_part__SWIG_1(swigCPtr, Vec3d.getCPtr(c));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public double real_part() {
    return quadariafebPINVOKE.Quaternion_real_part__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Unlike the Vec3d setter, this double overload does no pending-exception check.
  /// </summary>
  public void real_part(double r) {
    quadariafebPINVOKE.Quaternion_real_part__SWIG_1(swigCPtr, r);
  }

  public double theta() {
    return quadariafebPINVOKE.Quaternion_theta(swigCPtr);
  }

  /// <summary>
  /// Returns a freshly allocated owned quaternion each call; the receiver is left untouched on the
  /// managed side.
  /// </summary>
  public Quaternion conjugate() {
    return new Quaternion(quadariafebPINVOKE.Quaternion_conjugate(swigCPtr), true);
  }

  /// <summary>
  /// Also returns a new owned quaternion; no pending-exception check runs after the native call.
  /// </summary>
  public Quaternion inverse() {
    return new Quaternion(quadariafebPINVOKE.Quaternion_inverse(swigCPtr), true);
  }

  /// <summary>
  /// The receiver is passed first and rhs second, so swapping the two operands changes which native
  /// argument each one becomes.
  /// </summary>
  public Quaternion product(Quaternion rhs) {
    Quaternion ret = new Quaternion(quadariafebPINVOKE.Quaternion_product(swigCPtr, Quaternion.getCPtr(rhs)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double norm() {
    return quadariafebPINVOKE.Quaternion_norm(swigCPtr);
  }

  /// <summary>
  /// Returns an owned opaque matrix, which can be fed back into the Quaternion(SWIGTYPE_p_Mat33)
  /// constructor.
  /// </summary>
  public SWIGTYPE_p_Mat33 rotationMatrix() {
    return new SWIGTYPE_p_Mat33(quadariafebPINVOKE.Quaternion_rotationMatrix(swigCPtr), true);
  }

  /// <summary>
  /// The parameter named w only shadows the name of the w() getter inside this method; it is a
  /// Vec3d handle passed to native code.
  /// </summary>
  public void scaledAxis(Vec3d w) {
    quadariafebPINVOKE.Quaternion_scaledAxis(swigCPtr, Vec3d.getCPtr(w));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes fac by value with no pending-exception check.
  /// </summary>
  public void scale(double fac) {
    quadariafebPINVOKE.Quaternion_scale(swigCPtr, fac);
  }

  /// <summary>
  /// Result is a new owned Vec3d built from the native return value; errors raised for v are
  /// rethrown after the call.
  /// </summary>
  public Vec3d rotatedVector(Vec3d v) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Quaternion_rotatedVector(swigCPtr, Vec3d.getCPtr(v)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Void overload that hands an existing Vec3d to native code; the parameterless overload below
  /// returns a new owned one instead.
  /// </summary>
  public void euler(Vec3d euler) {
    quadariafebPINVOKE.Quaternion_euler__SWIG_0(swigCPtr, Vec3d.getCPtr(euler));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d euler() {
    return new Vec3d(quadariafebPINVOKE.Quaternion_euler__SWIG_1(swigCPtr), true);
  }

}

/// <summary>
/// Optimisation element for shells over triangular membrane elements, wrapping a native object that
/// derives from CSOptiElement.
/// </summary>
public class RCOptiElementShell : CSOptiElement {
  /// <summary>
  /// Private per class, so this field and the subclasses' fields of the same name each hold a
  /// pointer typed for their own level.
  /// </summary>
  private HandleRef swigCPtr;

  internal RCOptiElementShell(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.RCOptiElementShell_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RCOptiElementShell obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(RCOptiElementShell obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_RCOptiElementShell(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The four constructors map to four separate native entry points; a shorter overload leaves the
  /// trailing parameters to native defaults, e.g. RCOptiElementShell(elems, 0.9) supplies only
  /// util_target and omits gamma_c and gamma_s.
  /// </summary>
  public RCOptiElementShell(VectTriMembrane3D elems, double util_target, double gamma_c, double gamma_s) : this(quadariafebPINVOKE.new_RCOptiElementShell__SWIG_0(VectTriMembrane3D.getCPtr(elems), util_target, gamma_c, gamma_s), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell(VectTriMembrane3D elems, double util_target, double gamma_c) : this(quadariafebPINVOKE.new_RCOptiElementShell__SWIG_1(VectTriMembrane3D.getCPtr(elems), util_target, gamma_c), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell(VectTriMembrane3D elems, double util_target) : this(quadariafebPINVOKE.new_RCOptiElementShell__SWIG_2(VectTriMembrane3D.getCPtr(elems), util_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// With only elems given, util_target, gamma_c and gamma_s all take whatever values the native
  /// constructor assigns.
  /// </summary>
  public RCOptiElementShell(VectTriMembrane3D elems) : this(quadariafebPINVOKE.new_RCOptiElementShell__SWIG_3(VectTriMembrane3D.getCPtr(elems)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the CSOptiElement member but calls this class's own native entry with this class's
  /// pointer.
  /// </summary>
  public override bool crosecHasChanged() {
    return quadariafebPINVOKE.RCOptiElementShell_crosecHasChanged(swigCPtr);
  }

  /// <summary>
  /// Virtual, so subclasses such as RCOptiElementShell_Figueiras can route the call to their own
  /// native entry point.
  /// </summary>
  public virtual bool concreteCrushed() {
    return quadariafebPINVOKE.RCOptiElementShell_concreteCrushed(swigCPtr);
  }

  /// <summary>
  /// Count counterpart of concreteCrushed, likewise overridable by subclasses.
  /// </summary>
  public virtual int nConcreteCrushed() {
    return quadariafebPINVOKE.RCOptiElementShell_nConcreteCrushed(swigCPtr);
  }

}

/// <summary>
/// Subclass whose crushing checks, optimisation and utilisation checks all call native entries
/// named for this class.
/// </summary>
public class RCOptiElementShell_Figueiras : RCOptiElementShell {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast to RCOptiElementShell before the base constructor, which in turn upcasts
  /// it again for CSOptiElement.
  /// </summary>
  internal RCOptiElementShell_Figueiras(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.RCOptiElementShell_Figueiras_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RCOptiElementShell_Figueiras obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(RCOptiElementShell_Figueiras obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_RCOptiElementShell_Figueiras(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Same four-overload pattern as the base class, here constructing the native Figueiras object.
  /// </summary>
  public RCOptiElementShell_Figueiras(VectTriMembrane3D elems, double util_target, double gamma_c, double gamma_s) : this(quadariafebPINVOKE.new_RCOptiElementShell_Figueiras__SWIG_0(VectTriMembrane3D.getCPtr(elems), util_target, gamma_c, gamma_s), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell_Figueiras(VectTriMembrane3D elems, double util_target, double gamma_c) : this(quadariafebPINVOKE.new_RCOptiElementShell_Figueiras__SWIG_1(VectTriMembrane3D.getCPtr(elems), util_target, gamma_c), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell_Figueiras(VectTriMembrane3D elems, double util_target) : this(quadariafebPINVOKE.new_RCOptiElementShell_Figueiras__SWIG_2(VectTriMembrane3D.getCPtr(elems), util_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell_Figueiras(VectTriMembrane3D elems) : this(quadariafebPINVOKE.new_RCOptiElementShell_Figueiras__SWIG_3(VectTriMembrane3D.getCPtr(elems)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base virtual, so calling concreteCrushed through an RCOptiElementShell reference
  /// on this object reaches the Figueiras entry.
  /// </summary>
  public override bool concreteCrushed() {
    return quadariafebPINVOKE.RCOptiElementShell_Figueiras_concreteCrushed(swigCPtr);
  }

  public override int nConcreteCrushed() {
    return quadariafebPINVOKE.RCOptiElementShell_Figueiras_nConcreteCrushed(swigCPtr);
  }

  /// <summary>
  /// The counter, concurrent vector and expected utilisation are opaque pointer wrappers, so
  /// callers must obtain them from native code; a plain managed int or double cannot be passed.
  /// </summary>
  public override void optimize(CSForceCollection action, SWIGTYPE_p_int n_changes, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t insufficientElems, SWIGTYPE_p_double expected_elem_util) {
    quadariafebPINVOKE.RCOptiElementShell_Figueiras_optimize(swigCPtr, CSForceCollection.getCPtr(action), SWIGTYPE_p_int.getCPtr(n_changes), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(insufficientElems), SWIGTYPE_p_double.getCPtr(expected_elem_util));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// action is passed alongside the two concurrent vectors as opaque handles; any native error is
  /// rethrown after the call returns.
  /// </summary>
  public override void check_utilization(CSForceCollection action, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t insufficientElems, SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t unconvergedElems) {
    quadariafebPINVOKE.RCOptiElementShell_Figueiras_check_utilization(swigCPtr, CSForceCollection.getCPtr(action), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(insufficientElems), SWIGTYPE_p_Concurrency__concurrent_vectorT_CroSecDesign__CSOptiElement_const_p_t.getCPtr(unconvergedElems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards straight to native code with no pending-exception check.
  /// </summary>
  public bool initialCrossSectionIsValid() {
    return quadariafebPINVOKE.RCOptiElementShell_Figueiras_initialCrossSectionIsValid(swigCPtr);
  }

  /// <summary>
  /// Non-owning wrapper: disposing it never deletes the cross-section, and a zero native pointer
  /// comes back as null.
  /// </summary>
  public Surface3DCroSec optiCroSecAsShell() {
    IntPtr cPtr = quadariafebPINVOKE.RCOptiElementShell_Figueiras_optiCroSecAsShell(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Surface3DCroSec(cPtr, false);
  }

}

/// <summary>
/// Adds only constructors and lifetime handling; every other member is inherited and calls the
/// Figueiras native entries with the pointer upcast at construction.
/// </summary>
public class RCOptiElementShell_Marti : RCOptiElementShell_Figueiras {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast to the Figueiras type first, and each base constructor then upcasts
  /// further for its own level.
  /// </summary>
  internal RCOptiElementShell_Marti(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.RCOptiElementShell_Marti_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RCOptiElementShell_Marti obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(RCOptiElementShell_Marti obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_RCOptiElementShell_Marti(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Four overloads, as in the base classes, each reaching a separate native constructor for this
  /// type.
  /// </summary>
  public RCOptiElementShell_Marti(VectTriMembrane3D elems, double util_target, double gamma_c, double gamma_s) : this(quadariafebPINVOKE.new_RCOptiElementShell_Marti__SWIG_0(VectTriMembrane3D.getCPtr(elems), util_target, gamma_c, gamma_s), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell_Marti(VectTriMembrane3D elems, double util_target, double gamma_c) : this(quadariafebPINVOKE.new_RCOptiElementShell_Marti__SWIG_1(VectTriMembrane3D.getCPtr(elems), util_target, gamma_c), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell_Marti(VectTriMembrane3D elems, double util_target) : this(quadariafebPINVOKE.new_RCOptiElementShell_Marti__SWIG_2(VectTriMembrane3D.getCPtr(elems), util_target), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public RCOptiElementShell_Marti(VectTriMembrane3D elems) : this(quadariafebPINVOKE.new_RCOptiElementShell_Marti__SWIG_3(VectTriMembrane3D.getCPtr(elems)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

/// <summary>
/// Root wrapper with no managed base class, so it declares its own ownership flag, finalizer and
/// Dispose chain.
/// </summary>
public class ReorderHandler : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Public, so code outside the class can change whether Dispose deletes the native object.
  /// </summary>
  public bool swigCMemOwn;

  internal ReorderHandler(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReorderHandler obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If Dispose was never called, the finalizer still deletes an owned native object, but at an
  /// unpredictable time and on the finalizer thread.
  /// </summary>
  ~ReorderHandler() {
    Dispose(false);
  }

  /// <summary>
  /// After explicit disposal the finalizer is suppressed, since the handle is already zero and the
  /// finalizer would have nothing to do.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Same locked delete-then-zero sequence as the other wrappers, but with no base.Dispose to chain
  /// to.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ReorderHandler(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Builds the native handler from the model's handle; a null model passes a zero pointer and any
  /// resulting native error is rethrown.
  /// </summary>
  public ReorderHandler(Model model) : this(quadariafebPINVOKE.new_ReorderHandler__SWIG_1(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public ReorderHandler(ReorderHandler arg) : this(quadariafebPINVOKE.new_ReorderHandler__SWIG_2(ReorderHandler.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// As with Quaternion.assign, the returned wrapper does not own the native object it refers to.
  /// </summary>
  public ReorderHandler assign(ReorderHandler arg) {
    ReorderHandler ret = new ReorderHandler(quadariafebPINVOKE.ReorderHandler_assign(swigCPtr, ReorderHandler.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Virtual, and the clone is returned as a non-owning wrapper, null when native code gives back a
  /// zero pointer.
  /// </summary>
  public virtual ReorderHandler clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.ReorderHandler_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new ReorderHandler(cPtr, false);
  }

  public virtual ReorderHandler clone() {
    IntPtr cPtr = quadariafebPINVOKE.ReorderHandler_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ReorderHandler(cPtr, false);
  }

  public virtual void copy(ReorderHandler orig) {
    quadariafebPINVOKE.ReorderHandler_copy(swigCPtr, ReorderHandler.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No pending-exception check follows, so native errors raised here do not surface as managed
  /// exceptions through this wrapper.
  /// </summary>
  public void update() {
    quadariafebPINVOKE.ReorderHandler_update(swigCPtr);
  }

  /// <summary>
  /// Returned without ownership, so disposing the vector wrapper frees nothing; its contents stay
  /// in native memory.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t nodeInfo() {
    return new SWIGTYPE_p_std__vectorT_ReorderHandler__NodeInfo_t(quadariafebPINVOKE.ReorderHandler_nodeInfo(swigCPtr), false);
  }

  public int nActiveNodes() {
    return quadariafebPINVOKE.ReorderHandler_nActiveNodes(swigCPtr);
  }

  /// <summary>
  /// ind is passed to native code unchecked; managed code does no range check on it.
  /// </summary>
  public bool nodeIsActive(int ind) {
    return quadariafebPINVOKE.ReorderHandler_nodeIsActive(swigCPtr, ind);
  }

  /// <summary>
  /// Same unchecked index pass-through as nodeIsActive.
  /// </summary>
  public int activeNodeInd(int ind) {
    return quadariafebPINVOKE.ReorderHandler_activeNodeInd(swigCPtr, ind);
  }

  public int nActiveElems() {
    return quadariafebPINVOKE.ReorderHandler_nActiveElems(swigCPtr);
  }

  /// <summary>
  /// Non-owning wrapper, unlike connectedNodes below, which returns an owned VectLong the caller
  /// should dispose.
  /// </summary>
  public VectIndexes activeElemInds() {
    return new VectIndexes(quadariafebPINVOKE.ReorderHandler_activeElemInds(swigCPtr), false);
  }

  /// <summary>
  /// Owned result: each call yields a separate native vector that this wrapper deletes when
  /// disposed.
  /// </summary>
  public VectLong connectedNodes() {
    return new VectLong(quadariafebPINVOKE.ReorderHandler_connectedNodes(swigCPtr), true);
  }

  public SWIGTYPE_p_std__vectorT_VecIndexes_t elementPartitioning() {
    return new SWIGTYPE_p_std__vectorT_VecIndexes_t(quadariafebPINVOKE.ReorderHandler_elementPartitioning(swigCPtr), false);
  }

  /// <summary>
  /// Raw idx_t pointer wrapped without ownership; null when the native side returns a zero pointer.
  /// </summary>
  public SWIGTYPE_p_idx_t xadj() {
    IntPtr cPtr = quadariafebPINVOKE.ReorderHandler_xadj(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_idx_t(cPtr, false);
  }

  /// <summary>
  /// Same non-owning, null-on-zero handling as xadj.
  /// </summary>
  public SWIGTYPE_p_idx_t adjncy() {
    IntPtr cPtr = quadariafebPINVOKE.ReorderHandler_adjncy(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_idx_t(cPtr, false);
  }

  /// <summary>
  /// Per-node record held natively; the wrapper follows the same ownership and finalizer pattern as
  /// ReorderHandler.
  /// </summary>
  public class NodeInfo : IDisposable {
    private HandleRef swigCPtr;
    public bool swigCMemOwn;

    internal NodeInfo(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(NodeInfo obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~NodeInfo() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_ReorderHandler_NodeInfo(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// A NodeInfo created here is owned, while ones reached through nodeInfo() are views that this
    /// wrapper does not own.
    /// </summary>
    public NodeInfo() : this(quadariafebPINVOKE.new_ReorderHandler_NodeInfo(), true) {
    }

    /// <summary>
    /// The setter passes only the condition's handle; the getter wraps the stored pointer without
    /// ownership and returns null for a zero pointer.
    /// </summary>
    public BoundaryCondition bc {
      set {
        quadariafebPINVOKE.ReorderHandler_NodeInfo_bc_set(swigCPtr, BoundaryCondition.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariafebPINVOKE.ReorderHandler_NodeInfo_bc_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new BoundaryCondition(cPtr, false);
      } 
    }

    /// <summary>
    /// Same pointer-valued field handling as bc, using an opaque Constraint wrapper.
    /// </summary>
    public SWIGTYPE_p_Constraint constraint {
      set {
        quadariafebPINVOKE.ReorderHandler_NodeInfo_constraint_set(swigCPtr, SWIGTYPE_p_Constraint.getCPtr(value));
      } 
      get {
        IntPtr cPtr = quadariafebPINVOKE.ReorderHandler_NodeInfo_constraint_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_Constraint(cPtr, false);
      } 
    }

    /// <summary>
    /// Plain bool field read and written in native memory on every access, with no managed caching.
    /// </summary>
    public bool is_active {
      set {
        quadariafebPINVOKE.ReorderHandler_NodeInfo_is_active_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.ReorderHandler_NodeInfo_is_active_get(swigCPtr);
      } 
    }

    /// <summary>
    /// Plain int field accessed in native memory on every get and set.
    /// </summary>
    public int active_ind {
      set {
        quadariafebPINVOKE.ReorderHandler_NodeInfo_active_ind_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.ReorderHandler_NodeInfo_active_ind_get(swigCPtr);
      } 
    }

  }

}

}
