/*
 * Exposes a native finite element to .NET as a thin handle wrapper: each method converts its
 * arguments to native handles with the matching getCPtr helpers, calls one entry point in
 * quadariafebPINVOKE and wraps what comes back. Results the native side hands out by pointer or
 * reference are wrapped without ownership, so they stay tied to native objects owned elsewhere,
 * while results built by value are wrapped as owners and freed when their wrapper is disposed.
 * Many calls check SWIGPendingException afterwards and rethrow any error recorded during the
 * native call. The nested interior_deflection_info class wraps a separate native record with its
 * own lifetime and field accessors.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

/// <summary>
/// Two handles refer to one native object: swigCPtr here, used for Element's own calls, and the
/// base class's handle, used by DeepCloneable; the inherited swigCMemOwn flag decides whether
/// disposal deletes it.
/// </summary>
public class Element : DeepCloneable {
  /// <summary>
  /// Holds the Element pointer together with this wrapper. It becomes a zero handle after Dispose,
  /// and later calls then pass a null native pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is first converted by Element_SWIGUpcast so the base stores the pointer for its
  /// own type, while swigCPtr keeps the unconverted Element pointer; cMemoryOwn true means this
  /// wrapper deletes the native object when disposed.
  /// </summary>
  internal Element(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Element_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native call receives a null pointer instead of
  /// the method throwing a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(Element obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller: the wrapper gives up its claim, is disposed without
  /// deleting the native object, and the raw handle is returned. A wrapper that does not own its
  /// object cannot be released and throws; a null wrapper yields a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(Element obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // The handle has to be saved before Dispose, because Dispose replaces swigCPtr with a zero
      // handle.
      HandleRef ptr = obj.swigCPtr;
      // Clearing the flag first makes the following Dispose skip delete_Element, so the native
      // object outlives this wrapper.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Deletes the native Element only when this wrapper owns it. In every case the handle is zeroed
  /// and base disposal follows, so a second call finds a zero handle and skips the delete.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Locking the wrapper stops two threads disposing at the same time from both passing the zero
    // check and deleting the object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Element(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base is disposed while the lock is still held, so the base's handle is cleared in the
      // same step as swigCPtr.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The native result is wrapped with ownership false, so disposing the returned Element never
  /// deletes the object it refers to.
  /// </summary>
  public Element assign(Element arg) {
    Element ret = new Element(quadariafebPINVOKE.Element_assign(swigCPtr, Element.getCPtr(arg)), false);
    // Native errors are not thrown across the P/Invoke boundary; they are recorded as pending and
    // rethrown here, after the call returns and before the result is handed back.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// mapDict is passed to the native clone by handle alongside this element. A zero result becomes
  /// null, and a non-zero one is wrapped with ownership false, so disposing the returned wrapper
  /// does not free the native copy.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Element_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
  }

  /// <summary>
  /// Uses a separate native entry point that takes no map; the null and ownership handling match
  /// the overload above.
  /// </summary>
  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Element_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
  }

  /// <summary>
  /// Passes orig and mapDict by handle to the native copy, which works on this element, and then
  /// rethrows any pending native error.
  /// </summary>
  public virtual void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Element_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as above, through the native entry point that takes no map argument.
  /// </summary>
  public virtual void copy(Element orig) {
    quadariafebPINVOKE.Element_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native call returns a zero pointer when it produces no ElementStraightLine for this
  /// element, so a null result here lets callers test the element's kind. asTriShell3D and
  /// asTriMembrane3D below follow the same pattern.
  /// </summary>
  public virtual ElementStraightLine asElementStraightLine() {
    IntPtr cPtr = quadariafebPINVOKE.Element_asElementStraightLine(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
  }

  public virtual TriShell3D asTriShell3D() {
    IntPtr cPtr = quadariafebPINVOKE.Element_asTriShell3D(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriShell3D(cPtr, false);
  }

  public virtual TriMembrane3D asTriMembrane3D() {
    IntPtr cPtr = quadariafebPINVOKE.Element_asTriMembrane3D(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
  }

  /// <summary>
  /// Answered by the native object on every call; nothing is cached on the .NET side.
  /// </summary>
  public virtual bool is_line_element() {
    return quadariafebPINVOKE.Element_is_line_element(swigCPtr);
  }

  /// <summary>
  /// Unlike the pointer-returning accessors, the result is wrapped without a zero check, and it
  /// does not own the native node.
  /// </summary>
  public virtual Node node(int id) {
    return new Node(quadariafebPINVOKE.Element_node(swigCPtr, id), false);
  }

  /// <summary>
  /// new_node is passed by handle only. A null node goes through as a null pointer, and the
  /// wrapper's ownership flag is left unchanged.
  /// </summary>
  public virtual void setNode(int id, Node new_node) {
    quadariafebPINVOKE.Element_setNode(swigCPtr, id, Node.getCPtr(new_node));
  }

  /// <summary>
  /// Wraps the element's native vertex vector with ownership false, so the wrapper refers to native
  /// data and has no managed list behind it.
  /// </summary>
  public virtual SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
    return new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariafebPINVOKE.Element_vertexes(swigCPtr), false);
  }

  public virtual VertexSet vertexSet() {
    IntPtr cPtr = quadariafebPINVOKE.Element_vertexSet(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
  }

  /// <summary>
  /// Not virtual, unlike most members here, so subclasses cannot override the count on the .NET
  /// side.
  /// </summary>
  public int nNodes() {
    return quadariafebPINVOKE.Element_nNodes(swigCPtr);
  }

  public virtual SWIGTYPE_p_DofInfoElem dofInfo() {
    return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.Element_dofInfo(swigCPtr), false);
  }

  public virtual double characteristicLength() {
    return quadariafebPINVOKE.Element_characteristicLength(swigCPtr);
  }

  public virtual double volume() {
    return quadariafebPINVOKE.Element_volume(swigCPtr);
  }

  public virtual double weight() {
    return quadariafebPINVOKE.Element_weight(swigCPtr);
  }

  public virtual double weight_per_unit() {
    return quadariafebPINVOKE.Element_weight_per_unit(swigCPtr);
  }

  /// <summary>
  /// The direction comes back as a new native vector that this Vec3d owns; disposing it frees that
  /// copy. The overload without edge_ind calls a separate native entry point.
  /// </summary>
  public virtual Vec3d direction(int edge_ind) {
    return new Vec3d(quadariafebPINVOKE.Element_direction__SWIG_0(swigCPtr, edge_ind), true);
  }

  public virtual Vec3d direction() {
    return new Vec3d(quadariafebPINVOKE.Element_direction__SWIG_1(swigCPtr), true);
  }

  public virtual bool openTopology() {
    return quadariafebPINVOKE.Element_openTopology(swigCPtr);
  }

  /// <summary>
  /// Splits through the native model at new_node within split_tolerance. A zero pointer from the
  /// native side becomes null; otherwise the returned Node is wrapped without ownership.
  /// </summary>
  public virtual Node splitAtNode(Model femodel, Node new_node, double split_tolerance) {
    IntPtr cPtr = quadariafebPINVOKE.Element_splitAtNode__SWIG_0(swigCPtr, Model.getCPtr(femodel), Node.getCPtr(new_node), split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Separate native entry point without a tolerance argument; null and ownership handling as
  /// above.
  /// </summary>
  public virtual Node splitAtNode(Model femodel, Node new_node) {
    IntPtr cPtr = quadariafebPINVOKE.Element_splitAtNode__SWIG_1(swigCPtr, Model.getCPtr(femodel), Node.getCPtr(new_node));
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Splits at a numeric position rather than at a given node, with the same null and non-owning
  /// handling of the returned Node.
  /// </summary>
  public virtual Node split(Model femodel, double position, double split_tolerance) {
    IntPtr cPtr = quadariafebPINVOKE.Element_split__SWIG_0(swigCPtr, Model.getCPtr(femodel), position, split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public virtual Node split(Model femodel, double position) {
    IntPtr cPtr = quadariafebPINVOKE.Element_split__SWIG_1(swigCPtr, Model.getCPtr(femodel), position);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Both containers are passed by handle so the native side works on the caller's native objects.
  /// Any native error is rethrown.
  /// </summary>
  public virtual void add_split_ind(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems, VectIndexes inds) {
    quadariafebPINVOKE.Element_add_split_ind(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems), VectIndexes.getCPtr(inds));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The overload with ind and the one without reach different native entry points.
  /// </summary>
  public virtual int splitElemInd() {
    return quadariafebPINVOKE.Element_splitElemInd__SWIG_0(swigCPtr);
  }

  public virtual int splitElemInd(int ind) {
    return quadariafebPINVOKE.Element_splitElemInd__SWIG_1(swigCPtr, ind);
  }

  /// <summary>
  /// The returned point is an owned copy, so it stays valid even if the model changes afterwards.
  /// </summary>
  public virtual Vec3d boundaryPoint(Model femodel, int ind) {
    return new Vec3d(quadariafebPINVOKE.Element_boundaryPoint(swigCPtr, Model.getCPtr(femodel), ind), true);
  }

  /// <summary>
  /// Active state and soft-kill status are separate native flags, set through activate and softkill
  /// and read through isActive and softKilled.
  /// </summary>
  public virtual void activate(bool active) {
    quadariafebPINVOKE.Element_activate(swigCPtr, active);
  }

  public virtual bool isActive() {
    return quadariafebPINVOKE.Element_isActive(swigCPtr);
  }

  public virtual void softkill(bool soft_kill_status) {
    quadariafebPINVOKE.Element_softkill(swigCPtr, soft_kill_status);
  }

  public virtual bool softKilled() {
    return quadariafebPINVOKE.Element_softKilled(swigCPtr);
  }

  /// <summary>
  /// Computed for load case lc against the given model; the Vec3d owns the result, and native
  /// errors are rethrown only after the wrapper has been created.
  /// </summary>
  public virtual Vec3d meanDisp(Model model, int lc) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Element_meanDisp__SWIG_0(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same computation through the native entry point without a load case argument.
  /// </summary>
  public virtual Vec3d meanDisp(Model model) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Element_meanDisp__SWIG_1(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vec3d centerPoint() {
    return new Vec3d(quadariafebPINVOKE.Element_centerPoint(swigCPtr), true);
  }

  /// <summary>
  /// A zero pointer becomes null; otherwise the coordinate system is wrapped without ownership.
  /// </summary>
  public virtual CooSys coosys_loc() {
    IntPtr cPtr = quadariafebPINVOKE.Element_coosys_loc(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
  }

  /// <summary>
  /// Returns an owned point at pos on the element axis, and with_ecce picks between the two
  /// eccentricity variants. The single-argument overload uses a separate native entry point.
  /// </summary>
  public virtual Vec3d pointOnAxis(double pos, bool with_ecce) {
    return new Vec3d(quadariafebPINVOKE.Element_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
  }

  public virtual Vec3d pointOnAxis(double pos) {
    return new Vec3d(quadariafebPINVOKE.Element_pointOnAxis__SWIG_1(swigCPtr, pos), true);
  }

  /// <summary>
  /// Returns an owned list of points; the one- and zero-argument overloads call their own native
  /// entry points.
  /// </summary>
  public virtual VectVec3d pointsOnAxis(int n, bool with_ecce) {
    return new VectVec3d(quadariafebPINVOKE.Element_pointsOnAxis__SWIG_0(swigCPtr, n, with_ecce), true);
  }

  public virtual VectVec3d pointsOnAxis(int n) {
    return new VectVec3d(quadariafebPINVOKE.Element_pointsOnAxis__SWIG_1(swigCPtr, n), true);
  }

  public virtual VectVec3d pointsOnAxis() {
    return new VectVec3d(quadariafebPINVOKE.Element_pointsOnAxis__SWIG_2(swigCPtr), true);
  }

  /// <summary>
  /// No pending-error check follows this call, unlike the overload that takes load case and factor
  /// lists.
  /// </summary>
  public virtual void add(int lc, Load load) {
    quadariafebPINVOKE.Element_add__SWIG_0(swigCPtr, lc, Load.getCPtr(load));
  }

  /// <summary>
  /// lcs and facs are passed by handle, and any native error is rethrown after the call.
  /// </summary>
  public virtual void add(Load load, VectIndexes lcs, VectReal facs) {
    quadariafebPINVOKE.Element_add__SWIG_1(swigCPtr, Load.getCPtr(load), VectIndexes.getCPtr(lcs), VectReal.getCPtr(facs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the element's native load case container with ownership false.
  /// </summary>
  public virtual SWIGTYPE_p_LazyVectorT_LoadCaseElement_t load_cases() {
    return new SWIGTYPE_p_LazyVectorT_LoadCaseElement_t(quadariafebPINVOKE.Element_load_cases(swigCPtr), false);
  }

  /// <summary>
  /// Wrapped without a zero check and without ownership.
  /// </summary>
  public virtual LoadCaseElement load_case(int lc) {
    return new LoadCaseElement(quadariafebPINVOKE.Element_load_case(swigCPtr, lc), false);
  }

  /// <summary>
  /// Each interiorState variant returns null on a zero pointer, or a non-owning PointState
  /// otherwise. The pending check runs after wrapping, so an error can still be raised even when a
  /// wrapper was built.
  /// </summary>
  public virtual PointState interiorState(Model model, int lc, double pos, bool with_eccentricity) {
    IntPtr cPtr = quadariafebPINVOKE.Element_interiorState__SWIG_0(swigCPtr, Model.getCPtr(model), lc, pos, with_eccentricity);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PointState interiorState(Model model, int lc, double pos) {
    IntPtr cPtr = quadariafebPINVOKE.Element_interiorState__SWIG_1(swigCPtr, Model.getCPtr(model), lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same shape as interiorState but through the AtT native entry points; the position argument is
  /// still passed as pos.
  /// </summary>
  public virtual PointState interiorStateAtT(Model model, int lc, double pos, bool with_eccentricity) {
    IntPtr cPtr = quadariafebPINVOKE.Element_interiorStateAtT__SWIG_0(swigCPtr, Model.getCPtr(model), lc, pos, with_eccentricity);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PointState interiorStateAtT(Model model, int lc, double pos) {
    IntPtr cPtr = quadariafebPINVOKE.Element_interiorStateAtT__SWIG_1(swigCPtr, Model.getCPtr(model), lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned vector of states for the given load case and position lists; both lists are
  /// passed by handle.
  /// </summary>
  public virtual VectPointState interiorStates(Model model, VectIndexes lc_vec, VectReal pos_vec, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.Element_interiorStates__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectPointState interiorStates(Model model, VectIndexes lc_vec, VectReal pos_vec) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.Element_interiorStates__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as interiorStates but through the AtT entry points, with the second list named t_vec.
  /// </summary>
  public virtual VectPointState interiorStatesAtT(Model model, VectIndexes lc_vec, VectReal t_vec, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.Element_interiorStatesAtT__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(t_vec), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectPointState interiorStatesAtT(Model model, VectIndexes lc_vec, VectReal t_vec) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.Element_interiorStatesAtT__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(t_vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native integer result unchanged; states is passed by handle alongside the load
  /// case and position lists.
  /// </summary>
  public virtual int updateInteriorStates(VectPointState states, Model model, VectIndexes lc_vec, VectReal pos_vec) {
    int ret = quadariafebPINVOKE.Element_updateInteriorStates(swigCPtr, VectPointState.getCPtr(states), Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// n_samples is forwarded as is; the returned VectReal owns its native data.
  /// </summary>
  public virtual VectReal interiorSamplingPoints(int n_samples) {
    return new VectReal(quadariafebPINVOKE.Element_interiorSamplingPoints(swigCPtr, n_samples), true);
  }

  /// <summary>
  /// Reads from a ModelState rather than from a Model and load case.
  /// </summary>
  public virtual double axialStrain(ModelState model_state) {
    double ret = quadariafebPINVOKE.Element_axialStrain(swigCPtr, ModelState.getCPtr(model_state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Four strain overloads: the two taking a position list return an owned VectStrain, and the two
  /// without one return an owned CroSecStrain. Each omitted argument selects its own native entry
  /// point.
  /// </summary>
  public virtual VectStrain strain(Model model, VectReal pos, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Element_strain__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectStrain strain(Model model, VectReal pos) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Element_strain__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CroSecStrain strain(Model model, int lc) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Element_strain__SWIG_2(swigCPtr, Model.getCPtr(model), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CroSecStrain strain(Model model) {
    CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.Element_strain__SWIG_3(swigCPtr, Model.getCPtr(model)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned native vector of interior_deflection_info records, with projs passed by
  /// handle. The overload without lc calls its own entry point.
  /// </summary>
  public virtual SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector projs, int lc) {
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Element_maxInteriorDeflection__SWIG_0(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(projs), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t maxInteriorDeflection(Model model, int n_samples, VectVec3dProjector projs) {
    SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t ret = new SWIGTYPE_p_std__vectorT_Element__interior_deflection_info_t(quadariafebPINVOKE.Element_maxInteriorDeflection__SWIG_1(swigCPtr, Model.getCPtr(model), n_samples, VectVec3dProjector.getCPtr(projs)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns owned global deflections for the positions in pos; native errors are rethrown after
  /// the wrapper is built.
  /// </summary>
  public virtual VectVec3d deflection_global(Model model, VectReal pos, int lc) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Element_deflection_global__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectVec3d deflection_global(Model model, VectReal pos) {
    VectVec3d ret = new VectVec3d(quadariafebPINVOKE.Element_deflection_global__SWIG_1(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(pos)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes p by handle together with the load case and factor; the overload without factor calls a
  /// separate native entry point.
  /// </summary>
  public virtual void addDeflection(Model model, VectVec3d p, int lc, double factor) {
    quadariafebPINVOKE.Element_addDeflection__SWIG_0(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(p), lc, factor);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void addDeflection(Model model, VectVec3d p, int lc) {
    quadariafebPINVOKE.Element_addDeflection__SWIG_1(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(p), lc);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the handle of c is passed; the Joint wrapper's ownership flag is not changed here.
  /// </summary>
  public virtual void addJoint(Joint c) {
    quadariafebPINVOKE.Element_addJoint(swigCPtr, Joint.getCPtr(c));
  }

  public virtual bool hasJoint() {
    return quadariafebPINVOKE.Element_hasJoint(swigCPtr);
  }

  public virtual int numberOfJoints() {
    return quadariafebPINVOKE.Element_numberOfJoints(swigCPtr);
  }

  public virtual int numberOfJointDofs() {
    return quadariafebPINVOKE.Element_numberOfJointDofs(swigCPtr);
  }

  public virtual int jointInd(int ind) {
    return quadariafebPINVOKE.Element_jointInd(swigCPtr, ind);
  }

  /// <summary>
  /// A zero pointer from the native side becomes null; otherwise the Joint is wrapped without
  /// ownership.
  /// </summary>
  public virtual Joint joint(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.Element_joint(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
  }

  /// <summary>
  /// Neither update call takes arguments or checks for pending native errors.
  /// </summary>
  public virtual void updatePosition() {
    quadariafebPINVOKE.Element_updatePosition(swigCPtr);
  }

  public virtual void updateCooSys() {
    quadariafebPINVOKE.Element_updateCooSys(swigCPtr);
  }

  public virtual VectStrain strainsOnAxis(Model model, int n, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.Element_strainsOnAxis(swigCPtr, Model.getCPtr(model), n, lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three work overloads differ only in how many load case arguments reach the native side;
  /// each one rethrows pending errors.
  /// </summary>
  public virtual double work(Model model, int lc1, int lc2) {
    double ret = quadariafebPINVOKE.Element_work__SWIG_0(swigCPtr, Model.getCPtr(model), lc1, lc2);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double work(Model model, int lc1) {
    double ret = quadariafebPINVOKE.Element_work__SWIG_1(swigCPtr, Model.getCPtr(model), lc1);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double work(Model model) {
    double ret = quadariafebPINVOKE.Element_work__SWIG_2(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null on a zero pointer; otherwise the state is wrapped without ownership, so disposing
  /// the wrapper leaves the native state alive.
  /// </summary>
  public virtual ElementState newState(ModelState model_state, int boundary_state_ind) {
    IntPtr cPtr = quadariafebPINVOKE.Element_newState(swigCPtr, ModelState.getCPtr(model_state), boundary_state_ind);
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership false and without a zero check.
  /// </summary>
  public virtual ElementCroSec crosec() {
    return new ElementCroSec(quadariafebPINVOKE.Element_crosec__SWIG_0(swigCPtr), false);
  }

  /// <summary>
  /// The overload with an argument passes p by handle and returns the native result, also without
  /// ownership.
  /// </summary>
  public virtual ElementCroSec crosec(ElementCroSec p) {
    ElementCroSec ret = new ElementCroSec(quadariafebPINVOKE.Element_crosec__SWIG_1(swigCPtr, ElementCroSec.getCPtr(p)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The zero-argument overload and the one taking flg call different native entry points, and both
  /// return the native bool.
  /// </summary>
  public virtual bool allowIntersection() {
    return quadariafebPINVOKE.Element_allowIntersection__SWIG_0(swigCPtr);
  }

  public virtual bool allowIntersection(bool flg) {
    return quadariafebPINVOKE.Element_allowIntersection__SWIG_1(swigCPtr, flg);
  }

  public virtual bool is_eccentric() {
    return quadariafebPINVOKE.Element_is_eccentric(swigCPtr);
  }

  /// <summary>
  /// The overload with ecce passes it by handle and checks for pending errors; the single-argument
  /// one does neither. Both return null on a zero pointer.
  /// </summary>
  public virtual Eccentricity eccNum(int ind) {
    IntPtr cPtr = quadariafebPINVOKE.Element_eccNum__SWIG_0(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
  }

  public virtual Eccentricity eccNum(int ind, Eccentricity ecce) {
    IntPtr cPtr = quadariafebPINVOKE.Element_eccNum__SWIG_1(swigCPtr, ind, Eccentricity.getCPtr(ecce));
    Eccentricity ret = (cPtr == IntPtr.Zero) ? null : new Eccentricity(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns owned copies; the overload without ind calls its own native entry point.
  /// </summary>
  public virtual Vec3d ecc_local(int ind) {
    return new Vec3d(quadariafebPINVOKE.Element_ecc_local__SWIG_0(swigCPtr, ind), true);
  }

  public virtual Vec3d ecc_local() {
    return new Vec3d(quadariafebPINVOKE.Element_ecc_local__SWIG_1(swigCPtr), true);
  }

  /// <summary>
  /// Forwards new_ind and returns the native integer result; the zero-argument overload below calls
  /// a separate entry point.
  /// </summary>
  public virtual int ind(int new_ind) {
    return quadariafebPINVOKE.Element_ind__SWIG_0(swigCPtr, new_ind);
  }

  public virtual int ind() {
    return quadariafebPINVOKE.Element_ind__SWIG_1(swigCPtr);
  }

  public virtual int id_num(int ind) {
    return quadariafebPINVOKE.Element_id_num__SWIG_0(swigCPtr, ind);
  }

  public virtual int id_num() {
    return quadariafebPINVOKE.Element_id_num__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// visitor is passed by handle, and any error raised during the native call is rethrown here.
  /// </summary>
  public virtual void accept(ElementVisitor visitor) {
    quadariafebPINVOKE.Element_accept(swigCPtr, ElementVisitor.getCPtr(visitor));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four setters take a scalar, a VectReal, a VecReal3 handle or a ModelState. Only the scalar
  /// overload skips the pending-error check.
  /// </summary>
  public virtual void nII_initial(double nII) {
    quadariafebPINVOKE.Element_nII_initial__SWIG_0(swigCPtr, nII);
  }

  public virtual void nII_initial(VectReal nII) {
    quadariafebPINVOKE.Element_nII_initial__SWIG_1(swigCPtr, VectReal.getCPtr(nII));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void nII_initial(SWIGTYPE_p_VecReal3 nII) {
    quadariafebPINVOKE.Element_nII_initial__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal3.getCPtr(nII));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void nII_initial(ModelState model_state) {
    quadariafebPINVOKE.Element_nII_initial__SWIG_3(swigCPtr, ModelState.getCPtr(model_state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The getter returns an owned VecReal3 wrapper around the native result.
  /// </summary>
  public virtual SWIGTYPE_p_VecReal3 nII_initial() {
    return new SWIGTYPE_p_VecReal3(quadariafebPINVOKE.Element_nII_initial__SWIG_4(swigCPtr), true);
  }

  /// <summary>
  /// const_state and state wrap the result without a zero check, while the _pointer variants below
  /// map a zero pointer to null. All four are non-owning.
  /// </summary>
  public virtual ElementState const_state(ModelState model_state) {
    ElementState ret = new ElementState(quadariafebPINVOKE.Element_const_state(swigCPtr, ModelState.getCPtr(model_state)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ElementState state(ModelState model_state) {
    ElementState ret = new ElementState(quadariafebPINVOKE.Element_state(swigCPtr, ModelState.getCPtr(model_state)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ElementState state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.Element_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ElementState const_state_pointer(ModelState model_state) {
    IntPtr cPtr = quadariafebPINVOKE.Element_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned VectReal of local forces for node_ind in load case lc, and rethrows native
  /// errors.
  /// </summary>
  public virtual VectReal SWIG_localForceState(Model model, int lc, int node_ind) {
    VectReal ret = new VectReal(quadariafebPINVOKE.Element_SWIG_localForceState(swigCPtr, Model.getCPtr(model), lc, node_ind), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both values come straight from the native element with no conversion.
  /// </summary>
  public virtual int SWIG_typeid() {
    return quadariafebPINVOKE.Element_SWIG_typeid(swigCPtr);
  }

  public virtual double SWIG_NII_value() {
    return quadariafebPINVOKE.Element_SWIG_NII_value(swigCPtr);
  }

  /// <summary>
  /// Owns its native record when built through a public constructor. When created with ownership
  /// false it only refers to a record held elsewhere, and disposal then leaves that record alone.
  /// </summary>
  public class interior_deflection_info : global::System.IDisposable {
    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    /// <summary>
    /// Public, so any code can change whether Dispose deletes the native record.
    /// </summary>
    public bool swigCMemOwn;

    internal interior_deflection_info(global::System.IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Element.interior_deflection_info obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// The finalizer only runs Dispose(false); because Dispose() suppresses it, an explicitly
    /// disposed object skips this path.
    /// </summary>
    ~interior_deflection_info() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      global::System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Deletes the native record only when it is owned, then zeroes the handle so repeated calls do
    /// nothing. The lock stops the finalizer thread and an explicit Dispose from both deleting the
    /// record.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != global::System.IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_Element_interior_deflection_info(swigCPtr);
          }
          swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Creates and owns a new native record from the two vectors and pos. If the native side
    /// records an error, it is thrown after the wrapper has already taken ownership.
    /// </summary>
    public interior_deflection_info(Vec3d deflection_, Vec3d disp_prj_, double pos_) : this(quadariafebPINVOKE.new_Element_interior_deflection_info__SWIG_0(Vec3d.getCPtr(deflection_), Vec3d.getCPtr(disp_prj_), pos_), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Creates and owns a native record through the constructor entry point that takes no
    /// arguments.
    /// </summary>
    public interior_deflection_info() : this(quadariafebPINVOKE.new_Element_interior_deflection_info__SWIG_1(), true) {
    }

    /// <summary>
    /// The setter passes the Vec3d by handle to the native field setter; a null value goes through
    /// as a null pointer.
    /// </summary>
    public Vec3d disp {
      set {
        quadariafebPINVOKE.Element_interior_deflection_info_disp_set(swigCPtr, Vec3d.getCPtr(value));
      } 
      // The getter wraps the native field pointer with ownership false, so the returned Vec3d is
      // valid only while this record is alive; a zero pointer becomes null.
      get {
        global::System.IntPtr cPtr = quadariafebPINVOKE.Element_interior_deflection_info_disp_get(swigCPtr);
        return (cPtr == global::System.IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      } 
    }

    /// <summary>
    /// Same set and get pattern as disp, for the disp_prj field.
    /// </summary>
    public Vec3d disp_prj {
      set {
        quadariafebPINVOKE.Element_interior_deflection_info_disp_prj_set(swigCPtr, Vec3d.getCPtr(value));
      } 
      get {
        global::System.IntPtr cPtr = quadariafebPINVOKE.Element_interior_deflection_info_disp_prj_get(swigCPtr);
        return (cPtr == global::System.IntPtr.Zero) ? null : new Vec3d(cPtr, false);
      } 
    }

    /// <summary>
    /// A plain double field that is read from and written to the native record on every access.
    /// </summary>
    public double pos {
      set {
        quadariafebPINVOKE.Element_interior_deflection_info_pos_set(swigCPtr, value);
      } 
      get {
        return quadariafebPINVOKE.Element_interior_deflection_info_pos_get(swigCPtr);
      } 
    }

  }

}

}
