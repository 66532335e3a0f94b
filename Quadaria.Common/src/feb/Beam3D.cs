/*
 * Presents a native beam element to managed code as a proxy that holds a pointer to the native
 * object and hands every constructor, query and analysis call to an entry point on
 * quadariafebPINVOKE. Whether Dispose deletes the native object depends on the swigCMemOwn flag:
 * the public constructors pass true, while assign, clone, dofInfo, crosec and the state accessors
 * wrap pointers with false. After most native calls the code checks SWIGPendingException and
 * rethrows any error raised on the native side. The same native pointer is stored twice: as a
 * Beam3D handle here and, after an upcast, as the base-class handle.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
/// <summary>
/// A straight-line element whose data and behaviour live behind swigCPtr, with this class adding
/// the Beam3D-specific calls and overrides.
/// </summary>
public class Beam3D : ElementStraightLine {
  /// <summary>
  /// The HandleRef keeps this proxy reachable for the length of each native call; Dispose sets it
  /// to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer converted by Beam3D_SWIGUpcast rather than cPtr itself,
  /// because its own native calls expect the base-type pointer; ownership passes through unchanged
  /// as cMemoryOwn.
  /// </summary>
  internal Beam3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Beam3D obj) {
    // A null proxy becomes a zero handle, so native entry points receive a null pointer instead of
    // the call failing on the managed side.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller: the handle is copied first, then the flag is cleared so
  /// that Dispose zeroes the proxy without deleting the native object. A proxy that does not own
  /// its memory throws, and a null proxy yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Beam3D obj) {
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
  /// Locking on the instance serialises concurrent Dispose calls, and clearing swigCMemOwn before
  /// delete_Beam3D stops a second pass from deleting the native object twice. After the handle is
  /// zeroed, a later call skips this block, yet base.Dispose still runs on every call.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Beam3D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Overloads with fewer parameters each call their own native constructor, so the native side
  /// decides what the omitted eccentricities, buckling lengths, lc_num and theta become. Null
  /// arguments reach it as null pointers.
  /// </summary>
  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariafebPINVOKE.new_Beam3D__SWIG_1(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z, buckling_length_lt), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z) : this(quadariafebPINVOKE.new_Beam3D__SWIG_2(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y) : this(quadariafebPINVOKE.new_Beam3D__SWIG_3(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariafebPINVOKE.new_Beam3D__SWIG_4(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i) : this(quadariafebPINVOKE.new_Beam3D__SWIG_5(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta, int lc_num) : this(quadariafebPINVOKE.new_Beam3D__SWIG_6(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec, double theta) : this(quadariafebPINVOKE.new_Beam3D__SWIG_7(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec), theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Node node_i, Node node_k, Beam3DCroSec crosec) : this(quadariafebPINVOKE.new_Beam3D__SWIG_8(Node.getCPtr(node_i), Node.getCPtr(node_k), Beam3DCroSec.getCPtr(crosec)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These overloads take a Model and an integer crosec_ind in place of a Beam3DCroSec object; the
  /// native side decides how the index is resolved against the model.
  /// </summary>
  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariafebPINVOKE.new_Beam3D__SWIG_9(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z, buckling_length_lt), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z) : this(quadariafebPINVOKE.new_Beam3D__SWIG_10(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y) : this(quadariafebPINVOKE.new_Beam3D__SWIG_11(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariafebPINVOKE.new_Beam3D__SWIG_12(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta, int lc_num, Eccentricity ecce_i) : this(quadariafebPINVOKE.new_Beam3D__SWIG_13(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta, int lc_num) : this(quadariafebPINVOKE.new_Beam3D__SWIG_14(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta, lc_num), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind, double theta) : this(quadariafebPINVOKE.new_Beam3D__SWIG_15(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind, theta), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Model model, Node node_i, Node node_k, int crosec_ind) : this(quadariafebPINVOKE.new_Beam3D__SWIG_16(Model.getCPtr(model), Node.getCPtr(node_i), Node.getCPtr(node_k), crosec_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copying constructor that also passes mapDict, a native map keyed by pointer, so the native
  /// copy can consult or record pointer correspondences; the new proxy owns the copy.
  /// </summary>
  public Beam3D(Beam3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3D__SWIG_17(Beam3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native copy of arg, owned by the new proxy and deleted when it is disposed.
  /// </summary>
  public Beam3D(Beam3D arg) : this(quadariafebPINVOKE.new_Beam3D__SWIG_18(Beam3D.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D assign(Beam3D arg) {
    // The returned proxy is created with ownership false, so disposing it never deletes the native
    // object that Beam3D_assign returned.
    Beam3D ret = new Beam3D(quadariafebPINVOKE.Beam3D_assign(swigCPtr, Beam3D.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // A zero pointer from the native clone becomes null. Otherwise the result is wrapped as a
    // Beam3D that does not own the native object, so disposing the returned proxy leaves that
    // object in place.
    IntPtr ret = quadariafebPINVOKE.Beam3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (ret == IntPtr.Zero) ? null : new Beam3D(ret, false);
  }

  public override DeepCloneable clone() {
    IntPtr ret = quadariafebPINVOKE.Beam3D_clone__SWIG_1(swigCPtr);
    // Same wrapping as the mapDict overload: null on a zero pointer, and a proxy without
    // ownership.
    return (ret == IntPtr.Zero) ? null : new Beam3D(ret, false);
  }

  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // Copies the state of orig into this native object, passing mapDict along; orig is passed as
    // an Element handle, so any element proxy is accepted here.
    quadariafebPINVOKE.Beam3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariafebPINVOKE.Beam3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the native degree-of-freedom information without ownership, so the proxy must not
  /// outlive this element.
  /// </summary>
  public override SWIGTYPE_p_DofInfoElem dofInfo() {
    return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.Beam3D_dofInfo(swigCPtr), false);
  }

  /// <summary>
  /// volume, weight and weight_per_unit return plain doubles straight from native code and do not
  /// check for pending exceptions.
  /// </summary>
  public override double volume() {
    double ret = quadariafebPINVOKE.Beam3D_volume(swigCPtr);
    return ret;
  }

  public override double weight() {
    double ret = quadariafebPINVOKE.Beam3D_weight(swigCPtr);
    return ret;
  }

  public override double weight_per_unit() {
    double ret = quadariafebPINVOKE.Beam3D_weight_per_unit(swigCPtr);
    return ret;
  }

  public override CooSys coosys_pri() {
    // Unlike the pointer accessors, the returned CooSys owns its native object and deletes it when
    // disposed.
    CooSys ret = new CooSys(quadariafebPINVOKE.Beam3D_coosys_pri(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector projs, int lc) {
    // n_samples, projs and lc go to native code unchanged; the returned vector of
    // interior-deflection records is owned by its proxy.
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Beam3D_maxInteriorDeflection(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(projs), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectVec3d deflection_global(Model model, VectReal pos, int lc) {
    // Returns one 3D vector per entry of pos for load case lc, in an owned container.
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Beam3D_deflection_global__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectVec3d deflection_global(Model model, VectReal pos) {
    // Leaves lc out, so the native overload chooses the load case.
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Beam3D_deflection_global__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CroSecStrain strain(Model model, int lc) {
    // Strain for the given load case, wrapped in an owned CroSecStrain; the overload below takes
    // no lc.
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Beam3D_strain__SWIG_0(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CroSecStrain strain(Model model) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Beam3D_strain__SWIG_1(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(Model model, VectReal pos, int lc) {
    // With a pos vector the result is a VectStrain, one strain value for each requested position,
    // instead of a single CroSecStrain.
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Beam3D_strain__SWIG_2(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(Model model, VectReal pos) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Beam3D_strain__SWIG_3(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementCroSec crosec() {
    // The native cross-section is always wrapped as Beam3DCroSec, without ownership, and typed as
    // the ElementCroSec base. No zero-pointer check is made, unlike clone.
    ElementCroSec ret = new Beam3DCroSec(quadariafebPINVOKE.Beam3D_crosec__SWIG_0(swigCPtr), false);
    return ret;
  }

  public override ElementCroSec crosec(ElementCroSec p) {
    // Passes p to the native crosec overload and wraps whatever pointer it returns in the same way
    // as the accessor above.
    ElementCroSec ret = new Beam3DCroSec(quadariafebPINVOKE.Beam3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void accept(ElementVisitor v) {
    // Visitor dispatch runs on the native side, which decides which method of v it calls for a
    // beam.
    quadariafebPINVOKE.Beam3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int SWIG_typeid() {
    // Returns the integer type identifier reported by the native object.
    int ret = quadariafebPINVOKE.Beam3D_SWIG_typeid(swigCPtr);
    return ret;
  }

  public override ElementState state_pointer(ModelState model_state) {
    // Looks up this element's state inside model_state; a zero pointer becomes null, and any other
    // pointer is wrapped as a Beam3DState without ownership, so it belongs to model_state's native
    // data.
    IntPtr cPtr = quadariafebPINVOKE.Beam3D_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new Beam3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementState const_state_pointer(ModelState model_state) {
    // Same lookup through the const native entry point; the result is wrapped in the same mutable
    // Beam3DState type, without ownership, and null on a zero pointer.
    IntPtr cPtr = quadariafebPINVOKE.Beam3D_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new Beam3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
