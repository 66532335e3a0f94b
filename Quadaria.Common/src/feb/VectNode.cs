/*
 * Wraps a native list of Node values, reached through a HandleRef, so that .NET code can use it as
 * an IList<Node>. Each member forwards to quadariafebPINVOKE with swigCPtr. Most calls then check
 * SWIGPendingException, so an error recorded on the native side is rethrown here after the call
 * returns. swigCMemOwn says whether Dispose or the finalizer deletes the native list. The nested
 * enumerator reads elements through the indexer and stops as soon as Count differs from the value
 * it saw at creation.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectNode : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Node>
    , System.Collections.Generic.ICollection<Node> {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable for the length of
  /// each interop call that receives it. It becomes a zero handle once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native list. Dispose clears it before deleting, so the
  /// delete runs at most once.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer as is, and cMemoryOwn decides whether Dispose deletes it.
  /// GetRange and Repeat pass true for the lists they return.
  /// </summary>
  internal VectNode(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle rather than throwing, so callers such as AddRange(null)
  /// still make their native call.
  /// </summary>
  internal static HandleRef getCPtr(VectNode obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: frees the native list if it is still owned and was not already disposed.
  /// </summary>
  ~VectNode() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native side has already been released, so finalization would have nothing left to do.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes Dispose against a finalizer or a second Dispose. The zero-handle check
    // makes every call after the first a no-op.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectNode(swigCPtr);
        }
        // The handle is cleared even when the list was not owned, so later calls pass a zero
        // handle instead of the old pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Chains to the parameterless constructor, which allocates an empty owned list, then appends
    /// each item. foreach casts each item to Node, so an item of another type throws
    /// InvalidCastException after the earlier items were already added.
    /// </summary>
    public VectNode(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Node element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed overload: elements arrive as Node, so no cast can fail. A null c still throws before
    /// anything is added.
    /// </summary>
    public VectNode(System.Collections.Generic.IEnumerable<Node> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Node element in c) {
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
  /// Reads go through getitem and writes through setitem. Both rethrow any native error, such as
  /// one raised for a bad index.
  /// </summary>
  public Node this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Example: with Count 5, setting 3 throws and setting 10 calls reserve(10). The negative check
  /// runs first, so the uint casts never see a negative value.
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
  /// The native size is unsigned and is narrowed to int here.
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

  public void CopyTo(Node[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Node[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All argument checks run before any element is written. Example: with Count 4, CopyTo(1, arr,
  /// 0, 3) passes because 1+3 is not above 4, but it throws if arr.Length is 2 because 0+3 exceeds
  /// it. Each element then costs one getitemcopy call.
  /// </summary>
  public void CopyTo(int index, Node[] array, int arrayIndex, int count)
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
  /// The array is sized from Count, so an empty list yields an empty array.
  /// </summary>
  public Node[] ToArray() {
        Node[] array = new Node[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Node> System.Collections.Generic.IEnumerable<Node>.GetEnumerator() {
    return new VectNodeEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectNodeEnumerator(this);
  }

  /// <summary>
  /// foreach binds to this public overload directly. The two explicit interface forms above return
  /// the same enumerator type.
  /// </summary>
  public VectNodeEnumerator GetEnumerator() {
    return new VectNodeEnumerator(this);
  }

  /// <summary>
  /// Walks the list by index. Only a change in Count counts as modification, so replacing an item
  /// through the indexer mid-walk is not detected.
  /// </summary>
  public sealed class VectNodeEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Node>
   {
    private VectNode collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectNodeEnumerator(VectNode collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Throws before the first MoveNext, once the index passes the snapshot size, or after a failed
    /// MoveNext has cleared currentObject.
    /// </summary>
    public Node Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Node)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      // Example: with three items, MoveNext succeeds for indices 0, 1 and 2, then returns false.
      // If an Add makes Count 4 mid-walk, the next call returns false because size no longer
      // equals currentSize.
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
    /// Index and object are rewound before the count check, so the enumerator is reset even when it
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

  public VectNode() : this(quadariafebPINVOKE.new_VectNode__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds a new owned native list from other. A null other is sent as a zero handle, and any
  /// native error is rethrown here.
  /// </summary>
  public VectNode(VectNode other) : this(quadariafebPINVOKE.new_VectNode__SWIG_1(VectNode.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectNode_Clear(swigCPtr);
  }

  /// <summary>
  /// A null x is passed to the native side as a zero handle.
  /// </summary>
  public void Add(Node x) {
    quadariafebPINVOKE.VectNode_Add(swigCPtr, Node.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectNode_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectNode_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectNode_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectNode_reserve(swigCPtr, n);
  }

  public VectNode(int capacity) : this(quadariafebPINVOKE.new_VectNode__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Used only by CopyTo. A zero pointer becomes null and any other pointer is wrapped.
  /// </summary>
  private Node getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectNode_getitemcopy(swigCPtr, index);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Backs the indexer, and through it the enumerator. A zero pointer becomes null.
  /// </summary>
  private Node getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectNode_getitem(swigCPtr, index);
    Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Node val) {
    quadariafebPINVOKE.VectNode_setitem(swigCPtr, index, Node.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectNode values) {
    quadariafebPINVOKE.VectNode_AddRange(swigCPtr, VectNode.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned list owns its native result, so the caller is responsible for disposing it.
  /// </summary>
  public VectNode GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectNode_GetRange(swigCPtr, index, count);
    VectNode ret = (cPtr == IntPtr.Zero) ? null : new VectNode(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Node x) {
    quadariafebPINVOKE.VectNode_Insert(swigCPtr, index, Node.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectNode values) {
    quadariafebPINVOKE.VectNode_InsertRange(swigCPtr, index, VectNode.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectNode_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectNode_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: the native side builds the list from value and count, and the wrapper returned owns
  /// it.
  /// </summary>
  public static VectNode Repeat(Node value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectNode_Repeat(Node.getCPtr(value), count);
    VectNode ret = (cPtr == IntPtr.Zero) ? null : new VectNode(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectNode_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectNode_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectNode values) {
    quadariafebPINVOKE.VectNode_SetRange(swigCPtr, index, VectNode.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only value's native pointer is passed in, so Contains, IndexOf, LastIndexOf and Remove leave
  /// the meaning of equality to the native side.
  /// </summary>
  public bool Contains(Node value) {
    bool ret = quadariafebPINVOKE.VectNode_Contains(swigCPtr, Node.getCPtr(value));
    return ret;
  }

  public int IndexOf(Node value) {
    int ret = quadariafebPINVOKE.VectNode_IndexOf(swigCPtr, Node.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Node value) {
    int ret = quadariafebPINVOKE.VectNode_LastIndexOf(swigCPtr, Node.getCPtr(value));
    return ret;
  }

  public bool Remove(Node value) {
    bool ret = quadariafebPINVOKE.VectNode_Remove(swigCPtr, Node.getCPtr(value));
    return ret;
  }

}

}
