/*
 * Wraps a native Truss3D, a straight-line element between two Vertex nodes, and forwards
 * construction, copying, cloning, matrix queries and result queries to native code through
 * quadariaPINVOKE. Construction comes in two families: one takes Material and Truss3DCroSec
 * objects, the other takes a Model plus uint indices, and each family has shorter overloads that
 * drop trailing parameters. Like TriFace, it keeps its own Truss3D pointer while the base
 * ElementStraightLine holds the upcast pointer. Most result queries come in pairs, one taking a
 * load-case number lc and one without, and each calls a separate native entry point.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
using System;
using System.Runtime.InteropServices;

public class Truss3D : ElementStraightLine {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer from Truss3D_SWIGUpcast, so inherited ElementStraightLine
  /// methods reach the same native object through its base-class view.
  /// </summary>
  internal Truss3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Truss3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Truss3D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Truss3D() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Uses the ownership flag inherited from the base and clears it before base.Dispose, so
        // the native element is deleted here through delete_Truss3D while this handle is still
        // valid.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Truss3D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Full form with three buckling lengths named y, z and lt. Each shorter overload below removes
  /// parameters from the end and calls its own native entry point, so a call with six arguments
  /// reaches new_Truss3D__SWIG_4 and passes no placeholder values.
  /// </summary>
  public Truss3D(Vertex node_i, Vertex node_k, Material mat, Truss3DCroSec props, double theta, int lc_num, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariaPINVOKE.new_Truss3D__SWIG_1(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Truss3DCroSec.getCPtr(props), theta, lc_num, buckling_length_y, buckling_length_z, buckling_length_lt), true) {
  }

  public Truss3D(Vertex node_i, Vertex node_k, Material mat, Truss3DCroSec props, double theta, int lc_num, double buckling_length_y, double buckling_length_z) : this(quadariaPINVOKE.new_Truss3D__SWIG_2(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Truss3DCroSec.getCPtr(props), theta, lc_num, buckling_length_y, buckling_length_z), true) {
  }

  public Truss3D(Vertex node_i, Vertex node_k, Material mat, Truss3DCroSec props, double theta, int lc_num, double buckling_length_y) : this(quadariaPINVOKE.new_Truss3D__SWIG_3(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Truss3DCroSec.getCPtr(props), theta, lc_num, buckling_length_y), true) {
  }

  public Truss3D(Vertex node_i, Vertex node_k, Material mat, Truss3DCroSec props, double theta, int lc_num) : this(quadariaPINVOKE.new_Truss3D__SWIG_4(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Truss3DCroSec.getCPtr(props), theta, lc_num), true) {
  }

  public Truss3D(Vertex node_i, Vertex node_k, Material mat, Truss3DCroSec props, double theta) : this(quadariaPINVOKE.new_Truss3D__SWIG_5(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Truss3DCroSec.getCPtr(props), theta), true) {
  }

  public Truss3D(Vertex node_i, Vertex node_k, Material mat, Truss3DCroSec props) : this(quadariaPINVOKE.new_Truss3D__SWIG_6(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Truss3DCroSec.getCPtr(props)), true) {
  }

  /// <summary>
  /// Model-based form: material and cross-section are given as the uint indices mat_ind and
  /// props_ind together with the model handle, not as objects. The same trailing-parameter
  /// overloads follow.
  /// </summary>
  public Truss3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double theta, int lc_num, double buckling_length_y, double buckling_length_z, double buckling_length_lt) : this(quadariaPINVOKE.new_Truss3D__SWIG_7(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, theta, lc_num, buckling_length_y, buckling_length_z, buckling_length_lt), true) {
  }

  public Truss3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double theta, int lc_num, double buckling_length_y, double buckling_length_z) : this(quadariaPINVOKE.new_Truss3D__SWIG_8(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, theta, lc_num, buckling_length_y, buckling_length_z), true) {
  }

  public Truss3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double theta, int lc_num, double buckling_length_y) : this(quadariaPINVOKE.new_Truss3D__SWIG_9(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, theta, lc_num, buckling_length_y), true) {
  }

  public Truss3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double theta, int lc_num) : this(quadariaPINVOKE.new_Truss3D__SWIG_10(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, theta, lc_num), true) {
  }

  public Truss3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double theta) : this(quadariaPINVOKE.new_Truss3D__SWIG_11(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, theta), true) {
  }

  public Truss3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind) : this(quadariaPINVOKE.new_Truss3D__SWIG_12(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind), true) {
  }

  /// <summary>
  /// Copy constructor that passes a map handle to native code alongside the source; a null map
  /// becomes a zero handle through getCPtr.
  /// </summary>
  public Truss3D(Truss3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Truss3D__SWIG_13(Truss3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null arg reaches native code as a null pointer, and any exception that raises is rethrown
  /// after the constructor chain has built the wrapper.
  /// </summary>
  public Truss3D(Truss3D arg) : this(quadariaPINVOKE.new_Truss3D__SWIG_14(Truss3D.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Truss3D assign(Truss3D arg) {
    // Non-owning wrapper around whatever pointer the native assignment returns, so disposing it
    // deletes nothing.
    Truss3D ret = new Truss3D(quadariaPINVOKE.Truss3D_assign(swigCPtr, Truss3D.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Truss3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Null when the native call returns a zero pointer; otherwise the clone is wrapped with
    // ownership false, so disposing the result leaves the native clone in place.
    Truss3D ret = (cPtr == IntPtr.Zero) ? null : new Truss3D(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Truss3D_clone__SWIG_1(swigCPtr);
    Truss3D ret = (cPtr == IntPtr.Zero) ? null : new Truss3D(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Accepts any Element as the source and passes its Element-level handle, not a Truss3D handle.
  /// </summary>
  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Truss3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariaPINVOKE.Truss3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t elastStiffMatrix_g2g() {
    // The four matrix getters (elastic, mass, geometric, tangent) differ only in the native
    // function they call, and each wraps the returned pointer in a fresh
    // SWIGTYPE_p_augMatT_MatSymReal_t.
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Truss3D_elastStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t massMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Truss3D_massMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t geomStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Truss3D_geomStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t tangentStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Truss3D_tangentStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Returned as a uint straight from the native element; nothing is cached, so each call goes into
  /// native code.
  /// </summary>
  public override uint nDofsPerNode() {
    uint ret = quadariaPINVOKE.Truss3D_nDofsPerNode(swigCPtr);
    return ret;
  }

  public override uint nTranslationalDofsPerNode() {
    uint ret = quadariaPINVOKE.Truss3D_nTranslationalDofsPerNode(swigCPtr);
    return ret;
  }

  public override double volume() {
    double ret = quadariaPINVOKE.Truss3D_volume(swigCPtr);
    return ret;
  }

  public override double mass() {
    double ret = quadariaPINVOKE.Truss3D_mass(swigCPtr);
    return ret;
  }

  public override double weight_per_unit() {
    double ret = quadariaPINVOKE.Truss3D_weight_per_unit(swigCPtr);
    return ret;
  }

  /// <summary>
  /// This overload forwards the load case as an int; the parameterless overload calls a distinct
  /// native function and does not pass a default lc.
  /// </summary>
  public override double axialNormalForce(int lc) {
    double ret = quadariaPINVOKE.Truss3D_axialNormalForce__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double axialNormalForce() {
    double ret = quadariaPINVOKE.Truss3D_axialNormalForce__SWIG_1(swigCPtr);
    return ret;
  }

  public override double axialDeformationEnergy(int lc) {
    double ret = quadariaPINVOKE.Truss3D_axialDeformationEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double axialDeformationEnergy() {
    double ret = quadariaPINVOKE.Truss3D_axialDeformationEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public override double maxInteriorDeflection(int lc) {
    double ret = quadariaPINVOKE.Truss3D_maxInteriorDeflection__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double maxInteriorDeflection() {
    double ret = quadariaPINVOKE.Truss3D_maxInteriorDeflection__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns an owning VectVec3d, so the native list of deflection vectors is freed when the result
  /// is disposed.
  /// </summary>
  public override VectVec3d deflection(SWIGTYPE_p_VecReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Truss3D_deflection__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectVec3d deflection(SWIGTYPE_p_VecReal pos) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Truss3D_deflection__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike deflection, strain takes its load case as uint, so a negative int value needs an
  /// explicit cast to be passed here.
  /// </summary>
  public override VectStrain strain(SWIGTYPE_p_VecReal pos, uint lc) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Truss3D_strain__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(SWIGTYPE_p_VecReal pos) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Truss3D_strain__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementCroSec crosec() {
    // The native cross-section is wrapped as Truss3DCroSec without ownership and without a null
    // check, then returned typed as ElementCroSec.
    Truss3DCroSec ret = new Truss3DCroSec(quadariaPINVOKE.Truss3D_crosec__SWIG_0(swigCPtr), false);
    return ret;
  }

  public override ElementCroSec crosec(ElementCroSec p) {
    // Passes p through its ElementCroSec handle and wraps the native return value the same way as
    // the getter, rethrowing any pending native exception before returning.
    Truss3DCroSec ret = new Truss3DCroSec(quadariaPINVOKE.Truss3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void accept(ElementVisitor v) {
    // Passes only the visitor's native handle: a null visitor arrives as a null pointer, and any
    // exception raised during the visit is rethrown here.
    quadariaPINVOKE.Truss3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int SWIG_typeid() {
    // Returns the int from Truss3D_SWIG_typeid unchanged.
    int ret = quadariaPINVOKE.Truss3D_SWIG_typeid(swigCPtr);
    return ret;
  }

}
}
