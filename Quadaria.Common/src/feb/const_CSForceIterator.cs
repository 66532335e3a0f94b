namespace feb {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// No default constructor is exposed. Instances come from copying another iterator or from the
/// internal constructor.
/// </summary>
public class const_CSForceIterator : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal const_CSForceIterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(const_CSForceIterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~const_CSForceIterator() {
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
          quadariafebPINVOKE.delete_const_CSForceIterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public const_CSForceIterator(const_CSForceIterator other) : this(quadariafebPINVOKE.new_const_CSForceIterator(const_CSForceIterator.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper. Disposing it leaves the native iterator alone.
  /// </summary>
  public const_CSForceIterator assign(const_CSForceIterator other) {
    const_CSForceIterator ret = new const_CSForceIterator(quadariafebPINVOKE.const_CSForceIterator_assign(swigCPtr, const_CSForceIterator.getCPtr(other)), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies other's native state into this iterator. An exception raised during the copy is
  /// rethrown here.
  /// </summary>
  public virtual void copy(const_CSForceIterator other) {
    quadariafebPINVOKE.const_CSForceIterator_copy(swigCPtr, const_CSForceIterator.getCPtr(other));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native int unchanged. No range check is done here.
  /// </summary>
  public int lc_ind() {
    return quadariafebPINVOKE.const_CSForceIterator_lc_ind(swigCPtr);
  }

}

}
