/*
 * Presents a native vector of doubles as a .NET list: the managed object holds only a handle, and
 * every read, write and size query is a call through mmgwrapperPINVOKE. Calls that can fail
 * natively check SWIGPendingException right after the call and rethrow the recorded error as a
 * .NET exception. An ownership flag decides whether disposal frees the native vector. Instances
 * from the public constructors, GetRange and Repeat own their storage, while those wrapped with
 * false do not. The nested enumerator records Count when it is created and stops once the size
 * changes.
 */
namespace Mmg {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Collections.Generic;

  /// <summary>
  /// Native .NET types and methods to interact with basic <c>std::vector</c> types from <c>std::double</c>.
  /// </summary>
  public class VectDouble : IDisposable, IEnumerable, IList<double>, ICollection<double>, IEnumerable<double> {
    /// <summary>
    /// Handle to the native vector; HandleRef keeps this wrapper reachable for the duration of each
    /// P/Invoke call, so the finalizer cannot free the vector while a call is still using it.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper must delete the native vector on disposal; it is public, so other
    /// code can clear it and leave the memory to another owner.
    /// </summary>
    public bool swigCMemOwn;

    /// <summary>
    /// Wraps an existing native pointer without copying it; cMemoryOwn decides whether Dispose
    /// later deletes it.
    /// </summary>
    internal VectDouble(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero handle, so the native side receives a null pointer rather than
    /// the call failing in managed code.
    /// </summary>
    internal static HandleRef getCPtr(VectDouble obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Finalizer path; it still frees owned native memory if Dispose was never called.
    /// </summary>
    ~VectDouble() {
      Dispose(false);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the VectDouble object.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The lock serialises explicit disposal with finalization; clearing the ownership flag before
    /// deleting and zeroing the handle afterwards make any second call a no-op.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if(swigCMemOwn) {
            swigCMemOwn = false;
            mmgwrapperPINVOKE.delete_VectDouble(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

/// <summary>
///Initializes a new instance of the <see cref="VectDouble" />.<br/>
///Native .NET types and methods to interact with basic <c>std::vector</c> types from <c>std::double</c>.
/// </summary>
    public VectDouble(System.Collections.IEnumerable c) : this() {
      // The chained this() has already created an empty owned native vector; each element is then
      // appended with one native Add call, and a boxed non-double element makes the foreach cast
      // throw InvalidCastException.
      if (c == null)
        throw new ArgumentNullException("c");
      foreach (double element in c) {
        this.Add(element);
      }
    }

/// <summary>
///Initializes a new instance of the <see cref="VectDouble" />.<br/>
///Native .NET types and methods to interact with basic <c>std::vector</c> types from <c>std::double</c>.
/// </summary>
    public VectDouble(System.Collections.Generic.IEnumerable<double> c) : this() {
      if (c == null)
        throw new ArgumentNullException("c");
      foreach (double element in c) {
        this.Add(element);
      }
    }

    public bool IsFixedSize {
      get {
        return false;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    public double this[int index]  {
      get {
        return getitem(index);
      }
      set {
        setitem(index, value);
      }
    }

    public int Capacity {
      get {
        return (int)capacity();
      }
      set {
        // The negative check must come first: (uint)-1 is 4294967295, which would otherwise pass
        // the size comparison; with Count 4, setting 3 throws and setting 10 reserves room for 10.
        if (value < 0 || (uint)value < size())
          throw new ArgumentOutOfRangeException("Capacity");
        this.reserve((uint)value);
      }
    }

    public bool IsEmpty {
      get {
        return empty();
      }
    }

/// <summary>
///Gets the number of elements contained in the <see cref="VectDouble" />.
/// </summary>
    public int Count {
      get {
        // The native size is unsigned and is cast to int here, so Count and the bounds checks
        // below all work in int.
        return (int)size();
      }
    }

    public bool IsSynchronized {
      get {
        return false;
      }
    }

    public void CopyTo(double[] array)
    {
      // Both short overloads copy the whole vector from element 0 through the four-argument form.
      CopyTo(0, array, 0, this.Count);
    }

    public void CopyTo(double[] array, int arrayIndex)
    {
      CopyTo(0, array, arrayIndex, this.Count);
    }

    public void CopyTo(int index, double[] array, int arrayIndex, int count)
    {
      if (array == null)
        throw new ArgumentNullException("array");
      if (index < 0)
        throw new ArgumentOutOfRangeException("index", "Value is less than zero");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
      if (count < 0)
        throw new ArgumentOutOfRangeException("count", "Value is less than zero");
      if (array.Rank > 1)
        throw new ArgumentException("Multi dimensional array.", "array");
      // Example: with Count 5, index 3 and count 3 gives 6 > 5 and throws; each element is then
      // fetched with its own native call.
      if (index+count > this.Count || arrayIndex+count > array.Length)
        throw new ArgumentException("Number of elements to copy is too large.");
      for (int i=0; i<count; i++)
        array.SetValue(getitemcopy(index+i), arrayIndex+i);
    }

    public double[] ToArray() {
      // The array is sized to Count, so the full CopyTo fits exactly.
      double[] array = new double[this.Count];
      this.CopyTo(array);
      return array;
    }

    IEnumerator<double> System.Collections.Generic.IEnumerable<double>.GetEnumerator() {
      return new VectDoubleEnumerator(this);
    }

    IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new VectDoubleEnumerator(this);
    }

    /// <summary>
    /// foreach binds to this public method, so it uses the concrete enumerator type directly rather
    /// than going through the interface.
    /// </summary>
    public VectDoubleEnumerator GetEnumerator() {
      return new VectDoubleEnumerator(this);
    }

    // Type-safe enumerator
    /// <summary>
    /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
    /// whenever the collection is modified. This has been done for changes in the size of the
    /// collection but not when one of the elements of the collection is modified as it is a bit
    /// tricky to detect unmanaged code that modifies the collection under our feet.
    /// </summary>
    public sealed class VectDoubleEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<double> {
      /// <summary>
      /// currentSize is the Count recorded when the enumerator was created; currentObject holds the
      /// boxed current value, and null means no valid current element.
      /// </summary>
      private VectDouble collectionRef;
      private int currentIndex;
      private object currentObject;
      private int currentSize;

      public VectDoubleEnumerator(VectDouble collection) {
        collectionRef = collection;
        currentIndex = -1;
        currentObject = null;
        currentSize = collectionRef.Count;
      }

      // Type-safe Current
      public double Current {
        get {
          if (currentIndex == -1)
            throw new InvalidOperationException("Enumeration not started.");
          // Checked in order: not yet started, past the end, then a null value left by a failed
          // MoveNext.
          if (currentIndex > currentSize - 1)
            throw new InvalidOperationException("Enumeration finished.");
          if (currentObject == null)
            throw new InvalidOperationException("Collection modified.");
          return (double)currentObject;
        }
      }

      // Type-unsafe IEnumerator.Current
      object IEnumerator.Current {
        get {
          return Current;
        }
      }

      public bool MoveNext() {
        int size = collectionRef.Count;
        // Advances only while the next index is in range and the size still equals the recorded
        // one; otherwise currentObject is set to null, so a later Current throws.
        bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
        if (moveOkay) {
          currentIndex++;
          currentObject = collectionRef[currentIndex];
        } else {
          currentObject = null;
        }
        return moveOkay;
      }

      public void Reset() {
        currentIndex = -1;
        currentObject = null;
        // The position is cleared before the size check, so even when this throws, the enumerator
        // is back before the first element.
        if (collectionRef.Count != currentSize) {
          throw new InvalidOperationException("Collection modified.");
        }
      }

      public void Dispose() {
        currentIndex = -1;
        currentObject = null;
      }
    }

    /// <summary>
    /// Creates an empty native vector that this wrapper owns.
    /// </summary>
    public VectDouble() : this(mmgwrapperPINVOKE.new_VectDouble__SWIG_0(), true) {
    }

    /// <summary>
    /// Copies the other vector on the native side; any error the native constructor records is
    /// rethrown here.
    /// </summary>
    public VectDouble(VectDouble other) : this(mmgwrapperPINVOKE.new_VectDouble__SWIG_1(VectDouble.getCPtr(other)), true) {
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void Clear() {
      mmgwrapperPINVOKE.VectDouble_Clear(swigCPtr);
    }

    public void Add(double x) {
      mmgwrapperPINVOKE.VectDouble_Add(swigCPtr, x);
    }

    private uint size() {
      uint ret = mmgwrapperPINVOKE.VectDouble_size(swigCPtr);
      return ret;
    }

    private bool empty() {
      bool ret = mmgwrapperPINVOKE.VectDouble_empty(swigCPtr);
      return ret;
    }

    private uint capacity() {
      uint ret = mmgwrapperPINVOKE.VectDouble_capacity(swigCPtr);
      return ret;
    }

    private void reserve(uint n) {
      mmgwrapperPINVOKE.VectDouble_reserve(swigCPtr, n);
    }

    /// <summary>
    /// Creates an owned native vector with the given capacity; native errors surface through the
    /// pending-exception check.
    /// </summary>
    public VectDouble(int capacity) : this(mmgwrapperPINVOKE.new_VectDouble__SWIG_2(capacity), true) {
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// CopyTo reads through getitemcopy while the indexer uses getitem; in both, index errors
    /// raised natively come back as the pending exception.
    /// </summary>
    private double getitemcopy(int index) {
      double ret = mmgwrapperPINVOKE.VectDouble_getitemcopy(swigCPtr, index);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    private double getitem(int index) {
      double ret = mmgwrapperPINVOKE.VectDouble_getitem(swigCPtr, index);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    private void setitem(int index, double val) {
      mmgwrapperPINVOKE.VectDouble_setitem(swigCPtr, index, val);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void AddRange(VectDouble values) {
      mmgwrapperPINVOKE.VectDouble_AddRange(swigCPtr, VectDouble.getCPtr(values));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public VectDouble GetRange(int index, int count) {
      IntPtr cPtr = mmgwrapperPINVOKE.VectDouble_GetRange(swigCPtr, index, count);
      // The returned range is a new native vector owned by the caller's wrapper; a zero pointer
      // yields null.
      VectDouble ret = (cPtr == IntPtr.Zero) ? null : new VectDouble(cPtr, true);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void Insert(int index, double x) {
      mmgwrapperPINVOKE.VectDouble_Insert(swigCPtr, index, x);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void InsertRange(int index, VectDouble values) {
      mmgwrapperPINVOKE.VectDouble_InsertRange(swigCPtr, index, VectDouble.getCPtr(values));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void RemoveAt(int index) {
      mmgwrapperPINVOKE.VectDouble_RemoveAt(swigCPtr, index);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void RemoveRange(int index, int count) {
      mmgwrapperPINVOKE.VectDouble_RemoveRange(swigCPtr, index, count);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public static VectDouble Repeat(double value, int count) {
      IntPtr cPtr = mmgwrapperPINVOKE.VectDouble_Repeat(value, count);
      // Builds a new owned vector holding count copies of value; a zero pointer yields null.
      VectDouble ret = (cPtr == IntPtr.Zero) ? null : new VectDouble(cPtr, true);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void Reverse() {
      mmgwrapperPINVOKE.VectDouble_Reverse__SWIG_0(swigCPtr);
    }

    public void Reverse(int index, int count) {
      mmgwrapperPINVOKE.VectDouble_Reverse__SWIG_1(swigCPtr, index, count);
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    public void SetRange(int index, VectDouble values) {
      mmgwrapperPINVOKE.VectDouble_SetRange(swigCPtr, index, VectDouble.getCPtr(values));
      if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Contains, IndexOf, LastIndexOf and Remove return the native result directly, with no
    /// pending-exception check.
    /// </summary>
    public bool Contains(double value) {
      bool ret = mmgwrapperPINVOKE.VectDouble_Contains(swigCPtr, value);
      return ret;
    }

    public int IndexOf(double value) {
      int ret = mmgwrapperPINVOKE.VectDouble_IndexOf(swigCPtr, value);
      return ret;
    }

    public int LastIndexOf(double value) {
      int ret = mmgwrapperPINVOKE.VectDouble_LastIndexOf(swigCPtr, value);
      return ret;
    }

    public bool Remove(double value) {
      bool ret = mmgwrapperPINVOKE.VectDouble_Remove(swigCPtr, value);
      return ret;
    }
  }
}
