/*
 * Wraps a native symmetric element matrix. It can be built from element degree-of-freedom info or
 * copied from another matrix with changed DOF details. It then exposes its sizes, its matrix, node
 * blocks and equation-number lists. Each constructor owns the native matrix it creates and
 * rethrows a native exception afterwards. Returned objects differ in ownership: subMat and
 * equNumSysNodeJoints return separate native objects that their wrappers delete on disposal, while
 * the other getters return non-owning wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

  public class ElementMatSym : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Public and read by Dispose: when true, the native matrix is deleted on disposal.
    /// </summary>
    public bool swigCMemOwn;

    internal ElementMatSym(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ElementMatSym obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ElementMatSym() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            quadariafebPINVOKE.delete_ElementMatSym(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Creates and owns a native matrix from the element DOF info.
    /// </summary>
    public ElementMatSym(SWIGTYPE_p_DofInfoElem dof_info) : this(quadariafebPINVOKE.new_ElementMatSym__SWIG_0(SWIGTYPE_p_DofInfoElem.getCPtr(dof_info)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Each of the copy constructors takes arg as its source. The extra arguments (an int with an
    /// index vector, element DOF info, or node DOF info) go unchanged to the native constructor.
    /// </summary>
    public ElementMatSym(ElementMatSym arg) : this(quadariafebPINVOKE.new_ElementMatSym__SWIG_1(ElementMatSym.getCPtr(arg)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public ElementMatSym(ElementMatSym arg, int n_inc_local_dofs, VectIndexes n_joint_dofs_per_node) : this(quadariafebPINVOKE.new_ElementMatSym__SWIG_2(ElementMatSym.getCPtr(arg), n_inc_local_dofs, VectIndexes.getCPtr(n_joint_dofs_per_node)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public ElementMatSym(ElementMatSym arg, SWIGTYPE_p_DofInfoElem dof_info_elem) : this(quadariafebPINVOKE.new_ElementMatSym__SWIG_3(ElementMatSym.getCPtr(arg), SWIGTYPE_p_DofInfoElem.getCPtr(dof_info_elem)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    public ElementMatSym(ElementMatSym arg, SWIGTYPE_p_DofInfoNode dof_info_node) : this(quadariafebPINVOKE.new_ElementMatSym__SWIG_4(ElementMatSym.getCPtr(arg), SWIGTYPE_p_DofInfoNode.getCPtr(dof_info_node)), true) {
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The result wraps the native return without ownership; disposing it deletes nothing.
    /// </summary>
    public ElementMatSym assign(ElementMatSym arg) {
      ElementMatSym ret = new ElementMatSym(quadariafebPINVOKE.ElementMatSym_assign(swigCPtr, ElementMatSym.getCPtr(arg)), false);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void copy(ElementMatSym orig) {
      quadariafebPINVOKE.ElementMatSym_copy(swigCPtr, ElementMatSym.getCPtr(orig));
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Both sizes come straight from native code, with no pending-exception check.
    /// </summary>
    public int size1() {
      return quadariafebPINVOKE.ElementMatSym_size1(swigCPtr);
    }

    public int size2() {
      return quadariafebPINVOKE.ElementMatSym_size2(swigCPtr);
    }

    /// <summary>
    /// Both copy operations act on the stored native matrix and return nothing.
    /// </summary>
    public void copyUpperRight() {
      quadariafebPINVOKE.ElementMatSym_copyUpperRight(swigCPtr);
    }

    public void copyLowerLeft() {
      quadariafebPINVOKE.ElementMatSym_copyLowerLeft(swigCPtr);
    }

    /// <summary>
    /// mat_const and mat both return non-owning wrappers, so disposing either leaves the native
    /// matrix alone.
    /// </summary>
    public SWIGTYPE_p_MatReal mat_const() {
      return new SWIGTYPE_p_MatReal(quadariafebPINVOKE.ElementMatSym_mat_const(swigCPtr), false);
    }

    public SWIGTYPE_p_MatReal mat() {
      return new SWIGTYPE_p_MatReal(quadariafebPINVOKE.ElementMatSym_mat(swigCPtr), false);
    }

    /// <summary>
    /// Owning: the block for node_row and node_col is its own native matrix, deleted when its
    /// wrapper is disposed.
    /// </summary>
    public SWIGTYPE_p_MatReal subMat(int node_row, int node_col) {
      return new SWIGTYPE_p_MatReal(quadariafebPINVOKE.ElementMatSym_subMat(swigCPtr, node_row, node_col), true);
    }

    /// <summary>
    /// Non-owning view of the native DOF info.
    /// </summary>
    public virtual SWIGTYPE_p_DofInfoElem dofInfoElem() {
      return new SWIGTYPE_p_DofInfoElem(quadariafebPINVOKE.ElementMatSym_dofInfoElem(swigCPtr), false);
    }

    public SWIGTYPE_p_VecIndexes equNumSysNodes() {
      return new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.ElementMatSym_equNumSysNodes__SWIG_0(swigCPtr), false);
    }

    public SWIGTYPE_p_VecIndexes equNumSysJoints() {
      return new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.ElementMatSym_equNumSysJoints__SWIG_0(swigCPtr), false);
    }

    /// <summary>
    /// Unlike the two lists above, this one is owning: a separate native index vector deleted when
    /// its wrapper is disposed.
    /// </summary>
    public SWIGTYPE_p_VecIndexes equNumSysNodeJoints() {
      return new SWIGTYPE_p_VecIndexes(quadariafebPINVOKE.ElementMatSym_equNumSysNodeJoints(swigCPtr), true);
    }

    /// <summary>
    /// Non-owning view; disposing it deletes no joints.
    /// </summary>
    public VectConstJoint joints() {
      return new VectConstJoint(quadariafebPINVOKE.ElementMatSym_joints__SWIG_0(swigCPtr), false);
    }

  }

}
