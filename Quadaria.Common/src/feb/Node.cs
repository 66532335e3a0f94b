/*
 * Wraps a native node object derived from Vertex: each method forwards to quadariafebPINVOKE
 * through swigCPtr, while Vertex holds the upcast pointer. Per-load-case data is chosen by an
 * index (lc, lc_num, lc_ind) or through a Model or ModelState. Positions, load vectors and
 * rotations come back as owning wrappers. The NodeState objects from nodeState, const_nodeState
 * and newNodeState, and the load_cases list, are wrapped without ownership, so disposing them
 * frees no native memory. Errors recorded on the native side during a checked call are rethrown
 * afterwards through SWIGPendingException.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Node : Vertex {
  /// <summary>
  /// Pointer typed as Node. Vertex keeps its own upcast pointer to the same native object.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native node.
  /// </summary>
  internal Node(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Node_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Node obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The new modifier hides the base release. The ownership flag is cleared before Dispose so the
  /// returned pointer survives for its new owner.
  /// </summary>
  internal static new HandleRef swigRelease(Node obj) {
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

  protected override void Dispose(bool disposing) {
    // Deletes through delete_Node only while owned, then zeroes the handle so a repeated call does
    // nothing. The flag is already false when base.Dispose runs, so the base does not delete the
    // node again.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_Node(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Indexes start at 0: x_t, y_t, z_t are 0 to 2 and x_r, y_r, z_r are 3 to 5. n_dofs follows
  /// implicitly as 6, the count of the six entries before it.
  /// </summary>
  public enum DOF {
    x_t = 0,
    y_t,
    z_t,
    x_r,
    y_r,
    z_r,
    n_dofs
  }

  /// <summary>
  /// The overloads without lc_num call separate native constructors.
  /// </summary>
  public Node(double X, double Y, double Z, int lc_num) : this(quadariafebPINVOKE.new_Node__SWIG_1(X, Y, Z, lc_num), true) {
  }

  public Node(double X, double Y, double Z) : this(quadariafebPINVOKE.new_Node__SWIG_2(X, Y, Z), true) {
  }

  /// <summary>
  /// Builds a node from an existing Vertex. A null Vertex reaches native code as a null pointer
  /// through getCPtr.
  /// </summary>
  public Node(Vertex arg0, int lc_num) : this(quadariafebPINVOKE.new_Node__SWIG_3(Vertex.getCPtr(arg0), lc_num), true) {
  }

  public Node(Vertex arg0) : this(quadariafebPINVOKE.new_Node__SWIG_4(Vertex.getCPtr(arg0)), true) {
  }

  public Node(Node arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Node__SWIG_5(Node.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Node(Node arg) : this(quadariafebPINVOKE.new_Node__SWIG_6(Node.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Node assign(Node arg) {
    // Wraps the pointer returned by the native assignment without ownership, so disposing the
    // result never deletes it.
    Node ret = new Node(quadariafebPINVOKE.Node_assign(swigCPtr, Node.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Node_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // The clone is wrapped without ownership, so its native copy is not freed by Dispose. A zero
    // pointer yields null.
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariafebPINVOKE.Node_clone__SWIG_1(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
  }

  /// <summary>
  /// The source is typed Vertex to match the overridden signature, so any Vertex wrapper can be
  /// passed in.
  /// </summary>
  public override void copy(Vertex orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariafebPINVOKE.Node_copy__SWIG_0(swigCPtr, Vertex.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Vertex orig) {
    quadariafebPINVOKE.Node_copy__SWIG_1(swigCPtr, Vertex.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3d updatedPosition(Model model, VectReal lc_facs) {
    // Takes a list of factors with the model, while the next overload takes one load-case index
    // and one factor. Both return an owning Vec3d.
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Node_updatedPosition__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(lc_facs)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d updatedPosition(Model model, int lc_ind, double fac) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Node_updatedPosition__SWIG_1(swigCPtr, Model.getCPtr(model), lc_ind, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vec3d updatedPosition(ModelState state) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Node_updatedPosition__SWIG_2(swigCPtr, ModelState.getCPtr(state)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reaches a separate native entry point from updatedPosition(ModelState). Its result is also an
  /// owning Vec3d.
  /// </summary>
  public Vec3d updatedPositionInc(ModelState state) {
    Vec3d ret = new Vec3d(quadariafebPINVOKE.Node_updatedPositionInc(swigCPtr, ModelState.getCPtr(state)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes the native node's position. The overloads differ in whether lc_num is given and
  /// whether another Node and its Model are passed along with the factor and projector.
  /// </summary>
  public void updatePosition(Model model, double factor, Vec3dProjector projector, int lc_num) {
    quadariafebPINVOKE.Node_updatePosition__SWIG_0(swigCPtr, Model.getCPtr(model), factor, Vec3dProjector.getCPtr(projector), lc_num);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model model, double factor, Vec3dProjector projector) {
    quadariafebPINVOKE.Node_updatePosition__SWIG_1(swigCPtr, Model.getCPtr(model), factor, Vec3dProjector.getCPtr(projector));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model other_model, Node other, double factor, Vec3dProjector projector, int lc_num) {
    quadariafebPINVOKE.Node_updatePosition__SWIG_2(swigCPtr, Model.getCPtr(other_model), Node.getCPtr(other), factor, Vec3dProjector.getCPtr(projector), lc_num);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updatePosition(Model other_model, Node other, double factor, Vec3dProjector projector) {
    quadariafebPINVOKE.Node_updatePosition__SWIG_3(swigCPtr, Model.getCPtr(other_model), Node.getCPtr(other), factor, Vec3dProjector.getCPtr(projector));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sets the position directly from new_position. A null Vec3d is passed as a null pointer.
  /// </summary>
  public void updatePosition(Vec3d new_position) {
    quadariafebPINVOKE.Node_updatePosition__SWIG_4(swigCPtr, Vec3d.getCPtr(new_position));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void updateLocalForces(SWIGTYPE_p_Mat33_GloLoc tmat_l2g) {
    // The transformation matrix is passed by pointer to the native update.
    quadariafebPINVOKE.Node_updateLocalForces(swigCPtr, SWIGTYPE_p_Mat33_GloLoc.getCPtr(tmat_l2g));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NodeState nodeState(Model model, int lc) {
    // Non-owning wrapper: the NodeState stays in native memory, and disposing this wrapper frees
    // nothing.
    NodeState ret = new NodeState(quadariafebPINVOKE.Node_nodeState(swigCPtr, Model.getCPtr(model), lc), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public NodeState const_nodeState(Model model, int lc) {
    // Reaches a separate native entry point from nodeState and is also wrapped without ownership.
    NodeState ret = new NodeState(quadariafebPINVOKE.Node_const_nodeState(swigCPtr, Model.getCPtr(model), lc), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public NodeState newNodeState(int n_total_dofs, int n_global_dofs) {
    // A zero pointer yields null. Otherwise the new state is wrapped without ownership, so
    // disposing the wrapper does not free it.
    IntPtr cPtr = quadariafebPINVOKE.Node_newNodeState(swigCPtr, n_total_dofs, n_global_dofs);
    return (cPtr == IntPtr.Zero) ? null : new NodeState(cPtr, false);
  }

  public SWIGTYPE_p_VecReal globalNodalLoad(int lc) {
    // Returns an owning vector wrapper chosen by load-case index. The parameterless overload
    // reaches a separate native entry point.
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Node_globalNodalLoad__SWIG_0(swigCPtr, lc), true);
  }

  public SWIGTYPE_p_VecReal globalNodalLoad() {
    return new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Node_globalNodalLoad__SWIG_1(swigCPtr), true);
  }

  public SWIGTYPE_p_VecReal globalNodalLoad(ModelState model_state, int lc, double lambda) {
    // The model state, load case and lambda all pass straight to native code. The result is an
    // owning vector.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Node_globalNodalLoad__SWIG_2(swigCPtr, ModelState.getCPtr(model_state), lc, lambda), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecReal globalNodalLoad(ModelState model_state, int lc) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Node_globalNodalLoad__SWIG_3(swigCPtr, ModelState.getCPtr(model_state), lc), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecReal globalNodalLoad(ModelState model_state) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Node_globalNodalLoad__SWIG_4(swigCPtr, ModelState.getCPtr(model_state)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void add(LoadPoint load, int lc) {
    quadariafebPINVOKE.Node_add__SWIG_0(swigCPtr, LoadPoint.getCPtr(load), lc);
  }

  public void add(LoadPoint load) {
    quadariafebPINVOKE.Node_add__SWIG_1(swigCPtr, LoadPoint.getCPtr(load));
  }

  public void add(LoadPoint load, VectIndexes lcs, VectReal facs) {
    // Adds the load with a list of load-case indexes and a list of factors, both passed as native
    // vectors.
    quadariafebPINVOKE.Node_add__SWIG_2(swigCPtr, LoadPoint.getCPtr(load), VectIndexes.getCPtr(lcs), VectReal.getCPtr(facs));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_LazyVectorT_LoadCaseNode_t load_cases() {
    // Wrapped without ownership, so disposing the returned list leaves the node's native load
    // cases intact.
    return new SWIGTYPE_p_LazyVectorT_LoadCaseNode_t(quadariafebPINVOKE.Node_load_cases(swigCPtr), false);
  }

  public void activateElement(bool active) {
    quadariafebPINVOKE.Node_activateElement(swigCPtr, active);
  }

  public bool isActive() {
    return quadariafebPINVOKE.Node_isActive(swigCPtr);
  }

  public double mass() {
    return quadariafebPINVOKE.Node_mass__SWIG_0(swigCPtr);
  }

  public Vec3d massDir() {
    // Owning Vec3d read back from the native node.
    return new Vec3d(quadariafebPINVOKE.Node_massDir(swigCPtr), true);
  }

  /// <summary>
  /// Overload that passes m to native code and returns the native double result.
  /// </summary>
  public double mass(double m) {
    return quadariafebPINVOKE.Node_mass__SWIG_1(swigCPtr, m);
  }

  public void addMass(double m) {
    quadariafebPINVOKE.Node_addMass__SWIG_0(swigCPtr, m);
  }

  public void addMass(double m, Vec3d dir) {
    // The direction is passed by pointer. massDir reads a direction back as a new Vec3d.
    quadariafebPINVOKE.Node_addMass__SWIG_1(swigCPtr, m, Vec3d.getCPtr(dir));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Quaternion rotation(Model model, VectReal facs) {
    // Returns an owning Quaternion. Like updatedPosition, it takes either a list of factors or one
    // load-case index with one factor.
    Quaternion ret = new Quaternion(quadariafebPINVOKE.Node_rotation__SWIG_0(swigCPtr, Model.getCPtr(model), VectReal.getCPtr(facs)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Quaternion rotation(Model model, int lc_ind, double fac) {
    Quaternion ret = new Quaternion(quadariafebPINVOKE.Node_rotation__SWIG_1(swigCPtr, Model.getCPtr(model), lc_ind, fac), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
