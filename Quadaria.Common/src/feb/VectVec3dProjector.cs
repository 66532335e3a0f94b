/*
 * Presents a native sequence of Vec3dProjector values, reached only through an opaque handle, as a
 * .NET list. Every read, write and size query is a call into quadariafebPINVOKE with the stored
 * handle, and many calls then check SWIGPendingException so that an error recorded on the native
 * side is rethrown as a managed exception. The wrapper deletes the native sequence on Dispose or
 * finalization only if it owns it. Enumeration goes through the nested enumerator, which reads
 * Count again on each step and stops once the size differs from the size it saw at its start.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectVec3dProjector : IDisposable, IEnumerable, IEnumerable<Vec3dProjector>, IList<Vec3dProjector>, ICollection<Vec3dProjector> {
  /// <summary>
  /// Handle to the native sequence; after disposal it is replaced by a zero handle, so later native
  /// calls receive a zero pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native sequence; Dispose clears it before deleting, so
  /// a repeated Dispose cannot delete twice.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer without copying it; cMemoryOwn decides whether Dispose
  /// deletes it. GetRange and Repeat pass true because each receives a new native sequence.
  /// </summary>
  internal VectVec3dProjector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives native calls a handle even for a null wrapper: null becomes a zero handle instead of
  /// throwing, so the copy constructor given null passes a zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(VectVec3dProjector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization; it takes the
  /// same path with disposing false.
  /// </summary>
  ~VectVec3dProjector() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes at most once: the lock serializes concurrent calls, the zero-handle check turns repeat
  /// calls into no-ops, and a non-owning wrapper only drops its handle. The disposing flag does not
  /// change the outcome.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectVec3dProjector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Starts from an empty native sequence and appends each element in order; the cast in foreach
  /// throws InvalidCastException for any element that is not a Vec3dProjector.
  /// </summary>
  public VectVec3dProjector(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Vec3dProjector element in c) {
      this.Add(element);
    }
  }

  public VectVec3dProjector(IEnumerable<Vec3dProjector> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Vec3dProjector element in c) {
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
    
  public Vec3dProjector this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Rejects negative values and values below the current count: with 5 elements, setting 3 throws
  /// and setting 10 reserves room for 10. Because of short-circuiting, the uint cast is reached
  /// only for non-negative values.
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

  public void CopyTo(Vec3dProjector[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Vec3dProjector[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All arguments are checked before anything is copied, so a failing call leaves the array
  /// untouched. Example: with Count 4, index 1 and count 3 copy elements 1 to 3, while count 4
  /// throws because 1 + 4 &gt; 4.
  /// </summary>
  public void CopyTo(int index, Vec3dProjector[] array, int arrayIndex, int count)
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
    // Elements are fetched with getitemcopy, one native call each.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Sizes the array from Count, then copies every element into it from index 0.
  /// </summary>
  public Vec3dProjector[] ToArray() {
    Vec3dProjector[] array = new Vec3dProjector[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<Vec3dProjector> global::System.Collections.Generic.IEnumerable<Vec3dProjector>.GetEnumerator() {
    return new VectVec3dProjectorEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectVec3dProjectorEnumerator(this);
  }

  /// <summary>
  /// Returns the concrete enumerator type so that foreach on a VectVec3dProjector variable binds to
  /// it directly instead of through the interfaces.
  /// </summary>
  public VectVec3dProjectorEnumerator GetEnumerator() {
    return new VectVec3dProjectorEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class VectVec3dProjectorEnumerator : IEnumerator, IEnumerator<Vec3dProjector>, IDisposable
  {
    private VectVec3dProjector collectionRef;
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count captured at construction; MoveNext and Reset compare against it to notice growth or
    /// shrinkage.
    /// </summary>
    private int currentSize;

    public VectVec3dProjectorEnumerator(VectVec3dProjector collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public Vec3dProjector Current
    {
      // Checks in order: not started (index -1), past the last index, then a null cached element,
      // which a failed MoveNext leaves behind.
      get
      {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Vec3dProjector)currentObject;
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
    /// Advances only if another element exists and the size still equals the starting size.
    /// Example: with 3 elements it returns true three times (indices 0, 1, 2), then false; if an
    /// element is added midway, the next call returns false without advancing.
    /// </summary>
    public bool MoveNext()
    {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // Goes through the indexer, so the cached element is a non-owning wrapper over the native
        // element.
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// The position is reset before the size check, so even when this throws the enumerator is back
    /// at its start.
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
    /// Only resets the position; the collection itself stays alive.
    /// </summary>
    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates a new empty native sequence owned by this wrapper.
  /// </summary>
  public VectVec3dProjector() : this(quadariafebPINVOKE.new_VectVec3dProjector__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds a new owned native sequence from other's handle; a native error is rethrown after
  /// construction.
  /// </summary>
  public VectVec3dProjector(VectVec3dProjector other) : this(quadariafebPINVOKE.new_VectVec3dProjector__SWIG_1(VectVec3dProjector.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectVec3dProjector_Clear(swigCPtr);
  }

  public void Add(Vec3dProjector x) {
    quadariafebPINVOKE.VectVec3dProjector_Add(swigCPtr, Vec3dProjector.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectVec3dProjector_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectVec3dProjector_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectVec3dProjector_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectVec3dProjector_reserve(swigCPtr, n);
  }

  public VectVec3dProjector(int capacity) : this(quadariafebPINVOKE.new_VectVec3dProjector__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the returned pointer with ownership false, so the wrapper never deletes it; a zero
  /// pointer yields null.
  /// </summary>
  private Vec3dProjector getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dProjector_getitemcopy(swigCPtr, index);
    Vec3dProjector ret = (cPtr == IntPtr.Zero) ? null : new Vec3dProjector(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Backs both the indexer and the enumerator; like getitemcopy it returns a non-owning wrapper,
  /// or null for a zero pointer.
  /// </summary>
  private Vec3dProjector getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dProjector_getitem(swigCPtr, index);
    Vec3dProjector ret = (cPtr == IntPtr.Zero) ? null : new Vec3dProjector(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Vec3dProjector val) {
    quadariafebPINVOKE.VectVec3dProjector_setitem(swigCPtr, index, Vec3dProjector.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectVec3dProjector values) {
    quadariafebPINVOKE.VectVec3dProjector_AddRange(swigCPtr, VectVec3dProjector.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owned wrapper over a new native sequence, or null when the native call yields a
  /// zero pointer; dispose it to release the native memory.
  /// </summary>
  public VectVec3dProjector GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dProjector_GetRange(swigCPtr, index, count);
    VectVec3dProjector ret = (cPtr == IntPtr.Zero) ? null : new VectVec3dProjector(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Vec3dProjector x) {
    quadariafebPINVOKE.VectVec3dProjector_Insert(swigCPtr, index, Vec3dProjector.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectVec3dProjector values) {
    quadariafebPINVOKE.VectVec3dProjector_InsertRange(swigCPtr, index, VectVec3dProjector.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectVec3dProjector_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectVec3dProjector_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: builds a new owned sequence from value and count, with no existing instance needed.
  /// </summary>
  public static VectVec3dProjector Repeat(Vec3dProjector value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dProjector_Repeat(Vec3dProjector.getCPtr(value), count);
    VectVec3dProjector ret = (cPtr == IntPtr.Zero) ? null : new VectVec3dProjector(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectVec3dProjector_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectVec3dProjector_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectVec3dProjector values) {
    quadariafebPINVOKE.VectVec3dProjector_SetRange(swigCPtr, index, VectVec3dProjector.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes only the element's handle; how elements are compared is decided on the native side.
  /// </summary>
  public bool Contains(Vec3dProjector value) {
    bool ret = quadariafebPINVOKE.VectVec3dProjector_Contains(swigCPtr, Vec3dProjector.getCPtr(value));
    return ret;
  }

  public int IndexOf(Vec3dProjector value) {
    int ret = quadariafebPINVOKE.VectVec3dProjector_IndexOf(swigCPtr, Vec3dProjector.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Vec3dProjector value) {
    int ret = quadariafebPINVOKE.VectVec3dProjector_LastIndexOf(swigCPtr, Vec3dProjector.getCPtr(value));
    return ret;
  }

  public bool Remove(Vec3dProjector value) {
    bool ret = quadariafebPINVOKE.VectVec3dProjector_Remove(swigCPtr, Vec3dProjector.getCPtr(value));
    return ret;
  }

}

}
