/*
 * Wraps a native vector of Surface3DResultants objects in a .NET list-style API, sending each
 * operation through quadariafebPINVOKE to the native vector held in swigCPtr. Elements pass into
 * native calls as pointers from Surface3DResultants.getCPtr. They come back out as new
 * Surface3DResultants wrappers: the indexer gives wrappers that do not own their native object,
 * while CopyTo and ToArray give owning ones. Failing native calls leave a pending exception that
 * is rethrown right after the call. The nested enumerator walks by index and stops when Count
 * changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectSurface3DResultants : IDisposable, IEnumerable, IEnumerable<Surface3DResultants> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether disposal deletes the native vector; set false before deleting so the delete
  /// happens once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Takes an existing pointer as is; no native copy is made.
  /// </summary>
  internal VectSurface3DResultants(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle before it is passed to native code.
  /// </summary>
  internal static HandleRef getCPtr(VectSurface3DResultants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only if Dispose() was skipped, as Dispose() suppresses finalization.
  /// </summary>
  ~VectSurface3DResultants() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Releases the native vector only when owned and always zeroes the handle, making repeat calls
  /// no-ops. The lock serializes an explicit call with the finalizer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectSurface3DResultants(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// An empty owned vector is created first and then filled one Add at a time. A null source
  /// throws, and an item that is not Surface3DResultants throws InvalidCastException from the
  /// foreach cast.
  /// </summary>
  public VectSurface3DResultants(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Surface3DResultants element in c) {
      this.Add(element);
    }
  }

  public VectSurface3DResultants(IEnumerable<Surface3DResultants> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Surface3DResultants element in c) {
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
  /// Getting returns a non-owning wrapper over the native element pointer; setting passes the
  /// value's native pointer to the native setter.
  /// </summary>
  public Surface3DResultants this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Negative values are rejected before the uint cast, which would otherwise wrap around. For
  /// example, -2 would become 4294967294 and slip past the size check. Values below the current
  /// count also throw.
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
  /// Uses the native emptiness test rather than Count == 0.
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

  public void CopyTo(Surface3DResultants[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Surface3DResultants[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Every argument is checked before the first element is written. For example, with Count 2,
  /// arrayIndex 3 and an array of length 4, 3+2 is 5, which exceeds 4, so the call throws. Copied
  /// elements come from getitemcopy and own their native objects.
  /// </summary>
  public void CopyTo(int index, Surface3DResultants[] array, int arrayIndex, int count)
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
  /// Allocates exactly Count slots, then fills them through CopyTo with owning wrappers.
  /// </summary>
  public Surface3DResultants[] ToArray() {
    Surface3DResultants[] array = new Surface3DResultants[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<Surface3DResultants> global::System.Collections.Generic.IEnumerable<Surface3DResultants>.GetEnumerator() {
    return new VectSurface3DResultantsEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectSurface3DResultantsEnumerator(this);
  }

  public VectSurface3DResultantsEnumerator GetEnumerator() {
    return new VectSurface3DResultantsEnumerator(this);
  }

  /// <summary>
  /// Uses the Count captured at creation to detect modification; in-place element replacement keeps
  /// Count and goes unnoticed.
  /// </summary>
  public sealed class VectSurface3DResultantsEnumerator : IEnumerator, IEnumerator<Surface3DResultants>, IDisposable
  {
    private VectSurface3DResultants collectionRef;
    private int currentIndex;
    /// <summary>
    /// Non-owning wrapper from the indexer; null before the first move and after MoveNext returns
    /// false.
    /// </summary>
    private object currentObject;
    private int currentSize;

    public VectSurface3DResultantsEnumerator(VectSurface3DResultants collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Throws until the first successful MoveNext, and again after a false MoveNext clears
    /// currentObject.
    /// </summary>
    public Surface3DResultants Current
    {
      get
      {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Surface3DResultants)currentObject;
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
    /// Moves only if the next index is below the live count and the live count equals the captured
    /// one. With a captured count of 2 and an element removed, the live count of 1 stops
    /// enumeration at once.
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
    /// The position resets before the count check, and the captured count is not refreshed.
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
    /// Only resets the position; there is no native resource to release.
    /// </summary>
    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public VectSurface3DResultants() : this(quadariafebPINVOKE.new_VectSurface3DResultants__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds an owned native copy of other; a null other is passed as a zero handle.
  /// </summary>
  public VectSurface3DResultants(VectSurface3DResultants other) : this(quadariafebPINVOKE.new_VectSurface3DResultants__SWIG_1(VectSurface3DResultants.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectSurface3DResultants_Clear(swigCPtr);
  }

  /// <summary>
  /// A null x is sent as a zero handle; any resulting native error is rethrown by the pending
  /// check.
  /// </summary>
  public void Add(Surface3DResultants x) {
    quadariafebPINVOKE.VectSurface3DResultants_Add(swigCPtr, Surface3DResultants.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unsigned native count, cast to int by Count and Capacity.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectSurface3DResultants_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectSurface3DResultants_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectSurface3DResultants_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectSurface3DResultants_reserve(swigCPtr, n);
  }

  public VectSurface3DResultants(int capacity) : this(quadariafebPINVOKE.new_VectSurface3DResultants__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Owned wrapper: disposing it deletes the native object it points to.
  /// </summary>
  private Surface3DResultants getitemcopy(int index) {
    Surface3DResultants ret = new Surface3DResultants(quadariafebPINVOKE.VectSurface3DResultants_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning wrapper: disposing it leaves the native object in place.
  /// </summary>
  private Surface3DResultants getitem(int index) {
    Surface3DResultants ret = new Surface3DResultants(quadariafebPINVOKE.VectSurface3DResultants_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Surface3DResultants val) {
    quadariafebPINVOKE.VectSurface3DResultants_setitem(swigCPtr, index, Surface3DResultants.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectSurface3DResultants values) {
    quadariafebPINVOKE.VectSurface3DResultants_AddRange(swigCPtr, VectSurface3DResultants.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The new vector is owned by the returned wrapper; a zero pointer yields null, and a pending
  /// native error throws after wrapping.
  /// </summary>
  public VectSurface3DResultants GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectSurface3DResultants_GetRange(swigCPtr, index, count);
    VectSurface3DResultants ret = (cPtr == IntPtr.Zero) ? null : new VectSurface3DResultants(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Surface3DResultants x) {
    quadariafebPINVOKE.VectSurface3DResultants_Insert(swigCPtr, index, Surface3DResultants.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectSurface3DResultants values) {
    quadariafebPINVOKE.VectSurface3DResultants_InsertRange(swigCPtr, index, VectSurface3DResultants.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectSurface3DResultants_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectSurface3DResultants_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds count copies of value natively and owns the result; a zero pointer yields null.
  /// </summary>
  public static VectSurface3DResultants Repeat(Surface3DResultants value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectSurface3DResultants_Repeat(Surface3DResultants.getCPtr(value), count);
    VectSurface3DResultants ret = (cPtr == IntPtr.Zero) ? null : new VectSurface3DResultants(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectSurface3DResultants_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectSurface3DResultants_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectSurface3DResultants values) {
    quadariafebPINVOKE.VectSurface3DResultants_SetRange(swigCPtr, index, VectSurface3DResultants.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
