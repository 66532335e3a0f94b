/*
 * Wraps an unmanaged list of Element objects, reached through a HandleRef, as a managed
 * IList<Element>. Members forward to quadariafebPINVOKE calls with that handle; most then rethrow
 * any pending SWIGPendingException, so unmanaged errors surface as managed exceptions. Ownership
 * of the unmanaged memory is tracked by swigCMemOwn, and Dispose or the finalizer frees the list
 * only when it is set. Enumeration goes through the indexer and stops when Count changes.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectElem : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Element>
    , System.Collections.Generic.ICollection<Element> {
  /// <summary>
  /// Handle used by each interop call; it becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper must free the unmanaged list; it is cleared before deletion, so the
  /// delete runs at most once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; GetRange and Repeat pass true because the lists they receive belong
  /// to the new wrapper.
  /// </summary>
  internal VectElem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, letting callers pass null lists to the unmanaged side.
  /// </summary>
  internal static HandleRef getCPtr(VectElem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectElem() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes explicit disposal and finalization; once the handle is zero, repeated
  /// calls are no-ops. Without ownership, only the handle is dropped.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectElem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Starts from a new empty owned list and appends in enumeration order; an item that is not an
    /// Element makes the foreach cast throw InvalidCastException.
    /// </summary>
    public VectElem(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Element element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Generic overload of the constructor above, with the element type checked at compile time.
    /// </summary>
    public VectElem(System.Collections.Generic.IEnumerable<Element> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Element element in c) {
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

  public Element this[int index]  {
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
      // Rejects negative values before the uint cast, which would otherwise wrap them to huge
      // numbers. Example: with 6 items, 5 throws and 6 is passed to reserve.
      if (value < 0 || (uint)value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  public bool IsEmpty {
    get {
      return empty();
    }
  }

  public int Count {
    get {
      // The unsigned size is cast to int; the CopyTo checks and the enumerator depend on it.
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  public void CopyTo(Element[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Element[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Arguments are all checked first, so nothing is written on failure. Example: array.Length 4,
  /// arrayIndex 2, count 3 gives 5 &gt; 4 and throws. Each item comes from getitemcopy.
  /// </summary>
  public void CopyTo(int index, Element[] array, int arrayIndex, int count)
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
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  public Element[] ToArray() {
        // Allocates exactly Count slots, so an empty list gives an empty array.
        Element[] array = new Element[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Element> System.Collections.Generic.IEnumerable<Element>.GetEnumerator() {
    return new VectElemEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectElemEnumerator(this);
  }

  /// <summary>
  /// Public overload that foreach uses by pattern, returning the sealed enumerator type.
  /// </summary>
  public VectElemEnumerator GetEnumerator() {
    return new VectElemEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class VectElemEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Element>
   {
    private VectElem collectionRef;
    /// <summary>
    /// Starts at -1, meaning before the first item.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Set by a successful MoveNext and cleared by a failed move or Reset; Current throws while it
    /// is null.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Snapshot of Count; any later difference ends the enumeration.
    /// </summary>
    private int currentSize;

    public VectElemEnumerator(VectElem collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public Element Current {
      get {
        // Reports not started, then past the end, then a missing current item, in that order.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Element)currentObject;
      }
    }

    // IEnumerator.Current
    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    // Type-safe IEnumerator.MoveNext
    public bool MoveNext() {
      int size = collectionRef.Count;
      // Example: a 2-item list gives currentSize 2; if RemoveAt makes Count 1, the next call
      // returns false instead of throwing.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // Reads via the indexer, yielding a wrapper that does not own the item's memory.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    // IEnumerator.Reset
    public void Reset() {
      // Position is reset before the check, so it holds even when Reset throws; the snapshot is
      // kept, so a changed size makes every later Reset throw.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Clears position only; the underlying list stays alive.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Allocates a new, empty unmanaged list owned by this wrapper.
  /// </summary>
  public VectElem() : this(quadariafebPINVOKE.new_VectElem__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds a new owned list from other, with null passed as a zero handle; unmanaged errors are
  /// rethrown here.
  /// </summary>
  public VectElem(VectElem other) : this(quadariafebPINVOKE.new_VectElem__SWIG_1(VectElem.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectElem_Clear(swigCPtr);
  }

  public void Add(Element x) {
    quadariafebPINVOKE.VectElem_Add(swigCPtr, Element.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectElem_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectElem_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectElem_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectElem_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Allocates an owned list from capacity and rethrows any error the unmanaged side reports.
  /// </summary>
  public VectElem(int capacity) : this(quadariafebPINVOKE.new_VectElem__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Serves CopyTo; returns null for a zero pointer and otherwise a wrapper without ownership.
  /// </summary>
  private Element getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectElem_getitemcopy(swigCPtr, index);
    Element ret = (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Serves the indexer getter and, like getitemcopy, never hands ownership to the returned
  /// wrapper.
  /// </summary>
  private Element getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectElem_getitem(swigCPtr, index);
    Element ret = (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Element val) {
    quadariafebPINVOKE.VectElem_setitem(swigCPtr, index, Element.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectElem values) {
    quadariafebPINVOKE.VectElem_AddRange(swigCPtr, VectElem.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the sublist as a new owned wrapper, disposed separately from this list.
  /// </summary>
  public VectElem GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectElem_GetRange(swigCPtr, index, count);
    VectElem ret = (cPtr == IntPtr.Zero) ? null : new VectElem(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Element x) {
    quadariafebPINVOKE.VectElem_Insert(swigCPtr, index, Element.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectElem values) {
    quadariafebPINVOKE.VectElem_InsertRange(swigCPtr, index, VectElem.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectElem_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectElem_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: creates an owned list with value repeated count times, or null for a zero pointer.
  /// </summary>
  public static VectElem Repeat(Element value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectElem_Repeat(Element.getCPtr(value), count);
    VectElem ret = (cPtr == IntPtr.Zero) ? null : new VectElem(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectElem_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectElem_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectElem values) {
    quadariafebPINVOKE.VectElem_SetRange(swigCPtr, index, VectElem.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool Contains(Element value) {
    // The unmanaged call alone decides what counts as a match for the value's handle, as it does
    // for IndexOf, LastIndexOf and Remove.
    bool ret = quadariafebPINVOKE.VectElem_Contains(swigCPtr, Element.getCPtr(value));
    return ret;
  }

  public int IndexOf(Element value) {
    int ret = quadariafebPINVOKE.VectElem_IndexOf(swigCPtr, Element.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Element value) {
    int ret = quadariafebPINVOKE.VectElem_LastIndexOf(swigCPtr, Element.getCPtr(value));
    return ret;
  }

  public bool Remove(Element value) {
    bool ret = quadariafebPINVOKE.VectElem_Remove(swigCPtr, Element.getCPtr(value));
    return ret;
  }

}

}
