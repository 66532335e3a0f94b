/*
 * Exposes a native element object to .NET code as a managed proxy, forwarding every operation to a
 * matching quadariaPINVOKE entry point. Each call hands over this object's HandleRef plus the
 * handles of any proxy arguments, obtained through their getCPtr helpers, and wraps any pointer
 * result in a new proxy. The ownership flag given to each new proxy decides whether it counts as
 * owner of the native result: clone, node, crosec, material and similar accessors return
 * non-owning views, while Vec3d, matrix and most vector results are marked as owned. Calls that
 * can raise native errors check SWIGPendingException afterwards and rethrow it as a managed
 * exception. Dispose, reached directly or from the finalizer, deletes the native object at most
 * once and only when this proxy owns it.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The base constructor receives the pointer converted by Element_SWIGUpcast, so the DeepCloneable
/// part and this class each keep a handle to their own view of the same native object.
/// </summary>
public class Element : DeepCloneable {
  /// <summary>
  /// Raw native pointer for this element, reset to a zero handle by Dispose. Wrapping it in
  /// HandleRef keeps this proxy reachable while a native call that uses the pointer is still
  /// running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn marks whether this proxy must delete the native object. Every proxy this class
  /// builds around a returned element passes false.
  /// </summary>
  internal Element(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Element_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null element, so native code receives a null pointer and no
  /// NullReferenceException is thrown here.
  /// </summary>
  internal static HandleRef getCPtr(Element obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~Element() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance stops two Dispose calls that overlap from both reaching
    // delete_Element.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is inherited, so clearing it before the delete means both a second
          // Dispose and the base.Dispose call below see the object as not owned.
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Element(swigCPtr);
        }
        // With the handle zeroed, later Dispose calls skip this block, and any method called
        // afterwards passes a null pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed and the base is disposed even when the handle was already zero.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Calls the native assignment with this element and arg. The returned pointer is wrapped without
  /// ownership and without a null check.
  /// </summary>
  public Element assign(Element arg) {
    Element ret = new Element(quadariaPINVOKE.Element_assign(swigCPtr, Element.getCPtr(arg)), false);
    // Native errors are recorded as pending during the call and rethrown here, after the result
    // proxy has been built.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the caller's map through to native cloning. A zero result becomes null; otherwise the
  /// result is a non-owning Element proxy, so disposing it does not delete the clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Element_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Element ret = (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Same as the overload above but uses a separate native entry point that takes no map.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Element_clone__SWIG_1(swigCPtr);
    Element ret = (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
    return ret;
  }

  /// <summary>
  /// A null orig reaches native code as a null pointer through getCPtr. Any error raised there is
  /// rethrown after the call.
  /// </summary>
  public virtual void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Element_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void copy(Element orig) {
    quadariaPINVOKE.Element_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the returned pointer as a non-owning Node without a null check, so a zero pointer still
  /// yields a proxy.
  /// </summary>
  public virtual Node node(uint id) {
    Node ret = new Node(quadariaPINVOKE.Element_node(swigCPtr, id), false);
    return ret;
  }

  /// <summary>
  /// A null new_node is passed as a null pointer. No pending-exception check follows this call.
  /// </summary>
  public virtual void setNode(int id, Node new_node) {
    quadariaPINVOKE.Element_setNode(swigCPtr, id, Node.getCPtr(new_node));
  }

  /// <summary>
  /// The returned vector is wrapped without ownership, so it remains under native control.
  /// </summary>
  public virtual SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
    SWIGTYPE_p_std__vectorT_geom__Vertex_p_t ret = new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariaPINVOKE.Element_vertexes(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Unlike node, this returns null when native code hands back a zero pointer.
  /// </summary>
  public virtual VertexSet vertexSet() {
    IntPtr cPtr = quadariaPINVOKE.Element_vertexSet(swigCPtr);
    VertexSet ret = (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The scalar getters from here on return the native double as is, with no proxy created and no
  /// exception check.
  /// </summary>
  public virtual double characteristicLength() {
    double ret = quadariaPINVOKE.Element_characteristicLength(swigCPtr);
    return ret;
  }

  public virtual double volume() {
    double ret = quadariaPINVOKE.Element_volume(swigCPtr);
    return ret;
  }

  public virtual double mass() {
    double ret = quadariaPINVOKE.Element_mass(swigCPtr);
    return ret;
  }

  public virtual double weight_per_unit() {
    double ret = quadariaPINVOKE.Element_weight_per_unit(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The result is a new Vec3d marked as owner of the native value. The overload without edge_ind
  /// goes through a separate native entry point.
  /// </summary>
  public virtual Vec3d direction(uint edge_ind) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_direction__SWIG_0(swigCPtr, edge_ind), true);
    return ret;
  }

  public virtual Vec3d direction() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_direction__SWIG_1(swigCPtr), true);
    return ret;
  }

  public virtual bool openTopology() {
    bool ret = quadariaPINVOKE.Element_openTopology(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The result is null when native code returns a zero pointer; otherwise it is a non-owning Node.
  /// Callers must handle both cases.
  /// </summary>
  public virtual Node splitAtNode(Model femodel, Node new_node, double split_tolerance) {
    IntPtr cPtr = quadariaPINVOKE.Element_splitAtNode__SWIG_0(swigCPtr, Model.getCPtr(femodel), Node.getCPtr(new_node), split_tolerance);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Omits split_tolerance, so any tolerance that applies is chosen by the native entry point.
  /// </summary>
  public virtual Node splitAtNode(Model femodel, Node new_node) {
    IntPtr cPtr = quadariaPINVOKE.Element_splitAtNode__SWIG_1(swigCPtr, Model.getCPtr(femodel), Node.getCPtr(new_node));
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  /// <summary>
  /// position and split_tolerance are passed unchanged. The result follows the same null or
  /// non-owning rule as splitAtNode.
  /// </summary>
  public virtual Node split(Model femodel, double position, double split_tolerance) {
    IntPtr cPtr = quadariaPINVOKE.Element_split__SWIG_0(swigCPtr, Model.getCPtr(femodel), position, split_tolerance);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  public virtual Node split(Model femodel, double position) {
    IntPtr cPtr = quadariaPINVOKE.Element_split__SWIG_1(swigCPtr, Model.getCPtr(femodel), position);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Both vectors are passed by handle rather than copied, and native errors are rethrown after the
  /// call.
  /// </summary>
  public virtual void add_split_ind(VectElem elems, VectSizeT inds) {
    quadariaPINVOKE.Element_add_split_ind(swigCPtr, VectElem.getCPtr(elems), VectSizeT.getCPtr(inds));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint splitElemInd() {
    uint ret = quadariaPINVOKE.Element_splitElemInd__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Unlike the parameterless overload, this one passes a signed index to a separate native entry
  /// point.
  /// </summary>
  public virtual uint splitElemInd(int ind) {
    uint ret = quadariaPINVOKE.Element_splitElemInd__SWIG_1(swigCPtr, ind);
    return ret;
  }

  /// <summary>
  /// Needs the model as well as the index and returns an owned Vec3d.
  /// </summary>
  public virtual Vec3d boundaryPoint(Model femodel, uint ind) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_boundaryPoint(swigCPtr, Model.getCPtr(femodel), ind), true);
    return ret;
  }

  /// <summary>
  /// The activation flag lives in the native element; setActive, setInactive and isActive only
  /// write and read it.
  /// </summary>
  public virtual void setActive() {
    quadariaPINVOKE.Element_setActive(swigCPtr);
  }

  public virtual void setInactive() {
    quadariaPINVOKE.Element_setInactive(swigCPtr);
  }

  public virtual bool isActive() {
    bool ret = quadariaPINVOKE.Element_isActive(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Each matrix getter below wraps its result with the ownership flag set to true, unlike the
  /// non-owning accessors above.
  /// </summary>
  public virtual SWIGTYPE_p_augMatT_MatSymReal_t elastStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Element_elastStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_augMatT_MatSymReal_t massMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Element_massMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_augMatT_MatSymReal_t geomStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Element_geomStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_augMatT_MatSymReal_t tangentStiffMatrix_g2g() {
    SWIGTYPE_p_augMatT_MatSymReal_t ret = new SWIGTYPE_p_augMatT_MatSymReal_t(quadariaPINVOKE.Element_tangentStiffMatrix_g2g(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The count comes straight from native code, with no caching on the managed side.
  /// </summary>
  public virtual uint nNodes() {
    uint ret = quadariaPINVOKE.Element_nNodes(swigCPtr);
    return ret;
  }

  public virtual Vec3d centerPoint() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_centerPoint(swigCPtr), true);
    return ret;
  }

  public virtual uint nDofsPerNode() {
    uint ret = quadariaPINVOKE.Element_nDofsPerNode(swigCPtr);
    return ret;
  }

  public virtual uint nTranslationalDofsPerNode() {
    uint ret = quadariaPINVOKE.Element_nTranslationalDofsPerNode(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Wraps the native vector for load case lc and node node_ind without ownership. The indices are
  /// not range-checked on the managed side.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal localForce(uint lc, uint node_ind) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Element_localForce(swigCPtr, lc, node_ind), false);
    return ret;
  }

  public virtual SWIGTYPE_p_VecReal localDisp(uint lc, uint node_ind) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Element_localDisp(swigCPtr, lc, node_ind), false);
    return ret;
  }

  /// <summary>
  /// Returns null for a zero pointer, otherwise a non-owning PointState.
  /// </summary>
  public virtual PointState interiorState(uint lc, double pos) {
    IntPtr cPtr = quadariaPINVOKE.Element_interiorState(swigCPtr, lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Pairs the load-case and position vectors in native code and returns an owned vector of
  /// PointState pointers. Errors are rethrown after the call.
  /// </summary>
  public virtual SWIGTYPE_p_std__vectorT_PointState_p_t interiorStates(VectSizeT lc_vec, VectReal pos_vec) {
    SWIGTYPE_p_std__vectorT_PointState_p_t ret = new SWIGTYPE_p_std__vectorT_PointState_p_t(quadariaPINVOKE.Element_interiorStates(swigCPtr, VectSizeT.getCPtr(lc_vec), VectReal.getCPtr(pos_vec)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint lcNum() {
    uint ret = quadariaPINVOKE.Element_lcNum(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Checks whether load case ind carries a weight; loadCase_weight below returns that weight as an
  /// owned Vec3d.
  /// </summary>
  public virtual bool loadCase_has_weight(uint ind) {
    bool ret = quadariaPINVOKE.Element_loadCase_has_weight(swigCPtr, ind);
    return ret;
  }

  public virtual Vec3d loadCase_weight(uint ind) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_loadCase_weight(swigCPtr, ind), true);
    return ret;
  }

  /// <summary>
  /// Overloads that take an int load case call __SWIG_0 entry points, and the parameterless ones
  /// call separate __SWIG_1 entry points.
  /// </summary>
  public virtual double axialNormalForce(int lc) {
    double ret = quadariaPINVOKE.Element_axialNormalForce__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public virtual double axialNormalForce() {
    double ret = quadariaPINVOKE.Element_axialNormalForce__SWIG_1(swigCPtr);
    return ret;
  }

  public virtual double axialStrain(int lc) {
    double ret = quadariaPINVOKE.Element_axialStrain__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public virtual double axialStrain() {
    double ret = quadariaPINVOKE.Element_axialStrain__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The overloads that take a position return an owned VectStrain and check for pending errors.
  /// The lc-only and parameterless overloads return an owned CroSecStrain with no such check.
  /// </summary>
  public virtual VectStrain strain(SWIGTYPE_p_VecReal pos, uint lc) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Element_strain__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectStrain strain(SWIGTYPE_p_VecReal pos) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Element_strain__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CroSecStrain strain(uint lc) {
    CroSecStrain ret = new CroSecStrain(quadariaPINVOKE.Element_strain__SWIG_2(swigCPtr, lc), true);
    return ret;
  }

  public virtual CroSecStrain strain() {
    CroSecStrain ret = new CroSecStrain(quadariaPINVOKE.Element_strain__SWIG_3(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Returns the native result for load case lc; the parameterless overload below calls its own
  /// entry point.
  /// </summary>
  public virtual double maxInteriorDeflection(int lc) {
    double ret = quadariaPINVOKE.Element_maxInteriorDeflection__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public virtual double maxInteriorDeflection() {
    double ret = quadariaPINVOKE.Element_maxInteriorDeflection__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns an owned VectVec3d for the given positions. Errors raised in native code are rethrown.
  /// </summary>
  public virtual VectVec3d deflection(SWIGTYPE_p_VecReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_deflection__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectVec3d deflection(SWIGTYPE_p_VecReal pos) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_deflection__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null for a zero pointer, otherwise a non-owning CooSys.
  /// </summary>
  public virtual CooSys coosys() {
    IntPtr cPtr = quadariaPINVOKE.Element_coosys(swigCPtr);
    CooSys ret = (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
    return ret;
  }

  /// <summary>
  /// updatePosition and updateCooSys only trigger the native recomputation and return nothing to
  /// check.
  /// </summary>
  public virtual void updatePosition() {
    quadariaPINVOKE.Element_updatePosition(swigCPtr);
  }

  public virtual void updateCooSys() {
    quadariaPINVOKE.Element_updateCooSys(swigCPtr);
  }

  /// <summary>
  /// with_ecce is forwarded as is; the one-argument overload leaves that choice to its own native
  /// entry point.
  /// </summary>
  public virtual Vec3d pointOnAxis(double pos, bool with_ecce) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
    return ret;
  }

  public virtual Vec3d pointOnAxis(double pos) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Element_pointOnAxis__SWIG_1(swigCPtr, pos), true);
    return ret;
  }

  /// <summary>
  /// All three overloads return an owned VectVec3d, differing only in which arguments reach native
  /// code.
  /// </summary>
  public virtual VectVec3d pointsOnAxis(uint n, bool with_ecce) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_pointsOnAxis__SWIG_0(swigCPtr, n, with_ecce), true);
    return ret;
  }

  public virtual VectVec3d pointsOnAxis(uint n) {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_pointsOnAxis__SWIG_1(swigCPtr, n), true);
    return ret;
  }

  public virtual VectVec3d pointsOnAxis() {
    VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_pointsOnAxis__SWIG_2(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// p is passed by handle, so native code works on the caller's vector itself rather than on a
  /// copy. The next overload omits factor.
  /// </summary>
  public virtual void addDeflection(VectVec3d p, uint lc, double factor) {
    quadariaPINVOKE.Element_addDeflection__SWIG_0(swigCPtr, VectVec3d.getCPtr(p), lc, factor);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void addDeflection(VectVec3d p, uint lc) {
    quadariaPINVOKE.Element_addDeflection__SWIG_1(swigCPtr, VectVec3d.getCPtr(p), lc);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owned VectStrain built by native code for n points and load case lc.
  /// </summary>
  public virtual VectStrain strainsOnAxis(uint n, uint lc) {
    VectStrain ret = new VectStrain(quadariaPINVOKE.Element_strainsOnAxis(swigCPtr, n, lc), true);
    return ret;
  }

  /// <summary>
  /// The energy and work getters below take signed load-case indices, and each has a separate
  /// parameterless native entry point.
  /// </summary>
  public virtual double axialDeformationEnergy(int lc) {
    double ret = quadariaPINVOKE.Element_axialDeformationEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public virtual double axialDeformationEnergy() {
    double ret = quadariaPINVOKE.Element_axialDeformationEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public virtual double bendingEnergy(int lc) {
    double ret = quadariaPINVOKE.Element_bendingEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public virtual double bendingEnergy() {
    double ret = quadariaPINVOKE.Element_bendingEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  public virtual double elastEnergy(int lc) {
    double ret = quadariaPINVOKE.Element_elastEnergy__SWIG_0(swigCPtr, lc);
    return ret;
  }

  public virtual double elastEnergy() {
    double ret = quadariaPINVOKE.Element_elastEnergy__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Three overloads select three native entry points, with two, one or no load-case arguments.
  /// </summary>
  public virtual double work(int lc1, int lc2) {
    double ret = quadariaPINVOKE.Element_work__SWIG_0(swigCPtr, lc1, lc2);
    return ret;
  }

  public virtual double work(int lc1) {
    double ret = quadariaPINVOKE.Element_work__SWIG_1(swigCPtr, lc1);
    return ret;
  }

  public virtual double work() {
    double ret = quadariaPINVOKE.Element_work__SWIG_2(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns a non-owning proxy without a null check.
  /// </summary>
  public virtual ElementCroSec crosec() {
    ElementCroSec ret = new ElementCroSec(quadariaPINVOKE.Element_crosec__SWIG_0(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Passes p to native code and wraps the returned pointer without ownership. Errors are rethrown
  /// after the call.
  /// </summary>
  public virtual ElementCroSec crosec(ElementCroSec p) {
    ElementCroSec ret = new ElementCroSec(quadariaPINVOKE.Element_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Follows the same pattern as crosec: the getter is non-owning and unchecked, and the setter
  /// overload below checks for pending errors.
  /// </summary>
  public virtual Material material() {
    Material ret = new Material(quadariaPINVOKE.Element_material__SWIG_0(swigCPtr), false);
    return ret;
  }

  public virtual Material material(Material mat) {
    Material ret = new Material(quadariaPINVOKE.Element_material__SWIG_1(swigCPtr, Material.getCPtr(mat)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a non-owning Eccentricity for index ind; the two-argument overload passes ecce to
  /// native code and rethrows errors.
  /// </summary>
  public virtual Eccentricity eccNum(uint ind) {
    Eccentricity ret = new Eccentricity(quadariaPINVOKE.Element_eccNum__SWIG_0(swigCPtr, ind), false);
    return ret;
  }

  public virtual Eccentricity eccNum(uint ind, Eccentricity ecce) {
    Eccentricity ret = new Eccentricity(quadariaPINVOKE.Element_eccNum__SWIG_1(swigCPtr, ind, Eccentricity.getCPtr(ecce)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool allowIntersection() {
    bool ret = quadariaPINVOKE.Element_allowIntersection__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Passes flg to native code and returns the bool it reports.
  /// </summary>
  public virtual bool allowIntersection(bool flg) {
    bool ret = quadariaPINVOKE.Element_allowIntersection__SWIG_1(swigCPtr, flg);
    return ret;
  }

  public virtual void clearLoads() {
    quadariaPINVOKE.Element_clearLoads(swigCPtr);
  }

  /// <summary>
  /// Passes lc_num to native state initialisation. No pending-exception check follows.
  /// </summary>
  public virtual void initState(uint lc_num) {
    quadariaPINVOKE.Element_initState(swigCPtr, lc_num);
  }

  /// <summary>
  /// lambda is forwarded to native code; the one-argument overload calls a separate native entry
  /// point without it.
  /// </summary>
  public virtual void updateFext(SWIGTYPE_p_VecLCModel load_cases, double lambda) {
    quadariaPINVOKE.Element_updateFext__SWIG_0(swigCPtr, SWIGTYPE_p_VecLCModel.getCPtr(load_cases), lambda);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void updateFext(SWIGTYPE_p_VecLCModel load_cases) {
    quadariaPINVOKE.Element_updateFext__SWIG_1(swigCPtr, SWIGTYPE_p_VecLCModel.getCPtr(load_cases));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands both the dead-weight vector and the load cases to native code, then rethrows any pending
  /// error.
  /// </summary>
  public virtual void updateDeadWeight(VectReal dead_weights, SWIGTYPE_p_VecLCModel load_cases) {
    quadariaPINVOKE.Element_updateDeadWeight(swigCPtr, VectReal.getCPtr(dead_weights), SWIGTYPE_p_VecLCModel.getCPtr(load_cases));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// updateDisplacements and updateFint only trigger native updates and return nothing.
  /// </summary>
  public virtual void updateDisplacements() {
    quadariaPINVOKE.Element_updateDisplacements(swigCPtr);
  }

  public virtual void updateFint() {
    quadariaPINVOKE.Element_updateFint(swigCPtr);
  }

  /// <summary>
  /// Passes the Load by pointer for load case lc. No pending-exception check follows.
  /// </summary>
  public virtual void add(uint lc, Load load) {
    quadariaPINVOKE.Element_add(swigCPtr, lc, Load.getCPtr(load));
  }

  /// <summary>
  /// The overload with new_ind passes it to native code and returns the value native code reports;
  /// the parameterless one only reads.
  /// </summary>
  public virtual uint ind(uint new_ind) {
    uint ret = quadariaPINVOKE.Element_ind__SWIG_0(swigCPtr, new_ind);
    return ret;
  }

  public virtual uint ind() {
    uint ret = quadariaPINVOKE.Element_ind__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The same read and write split as ind, but with signed values.
  /// </summary>
  public virtual int id_num(int ind) {
    int ret = quadariaPINVOKE.Element_id_num__SWIG_0(swigCPtr, ind);
    return ret;
  }

  public virtual int id_num() {
    int ret = quadariaPINVOKE.Element_id_num__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Passes the visitor's handle to native code and rethrows any error raised during the visit.
  /// </summary>
  public virtual void accept(ElementVisitor visitor) {
    quadariaPINVOKE.Element_accept(swigCPtr, ElementVisitor.getCPtr(visitor));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike localForce, this takes signed indices and returns an owned VectReal.
  /// </summary>
  public virtual VectReal SWIG_localForceState(int lc, int node_ind) {
    VectReal ret = new VectReal(quadariaPINVOKE.Element_SWIG_localForceState(swigCPtr, lc, node_ind), true);
    return ret;
  }

  /// <summary>
  /// Returns the integer the native side reports for this element's type, with no mapping on the
  /// managed side.
  /// </summary>
  public virtual int SWIG_typeid() {
    int ret = quadariaPINVOKE.Element_SWIG_typeid(swigCPtr);
    return ret;
  }

  public virtual double SWIG_NII_value() {
    double ret = quadariaPINVOKE.Element_SWIG_NII_value(swigCPtr);
    return ret;
  }

}

}
