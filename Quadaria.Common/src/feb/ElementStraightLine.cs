/*
 * Exposes a native straight line element to managed code as a class derived from Element_Impl.
 * Each method passes swigCPtr, plus the native pointers of its arguments, to a matching
 * quadariafebPINVOKE entry point and wraps whatever pointer comes back. A flag recorded at
 * construction decides which native objects a wrapper deletes when disposed. Methods that read
 * quadariafebPINVOKE.SWIGPendingException after the call turn a native error into a managed
 * exception before returning.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;

public class ElementStraightLine : Element_Impl {
  /// <summary>
  /// Holds the native pointer as this class sees it. The base class is given a converted copy, and
  /// this field is the one used for every call made in this class.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer after ElementStraightLine_SWIGUpcast converts it to the base's
  /// native type, together with the ownership flag. This class keeps the unconverted cPtr for
  /// itself.
  /// </summary>
  internal ElementStraightLine(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ElementStraightLine_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero HandleRef, so passing null as an argument sends a null pointer
  /// to the native side rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(ElementStraightLine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller. It throws if this wrapper does not own the
  /// object. Otherwise it saves the pointer, clears the flag and disposes, so Dispose only zeroes
  /// the handle and leaves the native object alive. For example, an owned wrapper around pointer P
  /// returns P and ends up holding zero. A null argument returns a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(ElementStraightLine obj) {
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
  /// The native object is deleted only when the handle is non-zero and the wrapper owns it. The
  /// flag is cleared before the delete call, so a second Dispose finds nothing to free.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ElementStraightLine(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip the delete. Any further native call
        // then receives a null pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every call, even when the handle was already zero. By this point the inherited
      // ownership flag is false, so the base sees the object as no longer owned.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Copies the contents of orig into this native object. The mapDict overload passes a native
  /// std::map keyed by const void pointers to the native copy. A native failure surfaces here as
  /// the pending exception.
  /// </summary>
  public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.ElementStraightLine_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Element orig) {
    quadariafebPINVOKE.ElementStraightLine_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero result gives null. Otherwise the clone is wrapped with ownership false, so disposing
  /// the returned wrapper does not delete the native clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    return (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
  }

  public override DeepCloneable clone() {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
  }

  public override bool is_line_element() {
    return quadariafebPINVOKE.ElementStraightLine_is_line_element(swigCPtr);
  }

  public override void setNode(int id, Node new_node) {
    quadariafebPINVOKE.ElementStraightLine_setNode(swigCPtr, id, Node.getCPtr(new_node));
  }

  /// <summary>
  /// Returns a non-owning Edge wrapper, or null when the native call yields no pointer.
  /// </summary>
  public Edge edge() {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_edge(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, false);
  }

  public override double characteristicLength() {
    return quadariafebPINVOKE.ElementStraightLine_characteristicLength(swigCPtr);
  }

  public virtual double length() {
    return quadariafebPINVOKE.ElementStraightLine_length(swigCPtr);
  }

  /// <summary>
  /// Declared with new, so this hides rather than overrides any base segment. A call made through a
  /// reference typed as a base class does not reach this method.
  /// </summary>
  public new virtual Seg3d segment() {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_segment(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Seg3d(cPtr, false);
  }

  /// <summary>
  /// lim_distance is passed through unchanged. A null result from the native side comes back as
  /// null, and a found vertex is wrapped without ownership.
  /// </summary>
  public virtual Vertex nearNode(Vertex node, double lim_distance) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_nearNode(swigCPtr, Vertex.getCPtr(node), lim_distance);
    return (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
  }

  public override CooSys coosys_loc() {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_coosys_loc(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
  }

  /// <summary>
  /// Unlike coosys_loc, there is no null test here. The result is always wrapped with ownership
  /// true, so disposing it deletes the native coordinate system.
  /// </summary>
  public virtual CooSys coosys_pri() {
    return new CooSys(quadariafebPINVOKE.ElementStraightLine_coosys_pri(swigCPtr), true);
  }

  public override void updateCooSys() {
    quadariafebPINVOKE.ElementStraightLine_updateCooSys(swigCPtr);
  }

  public override void updatePosition() {
    quadariafebPINVOKE.ElementStraightLine_updatePosition(swigCPtr);
  }

  /// <summary>
  /// The returned vector is owned by the wrapper. The overload without with_ecce calls a separate
  /// native entry rather than supplying a default value here.
  /// </summary>
  public override VectVec3d pointsOnAxis(int n, bool with_ecce) {
    return new VectVec3d(quadariafebPINVOKE.ElementStraightLine_pointsOnAxis__SWIG_0(swigCPtr, n, with_ecce), true);
  }

  public override VectVec3d pointsOnAxis(int n) {
    return new VectVec3d(quadariafebPINVOKE.ElementStraightLine_pointsOnAxis__SWIG_1(swigCPtr, n), true);
  }

  /// <summary>
  /// Returns an owned Vec3d for position pos. The with_ecce overload and the plain overload map to
  /// separate native functions.
  /// </summary>
  public override Vec3d pointOnAxis(double pos, bool with_ecce) {
    return new Vec3d(quadariafebPINVOKE.ElementStraightLine_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
  }

  public override Vec3d pointOnAxis(double pos) {
    return new Vec3d(quadariafebPINVOKE.ElementStraightLine_pointOnAxis__SWIG_1(swigCPtr, pos), true);
  }

  public double bucklingLengthZ() {
    return quadariafebPINVOKE.ElementStraightLine_bucklingLengthZ(swigCPtr);
  }

  public double bucklingLengthY() {
    return quadariafebPINVOKE.ElementStraightLine_bucklingLengthY(swigCPtr);
  }

  public double bucklingLengthLT() {
    return quadariafebPINVOKE.ElementStraightLine_bucklingLengthLT(swigCPtr);
  }

  /// <summary>
  /// The getter wraps the native joint list without ownership, so disposing the result leaves the
  /// element's joints intact. The overload taking a VectJoint sends a list to the native side and
  /// checks for a pending error.
  /// </summary>
  public VectConstJoint joints() {
    return new VectConstJoint(quadariafebPINVOKE.ElementStraightLine_joints__SWIG_0(swigCPtr), false);
  }

  public void joints(VectJoint joints) {
    quadariafebPINVOKE.ElementStraightLine_joints__SWIG_1(swigCPtr, VectJoint.getCPtr(joints));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void addJoint(Joint joint) {
    quadariafebPINVOKE.ElementStraightLine_addJoint(swigCPtr, Joint.getCPtr(joint));
  }

  public override bool hasJoint() {
    return quadariafebPINVOKE.ElementStraightLine_hasJoint(swigCPtr);
  }

  public override int numberOfJoints() {
    return quadariafebPINVOKE.ElementStraightLine_numberOfJoints(swigCPtr);
  }

  public override int numberOfJointDofs() {
    return quadariafebPINVOKE.ElementStraightLine_numberOfJointDofs(swigCPtr);
  }

  /// <summary>
  /// Both the index and the result are plain ints passed straight through. No range check is made
  /// in managed code.
  /// </summary>
  public override int jointInd(int ind) {
    return quadariafebPINVOKE.ElementStraightLine_jointInd(swigCPtr, ind);
  }

  public override Joint joint(int ind) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_joint(swigCPtr, ind);
    return (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
  }

  /// <summary>
  /// The native call runs first and its result is kept. Only then is the pending exception checked,
  /// so on failure the exception replaces the returned value.
  /// </summary>
  public override double axialStrain(ModelState model_state) {
    double ret = quadariafebPINVOKE.ElementStraightLine_axialStrain(swigCPtr, ModelState.getCPtr(model_state));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both split methods return a non-owning wrapper for the node the native side reports, or null
  /// if it returns none. model and split_tolerance are forwarded unchanged.
  /// </summary>
  public override Node splitAtNode(Model model, Node new_node, double split_tolerance) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_splitAtNode(swigCPtr, Model.getCPtr(model), Node.getCPtr(new_node), split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public override Node split(Model model, double position, double split_tolerance) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_split(swigCPtr, Model.getCPtr(model), position, split_tolerance);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// Appends into the caller's VectVec3d p through its native pointer. The overload without factor
  /// calls a separate native entry.
  /// </summary>
  public override void addDeflection(Model model, VectVec3d p, int lc, double factor) {
    quadariafebPINVOKE.ElementStraightLine_addDeflection__SWIG_0(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(p), lc, factor);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void addDeflection(Model model, VectVec3d p, int lc) {
    quadariafebPINVOKE.ElementStraightLine_addDeflection__SWIG_1(swigCPtr, Model.getCPtr(model), VectVec3d.getCPtr(p), lc);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override VectStrain strainsOnAxis(Model model, int n, int lc) {
    VectStrain ret = new VectStrain(quadariafebPINVOKE.ElementStraightLine_strainsOnAxis(swigCPtr, Model.getCPtr(model), n, lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The PointState wrapper is built before the pending-exception check. If the native call failed,
  /// the exception is thrown and the wrapper is dropped. The AtT variants follow the same order,
  /// taking t instead of pos.
  /// </summary>
  public override PointState interiorState(Model model, int lc, double pos, bool with_eccentricity) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_interiorState__SWIG_0(swigCPtr, Model.getCPtr(model), lc, pos, with_eccentricity);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointState interiorState(Model model, int lc, double pos) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_interiorState__SWIG_1(swigCPtr, Model.getCPtr(model), lc, pos);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointState interiorStateAtT(Model model, int lc, double t, bool with_eccentricity) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_interiorStateAtT__SWIG_0(swigCPtr, Model.getCPtr(model), lc, t, with_eccentricity);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointState interiorStateAtT(Model model, int lc, double t) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_interiorStateAtT__SWIG_1(swigCPtr, Model.getCPtr(model), lc, t);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Evaluates states for lists of load cases and positions in one native call. The result is
  /// wrapped with ownership true, so the caller disposes it.
  /// </summary>
  public override VectPointState interiorStates(Model model, VectIndexes lc_vec, VectReal pos_vec, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.ElementStraightLine_interiorStates__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectPointState interiorStates(Model model, VectIndexes lc_vec, VectReal pos_vec) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.ElementStraightLine_interiorStates__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectPointState interiorStatesAtT(Model model, VectIndexes lc_vec, VectReal pos_t, bool with_eccentricity) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.ElementStraightLine_interiorStatesAtT__SWIG_0(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_t), with_eccentricity), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectPointState interiorStatesAtT(Model model, VectIndexes lc_vec, VectReal pos_t) {
    VectPointState ret = new VectPointState(quadariafebPINVOKE.ElementStraightLine_interiorStatesAtT__SWIG_1(swigCPtr, Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_t)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes into the caller's existing VectPointState through its pointer instead of building a new
  /// vector. The native int result is returned after the error check.
  /// </summary>
  public override int updateInteriorStates(VectPointState states, Model model, VectIndexes lc_vec, VectReal pos_vec) {
    int ret = quadariafebPINVOKE.ElementStraightLine_updateInteriorStates(swigCPtr, VectPointState.getCPtr(states), Model.getCPtr(model), VectIndexes.getCPtr(lc_vec), VectReal.getCPtr(pos_vec));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectReal interiorSamplingPoints(int n_samples) {
    return new VectReal(quadariafebPINVOKE.ElementStraightLine_interiorSamplingPoints(swigCPtr, n_samples), true);
  }

  /// <summary>
  /// The native pointer is wrapped as an ElementStraightLineState even though the declared return
  /// type is ElementState. The wrapper does not own the state, and a null pointer gives null.
  /// </summary>
  public override ElementState state_pointer(ModelState model_state) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementStraightLineState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ElementState const_state_pointer(ModelState model_state) {
    global::System.IntPtr cPtr = quadariafebPINVOKE.ElementStraightLine_const_state_pointer(swigCPtr, ModelState.getCPtr(model_state));
    ElementState ret = (cPtr == IntPtr.Zero) ? null : new ElementStraightLineState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning wrapper around a native vector for load case lc.
  /// </summary>
  public SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t load_discontinuities(int lc) {
    return new SWIGTYPE_p_std__vectorT_ElementStraightLineStateDiscontinuity_t(quadariafebPINVOKE.ElementStraightLine_load_discontinuities(swigCPtr, lc), true);
  }

}
}
