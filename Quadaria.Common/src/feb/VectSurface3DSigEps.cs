/*
 * Wraps a native vector of Surface3DSigEps behind a list-like .NET API, holding only a handle that
 * each member passes to quadariafebPINVOKE. A new wrapper either adopts an existing pointer or
 * asks the native side for a new vector, and swigCMemOwn decides whether Dispose or the finalizer
 * deletes it. Most native calls are followed by a SWIGPendingException check, which turns an error
 * recorded during the call into a managed throw. The indexer yields element wrappers that do not
 * own their native object, while CopyTo and ToArray produce owning ones. The nested enumerator
 * walks indices through the indexer and stops once the count differs from the one it recorded.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectSurface3DSigEps : IDisposable, IEnumerable, IEnumerable<Surface3DSigEps> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native vector; Dispose clears it before deleting, so
  /// the delete runs at most once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts the pointer without allocating; the HandleRef keeps this object reachable for the
  /// length of each interop call that uses it.
  /// </summary>
  internal VectSurface3DSigEps(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so the callers below hand the native side a null pointer
  /// instead of failing here.
  /// </summary>
  internal static HandleRef getCPtr(VectSurface3DSigEps obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only when Dispose was never called, because Dispose suppresses finalization; it
  /// releases an owned vector through the same path.
  /// </summary>
  ~VectSurface3DSigEps() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock keeps a finalizer run and an explicit Dispose from both seeing a live handle; the
  /// disposing flag is never read, so both paths do identical work.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectSurface3DSigEps(swigCPtr);
        }
        // Zeroing the handle even for non-owned vectors turns every later Dispose into a no-op.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The chained parameterless constructor creates the native vector before the null check runs;
  /// the foreach casts each element, so a non-Surface3DSigEps item throws InvalidCastException
  /// partway through filling.
  /// </summary>
  public VectSurface3DSigEps(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Surface3DSigEps element in c) {
      this.Add(element);
    }
  }

  public VectSurface3DSigEps(IEnumerable<Surface3DSigEps> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Surface3DSigEps element in c) {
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
  /// The getter's wrapper is created with ownership false, so disposing it never deletes the
  /// element; both accessors rethrow any native error raised for the index.
  /// </summary>
  public Surface3DSigEps this[int index]  {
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
    // Rejects negatives and anything below Count, then reserves. With Count 5, setting 3 throws
    // ArgumentOutOfRangeException and setting 8 reserves room for 8. The short-circuit keeps the
    // uint cast from seeing a negative value.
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

  public void CopyTo(Surface3DSigEps[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  /// <summary>
  /// Copies the whole vector; with Count 3 and arrayIndex 2 the array needs Length 5 or more, or
  /// the check in the full overload throws.
  /// </summary>
  public void CopyTo(Surface3DSigEps[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  public void CopyTo(int index, Surface3DSigEps[] array, int arrayIndex, int count)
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
    // With Count 4, index 2 and count 3 sum to 5, which exceeds 4, so this throws before any slot
    // is written.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    // Each slot gets a wrapper that owns its native object, unlike the non-owning wrappers the
    // indexer returns.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Sized from Count, so an empty vector yields a zero-length array.
  /// </summary>
  public Surface3DSigEps[] ToArray() {
    Surface3DSigEps[] array = new Surface3DSigEps[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<Surface3DSigEps> global::System.Collections.Generic.IEnumerable<Surface3DSigEps>.GetEnumerator() {
    return new VectSurface3DSigEpsEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectSurface3DSigEpsEnumerator(this);
  }

  /// <summary>
  /// A foreach over a variable of this type binds to this public method; the explicit interface
  /// versions above serve callers holding it as IEnumerable.
  /// </summary>
  public VectSurface3DSigEpsEnumerator GetEnumerator() {
    return new VectSurface3DSigEpsEnumerator(this);
  }

  public sealed class VectSurface3DSigEpsEnumerator : IEnumerator, IEnumerator<Surface3DSigEps>, IDisposable
  {
    private VectSurface3DSigEps collectionRef;
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count recorded at construction; MoveNext compares it with the live count, so additions and
    /// removals stop iteration, while a replacement through the setter goes unnoticed.
    /// </summary>
    private int currentSize;

    public VectSurface3DSigEpsEnumerator(VectSurface3DSigEps collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    public Surface3DSigEps Current
    {
      get
      {
        // Checked in order: -1 means no successful MoveNext yet, and a null object means the last
        // MoveNext failed. After a normal end the index stays on the last element, so it is the
        // null check that throws there.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Surface3DSigEps)currentObject;
      }
    }

    object IEnumerator.Current
    {
      get
      {
        return Current;
      }
    }

    /// <summary>
    /// With 3 elements the first three calls return true for indices 0 to 2; the fourth finds 3
    /// &lt; 3 false, clears the current object and leaves the index at 2.
    /// </summary>
    public bool MoveNext()
    {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Rewinds before comparing counts, but the recorded count is never refreshed, so after a count
    /// change every following MoveNext still returns false.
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

    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public VectSurface3DSigEps() : this(quadariafebPINVOKE.new_VectSurface3DSigEps__SWIG_0(), true) {
  }

  public VectSurface3DSigEps(VectSurface3DSigEps other) : this(quadariafebPINVOKE.new_VectSurface3DSigEps__SWIG_1(VectSurface3DSigEps.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectSurface3DSigEps_Clear(swigCPtr);
  }

  public void Add(Surface3DSigEps x) {
    quadariafebPINVOKE.VectSurface3DSigEps_Add(swigCPtr, Surface3DSigEps.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectSurface3DSigEps_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectSurface3DSigEps_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectSurface3DSigEps_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectSurface3DSigEps_reserve(swigCPtr, n);
  }

  public VectSurface3DSigEps(int capacity) : this(quadariafebPINVOKE.new_VectSurface3DSigEps__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Owning wrapper, deleted with its own Dispose; CopyTo is its only caller.
  /// </summary>
  private Surface3DSigEps getitemcopy(int index) {
    Surface3DSigEps ret = new Surface3DSigEps(quadariafebPINVOKE.VectSurface3DSigEps_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning wrapper; serves the indexer getter and therefore every enumeration step.
  /// </summary>
  private Surface3DSigEps getitem(int index) {
    Surface3DSigEps ret = new Surface3DSigEps(quadariafebPINVOKE.VectSurface3DSigEps_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Surface3DSigEps val) {
    quadariafebPINVOKE.VectSurface3DSigEps_setitem(swigCPtr, index, Surface3DSigEps.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectSurface3DSigEps values) {
    quadariafebPINVOKE.VectSurface3DSigEps_AddRange(swigCPtr, VectSurface3DSigEps.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectSurface3DSigEps GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectSurface3DSigEps_GetRange(swigCPtr, index, count);
    // A zero pointer gives null; otherwise the new vector is owned by the returned wrapper, apart
    // from this one's lifetime.
    VectSurface3DSigEps ret = (cPtr == IntPtr.Zero) ? null : new VectSurface3DSigEps(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Surface3DSigEps x) {
    quadariafebPINVOKE.VectSurface3DSigEps_Insert(swigCPtr, index, Surface3DSigEps.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectSurface3DSigEps values) {
    quadariafebPINVOKE.VectSurface3DSigEps_InsertRange(swigCPtr, index, VectSurface3DSigEps.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectSurface3DSigEps_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectSurface3DSigEps_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so no source vector is needed; returns null on a zero pointer, else an owned vector.
  /// </summary>
  public static VectSurface3DSigEps Repeat(Surface3DSigEps value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectSurface3DSigEps_Repeat(Surface3DSigEps.getCPtr(value), count);
    VectSurface3DSigEps ret = (cPtr == IntPtr.Zero) ? null : new VectSurface3DSigEps(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectSurface3DSigEps_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectSurface3DSigEps_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectSurface3DSigEps values) {
    quadariafebPINVOKE.VectSurface3DSigEps_SetRange(swigCPtr, index, VectSurface3DSigEps.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
