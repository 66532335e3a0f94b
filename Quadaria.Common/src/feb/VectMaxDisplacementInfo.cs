/*
 * Presents a natively allocated container of MaxDisplacementInfo records as a managed collection
 * with indexing, range operations, copying and fail-fast enumeration. The wrapper keeps the native
 * pointer in a HandleRef, plus an ownership flag that decides whether Dispose or the finalizer
 * deletes the native object. Each member forwards the handle to a quadariafebPINVOKE function, and
 * most then rethrow an exception the native call left in SWIGPendingException. Indexer reads give
 * non-owning element wrappers, while CopyTo and ToArray give owning copies; the nested enumerator
 * reads through the indexer.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectMaxDisplacementInfo : IDisposable, IEnumerable, IEnumerable<MaxDisplacementInfo> {
  /// <summary>
  /// The wrapper is the HandleRef's holder object, so it cannot be collected while a native call is
  /// using this handle. Dispose replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, disposal or finalization deletes the native container. The field is public, so
  /// other code can take over or hand back that duty.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps a native pointer without copying it. GetRange and Repeat create owning wrappers through
  /// this constructor.
  /// </summary>
  internal VectMaxDisplacementInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, so methods that take another container pass a null pointer to
  /// native code rather than failing here.
  /// </summary>
  internal static HandleRef getCPtr(VectMaxDisplacementInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Fallback for wrappers that were never disposed. An owned native container is still deleted.
  /// </summary>
  ~VectMaxDisplacementInfo() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Nothing remains for the finalizer after explicit disposal.
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Serializes Dispose calls on one instance, so the ownership test and the delete happen
    // together.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag drops to false before the delete, so the delete cannot run twice for this
          // wrapper.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectMaxDisplacementInfo(swigCPtr);
        }
        // A zero handle marks the wrapper as released; Dispose on a released wrapper does nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Begins with an empty owned container and appends each element in enumeration order. An element
  /// that is not a MaxDisplacementInfo makes foreach throw InvalidCastException.
  /// </summary>
  public VectMaxDisplacementInfo(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (MaxDisplacementInfo element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// Generic form of the constructor above. A native error from Add stops construction at the
  /// failing element.
  /// </summary>
  public VectMaxDisplacementInfo(IEnumerable<MaxDisplacementInfo> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (MaxDisplacementInfo element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// False because the container grows and shrinks through Add, Insert, AddRange and the Remove
  /// methods.
  /// </summary>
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
  /// get wraps the native element without ownership. set hands the value's pointer to native code
  /// and rethrows any error recorded for the index.
  /// </summary>
  public MaxDisplacementInfo this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Values below zero or below Count are rejected before reserve runs. For example, with Count 4,
  /// Capacity = 2 throws and Capacity = 16 reserves 16.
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
  /// The unsigned native size is cast to int.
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
  /// Copies every element to array, starting at position 0.
  /// </summary>
  public void CopyTo(MaxDisplacementInfo[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(MaxDisplacementInfo[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Validates every argument before copying any element, then copies count elements from position
  /// index into array starting at arrayIndex.
  /// </summary>
  public void CopyTo(int index, MaxDisplacementInfo[] array, int arrayIndex, int count)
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
    // Example: Count 6, index 4, count 3 gives 7 > 6 and throws. Copying 2 elements to arrayIndex
    // 9 of a 10-slot array also throws, because 9+2 > 10.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    // getitemcopy returns owning wrappers, so every array element is responsible for its own
    // native object.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Sized from Count, then filled with owning copies.
  /// </summary>
  public MaxDisplacementInfo[] ToArray() {
    MaxDisplacementInfo[] array = new MaxDisplacementInfo[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<MaxDisplacementInfo> global::System.Collections.Generic.IEnumerable<MaxDisplacementInfo>.GetEnumerator() {
    return new VectMaxDisplacementInfoEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectMaxDisplacementInfoEnumerator(this);
  }

  /// <summary>
  /// The public typed overload is the one foreach picks, avoiding the interface-typed enumerator.
  /// </summary>
  public VectMaxDisplacementInfoEnumerator GetEnumerator() {
    return new VectMaxDisplacementInfoEnumerator(this);
  }

  /// <summary>
  /// Stops enumeration when the element count differs from the count taken at creation. Overwriting
  /// elements in place does not change the count, so it is not detected.
  /// </summary>
  public sealed class VectMaxDisplacementInfoEnumerator : IEnumerator, IEnumerator<MaxDisplacementInfo>, IDisposable
  {
    private VectMaxDisplacementInfo collectionRef;
    /// <summary>
    /// -1 means not started; otherwise the position of the element held in currentObject.
    /// </summary>
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count recorded at creation; it is the reference for detecting modification.
    /// </summary>
    private int currentSize;

    public VectMaxDisplacementInfoEnumerator(VectMaxDisplacementInfo collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    public MaxDisplacementInfo Current
    {
      get
      {
        // Order of checks: not started, then beyond the recorded end, then no element held. At
        // normal end, MoveNext has already cleared currentObject while leaving the index on the
        // last element, so the last check is the one that throws.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (MaxDisplacementInfo)currentObject;
      }
    }

    object IEnumerator.Current
    {
      get
      {
        return Current;
      }
    }

    public bool MoveNext()
    {
      int size = collectionRef.Count;
      // Example: with a recorded count of 3, calls succeed for indexes 0, 1 and 2; the next call
      // fails because 3 < 3 is false. Any change in Count fails the call at once.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // Uses the indexer, so the value exposed by Current is a non-owning wrapper.
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    public void Reset()
    {
      // The position is reset before the count check, so the enumerator is unstarted even if Reset
      // throws.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize)
      {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose()
    {
        // Clears only the enumerator's own position; the collection is left intact.
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates an empty native container and owns it.
  /// </summary>
  public VectMaxDisplacementInfo() : this(quadariafebPINVOKE.new_VectMaxDisplacementInfo__SWIG_0(), true) {
  }

  /// <summary>
  /// Owns a new native copy of other. A null other becomes a zero pointer through getCPtr.
  /// </summary>
  public VectMaxDisplacementInfo(VectMaxDisplacementInfo other) : this(quadariafebPINVOKE.new_VectMaxDisplacementInfo__SWIG_1(VectMaxDisplacementInfo.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectMaxDisplacementInfo_Clear(swigCPtr);
  }

  /// <summary>
  /// The element crosses to native code by pointer, and a recorded native error is thrown after the
  /// call.
  /// </summary>
  public void Add(MaxDisplacementInfo x) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_Add(swigCPtr, MaxDisplacementInfo.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The private native queries size, empty, capacity and reserve back Count, IsEmpty and Capacity.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectMaxDisplacementInfo_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectMaxDisplacementInfo_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectMaxDisplacementInfo_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_reserve(swigCPtr, n);
  }

  /// <summary>
  /// The requested capacity goes straight to native code; only the pending-exception check follows.
  /// </summary>
  public VectMaxDisplacementInfo(int capacity) : this(quadariafebPINVOKE.new_VectMaxDisplacementInfo__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Ownership true: CopyTo relies on this so that each copied element deletes its own native
  /// object.
  /// </summary>
  private MaxDisplacementInfo getitemcopy(int index) {
    MaxDisplacementInfo ret = new MaxDisplacementInfo(quadariafebPINVOKE.VectMaxDisplacementInfo_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership false: the returned wrapper never deletes the element it refers to.
  /// </summary>
  private MaxDisplacementInfo getitem(int index) {
    MaxDisplacementInfo ret = new MaxDisplacementInfo(quadariafebPINVOKE.VectMaxDisplacementInfo_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, MaxDisplacementInfo val) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_setitem(swigCPtr, index, MaxDisplacementInfo.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectMaxDisplacementInfo values) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_AddRange(swigCPtr, VectMaxDisplacementInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null when native code gives a zero pointer, and an owning wrapper otherwise.
  /// </summary>
  public VectMaxDisplacementInfo GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectMaxDisplacementInfo_GetRange(swigCPtr, index, count);
    VectMaxDisplacementInfo ret = (cPtr == IntPtr.Zero) ? null : new VectMaxDisplacementInfo(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, MaxDisplacementInfo x) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_Insert(swigCPtr, index, MaxDisplacementInfo.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectMaxDisplacementInfo values) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_InsertRange(swigCPtr, index, VectMaxDisplacementInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static; a zero pointer yields null, and any other pointer becomes an owned container.
  /// </summary>
  public static VectMaxDisplacementInfo Repeat(MaxDisplacementInfo value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectMaxDisplacementInfo_Repeat(MaxDisplacementInfo.getCPtr(value), count);
    VectMaxDisplacementInfo ret = (cPtr == IntPtr.Zero) ? null : new VectMaxDisplacementInfo(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectMaxDisplacementInfo_Reverse__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Any error native code records for the given range is thrown after the call returns.
  /// </summary>
  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overwrites elements starting at index with the contents of values, and rethrows any native
  /// error.
  /// </summary>
  public void SetRange(int index, VectMaxDisplacementInfo values) {
    quadariafebPINVOKE.VectMaxDisplacementInfo_SetRange(swigCPtr, index, VectMaxDisplacementInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
