/*
 * Exposes a native byte vector as a read-only, enumerable sequence of bytes, with size and item
 * reads imported straight from libquadaria. It has the same ownership and Dispose rules as the
 * other list wrappers: the native vector is deleted only when swigCMemOwn is set.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class vecbytes : IDisposable, System.Collections.Generic.IEnumerable<byte> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal vecbytes(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(vecbytes obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  // read access (std::vector<unsigned char>): size and a copy of one item
  [DllImport("libquadaria", EntryPoint="CSharp_vecbytes_size")]
  private static extern uint vecbytes_size(HandleRef jarg1);

  [DllImport("libquadaria", EntryPoint="CSharp_vecbytes_getitemcopy")]
  private static extern byte vecbytes_getitemcopy(HandleRef jarg1, int jarg2);

  public int Count {
    get { return (int)vecbytes_size(swigCPtr); }
  }

  /// <summary>
  /// Each read crosses into native code once; an index the native side rejects is rethrown here as
  /// the pending exception.
  /// </summary>
  public byte this[int index] {
    get {
      byte ret = vecbytes_getitemcopy(swigCPtr, index);
      if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The iterator body runs lazily, so Count is read when enumeration starts, not when
  /// GetEnumerator is called. Bytes added later are not visited.
  /// </summary>
  public System.Collections.Generic.IEnumerator<byte> GetEnumerator() {
    int n = Count;
    for (int i = 0; i < n; i++) yield return this[i];
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  ~vecbytes() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The zero-handle test makes repeated calls harmless, and clearing swigCMemOwn before the delete
  /// keeps the native vector from being freed twice.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_vecbytes(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

}
