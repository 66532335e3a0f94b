/*
 * Presents a native vector of CSOptiElement as an IList<CSOptiElement>, keeping its pointer in a
 * HandleRef and forwarding each operation to quadariafebPINVOKE. Elements go in as their native
 * handles through CSOptiElement.getCPtr and come back wrapped in new CSOptiElement objects that do
 * not own native memory. Wrappers made by the public constructors, GetRange and Repeat own their
 * vector and delete it through the Dispose pattern, either explicitly or from the finalizer. Each
 * index-taking call rethrows any exception left pending in SWIGPendingException, and the nested
 * enumerator reads through the indexer against a snapshot of Count.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectConstCSOptiElem : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<CSOptiElement>
    , System.Collections.Generic.ICollection<CSOptiElement> {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable while a native call
  /// uses the handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native vector; it is public, so outside code can transfer
  /// ownership.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer without allocating; GetRange and Repeat pass true because they
  /// receive a new vector.
  /// </summary>
  internal VectConstCSOptiElem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle rather than a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(VectConstCSOptiElem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Dispose(false) runs the same cleanup as an explicit Dispose, since nothing in Dispose(bool)
  /// depends on disposing.
  /// </summary>
  ~VectConstCSOptiElem() {
    Dispose(false);
  }

  /// <summary>
  /// Cleanup first, then finalization is suppressed because the native vector is already released
  /// or was never owned.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock stops the finalizer and an explicit call from both passing the handle check.
  /// Ownership is cleared before delete and the handle zeroed afterwards, so a second call is a
  /// no-op. A non-owning wrapper only forgets its pointer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectConstCSOptiElem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// this() has already made the empty owned vector before the null check. foreach casts each
    /// item to CSOptiElement, so a wrong type throws InvalidCastException after earlier items were
    /// appended, and a null item goes in as a zero handle.
    /// </summary>
    public VectConstCSOptiElem(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (CSOptiElement element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed overload, needing no cast; only a null c can fail before appending.
    /// </summary>
    public VectConstCSOptiElem(System.Collections.Generic.IEnumerable<CSOptiElement> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (CSOptiElement element in c) {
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

  /// <summary>
  /// Each read returns a new non-owning wrapper from getitem, so two reads of one index give
  /// distinct .NET objects over the same native element.
  /// </summary>
  public CSOptiElement this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Negative values are rejected before the uint cast, which would otherwise turn -1 into
  /// 4294967295; values below Count are rejected too.
  /// </summary>
  public int Capacity {
    get {
      return (int)capacity();
    }
    set {
      if (value < 0 || (uint)value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  /// <summary>
  /// Asks the native vector directly rather than comparing Count with zero.
  /// </summary>
  public bool IsEmpty {
    get {
      return empty();
    }
  }

  public int Count {
    get {
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  /// <summary>
  /// Copies every element to the start of array, which must hold at least Count slots.
  /// </summary>
  public void CopyTo(CSOptiElement[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(CSOptiElement[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All arguments are validated before anything is written, so a rejected call leaves array
  /// unchanged.
  /// </summary>
  public void CopyTo(int index, CSOptiElement[] array, int arrayIndex, int count)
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
    // Example: Count 5, index 3, count 3 gives 6 > 5 and throws; an array of length 4 with
    // arrayIndex 2 and count 3 gives 5 > 4 and also throws.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    // One native getitemcopy call per element; a zero pointer is stored as null.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Allocates exactly Count slots and fills them through CopyTo; an empty vector gives an empty
  /// array.
  /// </summary>
  public CSOptiElement[] ToArray() {
        CSOptiElement[] array = new CSOptiElement[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<CSOptiElement> System.Collections.Generic.IEnumerable<CSOptiElement>.GetEnumerator() {
    return new VectConstCSOptiElemEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectConstCSOptiElemEnumerator(this);
  }

  public VectConstCSOptiElemEnumerator GetEnumerator() {
    return new VectConstCSOptiElemEnumerator(this);
  }

  /// <summary>
  /// Change is detected only by comparing Count with the snapshot taken in the constructor, so
  /// replacing an element through the indexer during enumeration does not stop it.
  /// </summary>
  public sealed class VectConstCSOptiElemEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<CSOptiElement>
   {
    private VectConstCSOptiElem collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectConstCSOptiElemEnumerator(VectConstCSOptiElem collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Checks in order: -1 means MoveNext was never called, and an index past currentSize - 1 means
    /// finished. A null currentObject is reported as modification, which also happens when the
    /// element read was null or MoveNext just returned false at the last index.
    /// </summary>
    public CSOptiElement Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (CSOptiElement)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      // Continues only while the next index is below Count and Count equals the snapshot; with
      // Count 2 and currentIndex 1, 2 < 2 is false, so it returns false and clears currentObject.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // The wrapper is fetched now, so Current returns this object until the next MoveNext.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Rewinds before checking, so an exception leaves the enumerator at -1 but still tied to the
    /// old snapshot.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Resets the cursor only; the vector and any wrappers already returned are left alone.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Allocates an empty native vector and owns it.
  /// </summary>
  public VectConstCSOptiElem() : this(quadariafebPINVOKE.new_VectConstCSOptiElem__SWIG_0(), true) {
  }

  /// <summary>
  /// Makes a new owned native vector from other; a null other reaches the native side as a zero
  /// handle.
  /// </summary>
  public VectConstCSOptiElem(VectConstCSOptiElem other) : this(quadariafebPINVOKE.new_VectConstCSOptiElem__SWIG_1(VectConstCSOptiElem.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Clear, Add and the private size, empty, capacity and reserve calls have no pending-exception
  /// check afterwards.
  /// </summary>
  public void Clear() {
    quadariafebPINVOKE.VectConstCSOptiElem_Clear(swigCPtr);
  }

  /// <summary>
  /// Passes the element's native handle, so a null x goes in as a zero handle.
  /// </summary>
  public void Add(CSOptiElement x) {
    quadariafebPINVOKE.VectConstCSOptiElem_Add(swigCPtr, CSOptiElement.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectConstCSOptiElem_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectConstCSOptiElem_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectConstCSOptiElem_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectConstCSOptiElem_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Passes capacity to the native constructor, owns the result and rethrows any pending native
  /// exception.
  /// </summary>
  public VectConstCSOptiElem(int capacity) : this(quadariafebPINVOKE.new_VectConstCSOptiElem__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper does not own its native element, so disposing it never deletes that
  /// element; a zero pointer becomes null.
  /// </summary>
  private CSOptiElement getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstCSOptiElem_getitemcopy(swigCPtr, index);
    CSOptiElement ret = (cPtr == IntPtr.Zero) ? null : new CSOptiElement(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Backs the indexer and the enumerator with the same non-owning wrapping and null rule as
  /// getitemcopy.
  /// </summary>
  private CSOptiElement getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstCSOptiElem_getitem(swigCPtr, index);
    CSOptiElement ret = (cPtr == IntPtr.Zero) ? null : new CSOptiElement(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The element's handle is passed on; any native failure is rethrown after the call.
  /// </summary>
  private void setitem(int index, CSOptiElement val) {
    quadariafebPINVOKE.VectConstCSOptiElem_setitem(swigCPtr, index, CSOptiElement.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectConstCSOptiElem values) {
    quadariafebPINVOKE.VectConstCSOptiElem_AddRange(swigCPtr, VectConstCSOptiElem.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer yields null; otherwise the new wrapper owns a separate vector and needs its own
  /// Dispose.
  /// </summary>
  public VectConstCSOptiElem GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstCSOptiElem_GetRange(swigCPtr, index, count);
    VectConstCSOptiElem ret = (cPtr == IntPtr.Zero) ? null : new VectConstCSOptiElem(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, CSOptiElement x) {
    quadariafebPINVOKE.VectConstCSOptiElem_Insert(swigCPtr, index, CSOptiElement.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectConstCSOptiElem values) {
    quadariafebPINVOKE.VectConstCSOptiElem_InsertRange(swigCPtr, index, VectConstCSOptiElem.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectConstCSOptiElem_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectConstCSOptiElem_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new owned vector holding count entries of value; a zero pointer yields null.
  /// </summary>
  public static VectConstCSOptiElem Repeat(CSOptiElement value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstCSOptiElem_Repeat(CSOptiElement.getCPtr(value), count);
    VectConstCSOptiElem ret = (cPtr == IntPtr.Zero) ? null : new VectConstCSOptiElem(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectConstCSOptiElem_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectConstCSOptiElem_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectConstCSOptiElem values) {
    quadariafebPINVOKE.VectConstCSOptiElem_SetRange(swigCPtr, index, VectConstCSOptiElem.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The search runs on the native side on the value's handle, with no pending-exception check;
  /// IndexOf, LastIndexOf and Remove work the same way.
  /// </summary>
  public bool Contains(CSOptiElement value) {
    bool ret = quadariafebPINVOKE.VectConstCSOptiElem_Contains(swigCPtr, CSOptiElement.getCPtr(value));
    return ret;
  }

  public int IndexOf(CSOptiElement value) {
    int ret = quadariafebPINVOKE.VectConstCSOptiElem_IndexOf(swigCPtr, CSOptiElement.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(CSOptiElement value) {
    int ret = quadariafebPINVOKE.VectConstCSOptiElem_LastIndexOf(swigCPtr, CSOptiElement.getCPtr(value));
    return ret;
  }

  public bool Remove(CSOptiElement value) {
    bool ret = quadariafebPINVOKE.VectConstCSOptiElem_Remove(swigCPtr, CSOptiElement.getCPtr(value));
    return ret;
  }

}

}
