/*
 * Presents a native vector of Joint as an IList<Joint>, keeping its pointer in a HandleRef and
 * forwarding each operation to quadariafebPINVOKE. Joints go in as their native handles through
 * Joint.getCPtr and come back as new Joint wrappers built with cMemoryOwn false. Instances from
 * the public constructors, GetRange and Repeat own their vector and release it through Dispose or
 * the finalizer. Each index-taking call rethrows any exception left pending in
 * SWIGPendingException, and the nested enumerator walks the indexer against a snapshot of Count.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectConstJoint : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Joint>
    , System.Collections.Generic.ICollection<Joint> {
  /// <summary>
  /// Keeps this wrapper reachable while a native call is using the pointer it carries.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Public ownership flag; when true, Dispose deletes the native vector.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; GetRange and Repeat pass true because the vector they receive is
  /// new.
  /// </summary>
  internal VectConstJoint(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero handle, so callers can pass a missing vector to native code without a
  /// NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(VectConstJoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalization takes the same path as an explicit Dispose, so an owned vector is freed even if
  /// Dispose is never called.
  /// </summary>
  ~VectConstJoint() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Under the lock, ownership is cleared before the native delete and the handle is zeroed
  /// afterwards, so any repeated call does nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectConstJoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// The empty owned vector exists before the null check. Each item is cast to Joint, so a wrong
    /// type throws InvalidCastException after earlier items were appended, and a null item goes in
    /// as a zero handle.
    /// </summary>
    public VectConstJoint(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed overload without the cast; only a null c throws.
    /// </summary>
    public VectConstJoint(System.Collections.Generic.IEnumerable<Joint> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint element in c) {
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
  /// Every read builds a fresh non-owning Joint wrapper, so reference equality between two reads of
  /// one index is false.
  /// </summary>
  public Joint this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Rejects negative values before the uint cast, and any value below Count; e.g. Count 3 and
  /// value 2 throws.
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
  /// Answered by the native empty call instead of Count == 0.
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

  /// <summary>
  /// Whole-vector copy to the start of array, which needs at least Count slots.
  /// </summary>
  public void CopyTo(Joint[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Joint[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Validation finishes before any element is written, so a rejected call changes nothing in
  /// array.
  /// </summary>
  public void CopyTo(int index, Joint[] array, int arrayIndex, int count)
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
    // Example: Count 4, index 2, count 3 gives 5 > 4 and throws; arrayIndex 1 and count 4 into an
    // array of length 4 gives 5 > 4 and throws too.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Sized from Count at the time of the call and filled through CopyTo; null entries stay null.
  /// </summary>
  public Joint[] ToArray() {
        Joint[] array = new Joint[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Joint> System.Collections.Generic.IEnumerable<Joint>.GetEnumerator() {
    return new VectConstJointEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectConstJointEnumerator(this);
  }

  public VectConstJointEnumerator GetEnumerator() {
    return new VectConstJointEnumerator(this);
  }

  /// <summary>
  /// Only a change in Count counts as modification; setting elements through the indexer goes
  /// unnoticed.
  /// </summary>
  public sealed class VectConstJointEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Joint>
   {
    private VectConstJoint collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectConstJointEnumerator(VectConstJoint collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// After MoveNext returns false at the last index, the index is not past currentSize - 1, so
    /// Current throws "Collection modified." instead of "Enumeration finished."; a null joint read
    /// from the vector gives the same error.
    /// </summary>
    public Joint Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Joint)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      // Example: Count 3 and currentIndex 2 gives 3 < 3 false; Count dropping from 3 to 2 fails at
      // once because 2 differs from the snapshot.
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
    /// Throws only after rewinding, so the enumerator ends at -1 but keeps the old snapshot.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Clears the cursor; the vector is not disposed here.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Allocates an empty native vector and owns it.
  /// </summary>
  public VectConstJoint() : this(quadariafebPINVOKE.new_VectConstJoint__SWIG_0(), true) {
  }

  /// <summary>
  /// Copy into a new owned native vector; a null other goes through getCPtr as a zero handle.
  /// </summary>
  public VectConstJoint(VectConstJoint other) : this(quadariafebPINVOKE.new_VectConstJoint__SWIG_1(VectConstJoint.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Clear, Add and the private size, empty, capacity and reserve calls are not followed by a
  /// pending-exception check.
  /// </summary>
  public void Clear() {
    quadariafebPINVOKE.VectConstJoint_Clear(swigCPtr);
  }

  /// <summary>
  /// Stores through the joint's native handle; a null x becomes a zero handle.
  /// </summary>
  public void Add(Joint x) {
    quadariafebPINVOKE.VectConstJoint_Add(swigCPtr, Joint.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectConstJoint_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectConstJoint_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectConstJoint_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectConstJoint_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Passes capacity to the native constructor, owns the result and rethrows any pending native
  /// exception.
  /// </summary>
  public VectConstJoint(int capacity) : this(quadariafebPINVOKE.new_VectConstJoint__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps without ownership, so disposing the returned Joint never deletes native memory; a zero
  /// pointer becomes null.
  /// </summary>
  private Joint getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint_getitemcopy(swigCPtr, index);
    Joint ret = (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Feeds the indexer and the enumerator, with the same wrapping and null rule as getitemcopy.
  /// </summary>
  private Joint getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint_getitem(swigCPtr, index);
    Joint ret = (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Joint val) {
    quadariafebPINVOKE.VectConstJoint_setitem(swigCPtr, index, Joint.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectConstJoint values) {
    quadariafebPINVOKE.VectConstJoint_AddRange(swigCPtr, VectConstJoint.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer yields null; otherwise the caller gets a new owning wrapper that needs its own
  /// Dispose.
  /// </summary>
  public VectConstJoint GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint_GetRange(swigCPtr, index, count);
    VectConstJoint ret = (cPtr == IntPtr.Zero) ? null : new VectConstJoint(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Joint x) {
    quadariafebPINVOKE.VectConstJoint_Insert(swigCPtr, index, Joint.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectConstJoint values) {
    quadariafebPINVOKE.VectConstJoint_InsertRange(swigCPtr, index, VectConstJoint.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectConstJoint_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectConstJoint_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new owned vector holding count entries of value; a zero pointer yields null.
  /// </summary>
  public static VectConstJoint Repeat(Joint value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint_Repeat(Joint.getCPtr(value), count);
    VectConstJoint ret = (cPtr == IntPtr.Zero) ? null : new VectConstJoint(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectConstJoint_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectConstJoint_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectConstJoint values) {
    quadariafebPINVOKE.VectConstJoint_SetRange(swigCPtr, index, VectConstJoint.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The search happens natively on the joint's handle, with no pending-exception check; IndexOf,
  /// LastIndexOf and Remove behave alike.
  /// </summary>
  public bool Contains(Joint value) {
    bool ret = quadariafebPINVOKE.VectConstJoint_Contains(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

  public int IndexOf(Joint value) {
    int ret = quadariafebPINVOKE.VectConstJoint_IndexOf(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Joint value) {
    int ret = quadariafebPINVOKE.VectConstJoint_LastIndexOf(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

  public bool Remove(Joint value) {
    bool ret = quadariafebPINVOKE.VectConstJoint_Remove(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

}

}
