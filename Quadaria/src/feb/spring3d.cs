/*
 * Wraps a native 3D spring element, a kind of ElementStraightLine, that joins two Vertex nodes.
 * Constructors build the native element from nodes, a Material and Spring3DProperties, oriented by
 * an angle theta, by a Vec3d direction or by three direction components, with an optional
 * load-case number and end eccentricities. Another family passes a Model together with material
 * and property indexes. After construction, the overrides forward to native code for the
 * stiffness, mass and geometric matrices, forces and energies per load case, and states,
 * deflections and strains along the axis. Fresh native results come back in owning wrappers, and
 * references into the element come back without ownership.
 */
namespace feb {
  using System;
  using System.Runtime.InteropServices;

public class Spring3D : ElementStraightLine {
  /// <summary>
  /// Pointer typed as the native spring. The base class receives the pointer converted by
  /// Spring3D_SWIGUpcast, so element-level calls use their own native type.
  /// </summary>
  private HandleRef swigCPtr;

  internal Spring3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Spring3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Spring3D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Spring3D() {  Dispose();  }

  public override void Dispose() {
    lock(this) {
      // swigCMemOwn is inherited and is cleared before delete_Spring3D, so base.Dispose, which
      // runs afterwards, sees the cleared flag.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        quadariaPINVOKE.delete_Spring3D(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Theta-oriented family. Each shorter overload drops trailing arguments (ecce_k, then ecce_i,
  /// lc_num, theta) and calls its own native constructor. None of these checks for a pending native
  /// exception.
  /// </summary>
  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariaPINVOKE.new_Spring3D__SWIG_1(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double theta, int lc_num, Eccentricity ecce_i) : this(quadariaPINVOKE.new_Spring3D__SWIG_2(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double theta, int lc_num) : this(quadariaPINVOKE.new_Spring3D__SWIG_3(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), theta, lc_num), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double theta) : this(quadariaPINVOKE.new_Spring3D__SWIG_4(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), theta), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props) : this(quadariaPINVOKE.new_Spring3D__SWIG_5(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props)), true) {
  }

  /// <summary>
  /// Vec3d-direction family, with dir placed after props and the same trailing-argument drops as
  /// above. Each overload rethrows a pending native exception after construction.
  /// </summary>
  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, Vec3d dir, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariaPINVOKE.new_Spring3D__SWIG_6(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), Vec3d.getCPtr(dir), theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, Vec3d dir, double theta, int lc_num, Eccentricity ecce_i) : this(quadariaPINVOKE.new_Spring3D__SWIG_7(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), Vec3d.getCPtr(dir), theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, Vec3d dir, double theta, int lc_num) : this(quadariaPINVOKE.new_Spring3D__SWIG_8(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), Vec3d.getCPtr(dir), theta, lc_num), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, Vec3d dir, double theta) : this(quadariaPINVOKE.new_Spring3D__SWIG_9(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), Vec3d.getCPtr(dir), theta), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, Vec3d dir) : this(quadariaPINVOKE.new_Spring3D__SWIG_10(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), Vec3d.getCPtr(dir)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Direction given as the three doubles dir_x, dir_y and dir_z instead of a Vec3d. These
  /// overloads do not check for a pending native exception.
  /// </summary>
  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariaPINVOKE.new_Spring3D__SWIG_11(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i) : this(quadariaPINVOKE.new_Spring3D__SWIG_12(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double dir_x, double dir_y, double dir_z, double theta, int lc_num) : this(quadariaPINVOKE.new_Spring3D__SWIG_13(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), dir_x, dir_y, dir_z, theta, lc_num), true) {
  }

  public Spring3D(Vertex node_i, Vertex node_k, Material mat, Spring3DProperties props, double dir_x, double dir_y, double dir_z, double theta) : this(quadariaPINVOKE.new_Spring3D__SWIG_14(Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), Material.getCPtr(mat), Spring3DProperties.getCPtr(props), dir_x, dir_y, dir_z, theta), true) {
  }

  /// <summary>
  /// Model family: material and properties are passed as the uint indexes mat_ind and props_ind
  /// together with model, not as objects. Direction is given as three doubles, and trailing
  /// arguments drop as in the other families.
  /// </summary>
  public Spring3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i, Eccentricity ecce_k) : this(quadariaPINVOKE.new_Spring3D__SWIG_15(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i), Eccentricity.getCPtr(ecce_k)), true) {
  }

  public Spring3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double dir_x, double dir_y, double dir_z, double theta, int lc_num, Eccentricity ecce_i) : this(quadariaPINVOKE.new_Spring3D__SWIG_16(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, dir_x, dir_y, dir_z, theta, lc_num, Eccentricity.getCPtr(ecce_i)), true) {
  }

  public Spring3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double dir_x, double dir_y, double dir_z, double theta, int lc_num) : this(quadariaPINVOKE.new_Spring3D__SWIG_17(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, dir_x, dir_y, dir_z, theta, lc_num), true) {
  }

  public Spring3D(Model model, Vertex node_i, Vertex node_k, uint mat_ind, uint props_ind, double dir_x, double dir_y, double dir_z, double theta) : this(quadariaPINVOKE.new_Spring3D__SWIG_18(Model.getCPtr(model), Vertex.getCPtr(node_i), Vertex.getCPtr(node_k), mat_ind, props_ind, dir_x, dir_y, dir_z, theta), true) {
  }

  /// <summary>
  /// Copy constructors forward arg's handle, and mapDict for the first one, to separate native copy
  /// constructors. The new element is owned by this wrapper, and a pending native exception is
  /// rethrown.
  /// </summary>
  public Spring3D(Spring3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Spring3D__SWIG_19(Spring3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D(Spring3D arg) : this(quadariaPINVOKE.new_Spring3D__SWIG_20(Spring3D.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Spring3D assign(Spring3D arg) {
    // The result is wrapped with ownership false, so disposing it does not delete the native
    // element it refers to. The pending-exception check runs after the wrapper is built.
    Spring3D ret = new Spring3D(quadariaPINVOKE.Spring3D_assign(swigCPtr, Spring3D.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Spring3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // Both clone overloads wrap the native copy as a non-owning Spring3D, returned typed as
    // DeepCloneable, or return null for a zero pointer.
    Spring3D ret = (cPtr == IntPtr.Zero) ? null : new Spring3D(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Spring3D_clone__SWIG_1(swigCPtr);
    Spring3D ret = (cPtr == IntPtr.Zero) ? null : new Spring3D(cPtr, false);
    return ret;
  }

  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    // orig may be any Element and is passed through Element.getCPtr. A pending native exception
    // from the copy is rethrown here.
    quadariaPINVOKE.Spring3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariaPINVOKE.Spring3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_MatReal StiffnessMatrix_l2l() {
    // Not an override, unlike the g2g matrices. Each call returns an owning wrapper around a fresh
    // native MatReal, which is freed when that wrapper is disposed.
    SWIGTYPE_p_MatReal ret = new SWIGTYPE_p_MatReal(quadariaPINVOKE.Spring3D_StiffnessMatrix_l2l(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t elastStiffMatrix_g2g() {
    // The elastic, mass, geometric and tangent g2g matrices override the element base versions.
    // Each returns an owning wrapper around a new native matrix object per call.
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Spring3D_elastStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t massMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Spring3D_massMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t geomStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Spring3D_geomStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override SWIGTYPE_p_augMatT_MatSymReal_t tangentStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Spring3D_tangentStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public override uint nDofsPerNode() {
    // The per-node dof counts come from native code. Because they override the base, code that
    // holds an Element reference gets the spring's own values.
    uint ret = quadariaPINVOKE.Spring3D_nDofsPerNode(swigCPtr);
    return ret;
  }

  public override uint nTranslationalDofsPerNode() {
    uint ret = quadariaPINVOKE.Spring3D_nTranslationalDofsPerNode(swigCPtr);
    return ret;
  }

  public override void updateDisplacements() {
    quadariaPINVOKE.Spring3D_updateDisplacements(swigCPtr);
  }

  public override double axialNormalForce(int lc) {
    // In these load-case pairs, the overload with lc passes it as int and the overload without it
    // calls a separate native function. The int lc here contrasts with the uint lc taken by
    // interiorState and strain.
    double ret = quadariaPINVOKE.Spring3D_axialNormalForce__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double axialNormalForce() {
    double ret = quadariaPINVOKE.Spring3D_axialNormalForce__SWIG_1(swigCPtr);
    return ret;
  }

  public override double volume() {
    double ret = quadariaPINVOKE.Spring3D_volume(swigCPtr);
    return ret;
  }

  public override double mass() {
    double ret = quadariaPINVOKE.Spring3D_mass(swigCPtr);
    return ret;
  }

  public override double axialDeformationEnergy(int lc) {
    double ret = quadariaPINVOKE.Spring3D_axialDeformationEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double axialDeformationEnergy() {
    double ret = quadariaPINVOKE.Spring3D_axialDeformationEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public override double bendingEnergy(int lc) {
    double ret = quadariaPINVOKE.Spring3D_bendingEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double bendingEnergy() {
    double ret = quadariaPINVOKE.Spring3D_bendingEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public override PointState interiorState(uint lc, double pos) {
    // Non-owning PointState over native storage, or null for a zero pointer. Here lc is uint and
    // pos is a double.
    IntPtr cPtr = quadariaPINVOKE.Spring3D_interiorState(swigCPtr, lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    return ret;
  }

  public override SWIGTYPE_p_std__vectorT_PointState_p_t interiorStates(VectSizeT lc, VectReal pos) {
    // Takes a VectSizeT of load cases and a VectReal of positions, and returns an owning vector of
    // PointState pointers. A pending native exception is rethrown after the wrapper is built.
    SWIGTYPE_p_std__vectorT_PointState_p_t ret = new SWIGTYPE_p_std__vectorT_PointState_p_t(quadariaPINVOKE.Spring3D_interiorStates(swigCPtr, VectSizeT.getCPtr(lc), VectReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double maxInteriorDeflection(int lc) {
    // Forwards to native code with the int lc, or to a separate native function when lc is
    // omitted.
    double ret = quadariaPINVOKE.Spring3D_maxInteriorDeflection__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public override double maxInteriorDeflection() {
    double ret = quadariaPINVOKE.Spring3D_maxInteriorDeflection__SWIG_1(swigCPtr);
    return ret;
  }

  public override VectVec3d deflection(SWIGTYPE_p_VecReal pos, int lc) {
    // Returns an owning VectVec3d for the positions in pos. A native exception is rethrown only
    // after the owning wrapper exists, so that wrapper is left for the finalizer.
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Spring3D_deflection__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectVec3d deflection(SWIGTYPE_p_VecReal pos) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Spring3D_deflection__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(SWIGTYPE_p_VecReal pos, uint lc) {
    // Returns an owning VectStrain. Here lc is uint, not int as in deflection.
    VectStrain ret = new VectStrain(quadariaPINVOKE.Spring3D_strain__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(SWIGTYPE_p_VecReal pos) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Spring3D_strain__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d pointOnAxis(double pos, bool with_ecce) {
    // Returns an owning Vec3d. with_ecce is passed to native code, and the single-argument
    // overload calls a separate native function without it.
    Vec3d ret = new Vec3d(quadariaPINVOKE.Spring3D_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
    return ret;
  }

  public override Vec3d pointOnAxis(double pos) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Spring3D_pointOnAxis__SWIG_1(swigCPtr, pos), true);
    return ret;
  }

  public override ElementCroSec crosec() {
    // The declared return type is ElementCroSec, but the object is always a Spring3DProperties
    // wrapped without ownership, so a cast to Spring3DProperties succeeds.
    Spring3DProperties ret = new Spring3DProperties(quadariaPINVOKE.Spring3D_crosec__SWIG_0(swigCPtr), false);
    return ret;
  }

  public override ElementCroSec crosec(ElementCroSec p) {
    // Passes p through ElementCroSec.getCPtr and wraps the native result as a non-owning
    // Spring3DProperties. A pending native exception is rethrown.
    Spring3DProperties ret = new Spring3DProperties(quadariaPINVOKE.Spring3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void accept(ElementVisitor v) {
    // Passes the visitor's handle to native code, where the visit runs. Any exception it leaves
    // pending is rethrown here.
    quadariaPINVOKE.Spring3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int SWIG_typeid() {
    // Returns the integer that native code reports as this element's type id.
    int ret = quadariaPINVOKE.Spring3D_SWIG_typeid(swigCPtr);
    return ret;
  }

}

}
