/*
 * Wraps a native element object in the managed Element hierarchy, forwarding each override to a
 * matching Element_Impl entry point with this level's handle. Ownership of results depends on how
 * they return. Vec3d, VectVec3d, VectReal, VectStrain, VecReal3, matrix and deflection-info
 * results come back in owning wrappers. Nodes, states, load cases, eccentricities, vertex sets and
 * cast results come back in non-owning ones that leave the native object alone when disposed. Many
 * calls taking a Model, ModelState or vector argument check SWIGPendingException afterwards and
 * rethrow the recorded error.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Element_Impl : Element {
  /// <summary>
  /// Raw pointer for this level; the base keeps the address produced by Element_Impl_SWIGUpcast in
  /// its own field.
  /// </summary>
  private HandleRef swigCPtr;

  internal Element_Impl(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Element_Impl_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Element_Impl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears the shared ownership flag before Dispose so the returned pointer is not deleted. Throws
  /// ApplicationException when not owned; null yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Element_Impl obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Locked, and a no-op at this level once the handle is zero. Clearing the flag before
  /// delete_Element_Impl keeps every base level from deleting the same object again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Element_Impl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Copies from orig into this element. The overload with mapDict passes that map's handle through
  /// as well, and both rethrow a pending native error.
  /// </summary>
  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Element_Impl_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariafebPINVOKE.Element_Impl_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The clone is typed as DeepCloneable but wrapped as Element_Impl without ownership; a zero
  /// pointer gives null.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Element_Impl(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Element_Impl(cPtr, false);
  }

  /// <summary>
  /// These cast helpers return null when the native call gives a zero pointer, so callers must test
  /// for null before use. The wrapper never owns the result.
  /// </summary>
  public override ElementStraightLine asElementStraightLine() {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_asElementStraightLine(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
  }

  public override TriShell3D asTriShell3D() {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_asTriShell3D(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriShell3D(cPtr, false);
  }

  public override TriMembrane3D asTriMembrane3D() {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_asTriMembrane3D(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
  }

  /// <summary>
  /// Unlike the cast helpers, there is no zero check here, so a zero pointer comes back as a Node
  /// wrapping zero rather than null. The wrapper does not own the node.
  /// </summary>
  public override Node node(int id) {
    return new Node(quadariafebPINVOKE.Element_Impl_node(swigCPtr, id), false);
  }

  public override void setNode(int id, Node new_node) {
    quadariafebPINVOKE.Element_Impl_setNode(swigCPtr, id, Node.getCPtr(new_node));
  }

  /// <summary>
  /// Non-owning wrapper around the native vertex vector.
  /// </summary>
  public override SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
    return new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariafebPINVOKE.Element_Impl_vertexes(swigCPtr), false);
  }

  public override VertexSet vertexSet() {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_vertexSet(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
  }

  public override double weight_per_unit() {
    return quadariafebPINVOKE.Element_Impl_weight_per_unit(swigCPtr);
  }

  public override bool openTopology() {
    return quadariafebPINVOKE.Element_Impl_openTopology(swigCPtr);
  }

  /// <summary>
  /// The returned Vec3d wrapper owns its value, as do the other Vec3d results here. The edge_ind
  /// and parameterless overloads use separate entry points.
  /// </summary>
  public override Vec3d direction(int edge_ind) {
    return new Vec3d(quadariafebPINVOKE.Element_Impl_direction__SWIG_0(swigCPtr, edge_ind), true);
  }

  public override Vec3d direction() {
    return new Vec3d(quadariafebPINVOKE.Element_Impl_direction__SWIG_1(swigCPtr), true);
  }

  public override Vec3d centerPoint() {
    return new Vec3d(quadariafebPINVOKE.Element_Impl_centerPoint(swigCPtr), true);
  }

  /// <summary>
  /// The overload without lc uses its own entry point rather than passing a default from here.
  /// </summary>
  public override Vec3d meanDisp(Model model, int lc) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Element_Impl_meanDisp__SWIG_0(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d meanDisp(Model model) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Element_Impl_meanDisp__SWIG_1(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both the element vector and the index vector are passed by handle. A recorded native error is
  /// rethrown.
  /// </summary>
  public override void add_split_ind(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems, VectIndexes inds) {
    quadariafebPINVOKE.Element_Impl_add_split_ind(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override int splitElemInd() {
    return quadariafebPINVOKE.Element_Impl_splitElemInd__SWIG_0(swigCPtr);
  }

  public override int splitElemInd(int ind) {
    return quadariafebPINVOKE.Element_Impl_splitElemInd__SWIG_1(swigCPtr, ind);
  }

  public override Vec3d boundaryPoint(Model femodel, int ind) {
    return new Vec3d(quadariafebPINVOKE.Element_Impl_boundaryPoint(swigCPtr, Model.getCPtr(femodel), ind), true);
  }

  /// <summary>
  /// Passes new_ind through and returns the native int; the parameterless overload below only
  /// reads.
  /// </summary>
  public override int ind(int new_ind) {
    return quadariafebPINVOKE.Element_Impl_ind__SWIG_0(swigCPtr, new_ind);
  }

  public override int ind() {
    return quadariafebPINVOKE.Element_Impl_ind__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Each setter here has a matching query (isActive, softKilled). None of these four check for a
  /// pending native exception.
  /// </summary>
  public override void activate(bool active) {
    quadariafebPINVOKE.Element_Impl_activate(swigCPtr, active);
  }

  public override bool isActive() {
    return quadariafebPINVOKE.Element_Impl_isActive(swigCPtr);
  }

  public override void softkill(bool soft_killed) {
    quadariafebPINVOKE.Element_Impl_softkill(swigCPtr, soft_killed);
  }

  public override bool softKilled() {
    return quadariafebPINVOKE.Element_Impl_softKilled(swigCPtr);
  }

  /// <summary>
  /// This single-load-case overload does no pending check. The overload with lcs and facs passes
  /// both vectors by handle and rethrows a recorded native error.
  /// </summary>
  public override void add(int lc, Load load) {
    quadariafebPINVOKE.Element_Impl_add__SWIG_0(swigCPtr, lc, Load.getCPtr(load));
  }

  public override void add(Load load, VectIndexes lcs, VectReal facs) {
    quadariafebPINVOKE.Element_Impl_add__SWIG_1(swigCPtr, Load.getCPtr(load), VectIndexes.getCPtr(lcs), VectReal.getCPtr(facs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The lazy vector and each LoadCaseElement from load_case are non-owning, and load_case does not
  /// check for a zero pointer.
  /// </summary>
  public override SWIGTYPE_p_LazyVectorT_LoadCaseElement_t load_cases() {
    return new SWIGTYPE_p_LazyVectorT_LoadCaseElement_t(quadariafebPINVOKE.Element_Impl_load_cases(swigCPtr), false);
  }

  public override LoadCaseElement load_case(int lc) {
    return new LoadCaseElement(quadariafebPINVOKE.Element_Impl_load_case(swigCPtr, lc), false);
  }

  public override double axialStrain(ModelState model_state) {
    double ret = quadariafebPINVOKE.Element_Impl_axialStrain(swigCPtr, ModelState.getCPtr(model_state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result vector is owned by the returned wrapper. n_samples and prjs are passed through
  /// unchanged, and the overload without lc uses a separate entry point.
  /// </summary>
  public override SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector prjs, int lc) {
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Element_Impl_maxInteriorDeflection__SWIG_0(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(prjs), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector prjs) {
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Element_Impl_maxInteriorDeflection__SWIG_1(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(prjs)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Results come back as an owning VectVec3d. The pending check runs after the wrapper is built,
  /// so on error the wrapper is dropped and the exception is thrown.
  /// </summary>
  public override VectVec3d deflection_global(Model model, VectReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Element_Impl_deflection_global__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectVec3d deflection_global(Model model, VectReal pos) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Element_Impl_deflection_global__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void updatePosition() {
    quadariafebPINVOKE.Element_Impl_updatePosition(swigCPtr);
  }

  public override VectStrain strainsOnAxis(Model model, int n, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Element_Impl_strainsOnAxis(swigCPtr, Model.getCPtr(model), n, lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three entry points cover two, one or no lc arguments; each returns the double only after the
  /// pending check.
  /// </summary>
  public override double work(Model model, int lc1, int lc2) {
    double ret = quadariafebPINVOKE.Element_Impl_work__SWIG_0(swigCPtr, Model.getCPtr(model), lc1, lc2);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double work(Model model, int lc1) {
    double ret = quadariafebPINVOKE.Element_Impl_work__SWIG_1(swigCPtr, Model.getCPtr(model), lc1);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double work(Model model) {
    double ret = quadariafebPINVOKE.Element_Impl_work__SWIG_2(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_eccentric() {
    return quadariafebPINVOKE.Element_Impl_is_eccentric(swigCPtr);
  }

  /// <summary>
  /// Both overloads return null for a zero pointer. Only the overload that takes ecce checks for a
  /// pending native exception.
  /// </summary>
  public override Eccentricity eccNum(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_eccNum__SWIG_0(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
  }

  public override Eccentricity eccNum(int ind, Eccentricity ecce) {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_eccNum__SWIG_1(swigCPtr, ind, Eccentricity.getCPtr(ecce));
    Eccentricity ret = (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vec3d ecc_local(int ind) {
    return new Vec3d(quadariafebPINVOKE.Element_Impl_ecc_local__SWIG_0(swigCPtr, ind), true);
  }

  public override Vec3d ecc_local() {
    return new Vec3d(quadariafebPINVOKE.Element_Impl_ecc_local__SWIG_1(swigCPtr), true);
  }

  /// <summary>
  /// The parameterless form only reads; the flg form passes the flag through and returns the native
  /// bool.
  /// </summary>
  public override bool allowIntersection() {
    return quadariafebPINVOKE.Element_Impl_allowIntersection__SWIG_0(swigCPtr);
  }

  public override bool allowIntersection(bool flg) {
    return quadariafebPINVOKE.Element_Impl_allowIntersection__SWIG_1(swigCPtr, flg);
  }

  public override int id_num(int ind) {
    return quadariafebPINVOKE.Element_Impl_id_num__SWIG_0(swigCPtr, ind);
  }

  public override int id_num() {
    return quadariafebPINVOKE.Element_Impl_id_num__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Four setters accept a scalar, a VectReal, a VecReal3 or a ModelState; all but the scalar form
  /// rethrow a pending native error. The getter returns an owning VecReal3.
  /// </summary>
  public override void nII_initial(double nII) {
    quadariafebPINVOKE.Element_Impl_nII_initial__SWIG_0(swigCPtr, nII);
  }

  public override void nII_initial(VectReal nII) {
    quadariafebPINVOKE.Element_Impl_nII_initial__SWIG_1(swigCPtr, VectReal.getCPtr(nII));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void nII_initial(SWIGTYPE_p_VecReal3 nII) {
    quadariafebPINVOKE.Element_Impl_nII_initial__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal3.getCPtr(nII));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void nII_initial(ModelState model_state) {
    quadariafebPINVOKE.Element_Impl_nII_initial__SWIG_3(swigCPtr, ModelState.getCPtr(model_state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override SWIGTYPE_p_VecReal3 nII_initial() {
    return new SWIGTYPE_p_VecReal3(quadariafebPINVOKE.Element_Impl_nII_initial__SWIG_4(swigCPtr), true);
  }

  /// <summary>
  /// state and const_state wrap without a zero check, so they never return null. The _pointer
  /// variants below return null for a zero pointer. All four are non-owning and check for a pending
  /// native error.
  /// </summary>
  public override ElementState const_state(ModelState model_state) {
    ElementState ret = new ElementState(quadariafebPINVOKE.Element_Impl_const_state(swigCPtr, ModelState.getCPtr(model_state)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementState state(ModelState model_state) {
    ElementState ret = new ElementState(quadariafebPINVOKE.Element_Impl_state(swigCPtr, ModelState.getCPtr(model_state)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementState state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementState const_state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.Element_Impl_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning VectReal for the given lc and node_ind after the pending check.
  /// </summary>
  public override VectReal SWIG_localForceState(Model model, int lc, int node_ind) {
    VectReal ret = new VectReal(quadariafebPINVOKE.Element_Impl_SWIG_localForceState(swigCPtr, Model.getCPtr(model), lc, node_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both values are returned straight from native calls with no pending check.
  /// </summary>
  public override int SWIG_typeid() {
    return quadariafebPINVOKE.Element_Impl_SWIG_typeid(swigCPtr);
  }

  public override double SWIG_NII_value() {
    return quadariafebPINVOKE.Element_Impl_SWIG_NII_value(swigCPtr);
  }

  /// <summary>
  /// Not an override, so it is reachable only through an Element_Impl reference. The result matrix
  /// wrapper owns its value.
  /// </summary>
  public SWIGTYPE_p_MatReal blowUpToGlobal(SWIGTYPE_p_MatReal k_local) {
    SWIGTYPE_p_MatReal ret = new SWIGTYPE_p_MatReal(quadariafebPINVOKE.Element_Impl_blowUpToGlobal(swigCPtr, SWIGTYPE_p_MatReal.getCPtr(k_local)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
