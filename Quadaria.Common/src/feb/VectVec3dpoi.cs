/*
 * Presents a native list of Vec3d, reached through the handle swigCPtr, as a .NET IList<Vec3d>.
 * Every operation forwards to a quadariafebPINVOKE entry point; most then check
 * SWIGPendingException and rethrow any error the native side queued, so native failures surface as
 * managed exceptions. Elements read out come back as Vec3d wrappers that do not own their native
 * object, while GetRange and Repeat return new lists that own theirs. Dispose frees the native
 * list only when swigCMemOwn is set, and the nested enumerator stops once the list's size changes
 * during a walk.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectVec3dpoi : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Vec3d>
    , System.Collections.Generic.ICollection<Vec3d> {
  /// <summary>
  /// Native handle for every call; set to zero once disposed, and getCPtr then hands that zero
  /// handle to callers.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native list; wrappers built with false leave the native list
  /// alive when they are disposed.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether this wrapper frees it.
  /// </summary>
  internal VectVec3dpoi(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null list maps to a zero handle, so native calls taking another list receive a null pointer
  /// rather than a managed NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(VectVec3dpoi obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectVec3dpoi() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Runs from both Dispose and the finalizer; the lock and the zero-handle test make a second call
  /// a no-op.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so later calls never delete the native list a
          // second time.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectVec3dpoi(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Builds an empty native list through this() and appends each element in turn; an element that
    /// is not a Vec3d fails the foreach cast.
    /// </summary>
    public VectVec3dpoi(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Vec3d element in c) {
        this.Add(element);
      }
    }

    public VectVec3dpoi(System.Collections.Generic.IEnumerable<Vec3d> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Vec3d element in c) {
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

  public Vec3d this[int index]  {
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
      // The value must not be below the current size: with 5 elements, setting 3 throws, while
      // setting 8 reserves room for 8. The negative test runs first, so the uint casts never see a
      // negative value.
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

  public void CopyTo(Vec3d[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Vec3d[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Reads each element through getitemcopy into array slots arrayIndex to arrayIndex+count-1. For
  /// example, with Count 4, index 1 and count 3 copy elements 1 to 3, but count 4 throws because
  /// 1+4 exceeds 4.
  /// </summary>
  public void CopyTo(int index, Vec3d[] array, int arrayIndex, int count)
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
  /// An empty list gives a zero-length array.
  /// </summary>
  public Vec3d[] ToArray() {
        Vec3d[] array = new Vec3d[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Vec3d> System.Collections.Generic.IEnumerable<Vec3d>.GetEnumerator() {
    return new VectVec3dpoiEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectVec3dpoiEnumerator(this);
  }

  public VectVec3dpoiEnumerator GetEnumerator() {
    return new VectVec3dpoiEnumerator(this);
  }

  /// <summary>
  /// Enumerates by index through the indexer, fetching one element per MoveNext rather than taking
  /// a snapshot of the contents.
  /// </summary>
  public sealed class VectVec3dpoiEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Vec3d>
   {
    private VectVec3dpoi collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectVec3dpoiEnumerator(VectVec3dpoi collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      // The size is captured once; MoveNext and Reset compare against it to detect adds or removes
      // made during the walk.
      currentSize = collectionRef.Count;
    }

    public Vec3d Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        // A null currentObject means MoveNext has stopped, whether at the end or on a size change.
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Vec3d)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      // For a list of 3, MoveNext returns true three times (indices 0, 1, 2) and false on the
      // fourth call. After an Add it returns false even if elements remain.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      // Index and object are reset before the check, so even when it throws the enumerator is back
      // before the first element.
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates a new empty native list that this wrapper owns.
  /// </summary>
  public VectVec3dpoi() : this(quadariafebPINVOKE.new_VectVec3dpoi__SWIG_0(), true) {
  }

  /// <summary>
  /// Creates an owned native copy of other; a null other reaches the native side as a zero handle,
  /// and any error it raises is rethrown here.
  /// </summary>
  public VectVec3dpoi(VectVec3dpoi other) : this(quadariafebPINVOKE.new_VectVec3dpoi__SWIG_1(VectVec3dpoi.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectVec3dpoi_Clear(swigCPtr);
  }

  public void Add(Vec3d x) {
    quadariafebPINVOKE.VectVec3dpoi_Add(swigCPtr, Vec3d.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectVec3dpoi_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectVec3dpoi_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectVec3dpoi_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectVec3dpoi_reserve(swigCPtr, n);
  }

  public VectVec3dpoi(int capacity) : this(quadariafebPINVOKE.new_VectVec3dpoi__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  private Vec3d getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dpoi_getitemcopy(swigCPtr, index);
    // The wrapper is built with ownership false, so disposing the returned Vec3d leaves the
    // element inside the list. A zero pointer gives null.
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Vec3d getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dpoi_getitem(swigCPtr, index);
    Vec3d ret = (cPtr == IntPtr.Zero) ? null : new Vec3d(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Vec3d val) {
    quadariafebPINVOKE.VectVec3dpoi_setitem(swigCPtr, index, Vec3d.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectVec3dpoi values) {
    quadariafebPINVOKE.VectVec3dpoi_AddRange(swigCPtr, VectVec3dpoi.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectVec3dpoi GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dpoi_GetRange(swigCPtr, index, count);
    // The new range list is owned by its wrapper and freed when that wrapper is disposed.
    VectVec3dpoi ret = (cPtr == IntPtr.Zero) ? null : new VectVec3dpoi(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Vec3d x) {
    quadariafebPINVOKE.VectVec3dpoi_Insert(swigCPtr, index, Vec3d.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectVec3dpoi values) {
    quadariafebPINVOKE.VectVec3dpoi_InsertRange(swigCPtr, index, VectVec3dpoi.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectVec3dpoi_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectVec3dpoi_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public static VectVec3dpoi Repeat(Vec3d value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectVec3dpoi_Repeat(Vec3d.getCPtr(value), count);
    VectVec3dpoi ret = (cPtr == IntPtr.Zero) ? null : new VectVec3dpoi(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectVec3dpoi_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectVec3dpoi_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectVec3dpoi values) {
    quadariafebPINVOKE.VectVec3dpoi_SetRange(swigCPtr, index, VectVec3dpoi.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Matching of value is done on the native side; this call and the search and remove calls below
  /// check for no pending exception.
  /// </summary>
  public bool Contains(Vec3d value) {
    bool ret = quadariafebPINVOKE.VectVec3dpoi_Contains(swigCPtr, Vec3d.getCPtr(value));
    return ret;
  }

  public int IndexOf(Vec3d value) {
    int ret = quadariafebPINVOKE.VectVec3dpoi_IndexOf(swigCPtr, Vec3d.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Vec3d value) {
    int ret = quadariafebPINVOKE.VectVec3dpoi_LastIndexOf(swigCPtr, Vec3d.getCPtr(value));
    return ret;
  }

  public bool Remove(Vec3d value) {
    bool ret = quadariafebPINVOKE.VectVec3dpoi_Remove(swigCPtr, Vec3d.getCPtr(value));
    return ret;
  }

}

}
