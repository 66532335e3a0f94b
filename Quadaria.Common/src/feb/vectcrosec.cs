/*
 * Exposes an unmanaged list of ElementCroSec objects, held as an IntPtr inside a HandleRef, as a
 * managed IList<ElementCroSec>. Nearly every member forwards to a quadariafebPINVOKE entry point
 * with that handle. Most then check SWIGPendingException, so an error reported by the unmanaged
 * side is rethrown as a managed exception after the call returns. The swigCMemOwn flag decides
 * whether Dispose or the finalizer frees the unmanaged list. The nested enumerator reads items
 * through the indexer and treats a change in Count as modification.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectCroSec : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<ElementCroSec>
    , System.Collections.Generic.ICollection<ElementCroSec> {
  /// <summary>
  /// Handle passed to every interop call; the HandleRef keeps this wrapper reachable for the
  /// duration of each call, and Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must free the unmanaged list; Dispose clears it before the delete call,
  /// so the list is freed at most once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; pass cMemoryOwn true only when this object becomes the owner, as
  /// GetRange and Repeat do with the lists they receive.
  /// </summary>
  internal VectCroSec(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing, so null can be passed through to the
  /// unmanaged side.
  /// </summary>
  internal static HandleRef getCPtr(VectCroSec obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, but Dispose(bool) takes the same path either way and frees only
  /// owned memory.
  /// </summary>
  ~VectCroSec() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locking on the instance keeps an explicit Dispose and the finalizer from deleting the list
  /// twice; after the first run the handle is zero, so later calls do nothing. A non-owning wrapper
  /// only drops its handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectCroSec(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Chains to the parameterless constructor for an empty owned list, then appends each item in
    /// order; a non-ElementCroSec item makes the foreach cast throw InvalidCastException.
    /// </summary>
    public VectCroSec(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (ElementCroSec element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Same as the non-generic overload, but the element type is checked at compile time.
    /// </summary>
    public VectCroSec(System.Collections.Generic.IEnumerable<ElementCroSec> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (ElementCroSec element in c) {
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

  public ElementCroSec this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  public int Capacity {
    get {
      // The unsigned native capacity is cast to int.
      return (int)capacity();
    }
    set {
      // Example: with 4 items, setting 3 throws, while 4 or 10 goes to reserve. The value < 0 test
      // must come first, because the uint cast turns -1 into a huge value that would pass the
      // second check.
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
      // Casts the unsigned size to int; CopyTo, ToArray and the enumerator all rely on this value.
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  public void CopyTo(ElementCroSec[] array)
  {
    // Copies the whole list to the start of array, which must hold at least Count items.
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(ElementCroSec[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Every argument is validated before any item is copied, so a rejected call leaves array
  /// untouched. Example: Count 5, index 3, count 3 gives 6 &gt; 5 and throws ArgumentException.
  /// Items are fetched through getitemcopy rather than the indexer.
  /// </summary>
  public void CopyTo(int index, ElementCroSec[] array, int arrayIndex, int count)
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

  public ElementCroSec[] ToArray() {
        // Sizing from Count means an empty list yields an empty array.
        ElementCroSec[] array = new ElementCroSec[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<ElementCroSec> System.Collections.Generic.IEnumerable<ElementCroSec>.GetEnumerator() {
    return new VectCroSecEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectCroSecEnumerator(this);
  }

  /// <summary>
  /// foreach binds to this public overload by pattern and so gets the sealed enumerator type
  /// directly.
  /// </summary>
  public VectCroSecEnumerator GetEnumerator() {
    return new VectCroSecEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class VectCroSecEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<ElementCroSec>
   {
    private VectCroSec collectionRef;
    /// <summary>
    /// -1 means positioned before the first item.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Item from the last successful MoveNext; a failed move or Reset sets it back to null, and
    /// Current reports a null here as an error.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count captured at construction; MoveNext stops as soon as the live Count differs from it.
    /// </summary>
    private int currentSize;

    public VectCroSecEnumerator(VectCroSec collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public ElementCroSec Current {
      get {
        // Checks run in order: not started, then past the end, then no current item.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (ElementCroSec)currentObject;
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
      // Example: built on a 3-item list, currentSize is 3; if an Add makes Count 4, the next call
      // returns false even though items remain, rather than throwing.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // Goes through the indexer, so the item is a wrapper that does not own its memory.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    // IEnumerator.Reset
    public void Reset() {
      // State is cleared before the size check, so the enumerator is back before the first item
      // even when this throws. currentSize is not refreshed, so after a size change Reset keeps
      // throwing.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Only resets position; the list itself is not disposed.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates a new, empty unmanaged list owned by this wrapper.
  /// </summary>
  public VectCroSec() : this(quadariafebPINVOKE.new_VectCroSec__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds a new owned list from other; a null other is passed as a zero handle, and any error the
  /// unmanaged side reports is thrown here.
  /// </summary>
  public VectCroSec(VectCroSec other) : this(quadariafebPINVOKE.new_VectCroSec__SWIG_1(VectCroSec.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectCroSec_Clear(swigCPtr);
  }

  public void Add(ElementCroSec x) {
    quadariafebPINVOKE.VectCroSec_Add(swigCPtr, ElementCroSec.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectCroSec_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectCroSec_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectCroSec_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectCroSec_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Creates an owned list from the given capacity; any error the unmanaged side reports is thrown
  /// after construction.
  /// </summary>
  public VectCroSec(int capacity) : this(quadariafebPINVOKE.new_VectCroSec__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Used only by CopyTo; a zero pointer becomes null, and otherwise the wrapper is created without
  /// ownership, so disposing it never frees the item.
  /// </summary>
  private ElementCroSec getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectCroSec_getitemcopy(swigCPtr, index);
    ElementCroSec ret = (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Backs the indexer getter; like getitemcopy it returns null for a zero pointer and a non-owning
  /// wrapper otherwise.
  /// </summary>
  private ElementCroSec getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectCroSec_getitem(swigCPtr, index);
    ElementCroSec ret = (cPtr == IntPtr.Zero) ? null : new ElementCroSec(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, ElementCroSec val) {
    quadariafebPINVOKE.VectCroSec_setitem(swigCPtr, index, ElementCroSec.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectCroSec values) {
    quadariafebPINVOKE.VectCroSec_AddRange(swigCPtr, VectCroSec.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The sublist comes back as a new owned wrapper, disposed independently of this list.
  /// </summary>
  public VectCroSec GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectCroSec_GetRange(swigCPtr, index, count);
    VectCroSec ret = (cPtr == IntPtr.Zero) ? null : new VectCroSec(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, ElementCroSec x) {
    quadariafebPINVOKE.VectCroSec_Insert(swigCPtr, index, ElementCroSec.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectCroSec values) {
    quadariafebPINVOKE.VectCroSec_InsertRange(swigCPtr, index, VectCroSec.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectCroSec_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectCroSec_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: builds a new owned list holding value count times; a zero pointer yields null.
  /// </summary>
  public static VectCroSec Repeat(ElementCroSec value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectCroSec_Repeat(ElementCroSec.getCPtr(value), count);
    VectCroSec ret = (cPtr == IntPtr.Zero) ? null : new VectCroSec(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectCroSec_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectCroSec_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectCroSec values) {
    quadariafebPINVOKE.VectCroSec_SetRange(swigCPtr, index, VectCroSec.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool Contains(ElementCroSec value) {
    // Matching for Contains, IndexOf, LastIndexOf and Remove is decided by the unmanaged call,
    // which receives only the value's handle.
    bool ret = quadariafebPINVOKE.VectCroSec_Contains(swigCPtr, ElementCroSec.getCPtr(value));
    return ret;
  }

  public int IndexOf(ElementCroSec value) {
    int ret = quadariafebPINVOKE.VectCroSec_IndexOf(swigCPtr, ElementCroSec.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(ElementCroSec value) {
    int ret = quadariafebPINVOKE.VectCroSec_LastIndexOf(swigCPtr, ElementCroSec.getCPtr(value));
    return ret;
  }

  public bool Remove(ElementCroSec value) {
    bool ret = quadariafebPINVOKE.VectCroSec_Remove(swigCPtr, ElementCroSec.getCPtr(value));
    return ret;
  }

}

}
