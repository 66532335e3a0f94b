/*
 * Wraps a native list of NodeState values behind a HandleRef, forwarding every operation through
 * quadariafebPINVOKE. After most calls it rethrows any pending native exception. It offers
 * indexing, Count, Capacity, range edits and enumeration, but implements only IEnumerable and
 * IEnumerable<NodeState>, with no Contains, IndexOf or Remove. swigCMemOwn governs whether Dispose
 * or the finalizer deletes the native list. Indexer reads wrap elements with false as the second
 * NodeState constructor argument, while CopyTo's copies pass true.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectNodeState : IDisposable, IEnumerable, IEnumerable<NodeState> {
  /// <summary>
  /// Holds the native pointer together with this wrapper, so the wrapper cannot be collected during
  /// an interop call that uses it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native list. It is cleared before the delete so that no second
  /// delete can follow.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Takes an existing pointer as is. GetRange and Repeat pass true so the new wrapper frees its
  /// result.
  /// </summary>
  internal VectNodeState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so native calls receive a null pointer instead of a
  /// .NET exception being raised.
  /// </summary>
  internal static HandleRef getCPtr(VectNodeState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~VectNodeState() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking serializes disposal. Checking for a zero handle means only the first call does any
    // work.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectNodeState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Allocates an empty owned list first, then adds items in order. Each item is cast to NodeState,
  /// so a foreign item throws partway, leaving the earlier items in the list.
  /// </summary>
  public VectNodeState(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (NodeState element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// Typed source, so no cast is involved. A null c throws ArgumentNullException before anything is
  /// added.
  /// </summary>
  public VectNodeState(IEnumerable<NodeState> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (NodeState element in c) {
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
  /// getitem wraps whatever pointer the native call returns, without a zero check, and passes false
  /// as the second NodeState argument.
  /// </summary>
  public NodeState this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Example: with Count 2, setting 1 throws and setting 8 reserves 8. A negative value is rejected
  /// before either uint cast.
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
  /// The unsigned native size is narrowed to int.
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

  public void CopyTo(NodeState[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(NodeState[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Validates everything before copying. Example: with Count 3, CopyTo(2, arr, 0, 2) throws
  /// because 2+2 exceeds 3. Each copied element comes from getitemcopy.
  /// </summary>
  public void CopyTo(int index, NodeState[] array, int arrayIndex, int count)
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
  /// Allocates exactly Count slots and fills them through CopyTo.
  /// </summary>
  public NodeState[] ToArray() {
    NodeState[] array = new NodeState[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<NodeState> global::System.Collections.Generic.IEnumerable<NodeState>.GetEnumerator() {
    return new VectNodeStateEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectNodeStateEnumerator(this);
  }

  public VectNodeStateEnumerator GetEnumerator() {
    return new VectNodeStateEnumerator(this);
  }

  /// <summary>
  /// Index-based walker that records Count when created. A differing count ends MoveNext with false
  /// and makes Reset throw, while in-place replacements go unnoticed.
  /// </summary>
  public sealed class VectNodeStateEnumerator : IEnumerator, IEnumerator<NodeState>, IDisposable
  {
    private VectNodeState collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectNodeStateEnumerator(VectNodeState collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    public NodeState Current
    {
      get
      {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (NodeState)currentObject;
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
      // Example: with two items, calls succeed for indices 0 and 1, and the third returns false. A
      // Clear mid-walk makes size 0, so the next call fails at once.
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
    /// Rewinds before checking the count, so the state is reset whether or not this throws.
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

  public VectNodeState() : this(quadariafebPINVOKE.new_VectNodeState__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds a new owned native list from other. Native errors, including any from a null other sent
  /// as a zero handle, are rethrown here.
  /// </summary>
  public VectNodeState(VectNodeState other) : this(quadariafebPINVOKE.new_VectNodeState__SWIG_1(VectNodeState.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectNodeState_Clear(swigCPtr);
  }

  /// <summary>
  /// Appends, then rethrows any pending native exception.
  /// </summary>
  public void Add(NodeState x) {
    quadariafebPINVOKE.VectNodeState_Add(swigCPtr, NodeState.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectNodeState_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectNodeState_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectNodeState_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectNodeState_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Creates an owned list with the given capacity, and any native error from that call is
  /// rethrown.
  /// </summary>
  public VectNodeState(int capacity) : this(quadariafebPINVOKE.new_VectNodeState__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the returned pointer with true as the second NodeState argument, unlike getitem, and
  /// without a zero check. Only CopyTo uses it.
  /// </summary>
  private NodeState getitemcopy(int index) {
    NodeState ret = new NodeState(quadariafebPINVOKE.VectNodeState_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private NodeState getitem(int index) {
    NodeState ret = new NodeState(quadariafebPINVOKE.VectNodeState_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, NodeState val) {
    quadariafebPINVOKE.VectNodeState_setitem(swigCPtr, index, NodeState.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectNodeState values) {
    quadariafebPINVOKE.VectNodeState_AddRange(swigCPtr, VectNodeState.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null for a zero pointer. Otherwise the new list owns the native result and should be
  /// disposed by the caller.
  /// </summary>
  public VectNodeState GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectNodeState_GetRange(swigCPtr, index, count);
    VectNodeState ret = (cPtr == IntPtr.Zero) ? null : new VectNodeState(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, NodeState x) {
    quadariafebPINVOKE.VectNodeState_Insert(swigCPtr, index, NodeState.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectNodeState values) {
    quadariafebPINVOKE.VectNodeState_InsertRange(swigCPtr, index, VectNodeState.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectNodeState_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectNodeState_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: passes value's native pointer and count to the native side and wraps the new list as
  /// owned.
  /// </summary>
  public static VectNodeState Repeat(NodeState value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectNodeState_Repeat(NodeState.getCPtr(value), count);
    VectNodeState ret = (cPtr == IntPtr.Zero) ? null : new VectNodeState(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectNodeState_Reverse__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Reverses count elements from index. Range errors reported natively are rethrown after the
  /// call.
  /// </summary>
  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectNodeState_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectNodeState values) {
    quadariafebPINVOKE.VectNodeState_SetRange(swigCPtr, index, VectNodeState.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
