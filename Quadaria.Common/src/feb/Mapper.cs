/*
 * Wraps a native mapper object, built from a Model, in a managed class that calls into
 * quadariafebPINVOKE. Each public method passes the stored native pointer, plus the native
 * pointers of its arguments, to a native entry point. It then checks SWIGPendingException and
 * rethrows any exception the native side recorded during the call. The swigCMemOwnBase flag
 * decides whether Dispose or the finalizer deletes the native object. Results come back as plain
 * ints and bools, or as new wrappers that either take or decline ownership of the returned native
 * memory.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class Mapper : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. HandleRef keeps the wrapper reachable for the length
  /// of each P/Invoke call, so the finalizer cannot delete the object partway through a call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Wrappers built with false, such as the
  /// one assign returns, leave deletion to another owner.
  /// </summary>
  private bool swigCMemOwnBase;

  internal Mapper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Mapper obj) {
    // A null Mapper becomes a zero handle, so native calls receive a null pointer instead of the
    // wrapper throwing a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Mapper() {
    // Finalizer path: deletes owned native memory when Dispose was never called.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Dispose has already released the native object, so the finalizer is no longer needed.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock stops two Dispose calls on the same wrapper from both seeing a live handle.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // The flag is cleared before delete_Mapper and the handle is zeroed after it. A second
          // Dispose then finds a zero handle and does nothing, instead of deleting twice.
          swigCMemOwnBase = false;
          quadariafebPINVOKE.delete_Mapper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Builds a new native mapper for the model and owns it (true). The pending check runs after the
  /// constructor chain, so a native failure surfaces as an exception after the wrapper already
  /// exists.
  /// </summary>
  public Mapper(Model model) : this(quadariafebPINVOKE.new_Mapper__SWIG_0(Model.getCPtr(model)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor: makes a new owned native object from arg.
  /// </summary>
  public Mapper(Mapper arg) : this(quadariafebPINVOKE.new_Mapper__SWIG_1(Mapper.getCPtr(arg)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public Mapper assign(Mapper arg) {
    // Built with ownership false, so disposing the returned wrapper never deletes the native
    // object it refers to.
    Mapper ret = new Mapper(quadariafebPINVOKE.Mapper_assign(swigCPtr, Mapper.getCPtr(arg)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Mapper clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
    IntPtr cPtr = quadariafebPINVOKE.Mapper_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
    // A zero pointer from the native clone becomes null. Otherwise the caller gets an owning
    // wrapper and must dispose it. mapDict passes through to the native overload unchanged.
    Mapper ret = (cPtr == IntPtr.Zero) ? null : new Mapper(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Mapper clone() {
    IntPtr cPtr = quadariafebPINVOKE.Mapper_clone__SWIG_1(swigCPtr);
    Mapper ret = (cPtr == IntPtr.Zero) ? null : new Mapper(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void copy(Mapper orig) {
    quadariafebPINVOKE.Mapper_copy(swigCPtr, Mapper.getCPtr(orig));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two update overloads call separate native entry points. The parameterless one passes no
  /// jointDOFCondensation value at all.
  /// </summary>
  public void update(bool jointDOFCondensation) {
    quadariafebPINVOKE.Mapper_update__SWIG_0(swigCPtr, jointDOFCondensation);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void update() {
    quadariafebPINVOKE.Mapper_update__SWIG_1(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void touch() {
    quadariafebPINVOKE.Mapper_touch(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing, so any result can only come back through the vectors passed by pointer.
  /// </summary>
  public void globalNodalDisps(SWIGTYPE_p_VecReal d, SWIGTYPE_p_VecVecReal d_global_nodal) {
    quadariafebPINVOKE.Mapper_globalNodalDisps(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(d), SWIGTYPE_p_VecVecReal.getCPtr(d_global_nodal));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The equNum overloads, like the dofNum and isActive ones, pick a native entry point by argument
  /// type. The int overloads take an index instead of an object.
  /// </summary>
  public int equNum(BoundaryCondition bc) {
    int ret = quadariafebPINVOKE.Mapper_equNum__SWIG_0(swigCPtr, BoundaryCondition.getCPtr(bc));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int equNum(Node node) {
    int ret = quadariafebPINVOKE.Mapper_equNum__SWIG_1(swigCPtr, Node.getCPtr(node));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecIndexes equNums() {
    // The index-vector getters wrap the returned pointer without ownership, so disposing the
    // result never frees it.
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mapper_equNums(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecIndexes invEquNums() {
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mapper_invEquNums(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecIndexes equNumJoints() {
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mapper_equNumJoints(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecIndexes dofNumJoints() {
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mapper_dofNumJoints(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int dofNumTotal(Node node) {
    int ret = quadariafebPINVOKE.Mapper_dofNumTotal__SWIG_0(swigCPtr, Node.getCPtr(node));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int dofNumTotal(int ind) {
    int ret = quadariafebPINVOKE.Mapper_dofNumTotal__SWIG_1(swigCPtr, ind);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecIndexes dofNumsTotal() {
    SWIGTYPE_p_VecIndexes ret = new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.Mapper_dofNumsTotal(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int dofNumGlobal(Node node) {
    int ret = quadariafebPINVOKE.Mapper_dofNumGlobal__SWIG_0(swigCPtr, Node.getCPtr(node));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int dofNumGlobal(int i) {
    int ret = quadariafebPINVOKE.Mapper_dofNumGlobal__SWIG_1(swigCPtr, i);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int numEquations() {
    int ret = quadariafebPINVOKE.Mapper_numEquations(swigCPtr);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DofInfoElementMatrix addEquationNumbersToMatrix(Element elem, ElementMatSym mat) {
    // Unlike the index getters, the returned matrix wrapper owns its native memory (true), so the
    // caller should dispose it.
    DofInfoElementMatrix ret = new DofInfoElementMatrix(quadariafebPINVOKE.Mapper_addEquationNumbersToMatrix(swigCPtr, Element.getCPtr(elem), ElementMatSym.getCPtr(mat)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isActive(BoundaryCondition bc) {
    bool ret = quadariafebPINVOKE.Mapper_isActive__SWIG_0(swigCPtr, BoundaryCondition.getCPtr(bc));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isActive(Node node) {
    bool ret = quadariafebPINVOKE.Mapper_isActive__SWIG_1(swigCPtr, Node.getCPtr(node));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isActive(int node_ind) {
    bool ret = quadariafebPINVOKE.Mapper_isActive__SWIG_2(swigCPtr, node_ind);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int activeNodeInd(int node_ind) {
    int ret = quadariafebPINVOKE.Mapper_activeNodeInd(swigCPtr, node_ind);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_VecIndexes_t elementPartitioning() {
    // Non-owning wrapper, like the index-vector getters.
    SWIGTYPE_p_std__vectorT_VecIndexes_t ret = new SWIGTYPE_p_std__vectorT_VecIndexes_t(quadariafebPINVOKE.Mapper_elementPartitioning(swigCPtr), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_VecReal localJointDisps(int joint_ind, SWIGTYPE_p_ublas__matrix_columnT_MatReal_t d) {
    // Owning wrapper, so the caller disposes the returned vector.
    SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariafebPINVOKE.Mapper_localJointDisps(swigCPtr, joint_ind, SWIGTYPE_p_ublas__matrix_columnT_MatReal_t.getCPtr(d)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null element is passed to native code as a zero pointer.
  /// </summary>
  public int nLocalDofs(Element elem) {
    int ret = quadariafebPINVOKE.Mapper_nLocalDofs(swigCPtr, Element.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
