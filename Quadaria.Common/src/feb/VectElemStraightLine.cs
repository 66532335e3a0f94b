/*
 * Exposes a native vector of ElementStraightLine objects as a resizable IList, with every member
 * forwarding to quadariafebPINVOKE through the handle in swigCPtr. When swigCMemOwn is set,
 * Dispose or the finalizer deletes the native vector, at most once, before zeroing the handle.
 * Elements read through the indexer or CopyTo come back as ElementStraightLine wrappers that do
 * not own their memory. GetRange and Repeat return fresh vectors that own theirs. Members that
 * take an index, a count or another vector look for a pending native exception afterwards and
 * rethrow it. The nested enumerator captures Count at creation and stops when the live size no
 * longer matches.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectElemStraightLine : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<ElementStraightLine>
    , System.Collections.Generic.ICollection<ElementStraightLine> {
  /// <summary>
  /// Handle used for every native call. HandleRef keeps this wrapper alive until each call returns,
  /// and Dispose replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// If true, Dispose deletes the native vector. It is false for wrappers constructed with
  /// cMemoryOwn false, whose memory belongs elsewhere.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Takes over a native pointer, where cMemoryOwn says whether this wrapper frees it. The public
  /// constructors, GetRange and Repeat pass true.
  /// </summary>
  internal VectElemStraightLine(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so native calls get a null pointer rather than this
  /// method throwing NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(VectElemStraightLine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees owned native memory for instances that were never disposed explicitly.
  /// </summary>
  ~VectElemStraightLine() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Holding the lock makes simultaneous Dispose calls run one after another. Ownership is cleared
  /// before the delete and the handle is zeroed after it, so only the first call deletes and later
  /// calls find a zero handle. disposing is not used, so both the finalizer and Dispose take this
  /// same path.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectElemStraightLine(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// this() has already created an owned empty native vector when the null check runs. Elements
    /// are appended in enumeration order, and each one is cast to ElementStraightLine by foreach,
    /// so a foreign type throws InvalidCastException midway.
    /// </summary>
    public VectElemStraightLine(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (ElementStraightLine element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed overload that skips the casts but still makes one native Add call per element.
    /// </summary>
    public VectElemStraightLine(System.Collections.Generic.IEnumerable<ElementStraightLine> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (ElementStraightLine element in c) {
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
  /// Reads call getitem and writes call setitem, and both rethrow any pending native exception. The
  /// ElementStraightLine returned by a read does not own the native element.
  /// </summary>
  public ElementStraightLine this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// The getter narrows the native unsigned capacity to int. The setter refuses negatives and
  /// anything below the current size. With 6 elements, Capacity = 2 throws and Capacity = 12 calls
  /// reserve(12).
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

  public bool IsEmpty {
    get {
      return empty();
    }
  }

  /// <summary>
  /// Narrows the unsigned native size to int. Every read goes across to the native side again.
  /// </summary>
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
  /// Copies all elements to array starting at slot 0, so array must be at least Count long.
  /// </summary>
  public void CopyTo(ElementStraightLine[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  /// <summary>
  /// Copies all elements to array starting at arrayIndex. With Count 5 and arrayIndex 3, array must
  /// have length 8 or more.
  /// </summary>
  public void CopyTo(ElementStraightLine[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Every argument is validated before any element is fetched, so an invalid call leaves array as
  /// it was. For example, Count 5, index 3 and count 4 give 7 &gt; 5, which throws
  /// ArgumentException. Valid calls fetch each element through getitemcopy and store it with
  /// SetValue.
  /// </summary>
  public void CopyTo(int index, ElementStraightLine[] array, int arrayIndex, int count)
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

  /// <summary>
  /// Allocates an array of exactly Count and fills it with CopyTo. An empty vector gives a
  /// zero-length array.
  /// </summary>
  public ElementStraightLine[] ToArray() {
        ElementStraightLine[] array = new ElementStraightLine[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<ElementStraightLine> System.Collections.Generic.IEnumerable<ElementStraightLine>.GetEnumerator() {
    return new VectElemStraightLineEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectElemStraightLineEnumerator(this);
  }

  /// <summary>
  /// The public version returns the concrete enumerator so foreach binds to it. The two explicit
  /// interface versions return the same type.
  /// </summary>
  public VectElemStraightLineEnumerator GetEnumerator() {
    return new VectElemStraightLineEnumerator(this);
  }

  /// <summary>
  /// Visits elements by position through the outer indexer. A live Count that differs from the
  /// Count recorded at construction counts as modification.
  /// </summary>
  public sealed class VectElemStraightLineEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<ElementStraightLine>
   {
    private VectElemStraightLine collectionRef;
    private int currentIndex;
    /// <summary>
    /// Element fetched by the last successful MoveNext. It is null before the first move and after
    /// any move that fails.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Size recorded when the enumerator is built, which MoveNext and Reset check against the live
    /// Count.
    /// </summary>
    private int currentSize;

    public VectElemStraightLineEnumerator(VectElemStraightLine collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Three checks in sequence: index still -1 means not started, an index past the recorded size
    /// means finished, and a null element means modified. For example, with 4 elements, once
    /// MoveNext returns false after index 3 the element is null and the third check throws.
    /// </summary>
    public ElementStraightLine Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (ElementStraightLine)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    /// <summary>
    /// Moves forward only if the next index is below the live Count and that Count still equals the
    /// recorded size. For example, with a recorded size of 4, an Insert that raises Count to 5
    /// makes the next call return false and clear the element.
    /// </summary>
    public bool MoveNext() {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Sets the position back to the start before comparing sizes, so even a call that throws
    /// leaves the enumerator rewound.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Resets position only, because the enumerator owns no native resource.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates an empty native vector owned by this wrapper.
  /// </summary>
  public VectElemStraightLine() : this(quadariafebPINVOKE.new_VectElemStraightLine__SWIG_0(), true) {
  }

  /// <summary>
  /// The native side builds the owned copy from other, with a null other sent as a zero handle. Any
  /// native error surfaces from the constructor body once the handle has been wrapped.
  /// </summary>
  public VectElemStraightLine(VectElemStraightLine other) : this(quadariafebPINVOKE.new_VectElemStraightLine__SWIG_1(VectElemStraightLine.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectElemStraightLine_Clear(swigCPtr);
  }

  public void Add(ElementStraightLine x) {
    quadariafebPINVOKE.VectElemStraightLine_Add(swigCPtr, ElementStraightLine.getCPtr(x));
  }

  /// <summary>
  /// Native element count as an unsigned value, read by Count and by the Capacity setter.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectElemStraightLine_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectElemStraightLine_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectElemStraightLine_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectElemStraightLine_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Hands capacity to the native side unchanged and rethrows any exception it records.
  /// </summary>
  public VectElemStraightLine(int capacity) : this(quadariafebPINVOKE.new_VectElemStraightLine__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Serves CopyTo. A zero pointer yields null, and any other pointer yields a non-owning wrapper.
  /// The pending-exception check comes after the wrapping.
  /// </summary>
  private ElementStraightLine getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectElemStraightLine_getitemcopy(swigCPtr, index);
    ElementStraightLine ret = (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Serves the indexer, and through it the enumerator, with the same null and ownership handling
  /// as getitemcopy.
  /// </summary>
  private ElementStraightLine getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectElemStraightLine_getitem(swigCPtr, index);
    ElementStraightLine ret = (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends the native handle of val, or a zero handle when val is null.
  /// </summary>
  private void setitem(int index, ElementStraightLine val) {
    quadariafebPINVOKE.VectElemStraightLine_setitem(swigCPtr, index, ElementStraightLine.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Appends every element of values with a single native call instead of one per element.
  /// </summary>
  public void AddRange(VectElemStraightLine values) {
    quadariafebPINVOKE.VectElemStraightLine_AddRange(swigCPtr, VectElemStraightLine.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result owns its native vector, so disposing it or letting it be finalized releases that
  /// memory. A zero pointer yields null.
  /// </summary>
  public VectElemStraightLine GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectElemStraightLine_GetRange(swigCPtr, index, count);
    VectElemStraightLine ret = (cPtr == IntPtr.Zero) ? null : new VectElemStraightLine(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, ElementStraightLine x) {
    quadariafebPINVOKE.VectElemStraightLine_Insert(swigCPtr, index, ElementStraightLine.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectElemStraightLine values) {
    quadariafebPINVOKE.VectElemStraightLine_InsertRange(swigCPtr, index, VectElemStraightLine.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectElemStraightLine_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectElemStraightLine_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static factory whose returned vector owns the native storage built from value and count.
  /// </summary>
  public static VectElemStraightLine Repeat(ElementStraightLine value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectElemStraightLine_Repeat(ElementStraightLine.getCPtr(value), count);
    VectElemStraightLine ret = (cPtr == IntPtr.Zero) ? null : new VectElemStraightLine(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectElemStraightLine_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectElemStraightLine_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectElemStraightLine values) {
    quadariafebPINVOKE.VectElemStraightLine_SetRange(swigCPtr, index, VectElemStraightLine.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This method and IndexOf, LastIndexOf and Remove pass only the element handle, so whether two
  /// elements match is decided by the native comparison.
  /// </summary>
  public bool Contains(ElementStraightLine value) {
    bool ret = quadariafebPINVOKE.VectElemStraightLine_Contains(swigCPtr, ElementStraightLine.getCPtr(value));
    return ret;
  }

  public int IndexOf(ElementStraightLine value) {
    int ret = quadariafebPINVOKE.VectElemStraightLine_IndexOf(swigCPtr, ElementStraightLine.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(ElementStraightLine value) {
    int ret = quadariafebPINVOKE.VectElemStraightLine_LastIndexOf(swigCPtr, ElementStraightLine.getCPtr(value));
    return ret;
  }

  public bool Remove(ElementStraightLine value) {
    bool ret = quadariafebPINVOKE.VectElemStraightLine_Remove(swigCPtr, ElementStraightLine.getCPtr(value));
    return ret;
  }

}

}
