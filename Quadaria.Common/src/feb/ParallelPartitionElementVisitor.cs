/*
 * Wraps a native element visitor so managed code can call its three visit overloads. Each overload
 * passes this object's pointer and the argument's pointer to the P/Invoke layer, then rethrows any
 * exception the native call left pending. The wrapper keeps its own pointer beside the base
 * visitor's upcast pointer. Dispose frees the native object only while the wrapper owns it, and
 * swigRelease hands that ownership to a caller.
 */
namespace feb
{

using System;
using System.Runtime.InteropServices;

public class ParallelPartitionElementVisitor : ElementVisitor {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted by the upcast call, while swigCPtr keeps the
  /// original pointer for this class's own native calls.
  /// </summary>
  internal ParallelPartitionElementVisitor(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ParallelPartitionElementVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ParallelPartitionElementVisitor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ParallelPartitionElementVisitor obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_ParallelPartitionElementVisitor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override void visit(Model model) {
    quadariafebPINVOKE.ParallelPartitionElementVisitor_visit__SWIG_0(swigCPtr, Model.getCPtr(model));
    // Native failures are recorded instead of being thrown across the boundary, so this check
    // turns them into managed exceptions once the call has returned.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems) {
    quadariafebPINVOKE.ParallelPartitionElementVisitor_visit__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void visit(VectElem elems) {
    quadariafebPINVOKE.ParallelPartitionElementVisitor_visit__SWIG_2(swigCPtr, VectElem.getCPtr(elems));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
