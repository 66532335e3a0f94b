/*
 * Wraps a native vector of FlowPathPos values, reached only through a handle and the
 * quadariafebPINVOKE entry points, behind a .NET collection surface. Every member forwards to one
 * native call on swigCPtr, and calls that can fail then check SWIGPendingException and rethrow
 * what the native side queued. swigCMemOwn decides whether Dispose or the finalizer deletes the
 * native vector, so wrappers made with it false leave that memory to another owner. Enumeration
 * runs on the indexer, while CopyTo and ToArray run on the copying element getter; all three are
 * plain managed loops.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectFlowPathPos : IDisposable, IEnumerable, IEnumerable<FlowPathPos> {
  /// <summary>
  /// Handle to the native vector, replaced by a zero handle once disposed; HandleRef keeps this
  /// wrapper reachable for the length of each native call it is passed to.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal VectFlowPathPos(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Yields a zero handle for null, so a null argument reaches native code as a null pointer rather
  /// than failing here.
  /// </summary>
  internal static HandleRef getCPtr(VectFlowPathPos obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectFlowPathPos() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zero check make repeat calls harmless. The first call deletes the vector only
  /// if it is owned, clearing the flag before deleting, and then zeroes the handle, so later calls
  /// from Dispose or the finalizer find nothing to do.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectFlowPathPos(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// this() allocates an empty owned native vector before the null check, then Add appends each
  /// element; an item in c that is not a FlowPathPos makes the foreach cast throw
  /// InvalidCastException partway through.
  /// </summary>
  public VectFlowPathPos(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (FlowPathPos element in c) {
      this.Add(element);
    }
  }

  public VectFlowPathPos(IEnumerable<FlowPathPos> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (FlowPathPos element in c) {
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
    
  public FlowPathPos this[int index]  {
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
      // Rejects negatives before the uint cast, and anything below the current size; with 5
      // elements, 3 throws and 8 is passed to reserve as 8.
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

  public void CopyTo(FlowPathPos[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(FlowPathPos[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Checks every argument before copying anything. Example: Count 4, index 1, count 3 passes since
  /// 1+3 &lt;= 4 and copies elements 1, 2 and 3 to array[arrayIndex] onward. Each element is an
  /// owning copy from getitemcopy rather than the indexer's non-owning wrapper.
  /// </summary>
  public void CopyTo(int index, FlowPathPos[] array, int arrayIndex, int count)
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

  public FlowPathPos[] ToArray() {
    FlowPathPos[] array = new FlowPathPos[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<FlowPathPos> global::System.Collections.Generic.IEnumerable<FlowPathPos>.GetEnumerator() {
    return new VectFlowPathPosEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectFlowPathPosEnumerator(this);
  }

  public VectFlowPathPosEnumerator GetEnumerator() {
    return new VectFlowPathPosEnumerator(this);
  }

  /// <summary>
  /// Walks the vector by index through the indexer and remembers the Count seen at creation;
  /// MoveNext returns false whenever Count differs from that value, and only a change in Count is
  /// detected.
  /// </summary>
  public sealed class VectFlowPathPosEnumerator : IEnumerator, IEnumerator<FlowPathPos>, IDisposable
  {
    private VectFlowPathPos collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectFlowPathPosEnumerator(VectFlowPathPos collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    public FlowPathPos Current
    {
      get
      {
        // The checks run in order: not started, index past the size captured at construction, then
        // no current object, which is the state MoveNext leaves when it returns false.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (FlowPathPos)currentObject;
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
      // Example with 2 elements: currentIndex goes -1, 0, 1 over two true returns, and the third
      // call sees 2 < 2 is false and returns false.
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
    /// Position is rewound before the Count check, so even when this throws, the enumerator is back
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

    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public VectFlowPathPos() : this(quadariafebPINVOKE.new_VectFlowPathPos__SWIG_0(), true) {
  }

  public VectFlowPathPos(VectFlowPathPos other) : this(quadariafebPINVOKE.new_VectFlowPathPos__SWIG_1(VectFlowPathPos.getCPtr(other)), true) {
    // Any error queued by the native copy constructor is rethrown here; the wrapper already owns
    // whatever handle was returned, so the finalizer still releases it.
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectFlowPathPos_Clear(swigCPtr);
  }

  /// <summary>
  /// The native side receives only the item's handle from FlowPathPos.getCPtr; x keeps its own
  /// ownership flag, and a null x arrives as a null pointer.
  /// </summary>
  public void Add(FlowPathPos x) {
    quadariafebPINVOKE.VectFlowPathPos_Add(swigCPtr, FlowPathPos.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectFlowPathPos_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectFlowPathPos_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectFlowPathPos_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectFlowPathPos_reserve(swigCPtr, n);
  }

  public VectFlowPathPos(int capacity) : this(quadariafebPINVOKE.new_VectFlowPathPos__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the result with ownership true, so disposing or finalizing the returned FlowPathPos
  /// releases its native object; CopyTo and ToArray fill arrays with these owning wrappers.
  /// </summary>
  private FlowPathPos getitemcopy(int index) {
    FlowPathPos ret = new FlowPathPos(quadariafebPINVOKE.VectFlowPathPos_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership false means disposing the returned wrapper frees nothing, so whatever holds that
  /// native object must keep it alive; the indexer and the enumerator hand out these wrappers.
  /// </summary>
  private FlowPathPos getitem(int index) {
    FlowPathPos ret = new FlowPathPos(quadariafebPINVOKE.VectFlowPathPos_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, FlowPathPos val) {
    quadariafebPINVOKE.VectFlowPathPos_setitem(swigCPtr, index, FlowPathPos.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectFlowPathPos values) {
    quadariafebPINVOKE.VectFlowPathPos_AddRange(swigCPtr, VectFlowPathPos.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectFlowPathPos GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectFlowPathPos_GetRange(swigCPtr, index, count);
    // A zero pointer from native code gives null; otherwise the new vector is owned by the
    // returned wrapper.
    VectFlowPathPos ret = (cPtr == IntPtr.Zero) ? null : new VectFlowPathPos(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, FlowPathPos x) {
    quadariafebPINVOKE.VectFlowPathPos_Insert(swigCPtr, index, FlowPathPos.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectFlowPathPos values) {
    quadariafebPINVOKE.VectFlowPathPos_InsertRange(swigCPtr, index, VectFlowPathPos.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectFlowPathPos_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectFlowPathPos_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static VectFlowPathPos Repeat(FlowPathPos value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectFlowPathPos_Repeat(FlowPathPos.getCPtr(value), count);
    VectFlowPathPos ret = (cPtr == IntPtr.Zero) ? null : new VectFlowPathPos(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectFlowPathPos_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectFlowPathPos_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectFlowPathPos values) {
    quadariafebPINVOKE.VectFlowPathPos_SetRange(swigCPtr, index, VectFlowPathPos.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
