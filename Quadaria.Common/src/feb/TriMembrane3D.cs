/*
 * Wraps a native triangular membrane element so managed code can build, copy, query, split and
 * evaluate it. Every member forwards this wrapper's native handle to a matching quadariafebPINVOKE
 * entry point and wraps any pointer it gets back. A wrapper created with true owns its native
 * object and deletes it on Dispose. A wrapper created with false is only a view of memory owned
 * elsewhere, so it should not be used after that owner is gone. Most calls check the
 * pending-exception flag right after the native call and rethrow it, so a native error surfaces as
 * a managed exception at that point.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The base class is given the upcast pointer while this class keeps the derived pointer, so
/// inherited members and these overrides reach the same native object through the pointer type each
/// expects.
/// </summary>
public class TriMembrane3D : Element_Impl {
  /// <summary>
  /// Derived native handle used by every call below. It is reset to a zero handle after disposal,
  /// so later calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. The pointer is upcast for the
  /// base constructor before the unconverted pointer is stored here.
  /// </summary>
  internal TriMembrane3D(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.TriMembrane3D_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so passing null sends a null pointer to the native side
  /// instead of failing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(TriMembrane3D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller. The flag is cleared before Dispose, so
  /// Dispose only zeroes the handle and does not delete. The original handle is returned, a
  /// non-owning wrapper throws, and null yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(TriMembrane3D obj) {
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
  /// Runs under a lock on this instance, so two Dispose calls delete at most once. The flag is
  /// cleared before the delete, and the handle is zeroed so a repeat call skips the block. The base
  /// Dispose runs in every case.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_TriMembrane3D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates and owns a new native element from three nodes and a cross-section object, with x_ori
  /// and z_ori forwarded as orientation vectors. The two overloads below drop trailing vectors and
  /// call their own native entry points, so any defaults are chosen natively.
  /// </summary>
  public TriMembrane3D(Node node_1, Node node_2, Node node_3, Surface3DCroSec crosec, Vec3d x_ori, Vec3d z_ori) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_1(Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), Surface3DCroSec.getCPtr(crosec), Vec3d.getCPtr(x_ori), Vec3d.getCPtr(z_ori)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriMembrane3D(Node node_1, Node node_2, Node node_3, Surface3DCroSec crosec, Vec3d x_ori) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_2(Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), Surface3DCroSec.getCPtr(crosec), Vec3d.getCPtr(x_ori)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriMembrane3D(Node node_1, Node node_2, Node node_3, Surface3DCroSec crosec) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_3(Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), Surface3DCroSec.getCPtr(crosec)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These variants take a Model and an integer cross-section index instead of a cross-section
  /// object. The index is passed through unchecked, so any range error can only surface through the
  /// pending-exception check.
  /// </summary>
  public TriMembrane3D(Model model, Node node_1, Node node_2, Node node_3, int crosec_ind, Vec3d x_ori, Vec3d z_ori) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_4(Model.getCPtr(model), Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), crosec_ind, Vec3d.getCPtr(x_ori), Vec3d.getCPtr(z_ori)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriMembrane3D(Model model, Node node_1, Node node_2, Node node_3, int crosec_ind, Vec3d x_ori) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_5(Model.getCPtr(model), Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), crosec_ind, Vec3d.getCPtr(x_ori)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriMembrane3D(Model model, Node node_1, Node node_2, Node node_3, int crosec_ind) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_6(Model.getCPtr(model), Node.getCPtr(node_1), Node.getCPtr(node_2), Node.getCPtr(node_3), crosec_ind), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy construction that also passes a native map keyed by const pointers. clone and copy take
  /// the same map type alongside the source element.
  /// </summary>
  public TriMembrane3D(TriMembrane3D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_7(TriMembrane3D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public TriMembrane3D(TriMembrane3D arg) : this(quadariafebPINVOKE.new_TriMembrane3D__SWIG_8(TriMembrane3D.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The pointer returned by the native assignment is wrapped non-owning, so disposing the result
  /// never deletes a native object.
  /// </summary>
  public TriMembrane3D assign(TriMembrane3D arg) {
    TriMembrane3D ret = new TriMembrane3D(quadariafebPINVOKE.TriMembrane3D_assign(swigCPtr, TriMembrane3D.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null native pointer yields null. Otherwise the clone is wrapped with ownership false, so
  /// disposing the returned wrapper does not free the native clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
  }

  /// <summary>
  /// orig goes through Element.getCPtr, so any Element wrapper compiles here. The native side
  /// receives it as an element pointer, and a null orig becomes a null pointer.
  /// </summary>
  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.TriMembrane3D_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariafebPINVOKE.TriMembrane3D_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Non-owning view of the element's face, or null when the native side returns a null pointer.
  /// </summary>
  public TriFace face() {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_face(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriFace(cPtr, false);
  }

  public override double characteristicLength() {
    return quadariafebPINVOKE.TriMembrane3D_characteristicLength(swigCPtr);
  }

  /// <summary>
  /// node_ind is passed to the native side as given, with no range check on the managed side.
  /// </summary>
  public double nodalInfluence(int node_ind) {
    return quadariafebPINVOKE.TriMembrane3D_nodalInfluence(swigCPtr, node_ind);
  }

  public virtual double area() {
    return quadariafebPINVOKE.TriMembrane3D_area(swigCPtr);
  }

  public virtual double edgeLength(int ind) {
    return quadariafebPINVOKE.TriMembrane3D_edgeLength(swigCPtr, ind);
  }

  public override void updateCooSys() {
    quadariafebPINVOKE.TriMembrane3D_updateCooSys(swigCPtr);
  }

  public override void updatePosition() {
    quadariafebPINVOKE.TriMembrane3D_updatePosition(swigCPtr);
  }

  /// <summary>
  /// Non-owning view of the element's local coordinate system, or null for a null native pointer.
  /// </summary>
  public override CooSys coosys_loc() {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_coosys_loc(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
  }

  /// <summary>
  /// Unlike coosys_loc, the result is wrapped with ownership true, so the returned CooSys frees its
  /// native object when disposed.
  /// </summary>
  public virtual CooSys coosysDisplaced(Vec3d pos1, Vec3d pos2, Vec3d pos3) {
    CooSys ret = new CooSys(quadariafebPINVOKE.TriMembrane3D_coosysDisplaced(swigCPtr, Vec3d.getCPtr(pos1), Vec3d.getCPtr(pos2), Vec3d.getCPtr(pos3)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership true, so each call yields a Vec3d whose native object belongs to the
  /// caller. The one-argument overload below uses its own native entry point without with_ecce.
  /// </summary>
  public override Vec3d pointOnAxis(double pos, bool with_ecce) {
    return new Vec3d(quadariafebPINVOKE.TriMembrane3D_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
  }

  public override Vec3d pointOnAxis(double pos) {
    return new Vec3d(quadariafebPINVOKE.TriMembrane3D_pointOnAxis__SWIG_1(swigCPtr, pos), true);
  }

  /// <summary>
  /// The returned vector is owned by the caller. The n-less overload lets the native side pick the
  /// number of points.
  /// </summary>
  public override VectVec3d pointsOnAxis(int n, bool with_ecce) {
    return new VectVec3d(quadariafebPINVOKE.TriMembrane3D_pointsOnAxis__SWIG_0(swigCPtr, n, with_ecce), true);
  }

  public override VectVec3d pointsOnAxis(int n) {
    return new VectVec3d(quadariafebPINVOKE.TriMembrane3D_pointsOnAxis__SWIG_1(swigCPtr, n), true);
  }

  public override VectVec3d pointsOnAxis() {
    return new VectVec3d(quadariafebPINVOKE.TriMembrane3D_pointsOnAxis__SWIG_2(swigCPtr), true);
  }

  /// <summary>
  /// The resulting Node is wrapped non-owning, and a null native pointer becomes null. The overload
  /// without split_tolerance calls a separate entry point, so the tolerance used there is decided
  /// natively.
  /// </summary>
  public override Node splitAtNode(Model femodel, Node new_node, double split_tolerance) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_splitAtNode__SWIG_0(swigCPtr, Model.getCPtr(femodel), Node.getCPtr(new_node), split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public override Node splitAtNode(Model femodel, Node new_node) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_splitAtNode__SWIG_1(swigCPtr, Model.getCPtr(femodel), Node.getCPtr(new_node));
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Same return handling as splitAtNode. Here the split point is a position value rather than an
  /// existing node.
  /// </summary>
  public override Node split(Model femodel, double position, double split_tolerance) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_split__SWIG_0(swigCPtr, Model.getCPtr(femodel), position, split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public override Node split(Model femodel, double position) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_split__SWIG_1(swigCPtr, Model.getCPtr(femodel), position);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Non-owning wrapper. It is created even when the native pointer is null, because there is no
  /// zero check here.
  /// </summary>
  public override SWIGTYPE_p_DofInfoElem dofInfo() {
    return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.TriMembrane3D_dofInfo(swigCPtr), false);
  }

  public override double volume() {
    return quadariafebPINVOKE.TriMembrane3D_volume(swigCPtr);
  }

  public override double weight() {
    return quadariafebPINVOKE.TriMembrane3D_weight(swigCPtr);
  }

  public override double weight_per_unit() {
    return quadariafebPINVOKE.TriMembrane3D_weight_per_unit(swigCPtr);
  }

  /// <summary>
  /// Non-owning view of the element's nested joint vectors. The overload below passes a vector of
  /// the same type to the native side and checks for a pending exception.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t joints() {
    return new SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t(quadariafebPINVOKE.TriMembrane3D_joints__SWIG_0(swigCPtr), false);
  }

  public void joints(SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t c) {
    quadariafebPINVOKE.TriMembrane3D_joints__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_std__vectorT_Joint_const_p_t_t.getCPtr(c));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Checks for a pending exception after adding the list, whereas addJoint below returns straight
  /// after its native call.
  /// </summary>
  public void addJoints(VectJoint joints) {
    quadariafebPINVOKE.TriMembrane3D_addJoints(swigCPtr, VectJoint.getCPtr(joints));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void addJoint(Joint joint) {
    quadariafebPINVOKE.TriMembrane3D_addJoint(swigCPtr, Joint.getCPtr(joint));
  }

  public override bool hasJoint() {
    return quadariafebPINVOKE.TriMembrane3D_hasJoint(swigCPtr);
  }

  public override int numberOfJoints() {
    return quadariafebPINVOKE.TriMembrane3D_numberOfJoints(swigCPtr);
  }

  public override int numberOfJointDofs() {
    return quadariafebPINVOKE.TriMembrane3D_numberOfJointDofs(swigCPtr);
  }

  public override int jointInd(int ind) {
    return quadariafebPINVOKE.TriMembrane3D_jointInd(swigCPtr, ind);
  }

  public override Joint joint(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_joint(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
  }

  /// <summary>
  /// Each strain overload returns a wrapper owned by the caller. The VectReal form gives results at
  /// the listed positions, and the overloads without lc call separate entry points.
  /// </summary>
  public override VectStrain strain(Model model, VectReal pos, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.TriMembrane3D_strain__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectStrain strain(Model model, VectReal pos) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.TriMembrane3D_strain__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a single cross-section strain owned by the caller, for load case lc or, in the next
  /// overload, without a load case argument.
  /// </summary>
  public override CroSecStrain strain(Model model, int lc) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.TriMembrane3D_strain__SWIG_2(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CroSecStrain strain(Model model) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.TriMembrane3D_strain__SWIG_3(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Always wraps the result as a non-owning Surface3DCroSec. A null native pointer gives a wrapper
  /// around a zero handle rather than null.
  /// </summary>
  public override ElementCroSec crosec() {
    return new Surface3DCroSec(quadariafebPINVOKE.TriMembrane3D_crosec__SWIG_0(swigCPtr), false);
  }

  /// <summary>
  /// The argument is accepted as any ElementCroSec handle. The returned pointer is wrapped
  /// non-owning as a Surface3DCroSec without a zero check.
  /// </summary>
  public override ElementCroSec crosec(ElementCroSec p) {
    Surface3DCroSec ret = new Surface3DCroSec(quadariafebPINVOKE.TriMembrane3D_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The PointState is wrapped non-owning before the pending-exception check, so on a native error
  /// the wrapper is dropped and the exception is thrown. The overload without with_eccentricity
  /// uses its own native entry point.
  /// </summary>
  public override PointState interiorState(Model model, int lc, double pos, bool with_eccentricity) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_interiorState__SWIG_0(swigCPtr, Model.getCPtr(model), lc, pos, with_eccentricity);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointState interiorState(Model model, int lc, double pos) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_interiorState__SWIG_1(swigCPtr, Model.getCPtr(model), lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same wrapping and exception order as interiorState, but via the AtT native entry points, which
  /// take pos as their location argument.
  /// </summary>
  public override PointState interiorStateAtT(Model model, int lc, double pos, bool with_eccentricity) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_interiorStateAtT__SWIG_0(swigCPtr, Model.getCPtr(model), lc, pos, with_eccentricity);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointState interiorStateAtT(Model model, int lc, double pos) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_interiorStateAtT__SWIG_1(swigCPtr, Model.getCPtr(model), lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Batch form combining lc_vec with pos_vec. The result is owned by the caller, unlike the single
  /// interiorState results.
  /// </summary>
  public override VectPointState interiorStates(Model model, VectIndexes lc_vec, VectReal pos_vec, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.TriMembrane3D_interiorStates__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectPointState interiorStates(Model model, VectIndexes lc_vec, VectReal pos_vec) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.TriMembrane3D_interiorStates__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Batch AtT form taking t_vec. It returns an owned vector just like interiorStates.
  /// </summary>
  public override VectPointState interiorStatesAtT(Model model, VectIndexes lc_vec, VectReal t_vec, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.TriMembrane3D_interiorStatesAtT__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(t_vec), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectPointState interiorStatesAtT(Model model, VectIndexes lc_vec, VectReal t_vec) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.TriMembrane3D_interiorStatesAtT__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(t_vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes into the caller's existing states vector instead of allocating one, and returns the
  /// native integer result unchanged.
  /// </summary>
  public override int updateInteriorStates(VectPointState states, Model model, VectIndexes lc_vec, VectReal pos_vec) {
    int ret = quadariafebPINVOKE.TriMembrane3D_updateInteriorStates(swigCPtr, VectPointState.getCPtr(states), Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned vector of sampling positions for the requested n_samples.
  /// </summary>
  public override VectReal interiorSamplingPoints(int n_samples) {
    return new VectReal(quadariafebPINVOKE.TriMembrane3D_interiorSamplingPoints(swigCPtr, n_samples), true);
  }

  /// <summary>
  /// Modifies the caller's point vector p in place for load case lc. The overload without factor
  /// uses a separate entry point, so the scale it applies is decided natively.
  /// </summary>
  public override void addDeflection(Model model, VectVec3d p, int lc, double factor) {
    quadariafebPINVOKE.TriMembrane3D_addDeflection__SWIG_0(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(p), lc, factor);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void addDeflection(Model model, VectVec3d p, int lc) {
    quadariafebPINVOKE.TriMembrane3D_addDeflection__SWIG_1(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(p), lc);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the visitor's native handle, so the native side chooses which visitor method runs for
  /// this element type.
  /// </summary>
  public override void accept(ElementVisitor v) {
    quadariafebPINVOKE.TriMembrane3D_accept(swigCPtr, ElementVisitor.getCPtr(v));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int SWIG_typeid() {
    return quadariafebPINVOKE.TriMembrane3D_SWIG_typeid(swigCPtr);
  }

  /// <summary>
  /// Looks up this element's state inside model_state and wraps it non-owning as a
  /// TriMembrane3DState, returned through the base ElementState type. The state stays owned by the
  /// native model state.
  /// </summary>
  public override ElementState state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    TriMembrane3DState ret = (cPtr == IntPtr.Zero) ? null : new TriMembrane3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses the const native lookup but wraps the result the same non-owning way, so managed code
  /// sees no difference in mutability.
  /// </summary>
  public override ElementState const_state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.TriMembrane3D_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    TriMembrane3DState ret = (cPtr == IntPtr.Zero) ? null : new TriMembrane3DState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
