/*
 * Wraps a native three-dimensional truss element so managed code can build it, clone or copy it,
 * and query its volume, weight, deflections, strain, cross section and per-model state. Every
 * member forwards to a quadariafebPINVOKE entry point with the native pointer held in swigCPtr,
 * and most then check SWIGPendingException so a native error surfaces as a managed exception after
 * the call returns. Deflection and strain results come back as owning wrappers, while clones,
 * assignment results, degree-of-freedom info, cross sections and states come back non-owning.
 * Disposal deletes the native object only when this wrapper owns it, and swigRelease hands that
 * ownership to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class Truss3D : ElementStraightLine {
  /// <summary>
  /// Pointer to the native Truss3D itself, kept apart from the upcast pointer given to the base
  /// class; Dispose replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Wraps an existing native pointer: the base receives the pointer converted by
  /// Truss3D_SWIGUpcast, and cMemoryOwn decides whether Dispose will delete the native object.
  /// Passing false, as clone and assign do, means disposing this wrapper never deletes the native
  /// element.
  /// </summary>
  internal Truss3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Truss3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Clones on the native side with mapDict passed along; a zero pointer yields null, and the clone
  /// is wrapped without ownership, so disposing the returned wrapper leaves the native clone in
  /// place.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Truss3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Truss3D(cPtr, false);
  }

  /// <summary>
  /// Same as the mapDict overload but without a map, with the same null and ownership rules.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Truss3D_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Truss3D(cPtr, false);
  }

  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // The pending-exception check has to come right after the native call so an error recorded
    // there is thrown here rather than by some later call.
    quadariafebPINVOKE.Truss3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// Copies degrees of freedom from an element
  public override void copy(Element orig) {
    quadariafebPINVOKE.Truss3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the returned degree-of-freedom info with ownership false, so disposing the wrapper
  /// leaves the native data in place.
  /// </summary>
  public override SWIGTYPE_p_DofInfoElem dofInfo() {
    return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.Truss3D_dofInfo(swigCPtr), false);
  }

  /// <summary>
  /// Same non-owning wrapping as dofInfo, through the Truss3D_dofInfoThII entry point.
  /// </summary>
  public SWIGTYPE_p_DofInfoElem dofInfoThII() {
    return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.Truss3D_dofInfoThII(swigCPtr), false);
  }

  public virtual void convertFromRtoQ(ElementStraightLineLoadInfo info, Vec3d psi, PointStateAdapter point_state_adpt) {
    quadariafebPINVOKE.Truss3D_convertFromRtoQ(swigCPtr, ElementStraightLineLoadInfo.getCPtr(info), Vec3d.getCPtr(psi), PointStateAdapter.getCPtr(point_state_adpt));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// volume, weight and weight_per_unit return the native double directly, with no
  /// pending-exception check.
  /// </summary>
  public override double volume() {
    return quadariafebPINVOKE.Truss3D_volume(swigCPtr);
  }

  public override double weight() {
    return quadariafebPINVOKE.Truss3D_weight(swigCPtr);
  }

  public override double weight_per_unit() {
    return quadariafebPINVOKE.Truss3D_weight_per_unit(swigCPtr);
  }

  /// <summary>
  /// n_samples, proj and load case lc go to the native side; the result vector is wrapped with
  /// ownership true, so disposing it frees the native vector.
  /// </summary>
  public override SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector proj, int lc) {
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Truss3D_maxInteriorDeflection__SWIG_0(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(proj), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Without lc the native overload is called with no load case argument.
  /// </summary>
  public override SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector proj) {
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Truss3D_maxInteriorDeflection__SWIG_1(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(proj)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pos lists the positions at which deflections are wanted; the returned VectVec3d owns its
  /// native vector.
  /// </summary>
  public override VectVec3d deflection_global(Model model, VectReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Truss3D_deflection_global__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectVec3d deflection_global(Model model, VectReal pos) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Truss3D_deflection_global__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// Returns the strain of this element inside the max. bending moment element-local yz-plane.

  public override CroSecStrain strain(Model model, int lc) {
    // Each strain overload wraps its result with ownership true, so the caller's wrapper frees the
    // native strain data.
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Truss3D_strain__SWIG_0(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// Returns the strain of this element inside the max. bending moment element-local yz-plane for first load case.

  public override CroSecStrain strain(Model model) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Truss3D_strain__SWIG_1(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// Returns a vector with the strain at the desired locations along this element at the given load case nr.

  public override VectStrain strain(Model model, VectReal pos, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Truss3D_strain__SWIG_2(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// Returns a vector with the strain at the desired locations along this bar - for first load case

  public override VectStrain strain(Model model, VectReal pos) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Truss3D_strain__SWIG_3(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Declared as ElementCroSec but always constructed as Truss3DCroSec, so callers can cast it
  /// back; the wrapper does not own the native cross section.
  /// </summary>
  public override ElementCroSec crosec() {
    return new Truss3DCroSec(quadariafebPINVOKE.Truss3D_crosec__SWIG_0(swigCPtr), false);
  }

  /// <summary>
  /// Passes p to the native crosec overload and wraps the pointer that comes back as a non-owning
  /// Truss3DCroSec before the pending-exception check runs.
  /// </summary>
  public override ElementCroSec crosec(ElementCroSec p) {
    Truss3DCroSec ret = new Truss3DCroSec(quadariafebPINVOKE.Truss3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void accept(ElementVisitor v) {
    quadariafebPINVOKE.Truss3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int SWIG_typeid() {
    return quadariafebPINVOKE.Truss3D_SWIG_typeid(swigCPtr);
  }

  /// <summary>
  /// Looks up this element's state in model_state; a zero pointer gives null, otherwise a
  /// non-owning Truss3DState. const_state_pointer below follows the same pattern through its own
  /// entry point.
  /// </summary>
  public override ElementState state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.Truss3D_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    Truss3DState ret = (cPtr == IntPtr.Zero) ? null : new Truss3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementState const_state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.Truss3D_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    Truss3DState ret = (cPtr == IntPtr.Zero) ? null : new Truss3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Public constructors build a new native element and own it (cMemoryOwn true). This family takes
  /// the cross section props directly; each shorter overload drops trailing arguments, from
  /// buckling_length_lt back to theta, and calls a separate native entry point without them.
  /// </summary>
  public  Truss3D(Node node_i, Node node_k, Truss3DCroSec props, double theta, int lc_num, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariafebPINVOKE.new_Truss3D__SWIG_1(Node.getCPtr(node_i), Node.getCPtr(node_k), Truss3DCroSec.getCPtr(props), theta, lc_num, buckling_length_y, buckling_length_z, buckling_length_lt), true) {
    // A native constructor error is thrown here, after the wrapper has already been built around
    // the returned pointer.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Node node_i, Node node_k, Truss3DCroSec props, double theta, int lc_num, double buckling_length_y, double buckling_length_z) : this(quadariafebPINVOKE.new_Truss3D__SWIG_2(Node.getCPtr(node_i), Node.getCPtr(node_k), Truss3DCroSec.getCPtr(props), theta, lc_num, buckling_length_y, buckling_length_z), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Node node_i, Node node_k, Truss3DCroSec props, double theta, int lc_num, double buckling_length_y) : this(quadariafebPINVOKE.new_Truss3D__SWIG_3(Node.getCPtr(node_i), Node.getCPtr(node_k), Truss3DCroSec.getCPtr(props), theta, lc_num, buckling_length_y), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Node node_i, Node node_k, Truss3DCroSec props, double theta, int lc_num) : this(quadariafebPINVOKE.new_Truss3D__SWIG_4(Node.getCPtr(node_i), Node.getCPtr(node_k), Truss3DCroSec.getCPtr(props), theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Node node_i, Node node_k, Truss3DCroSec props, double theta) : this(quadariafebPINVOKE.new_Truss3D__SWIG_5(Node.getCPtr(node_i), Node.getCPtr(node_k), Truss3DCroSec.getCPtr(props), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Node node_i, Node node_k, Truss3DCroSec props) : this(quadariafebPINVOKE.new_Truss3D__SWIG_6(Node.getCPtr(node_i), Node.getCPtr(node_k), Truss3DCroSec.getCPtr(props)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This family takes the model plus props_ind in place of a cross-section object, shortening the
  /// same way down to just props_ind.
  /// </summary>
  public Truss3D(Model model, Node node_i, Node node_k, int props_ind, double theta, int lc_num, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariafebPINVOKE.new_Truss3D__SWIG_7(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, theta, lc_num, buckling_length_y, buckling_length_z, buckling_length_lt), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Model model, Node node_i, Node node_k, int props_ind, double theta, int lc_num, double buckling_length_y, double buckling_length_z) : this(quadariafebPINVOKE.new_Truss3D__SWIG_8(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, theta, lc_num, buckling_length_y, buckling_length_z), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Model model, Node node_i, Node node_k, int props_ind, double theta, int lc_num, double buckling_length_y) : this(quadariafebPINVOKE.new_Truss3D__SWIG_9(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, theta, lc_num, buckling_length_y), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Model model, Node node_i, Node node_k, int props_ind, double theta, int lc_num) : this(quadariafebPINVOKE.new_Truss3D__SWIG_10(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Model model, Node node_i, Node node_k, int props_ind, double theta) : this(quadariafebPINVOKE.new_Truss3D__SWIG_11(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind, theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D(Model model, Node node_i, Node node_k, int props_ind) : this(quadariafebPINVOKE.new_Truss3D__SWIG_12(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), props_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy construction that hands mapDict to the native copy; the new native object is owned by
  /// this wrapper.
  /// </summary>
  public Truss3D(Truss3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Truss3D__SWIG_13(Truss3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// Copy constructor - no deep copy

  public Truss3D(Truss3D arg) : this(quadariafebPINVOKE.new_Truss3D__SWIG_14(Truss3D.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native assignment from arg into this object; the returned wrapper has ownership false, so
  /// disposing it does not delete the native element.
  /// </summary>
  public Truss3D assign(Truss3D arg) {
    Truss3D ret = new Truss3D(quadariafebPINVOKE.Truss3D_assign(swigCPtr, Truss3D.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hides the base getCPtr; a null obj maps to a zero HandleRef so the native side receives a null
  /// pointer.
  /// </summary>
  internal static new HandleRef getCPtr(Truss3D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives the caller ownership of the native object: throws ApplicationException if this wrapper
  /// doesn't own it, clears swigCMemOwn before Dispose so delete_Truss3D is skipped, then returns
  /// the pointer that was held. A null obj returns a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Truss3D obj) {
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
  /// Deletes the native Truss3D at most once: the lock serialises concurrent calls, the owner flag
  /// is cleared before delete_Truss3D, and the handle is zeroed so a second Dispose finds nothing
  /// to do. base.Dispose runs on every path.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Truss3D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

}

}
