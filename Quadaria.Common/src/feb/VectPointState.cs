/*
 * Exposes a native list of PointState values as an IList<PointState>, holding only a HandleRef to
 * it. Each member calls into quadariafebPINVOKE. Most calls then check SWIGPendingException and
 * rethrow, so native errors appear as .NET exceptions at the call site. swigCMemOwn records
 * whether Dispose or the finalizer must delete the native list. Enumeration goes through the
 * indexer and ends early when Count no longer matches the count taken when the enumerator was
 * created.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectPointState : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<PointState>
    , System.Collections.Generic.ICollection<PointState> {
  /// <summary>
  /// The native pointer paired with this wrapper, so the wrapper stays alive while a call uses it.
  /// Disposal replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Owning flag: when true, Dispose deletes the native list. It is set false just before the
  /// delete so repeated disposal cannot delete twice.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps a pointer already allocated natively. GetRange and Repeat pass true, so their results
  /// free themselves.
  /// </summary>
  internal VectPointState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, letting methods such as AddRange and SetRange forward
  /// null without throwing here.
  /// </summary>
  internal static HandleRef getCPtr(VectPointState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer fallback for wrappers never disposed explicitly.
  /// </summary>
  ~VectPointState() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native list is already gone, so finalization is skipped.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps a finalizer and an explicit Dispose from releasing together. After the first
    // call the zero handle makes this a no-op.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectPointState(swigCPtr);
        }
        // Cleared whether or not it was owned, so no call made after disposal can reach the old
        // native list.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Starts from an empty owned list, then adds in order. Because foreach casts each item to
    /// PointState, an item of another type throws InvalidCastException with the earlier items
    /// already added.
    /// </summary>
    public VectPointState(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (PointState element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed overload: no cast is needed, and a null source throws before any allocation beyond the
    /// empty list.
    /// </summary>
    public VectPointState(System.Collections.Generic.IEnumerable<PointState> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (PointState element in c) {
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
  /// Reads use getitem and writes use setitem. Both rethrow any native error reported for the
  /// index.
  /// </summary>
  public PointState this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Example: with Count 4, setting 2 throws ArgumentOutOfRangeException, while setting 16 calls
  /// reserve(16). The sign check comes first, so the uint casts only see values of zero or more.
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
  /// The native size is unsigned and is narrowed to int.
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

  public void CopyTo(PointState[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(PointState[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Every check precedes any write, so a failed call leaves array untouched. Example: with Count
  /// 5, CopyTo(3, arr, 1, 2) needs 3+2 no greater than 5 and 1+2 no greater than arr.Length. With
  /// arr.Length 2, it throws.
  /// </summary>
  public void CopyTo(int index, PointState[] array, int arrayIndex, int count)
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
  /// Allocates Count slots and fills all of them, so an empty list yields an empty array.
  /// </summary>
  public PointState[] ToArray() {
        PointState[] array = new PointState[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<PointState> System.Collections.Generic.IEnumerable<PointState>.GetEnumerator() {
    return new VectPointStateEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectPointStateEnumerator(this);
  }

  /// <summary>
  /// The public overload lets foreach use the concrete enumerator. Both interface forms above
  /// return the same type.
  /// </summary>
  public VectPointStateEnumerator GetEnumerator() {
    return new VectPointStateEnumerator(this);
  }

  /// <summary>
  /// Steps through indices 0 to Count-1 using the count captured in its constructor. Only a change
  /// in Count is treated as modification, so overwriting an item mid-walk is not noticed.
  /// </summary>
  public sealed class VectPointStateEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<PointState>
   {
    private VectPointState collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectPointStateEnumerator(VectPointState collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Throws before the first MoveNext, past the end, or after a failed MoveNext has set
    /// currentObject to null.
    /// </summary>
    public PointState Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (PointState)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      // Example: with four items, four calls succeed and the fifth returns false. A RemoveAt
      // mid-walk drops Count to 3, so the next call returns false because size no longer equals
      // currentSize.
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
    /// State is rewound before the count comparison, so the enumerator is reset even if this
    /// throws.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public VectPointState() : this(quadariafebPINVOKE.new_VectPointState__SWIG_0(), true) {
  }

  /// <summary>
  /// Asks the native side for a new list built from other and owns it. A null other is sent as a
  /// zero handle, and any native error is rethrown.
  /// </summary>
  public VectPointState(VectPointState other) : this(quadariafebPINVOKE.new_VectPointState__SWIG_1(VectPointState.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectPointState_Clear(swigCPtr);
  }

  /// <summary>
  /// A null x reaches the native side as a zero handle.
  /// </summary>
  public void Add(PointState x) {
    quadariafebPINVOKE.VectPointState_Add(swigCPtr, PointState.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectPointState_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectPointState_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectPointState_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectPointState_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Allocates an owned list with the given capacity, then rethrows any native error.
  /// </summary>
  public VectPointState(int capacity) : this(quadariafebPINVOKE.new_VectPointState__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Called only from CopyTo. A zero pointer yields null, and anything else is wrapped with false
  /// as the second PointState argument.
  /// </summary>
  private PointState getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectPointState_getitemcopy(swigCPtr, index);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Backs the indexer and therefore the enumerator. A zero pointer yields null.
  /// </summary>
  private PointState getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectPointState_getitem(swigCPtr, index);
    PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, PointState val) {
    quadariafebPINVOKE.VectPointState_setitem(swigCPtr, index, PointState.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectPointState values) {
    quadariafebPINVOKE.VectPointState_AddRange(swigCPtr, VectPointState.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer gives null. Otherwise the caller receives an owning list and should dispose it.
  /// </summary>
  public VectPointState GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectPointState_GetRange(swigCPtr, index, count);
    VectPointState ret = (cPtr == IntPtr.Zero) ? null : new VectPointState(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, PointState x) {
    quadariafebPINVOKE.VectPointState_Insert(swigCPtr, index, PointState.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectPointState values) {
    quadariafebPINVOKE.VectPointState_InsertRange(swigCPtr, index, VectPointState.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectPointState_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectPointState_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static factory: passes value's native pointer and count to the native side and wraps the
  /// result as owned.
  /// </summary>
  public static VectPointState Repeat(PointState value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectPointState_Repeat(PointState.getCPtr(value), count);
    VectPointState ret = (cPtr == IntPtr.Zero) ? null : new VectPointState(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectPointState_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectPointState_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectPointState values) {
    quadariafebPINVOKE.VectPointState_SetRange(swigCPtr, index, VectPointState.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Contains, IndexOf, LastIndexOf and Remove pass value's native pointer, so equality is decided
  /// on the native side.
  /// </summary>
  public bool Contains(PointState value) {
    bool ret = quadariafebPINVOKE.VectPointState_Contains(swigCPtr, PointState.getCPtr(value));
    return ret;
  }

  public int IndexOf(PointState value) {
    int ret = quadariafebPINVOKE.VectPointState_IndexOf(swigCPtr, PointState.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(PointState value) {
    int ret = quadariafebPINVOKE.VectPointState_LastIndexOf(swigCPtr, PointState.getCPtr(value));
    return ret;
  }

  public bool Remove(PointState value) {
    bool ret = quadariafebPINVOKE.VectPointState_Remove(swigCPtr, PointState.getCPtr(value));
    return ret;
  }

}

}
