/*
 * Wraps a native joint generator constructed from a ShellMesh that returns joints for a given
 * vertex set. addJoints forwards the node set, the DOF list, the y and z direction vectors,
 * dalpha_lim and the reference node indices in a single native call. The constructor and addJoints
 * rethrow native errors through SWIGPendingException. Disposal follows the same pattern as
 * JointDOF: the flag is cleared, the object is deleted only when owned, and the handle is zeroed.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class JointGeneratorLine : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal JointGeneratorLine(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(JointGeneratorLine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~JointGeneratorLine() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_JointGeneratorLine(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The generator is always owned (true). shell_mesh is passed by handle, so a null mesh reaches
  /// native code as a zero pointer.
  /// </summary>
  public JointGeneratorLine(ShellMesh shell_mesh) : this(quadariafebPINVOKE.new_JointGeneratorLine(ShellMesh.getCPtr(shell_mesh)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned VectJoint is wrapped as owning (true), so disposing it frees the native vector.
  /// Null arguments reach native code as zero pointers through getCPtr, and y_dir and z_dir are
  /// passed by handle, not copied on the managed side.
  /// </summary>
  public VectJoint addJoints(VertexSet nodes, VectJointDof joint_dofs, Vec3d y_dir, Vec3d z_dir, double dalpha_lim, VectIndexes ref_node_idxs) {
    VectJoint ret = new VectJoint(quadariafebPINVOKE.JointGeneratorLine_addJoints(swigCPtr, VertexSet.getCPtr(nodes), VectJointDof.getCPtr(joint_dofs), Vec3d.getCPtr(y_dir), Vec3d.getCPtr(z_dir), dalpha_lim, VectIndexes.getCPtr(ref_node_idxs)), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
