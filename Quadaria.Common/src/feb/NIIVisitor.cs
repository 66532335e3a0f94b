/*
 * Wraps a native NIIVisitor object that is reached only through P/Invoke calls on
 * quadariafebPINVOKE. Each public constructor has the native side build the visitor from a Model
 * and one of three sources: a vector of source model states plus a vector of target states, a
 * source vector alone, or a single ModelState. Optional trailing flags and limits can follow the
 * source. The visit overrides pass this wrapper's handle and the visited object's handle to native
 * code, and incNIINorm2 and nIINorm2 read back double results. Whether the native object is
 * deleted is decided by the inherited ownership flag, which Dispose and swigRelease check and
 * clear.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {
public class NIIVisitor : ParallelElementVisitor {
  /// <summary>
  /// Handle to the native object as this derived type. The base class is given a separately upcast
  /// pointer, so calls that need the NIIVisitor view must use this field and not the base's handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Converts cPtr to the ParallelElementVisitor view before handing it to the base, then keeps the
  /// raw pointer here. cMemoryOwn decides whether this wrapper deletes the native object when
  /// disposed.
  /// </summary>
  internal NIIVisitor(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.NIIVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
  /// managed call throwing.
  /// </summary>
  internal static HandleRef getCPtr(NIIVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands ownership of the native object to the caller and returns its handle; on a null argument
  /// it returns a zero handle.
  /// </summary>
  internal static HandleRef swigRelease(NIIVisitor obj) {
    if (obj != null) {
      // Releasing a borrowed object would let two owners delete it, so this throws instead.
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      // HandleRef is a struct, so this copy still holds the pointer after Dispose zeroes the
      // field.
      HandleRef ptr = obj.swigCPtr;
      // Clearing the flag first makes the following Dispose skip delete_NIIVisitor, so the native
      // object survives for the new owner.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    // The lock stops two threads, such as an explicit Dispose and finalization, from both seeing a
    // live handle and deleting twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes. A borrowed pointer is just dropped.
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so re-entry cannot reach delete_NIIVisitor
          // a second time.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_NIIVisitor(swigCPtr);
        }
        // Zeroing the handle makes every later Dispose a no-op for this level.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not anything was deleted here, so the base also drops its own upcast
      // handle.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Full form with two vectors. It passes every flag, both limits and nii_rotation to
  /// new_NIIVisitor__SWIG_0, and the wrapper takes ownership (true).
  /// </summary>
  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_target, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0, double nii_membrane_gt0_limit, double nii_rotation) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_0(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_target), nii_lt0, nii_lt0_limit, nii_membrane_gt0, nii_membrane_gt0_limit, nii_rotation), true) {
    // Native code records an error and returns instead of throwing across the boundary. This check
    // rethrows it as a managed exception once construction has returned.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each shorter overload in this two-vector family drops one more trailing argument and calls its
  /// own numbered native constructor. It does not fill in values on the managed side.
  /// </summary>
  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_target, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0, double nii_membrane_gt0_limit) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_1(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_target), nii_lt0, nii_lt0_limit, nii_membrane_gt0, nii_membrane_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_target, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_2(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_target), nii_lt0, nii_lt0_limit, nii_membrane_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_target, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_3(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_target), nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_target, bool nii_lt0) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_4(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_target), nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest two-vector form: only the model and the two state vectors are passed.
  /// </summary>
  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_target) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_5(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_target)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Source-vector-only family. The signatures match the two-vector family minus the target vector,
  /// with native entry points numbered 6 to 11.
  /// </summary>
  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0, double nii_membrane_gt0_limit, double nii_rotation) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_6(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), nii_lt0, nii_lt0_limit, nii_membrane_gt0, nii_membrane_gt0_limit, nii_rotation), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0, double nii_membrane_gt0_limit) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_7(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), nii_lt0, nii_lt0_limit, nii_membrane_gt0, nii_membrane_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_8(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), nii_lt0, nii_lt0_limit, nii_membrane_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_9(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source, bool nii_lt0) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_10(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source), nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, SWIGTYPE_p_std__vectorT_ModelState_p_t model_states_NII_source) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_11(Model.getCPtr(model), SWIGTYPE_p_std__vectorT_ModelState_p_t.getCPtr(model_states_NII_source)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Single-state family. It takes one ModelState pointer instead of a vector, and its entry points
  /// are numbered 12 to 17.
  /// </summary>
  public NIIVisitor(Model model, ModelState model_state_NII_source, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0, double nii_membrane_gt0_limit, double nii_rotation) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_12(Model.getCPtr(model), ModelState.getCPtr(model_state_NII_source), nii_lt0, nii_lt0_limit, nii_membrane_gt0, nii_membrane_gt0_limit, nii_rotation), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, ModelState model_state_NII_source, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0, double nii_membrane_gt0_limit) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_13(Model.getCPtr(model), ModelState.getCPtr(model_state_NII_source), nii_lt0, nii_lt0_limit, nii_membrane_gt0, nii_membrane_gt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, ModelState model_state_NII_source, bool nii_lt0, double nii_lt0_limit, bool nii_membrane_gt0) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_14(Model.getCPtr(model), ModelState.getCPtr(model_state_NII_source), nii_lt0, nii_lt0_limit, nii_membrane_gt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, ModelState model_state_NII_source, bool nii_lt0, double nii_lt0_limit) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_15(Model.getCPtr(model), ModelState.getCPtr(model_state_NII_source), nii_lt0, nii_lt0_limit), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public NIIVisitor(Model model, ModelState model_state_NII_source, bool nii_lt0) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_16(Model.getCPtr(model), ModelState.getCPtr(model_state_NII_source), nii_lt0), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest form overall: only the model and one source state are passed.
  /// </summary>
  public NIIVisitor(Model model, ModelState model_state_NII_source) : this(quadariafebPINVOKE.new_NIIVisitor__SWIG_17(Model.getCPtr(model), ModelState.getCPtr(model_state_NII_source)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Visits the whole model. The native overload is chosen by its _SWIG_ number, not by managed
  /// overload resolution.
  /// </summary>
  public override void visit(Model model) {
    // swigCPtr, not the base handle, is passed because the native function expects an NIIVisitor
    // pointer.
    quadariafebPINVOKE.NIIVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each element overload passes that element type's own handle to a matching native entry point,
  /// numbered 1 to 5 for Beam3D, Truss3D, Spring3D, TriShell3D and TriMembrane3D.
  /// </summary>
  public override void visit(Beam3D elem) {
    quadariafebPINVOKE.NIIVisitor_visit__SWIG_1(swigCPtr, Beam3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Truss3D elem) {
    quadariafebPINVOKE.NIIVisitor_visit__SWIG_2(swigCPtr, Truss3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(Spring3D elem) {
    quadariafebPINVOKE.NIIVisitor_visit__SWIG_3(swigCPtr, Spring3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriShell3D elem) {
    quadariafebPINVOKE.NIIVisitor_visit__SWIG_4(swigCPtr, TriShell3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(TriMembrane3D elem) {
    quadariafebPINVOKE.NIIVisitor_visit__SWIG_5(swigCPtr, TriMembrane3D.getCPtr(elem));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a double computed on the native side. Unlike visit, no pending-exception check follows
  /// this call.
  /// </summary>
  public double incNIINorm2() {
    return quadariafebPINVOKE.NIIVisitor_incNIINorm2(swigCPtr);
  }

  /// <summary>
  /// Reads the second double result in the same way, with no exception check.
  /// </summary>
  public double nIINorm2() {
    return quadariafebPINVOKE.NIIVisitor_nIINorm2(swigCPtr);
  }

}
}
