/*
 * Wraps a native beam element so that managed code can build it, copy it, query its matrices,
 * energies, deflections and strains, and release it. Instance methods forward the native pointer
 * held in swigCPtr to a quadariaPINVOKE entry point and wrap any returned pointer in a managed
 * object. Whether that wrapper deletes the native object on disposal depends on the ownership flag
 * passed at wrap time: constructors pass true, while assign, clone and crosec pass false. Calls
 * that can fail natively are followed by a check of SWIGPendingException, which rethrows the
 * stored error in managed code.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

/// <summary>
/// The base class receives the pointer after Beam3D_SWIGUpcast, while this class keeps the un-cast
/// pointer for its own native calls.
/// </summary>
public class Beam3D : ElementStraightLine {
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn is passed to the base, and Dispose reads the inherited swigCMemOwn flag to decide
  /// whether to delete the native object.
  /// </summary>
  internal Beam3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Beam3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so the native side receives a null pointer instead
  /// of managed code throwing on obj.swigCPtr.
  /// </summary>
  internal new static HandleRef getCPtr(Beam3D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer falls back on Dispose when the wrapper was never disposed explicitly.
  /// </summary>
  ~Beam3D() {
    Dispose();
  }

  /// <summary>
  /// The native object is deleted at most once and only by an owning wrapper, because the ownership
  /// flag is cleared before the delete call; the lock serialises concurrent Dispose calls on the
  /// same wrapper.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Beam3D(swigCPtr);
        }
        // Zeroing the handle marks the wrapper as released even when it never owned the native
        // object, so a later call skips this whole block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Overloads from here to the index-based group each drop the last trailing argument and call a
  /// distinct native constructor, so omitted values take whatever the native constructor sets; the
  /// resulting wrapper owns the new native object.
  /// </summary>
  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariaPINVOKE.new_Beam3D__SWIG_1(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z, buckling_length_lt), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z) : this(quadariaPINVOKE.new_Beam3D__SWIG_2(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y) : this(quadariaPINVOKE.new_Beam3D__SWIG_3(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariaPINVOKE.new_Beam3D__SWIG_4(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta, int lc_num, Eccentricity ecce_i) : this(quadariaPINVOKE.new_Beam3D__SWIG_5(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta, int lc_num) : this(quadariaPINVOKE.new_Beam3D__SWIG_6(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta, lc_num), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec, double theta) : this(quadariaPINVOKE.new_Beam3D__SWIG_7(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec), theta), true) {
  }

  public Beam3D(Vertex node_i, Vertex node_k, Material material, Beam3DCroSec crosec) : this(quadariaPINVOKE.new_Beam3D__SWIG_8(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(material), Beam3DCroSec.getCPtr(crosec)), true) {
  }

  /// <summary>
  /// Index-based overloads take material and cross section as unsigned positions in the given
  /// native model instead of as objects, again dropping trailing arguments one at a time.
  /// </summary>
  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariaPINVOKE.new_Beam3D__SWIG_9(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z, buckling_length_lt), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y, double buckling_length_z) : this(quadariaPINVOKE.new_Beam3D__SWIG_10(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y, buckling_length_z), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k, double buckling_length_y) : this(quadariaPINVOKE.new_Beam3D__SWIG_11(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k), buckling_length_y), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariaPINVOKE.new_Beam3D__SWIG_12(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta, int lc_num, Eccentricity ecce_i) : this(quadariaPINVOKE.new_Beam3D__SWIG_13(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta, int lc_num) : this(quadariaPINVOKE.new_Beam3D__SWIG_14(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta, lc_num), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind, double theta) : this(quadariaPINVOKE.new_Beam3D__SWIG_15(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind, theta), true) {
  }

  public Beam3D(Model model, Vertex node_i, Vertex node_k, uint material_ind, uint crosec_ind) : this(quadariaPINVOKE.new_Beam3D__SWIG_16(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), material_ind, crosec_ind), true) {
  }

  /// <summary>
  /// Copy constructor that also takes the pointer map used for deep copies; a pending native
  /// exception is rethrown after the owning wrapper has already been created.
  /// </summary>
  public Beam3D(Beam3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Beam3D__SWIG_17(Beam3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Beam3D(Beam3D arg) : this(quadariaPINVOKE.new_Beam3D__SWIG_18(Beam3D.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls the native assignment with this object and arg; the returned wrapper is created with
  /// ownership false, so disposing it never deletes the native result.
  /// </summary>
  public Beam3D assign(Beam3D arg) {
    Beam3D ret = new Beam3D(quadariaPINVOKE.Beam3D_assign(swigCPtr, Beam3D.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from the native clone yields null; otherwise the clone is wrapped without
  /// ownership.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Beam3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Beam3D ret = (cPtr == IntPtr.Zero) ? null : new Beam3D(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Same as the map overload but without a map, with the same null result for a zero pointer.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Beam3D_clone__SWIG_1(swigCPtr);
    Beam3D ret = (cPtr == IntPtr.Zero) ? null : new Beam3D(cPtr, false);
    return ret;
  }

  /// <summary>
  /// copy has one overload with the pointer map and one without; both rethrow a pending native
  /// exception.
  /// </summary>
  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Beam3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariaPINVOKE.Beam3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four matrix getters wrap the returned native matrix with ownership true, so the caller's
  /// wrapper is responsible for releasing it.
  /// </summary>
  public override SWIGTYPE_p_augMatT_MatSymReal_t elastStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Beam3D_elastStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t massMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Beam3D_massMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t geomStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Beam3D_geomStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t tangentStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Beam3D_tangentStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Both dof counts are answered by the native element as unsigned values.
  /// </summary>
  public override uint nDofsPerNode() {
    uint ret = quadariaPINVOKE.Beam3D_nDofsPerNode(swigCPtr);
    return ret;
  }

  public override uint nTranslationalDofsPerNode() {
    uint ret = quadariaPINVOKE.Beam3D_nTranslationalDofsPerNode(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Methods with an int lc argument query a given load case; their parameterless twins call a
  /// separate native overload without it.
  /// </summary>
  public override double axialNormalForce(int lc) {
    double ret = quadariaPINVOKE.Beam3D_axialNormalForce__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double axialNormalForce() {
    double ret = quadariaPINVOKE.Beam3D_axialNormalForce__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// volume, mass and weight_per_unit take no load case and forward straight to the native element.
  /// </summary>
  public override double volume() {
    double ret = quadariaPINVOKE.Beam3D_volume(swigCPtr);
    return ret;
  }

  public override double mass() {
    double ret = quadariaPINVOKE.Beam3D_mass(swigCPtr);
    return ret;
  }

  public override double weight_per_unit() {
    double ret = quadariaPINVOKE.Beam3D_weight_per_unit(swigCPtr);
    return ret;
  }

  public override double axialDeformationEnergy(int lc) {
    double ret = quadariaPINVOKE.Beam3D_axialDeformationEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double axialDeformationEnergy() {
    double ret = quadariaPINVOKE.Beam3D_axialDeformationEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public override double bendingEnergy(int lc) {
    double ret = quadariaPINVOKE.Beam3D_bendingEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double bendingEnergy() {
    double ret = quadariaPINVOKE.Beam3D_bendingEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public override double elastEnergy(int lc) {
    double ret = quadariaPINVOKE.Beam3D_elastEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double elastEnergy() {
    double ret = quadariaPINVOKE.Beam3D_elastEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public override double maxInteriorDeflection(int lc) {
    double ret = quadariaPINVOKE.Beam3D_maxInteriorDeflection__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double maxInteriorDeflection() {
    double ret = quadariaPINVOKE.Beam3D_maxInteriorDeflection__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// pos is passed as the native pointer of a real-valued vector; the result is an owned vector of
  /// 3D vectors, and a native error is rethrown only after the result is wrapped.
  /// </summary>
  public override VectVec3d deflection(SWIGTYPE_p_VecReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Beam3D_deflection__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload without a load case, with the same wrapping and exception check as above.
  /// </summary>
  public override VectVec3d deflection(SWIGTYPE_p_VecReal pos) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Beam3D_deflection__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the other load-case overloads here, strain takes its load case as uint.
  /// </summary>
  public override VectStrain strain(SWIGTYPE_p_VecReal pos, uint lc) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Beam3D_strain__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(SWIGTYPE_p_VecReal pos) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Beam3D_strain__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native cross section is always wrapped as Beam3DCroSec and without ownership, so disposing
  /// the result never deletes it.
  /// </summary>
  public override ElementCroSec crosec() {
    ElementCroSec ret = new Beam3DCroSec(quadariaPINVOKE.Beam3D_crosec__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// The overload taking p passes it to the native crosec call and wraps the native return in the
  /// same non-owning way.
  /// </summary>
  public override ElementCroSec crosec(ElementCroSec p) {
    ElementCroSec ret = new Beam3DCroSec(quadariaPINVOKE.Beam3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the visitor's native pointer to the native accept and rethrows any pending native
  /// exception.
  /// </summary>
  public override void accept(ElementVisitor v) {
    quadariaPINVOKE.Beam3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an integer type identifier computed on the native side.
  /// </summary>
  public override int SWIG_typeid() {
    int ret = quadariaPINVOKE.Beam3D_SWIG_typeid(swigCPtr);
    return ret;
  }
}

}
