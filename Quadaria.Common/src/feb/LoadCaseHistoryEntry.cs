/*
 * Pairs a load-case index with a double factor in a native record, and properties read or write
 * that record on each access. It implements IDisposable directly instead of deriving from
 * DeepCloneable. For that reason it keeps its own public ownership flag and a finalizer.
 */
namespace feb {

using System;
using System.Runtime.InteropServices;

public class LoadCaseHistoryEntry : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal LoadCaseHistoryEntry(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoadCaseHistoryEntry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false. Dispose() passes true and suppresses finalization, and the zeroed
  /// handle keeps a second pass from deleting again.
  /// </summary>
  ~LoadCaseHistoryEntry() {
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
          quadariafebPINVOKE.delete_LoadCaseHistoryEntry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public LoadCaseHistoryEntry(int _lc_ind, double _lc_fac) : this(quadariafebPINVOKE.new_LoadCaseHistoryEntry(_lc_ind, _lc_fac), true) {
  }

  /// <summary>
  /// Each get and set goes through native code, so the wrapper caches nothing. A value written is
  /// what the next read returns only if the native field keeps it.
  /// </summary>
  public int lc_ind {
    set {
      quadariafebPINVOKE.LoadCaseHistoryEntry_lc_ind_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.LoadCaseHistoryEntry_lc_ind_get(swigCPtr);
    } 
  }

  public double lc_fac {
    set {
      quadariafebPINVOKE.LoadCaseHistoryEntry_lc_fac_set(swigCPtr, value);
    } 
    get {
      return quadariafebPINVOKE.LoadCaseHistoryEntry_lc_fac_get(swigCPtr);
    } 
  }

}

}
