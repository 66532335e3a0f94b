/*
 * Wraps a native sequence whose elements are VectMaxDisplacementInfo values and exposes it to .NET
 * as an enumerable, indexable collection. Every operation is a call into quadariafebPINVOKE with
 * the stored handle, and most calls then check SWIGPendingException so that native errors surface
 * as managed exceptions. The wrapper deletes its native sequence on Dispose or finalization only
 * when it owns it. The nested enumerator reads Count on every step and refuses to continue once
 * the size has changed since it started.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectVectMaxDisplacementInfo : IDisposable, IEnumerable, IEnumerable<VectMaxDisplacementInfo> {
  /// <summary>
  /// Native handle; replaced by a zero handle on disposal, after which native calls get a zero
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag read by Dispose; it is cleared before the native delete, so the delete happens
  /// at most once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Takes an existing native pointer as is; cMemoryOwn controls whether this wrapper deletes it
  /// later.
  /// </summary>
  internal VectVectMaxDisplacementInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, which native calls then receive instead of a managed
  /// NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(VectVectMaxDisplacementInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectVectMaxDisplacementInfo() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes concurrent disposal, the zero check makes repeated calls no-ops, and only
  /// an owning wrapper issues the delete; in every case the handle is cleared.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectVectMaxDisplacementInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Appends elements one by one to a freshly created empty sequence; a non-VectMaxDisplacementInfo
  /// element makes the foreach cast throw.
  /// </summary>
  public VectVectMaxDisplacementInfo(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (VectMaxDisplacementInfo element in c) {
      this.Add(element);
    }
  }

  public VectVectMaxDisplacementInfo(IEnumerable<VectMaxDisplacementInfo> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (VectMaxDisplacementInfo element in c) {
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
    
  public VectMaxDisplacementInfo this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Throws for negatives or for a value below Count: with 4 elements, 2 throws and 8 reserves room
  /// for 8. The short-circuit keeps the uint cast away from negative values.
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

  public void CopyTo(VectMaxDisplacementInfo[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(VectMaxDisplacementInfo[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Every argument is validated up front, so a failure copies nothing. Example: Count 5, index 2,
  /// count 3 copies elements 2 to 4; count 4 throws since 2 + 4 &gt; 5.
  /// </summary>
  public void CopyTo(int index, VectMaxDisplacementInfo[] array, int arrayIndex, int count)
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
    // Each slot gets a getitemcopy result, so the array holds owned wrappers that are independent
    // of later changes to the sequence.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Allocates exactly Count slots and fills them from index 0.
  /// </summary>
  public VectMaxDisplacementInfo[] ToArray() {
    VectMaxDisplacementInfo[] array = new VectMaxDisplacementInfo[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<VectMaxDisplacementInfo> global::System.Collections.Generic.IEnumerable<VectMaxDisplacementInfo>.GetEnumerator() {
    return new VectVectMaxDisplacementInfoEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectVectMaxDisplacementInfoEnumerator(this);
  }

  /// <summary>
  /// The concrete return type lets foreach on this class avoid interface dispatch.
  /// </summary>
  public VectVectMaxDisplacementInfoEnumerator GetEnumerator() {
    return new VectVectMaxDisplacementInfoEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class VectVectMaxDisplacementInfoEnumerator : IEnumerator, IEnumerator<VectMaxDisplacementInfo>, IDisposable
  {
    private VectVectMaxDisplacementInfo collectionRef;
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count recorded when the enumerator is created; a later mismatch stops MoveNext and makes
    /// Reset throw.
    /// </summary>
    private int currentSize;

    public VectVectMaxDisplacementInfoEnumerator(VectVectMaxDisplacementInfo collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public VectMaxDisplacementInfo Current
    {
      // Checks in order: not started, past the end, then a null cached element, which is left by a
      // MoveNext that failed.
      get
      {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (VectMaxDisplacementInfo)currentObject;
      }
    }

    // Type-unsafe IEnumerator.Current
    object IEnumerator.Current
    {
      get
      {
        return Current;
      }
    }

    /// <summary>
    /// Succeeds only while a next index exists and the size is unchanged. Example: 2 elements give
    /// true, true, then false; if one is removed after the first step, the next call sees size 1
    /// and returns false.
    /// </summary>
    public bool MoveNext()
    {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // Uses the indexer, so the cached element is a non-owning view of the native element.
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Position is cleared first, so the enumerator is reset even if the size check then throws.
    /// </summary>
    public void Reset()
    {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize)
      {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Only clears the position; it does not dispose the collection.
    /// </summary>
    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates an empty native sequence owned by this wrapper.
  /// </summary>
  public VectVectMaxDisplacementInfo() : this(quadariafebPINVOKE.new_VectVectMaxDisplacementInfo__SWIG_0(), true) {
  }

  /// <summary>
  /// Creates an owned native copy from other's handle; a recorded native error is rethrown once the
  /// wrapper exists.
  /// </summary>
  public VectVectMaxDisplacementInfo(VectVectMaxDisplacementInfo other) : this(quadariafebPINVOKE.new_VectVectMaxDisplacementInfo__SWIG_1(VectVectMaxDisplacementInfo.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_Clear(swigCPtr);
  }

  /// <summary>
  /// Passes the element's handle; a native error recorded during the append is rethrown here.
  /// </summary>
  public void Add(VectMaxDisplacementInfo x) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_Add(swigCPtr, VectMaxDisplacementInfo.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectVectMaxDisplacementInfo_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectVectMaxDisplacementInfo_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectVectMaxDisplacementInfo_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_reserve(swigCPtr, n);
  }

  public VectVectMaxDisplacementInfo(int capacity) : this(quadariafebPINVOKE.new_VectVectMaxDisplacementInfo__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the result with ownership true, so the returned element deletes its native memory on
  /// Dispose or finalization; there is no zero-pointer check, so a wrapper is always returned.
  /// </summary>
  private VectMaxDisplacementInfo getitemcopy(int index) {
    VectMaxDisplacementInfo ret = new VectMaxDisplacementInfo(quadariafebPINVOKE.VectVectMaxDisplacementInfo_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership false: the element stays owned by the sequence and the wrapper only refers to it.
  /// Used by the indexer and the enumerator.
  /// </summary>
  private VectMaxDisplacementInfo getitem(int index) {
    VectMaxDisplacementInfo ret = new VectMaxDisplacementInfo(quadariafebPINVOKE.VectVectMaxDisplacementInfo_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, VectMaxDisplacementInfo val) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_setitem(swigCPtr, index, VectMaxDisplacementInfo.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectVectMaxDisplacementInfo values) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_AddRange(swigCPtr, VectVectMaxDisplacementInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owned wrapper over a new native sequence, or null for a zero pointer; dispose it to
  /// release the native memory.
  /// </summary>
  public VectVectMaxDisplacementInfo GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectVectMaxDisplacementInfo_GetRange(swigCPtr, index, count);
    VectVectMaxDisplacementInfo ret = (cPtr == IntPtr.Zero) ? null : new VectVectMaxDisplacementInfo(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, VectMaxDisplacementInfo x) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_Insert(swigCPtr, index, VectMaxDisplacementInfo.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectVectMaxDisplacementInfo values) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_InsertRange(swigCPtr, index, VectVectMaxDisplacementInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static factory: builds a new owned sequence from value and count, or returns null when the
  /// native side yields a zero pointer.
  /// </summary>
  public static VectVectMaxDisplacementInfo Repeat(VectMaxDisplacementInfo value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectVectMaxDisplacementInfo_Repeat(VectMaxDisplacementInfo.getCPtr(value), count);
    VectVectMaxDisplacementInfo ret = (cPtr == IntPtr.Zero) ? null : new VectVectMaxDisplacementInfo(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overwrites elements starting at index with the elements of values; range errors arrive as the
  /// rethrown pending exception.
  /// </summary>
  public void SetRange(int index, VectVectMaxDisplacementInfo values) {
    quadariafebPINVOKE.VectVectMaxDisplacementInfo_SetRange(swigCPtr, index, VectVectMaxDisplacementInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
