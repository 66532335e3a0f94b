/*
 * Wraps a native vector of SolutionInfo objects in a .NET list-style API, forwarding each
 * operation through quadariafebPINVOKE to the native vector in swigCPtr. Elements cross the
 * boundary as native pointers. Values passed in are unwrapped with SolutionInfo.getCPtr. Values
 * read out are wrapped in new SolutionInfo objects whose ownership depends on the path: the
 * indexer yields non-owning wrappers, while CopyTo and ToArray yield wrappers that own their
 * native objects. Disposal follows the Dispose(bool) pattern and deletes the native vector only
 * when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectSolutionInfo : IDisposable, IEnumerable, IEnumerable<SolutionInfo> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposal must delete the native vector; cleared before the delete so it happens at
  /// most once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer without copying; cMemoryOwn sets whether Dispose deletes it.
  /// </summary>
  internal VectSolutionInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle for the native call.
  /// </summary>
  internal static HandleRef getCPtr(VectSolutionInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose() was not called, since Dispose() suppresses finalization.
  /// </summary>
  ~VectSolutionInfo() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the native vector only if owned, then zeroes the handle so later calls do nothing. The
  /// lock keeps the finalizer and an explicit call from deleting twice.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectSolutionInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Starts from an empty owned vector and appends each item. foreach casts every item to
  /// SolutionInfo, so an item of another type throws InvalidCastException partway through.
  /// </summary>
  public VectSolutionInfo(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (SolutionInfo element in c) {
      this.Add(element);
    }
  }

  public VectSolutionInfo(IEnumerable<SolutionInfo> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (SolutionInfo element in c) {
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
  /// The getter returns a wrapper that does not own its native object, so disposing that wrapper
  /// frees nothing. The setter hands the value's native pointer to the native setter.
  /// </summary>
  public SolutionInfo this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// The value &lt; 0 test comes first because casting a negative int to uint wraps around. For
  /// example, -1 would become 4294967295, pass the size check and reach reserve.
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
  /// Asks the native side directly instead of comparing Count with zero.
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

  public void CopyTo(SolutionInfo[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(SolutionInfo[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Validates every argument before copying, so a rejected call writes nothing. Each copied slot
  /// receives a wrapper from getitemcopy that owns its own native object.
  /// </summary>
  public void CopyTo(int index, SolutionInfo[] array, int arrayIndex, int count)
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
  /// Sized from Count and then filled by CopyTo, so each returned element owns its native copy and
  /// is freed when disposed or finalized.
  /// </summary>
  public SolutionInfo[] ToArray() {
    SolutionInfo[] array = new SolutionInfo[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<SolutionInfo> global::System.Collections.Generic.IEnumerable<SolutionInfo>.GetEnumerator() {
    return new VectSolutionInfoEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectSolutionInfoEnumerator(this);
  }

  public VectSolutionInfoEnumerator GetEnumerator() {
    return new VectSolutionInfoEnumerator(this);
  }

  /// <summary>
  /// Detects modification only as a change in Count from the value captured at creation.
  /// </summary>
  public sealed class VectSolutionInfoEnumerator : IEnumerator, IEnumerator<SolutionInfo>, IDisposable
  {
    private VectSolutionInfo collectionRef;
    private int currentIndex;
    /// <summary>
    /// Holds the non-owning wrapper read through the indexer; null before the first move and after
    /// a failed one.
    /// </summary>
    private object currentObject;
    private int currentSize;

    public VectSolutionInfoEnumerator(VectSolutionInfo collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Throws before the first MoveNext and after a MoveNext that returned false, since that call
    /// clears currentObject.
    /// </summary>
    public SolutionInfo Current
    {
      get
      {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (SolutionInfo)currentObject;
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
    /// Advances only while the next index is below the live count and that count equals the
    /// captured one. Each successful step reads the element through the indexer.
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
    /// Clears the position before checking the count and keeps the old captured count.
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
    /// Only clears the position; the collection reference stays.
    /// </summary>
    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public VectSolutionInfo() : this(quadariafebPINVOKE.new_VectSolutionInfo__SWIG_0(), true) {
  }

  /// <summary>
  /// Copies other's native contents into a new owned vector; a null other is passed as a zero
  /// handle.
  /// </summary>
  public VectSolutionInfo(VectSolutionInfo other) : this(quadariafebPINVOKE.new_VectSolutionInfo__SWIG_1(VectSolutionInfo.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectSolutionInfo_Clear(swigCPtr);
  }

  /// <summary>
  /// Passes the element's native pointer, with a null x becoming a zero handle. Any error left
  /// pending by the native call is rethrown here.
  /// </summary>
  public void Add(SolutionInfo x) {
    quadariafebPINVOKE.VectSolutionInfo_Add(swigCPtr, SolutionInfo.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unsigned native count, converted to int by Count and Capacity.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectSolutionInfo_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectSolutionInfo_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectSolutionInfo_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectSolutionInfo_reserve(swigCPtr, n);
  }

  public VectSolutionInfo(int capacity) : this(quadariafebPINVOKE.new_VectSolutionInfo__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the returned pointer as owned, so disposing the wrapper deletes that native object.
  /// </summary>
  private SolutionInfo getitemcopy(int index) {
    SolutionInfo ret = new SolutionInfo(quadariafebPINVOKE.VectSolutionInfo_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps the returned pointer as not owned, so disposing the wrapper never deletes the native
  /// object.
  /// </summary>
  private SolutionInfo getitem(int index) {
    SolutionInfo ret = new SolutionInfo(quadariafebPINVOKE.VectSolutionInfo_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, SolutionInfo val) {
    quadariafebPINVOKE.VectSolutionInfo_setitem(swigCPtr, index, SolutionInfo.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectSolutionInfo values) {
    quadariafebPINVOKE.VectSolutionInfo_AddRange(swigCPtr, VectSolutionInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new owned vector, or null for a zero pointer. A pending native error is thrown after
  /// wrapping.
  /// </summary>
  public VectSolutionInfo GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectSolutionInfo_GetRange(swigCPtr, index, count);
    VectSolutionInfo ret = (cPtr == IntPtr.Zero) ? null : new VectSolutionInfo(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, SolutionInfo x) {
    quadariafebPINVOKE.VectSolutionInfo_Insert(swigCPtr, index, SolutionInfo.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectSolutionInfo values) {
    quadariafebPINVOKE.VectSolutionInfo_InsertRange(swigCPtr, index, VectSolutionInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectSolutionInfo_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectSolutionInfo_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// value is passed by native pointer; the result is owned, or null when the native call returns a
  /// zero pointer.
  /// </summary>
  public static VectSolutionInfo Repeat(SolutionInfo value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectSolutionInfo_Repeat(SolutionInfo.getCPtr(value), count);
    VectSolutionInfo ret = (cPtr == IntPtr.Zero) ? null : new VectSolutionInfo(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectSolutionInfo_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectSolutionInfo_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectSolutionInfo values) {
    quadariafebPINVOKE.VectSolutionInfo_SetRange(swigCPtr, index, VectSolutionInfo.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
