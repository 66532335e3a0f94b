namespace Mmg {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Collections.Generic;

  /// <summary>
  /// Native .NET types and methods to interact with basic <c>std::vector</c> types from <c>int</c>:
  /// the edge, face and required-entity lists that the mesher wrappers hand to and from native code.
  /// </summary>
  public class VectInt : IDisposable, IEnumerable, IEnumerable<int> {
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper allocated the vector and must delete it. It is false for vectors read
    /// back from a mesher.
    /// </summary>
    public bool swigCMemOwn;

    internal VectInt(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(VectInt obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~VectInt() {
      Dispose(false);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the VectInt object.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if(swigCMemOwn) {
            swigCMemOwn = false;
            mmgwrapperPINVOKE.delete_VectInt(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public VectInt(IEnumerable<int> c) : this() {
      if (c == null)
        throw new ArgumentNullException("c");
      foreach (int element in c) {
        this.Add(element);
      }
    }

    public int this[int index]  {
      get {
        int ret = mmgwrapperPINVOKE.VectInt_getitem(swigCPtr, index);
        if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
      set {
        mmgwrapperPINVOKE.VectInt_setitem(swigCPtr, index, value);
        if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      }
    }

    public int Count {
      get {
        return (int)mmgwrapperPINVOKE.VectInt_size(swigCPtr);
      }
    }

    /// <summary>
    /// Reads the elements live from native memory; a change in size ends the enumeration with an
    /// InvalidOperationException.
    /// </summary>
    public IEnumerator<int> GetEnumerator() {
      int size = Count;
      for (int i = 0; i < size; i++) {
        if (Count != size)
          throw new InvalidOperationException("Collection modified.");
        yield return this[i];
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    public VectInt() : this(mmgwrapperPINVOKE.new_VectInt__SWIG_0(), true) {
    }

    public VectInt(VectInt other) : this(mmgwrapperPINVOKE.new_VectInt__SWIG_1(VectInt.getCPtr(other)), true) {
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void Add(int x) {
      mmgwrapperPINVOKE.VectInt_Add(swigCPtr, x);
    }

    public void RemoveAt(int index) {
      mmgwrapperPINVOKE.VectInt_RemoveAt(swigCPtr, index);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
