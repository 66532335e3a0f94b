/*
 * Wraps a native finite-element node as a managed Vertex subclass, and every member forwards
 * through quadariaPINVOKE to the native object held in swigCPtr. On top of the position inherited
 * from Vertex, a node carries degrees of freedom, loads and forces. Most of these come in
 * overloads that take a load-case index lc, a vector of load-case factors, or neither. A returned
 * wrapper built with true owns a fresh native copy and frees it on Dispose; one built with false
 * aliases storage owned elsewhere, so it must not be used after its owner is freed. Calls that can
 * fail natively check the pending-exception slot and rethrow the exception in managed code.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Node : Vertex {
  /// <summary>
  /// Indexes a node's degree-of-freedom vector: three translations, then three rotations. x_t is 0
  /// and z_r is 5, so n_dofs is 6, the number of entries.
  /// </summary>
  public enum DOF {
    x_t,
    y_t,
    z_t,
    x_r,
    y_r,
    z_r,
    n_dofs
  };

  /// <summary>
  /// Pointer to the Node part of the native object. HandleRef keeps this wrapper reachable for the
  /// length of each native call, so the finalizer cannot run in the middle of one.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its Vertex subobject by Node_SWIGUpcast, while this
  /// class keeps the Node pointer, so each level calls native code with the address it expects.
  /// cMemoryOwn decides whether Dispose deletes the native node.
  /// </summary>
  internal Node(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Node_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Turns a null wrapper into a zero handle, so a null argument reaches native code as a null
  /// pointer instead of throwing a NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(Node obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If a wrapper is collected without an explicit Dispose, the finalizer still releases the native
  /// node it owns.
  /// </summary>
  ~Node() {
    Dispose();
  }

  /// <summary>
  /// Holds a lock on the wrapper, so a Dispose call and the finalizer cannot both delete the node.
  /// The inherited ownership flag is cleared before delete_Node and the pointer is zeroed
  /// afterwards, so a repeated call skips the delete. base.Dispose then handles the Vertex part.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_Node(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Every public constructor takes ownership (true) of the native node it creates, so Dispose or
  /// the finalizer frees that node.
  /// </summary>
  public Node(double X, double Y, double Z, int lc_num) : this(quadariaPINVOKE.new_Node__SWIG_1(X, Y, Z, lc_num), true) {
  }

  public Node(double X, double Y, double Z) : this(quadariaPINVOKE.new_Node__SWIG_2(X, Y, Z), true) {
  }

  public Node(Vertex arg0, int lc_num) : this(quadariaPINVOKE.new_Node__SWIG_3(Vertex.getCPtr(arg0), lc_num), true) {
  }

  public Node(Vertex arg0) : this(quadariaPINVOKE.new_Node__SWIG_4(Vertex.getCPtr(arg0)), true) {
  }

  /// <summary>
  /// Copy constructor that also passes a pointer map to native code, the same map type that clone
  /// and copy accept.
  /// </summary>
  public Node(Node arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_Node__SWIG_5(Node.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
    // This check runs only after this(...) has already wrapped whatever pointer the native copy
    // returned.
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public Node(Node arg) : this(quadariaPINVOKE.new_Node__SWIG_6(Node.getCPtr(arg)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies arg into this node natively and returns a non-owning wrapper around the pointer that
  /// comes back, so disposing the result never frees a node.
  /// </summary>
  public Node assign(Node arg) {
    Node ret = new Node(quadariaPINVOKE.Node_assign(swigCPtr, Node.getCPtr(arg)), false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from native code comes back as null. Otherwise the wrapper is created with
  /// false, so disposing it does not free the native clone.
  /// </summary>
  public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariaPINVOKE.Node_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  public override DeepCloneable clone() {
    IntPtr cPtr = quadariaPINVOKE.Node_clone__SWIG_1(swigCPtr);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Overrides Vertex.copy, so a call made through a Vertex reference that holds a Node reaches
  /// Node_copy.
  /// </summary>
  public override void copy(Vertex orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    quadariaPINVOKE.Node_copy__SWIG_0(swigCPtr, Vertex.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void copy(Vertex orig) {
    quadariaPINVOKE.Node_copy__SWIG_1(swigCPtr, Vertex.getCPtr(orig));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new owned Vec3d computed from the load-case factors. The updatePosition overloads
  /// below return nothing instead.
  /// </summary>
  public Vec3d updatedPosition(VectReal lc_facs) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Node_updatedPosition(swigCPtr, VectReal.getCPtr(lc_facs)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// None of the updatePosition overloads check the pending-exception slot, unlike most calls that
  /// take an object argument.
  /// </summary>
  public void updatePosition(double factor, int lc_num) {
    quadariaPINVOKE.Node_updatePosition__SWIG_0(swigCPtr, factor, lc_num);
  }

  public void updatePosition(double factor) {
    quadariaPINVOKE.Node_updatePosition__SWIG_1(swigCPtr, factor);
  }

  /// <summary>
  /// Passes another node's pointer along with the factor. A null other reaches native code as a
  /// null pointer through getCPtr.
  /// </summary>
  public void updatePosition(Node other, double factor, int lc_num) {
    quadariaPINVOKE.Node_updatePosition__SWIG_2(swigCPtr, Node.getCPtr(other), factor, lc_num);
  }

  public void updatePosition(Node other, double factor) {
    quadariaPINVOKE.Node_updatePosition__SWIG_3(swigCPtr, Node.getCPtr(other), factor);
  }

  /// <summary>
  /// tmat_l2g is an opaque Mat33 pointer passed through unchanged.
  /// </summary>
  public void updateLocalForces(SWIGTYPE_p_Mat33 tmat_l2g) {
    quadariaPINVOKE.Node_updateLocalForces(swigCPtr, SWIGTYPE_p_Mat33.getCPtr(tmat_l2g));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The NodeState wrapper is non-owning and aliases native state, so it must not be used after
  /// this node is disposed.
  /// </summary>
  public NodeState state() {
    NodeState ret = new NodeState(quadariaPINVOKE.Node_state(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Both dofs overloads return a non-owning view of a native vector. SWIG_dofs below returns an
  /// owned VectReal instead.
  /// </summary>
  public SWIGTYPE_p_VecReal dofs(int lc) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_dofs__SWIG_0(swigCPtr, lc), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal dofs() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_dofs__SWIG_1(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// setDofs and addDofs share the same argument shape and differ only in the native call they
  /// make: set versus add.
  /// </summary>
  public void setDofs(SWIGTYPE_p_VecReal dofs, int lc) {
    quadariaPINVOKE.Node_setDofs__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(dofs), lc);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setDofs(SWIGTYPE_p_VecReal dofs) {
    quadariaPINVOKE.Node_setDofs__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(dofs));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addDofs(SWIGTYPE_p_VecReal dofs, int lc) {
    quadariaPINVOKE.Node_addDofs__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(dofs), lc);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addDofs(SWIGTYPE_p_VecReal dofs) {
    quadariaPINVOKE.Node_addDofs__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(dofs));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each getDisplacement overload returns an owned Vec3d. Freeing it does not touch the node.
  /// </summary>
  public Vec3d getDisplacement(int lc) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Node_getDisplacement__SWIG_0(swigCPtr, lc), true);
    return ret;
  }

  public Vec3d getDisplacement() {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Node_getDisplacement__SWIG_1(swigCPtr), true);
    return ret;
  }

  public Vec3d getDisplacement(VectReal lc_fac) {
    Vec3d ret = new Vec3d(quadariaPINVOKE.Node_getDisplacement__SWIG_2(swigCPtr, VectReal.getCPtr(lc_fac)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned native vector, in contrast to dofs, which returns an alias.
  /// </summary>
  public SWIGTYPE_p_VecReal getDisplacementVec(int lc) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_getDisplacementVec__SWIG_0(swigCPtr, lc), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal getDisplacementVec() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_getDisplacementVec__SWIG_1(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Only this factor-vector overload checks the pending-exception slot. The lc and no-argument
  /// overloads do not.
  /// </summary>
  public double squaredDisplacement(VectReal lc_fac) {
    double ret = quadariaPINVOKE.Node_squaredDisplacement__SWIG_0(swigCPtr, VectReal.getCPtr(lc_fac));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double squaredDisplacement(int lc) {
    double ret = quadariaPINVOKE.Node_squaredDisplacement__SWIG_1(swigCPtr, lc);
    return ret;
  }

  public double squaredDisplacement() {
    double ret = quadariaPINVOKE.Node_squaredDisplacement__SWIG_2(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns owned vectors, whereas getFext_global returns a non-owning view.
  /// </summary>
  public SWIGTYPE_p_VecReal nodalLoad(int lc) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_nodalLoad__SWIG_0(swigCPtr, lc), true);
    return ret;
  }

  public SWIGTYPE_p_VecReal nodalLoad() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_nodalLoad__SWIG_1(swigCPtr), true);
    return ret;
  }

  public void updateFext(double lambda) {
    quadariaPINVOKE.Node_updateFext__SWIG_0(swigCPtr, lambda);
  }

  public void updateFext() {
    quadariaPINVOKE.Node_updateFext__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Non-owning view of the native vector, valid only while this node exists.
  /// </summary>
  public SWIGTYPE_p_VecReal getFext_global(int lc) {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_getFext_global__SWIG_0(swigCPtr, lc), false);
    return ret;
  }

  public SWIGTYPE_p_VecReal getFext_global() {
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Node_getFext_global__SWIG_1(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// nDofs is passed through unchanged. For one node, DOF.n_dofs is 6. The result is an owned
  /// native matrix.
  /// </summary>
  public SWIGTYPE_p_augMatT_MatReal_t getFext_local(uint nDofs) {
    SWIGTYPE_p_augMatT_MatReal_t ret = new SWIGTYPE_p_augMatT_MatReal_t(quadariaPINVOKE.Node_getFext_local(swigCPtr, nDofs), true);
    return ret;
  }

  public SWIGTYPE_p_augMatT_MatReal_t getFint_local(uint nDofs) {
    SWIGTYPE_p_augMatT_MatReal_t ret = new SWIGTYPE_p_augMatT_MatReal_t(quadariaPINVOKE.Node_getFint_local(swigCPtr, nDofs), true);
    return ret;
  }

  /// <summary>
  /// Takes lc_num as uint, while most other load-case parameters here are int.
  /// </summary>
  public void initState(uint lc_num) {
    quadariaPINVOKE.Node_initState(swigCPtr, lc_num);
  }

  /// <summary>
  /// Hands the LoadPoint's pointer to native code. The wrapper's ownership flag is left unchanged.
  /// </summary>
  public void add(LoadPoint load, int lc) {
    quadariaPINVOKE.Node_add__SWIG_0(swigCPtr, LoadPoint.getCPtr(load), lc);
  }

  public void add(LoadPoint load) {
    quadariaPINVOKE.Node_add__SWIG_1(swigCPtr, LoadPoint.getCPtr(load));
  }

  public double mass() {
    double ret = quadariaPINVOKE.Node_mass__SWIG_0(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Passes m to native code and returns the double that comes back.
  /// </summary>
  public double mass(double m) {
    double ret = quadariaPINVOKE.Node_mass__SWIG_1(swigCPtr, m);
    return ret;
  }

  /// <summary>
  /// Returns owned VectReal copies that managed code can keep after the node is gone.
  /// </summary>
  public VectReal SWIG_dofs(int lc) {
    VectReal ret = new VectReal(quadariaPINVOKE.Node_SWIG_dofs__SWIG_0(swigCPtr, lc), true);
    return ret;
  }

  public VectReal SWIG_dofs() {
    VectReal ret = new VectReal(quadariaPINVOKE.Node_SWIG_dofs__SWIG_1(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Returns an owned VectReal built natively from this node's dofs and facs.
  /// </summary>
  public VectReal SWIG_scaled_dofs(VectReal facs) {
    VectReal ret = new VectReal(quadariaPINVOKE.Node_SWIG_scaled_dofs(swigCPtr, VectReal.getCPtr(facs)), true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
