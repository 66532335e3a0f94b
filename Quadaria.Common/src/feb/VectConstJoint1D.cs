/*
 * Wraps a native vector of Joint1D objects as a growable IList, with every member calling into
 * quadariafebPINVOKE through the handle in swigCPtr. swigCMemOwn decides whether Dispose or the
 * finalizer deletes the native vector, which happens at most once before the handle is zeroed. The
 * indexer and CopyTo return Joint1D wrappers that do not own their elements, while GetRange and
 * Repeat return new owning vectors. Members that take an index, a count or another vector rethrow
 * any pending native exception afterwards. The nested enumerator stops as soon as the live size
 * differs from the size seen at its creation.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectConstJoint1D : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Joint1D>
    , System.Collections.Generic.ICollection<Joint1D> {
  /// <summary>
  /// Native handle passed to every call. HandleRef keeps the wrapper reachable for the length of
  /// each native call, and Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Controls whether Dispose deletes the native vector. It is false for wrappers made with
  /// cMemoryOwn false.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts a native pointer, and cMemoryOwn decides whether this wrapper frees it. The public
  /// constructors, GetRange and Repeat all pass true.
  /// </summary>
  internal VectConstJoint1D(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, so null arrives at the native side as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(VectConstJoint1D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases owned native memory when the object is collected without an explicit Dispose.
  /// </summary>
  ~VectConstJoint1D() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock makes overlapping Dispose calls take turns. Clearing ownership before the delete and
  /// zeroing the handle afterwards makes a second call a no-op. The disposing argument is not read.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectConstJoint1D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// The owned empty vector already exists when the null check runs. Items are appended one by
    /// one, and foreach casts each to Joint1D, throwing InvalidCastException on a mismatch.
    /// </summary>
    public VectConstJoint1D(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint1D element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed overload with no casts, making one native Add per element.
    /// </summary>
    public VectConstJoint1D(System.Collections.Generic.IEnumerable<Joint1D> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint1D element in c) {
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
  /// Reads use getitem and writes use setitem, and both rethrow any pending native exception.
  /// Returned Joint1D objects do not own their native data.
  /// </summary>
  public Joint1D this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// The getter narrows the native unsigned capacity to int. The setter throws for negatives or for
  /// values under the current size. With 5 elements, Capacity = 4 throws and Capacity = 10 calls
  /// reserve(10).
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
  /// The native size is unsigned and is narrowed to int. Each access is a fresh native call.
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
  /// Fills array from index 0 with every element, so the array must hold at least Count.
  /// </summary>
  public void CopyTo(Joint1D[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  /// <summary>
  /// Copies every element beginning at arrayIndex. With Count 3 and arrayIndex 1, array needs
  /// length 4 or more.
  /// </summary>
  public void CopyTo(Joint1D[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Validation completes before the first element is read, so a failed call writes nothing. For
  /// example, Count 4, index 1 and count 4 give 5 &gt; 4, which throws ArgumentException. Each
  /// element costs one getitemcopy call.
  /// </summary>
  public void CopyTo(int index, Joint1D[] array, int arrayIndex, int count)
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
  /// Sizes the array to Count and fills it through CopyTo. An empty vector gives an empty array.
  /// </summary>
  public Joint1D[] ToArray() {
        Joint1D[] array = new Joint1D[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Joint1D> System.Collections.Generic.IEnumerable<Joint1D>.GetEnumerator() {
    return new VectConstJoint1DEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectConstJoint1DEnumerator(this);
  }

  /// <summary>
  /// Exposes the concrete enumerator so foreach binds to it directly. Both interface versions
  /// return the same type.
  /// </summary>
  public VectConstJoint1DEnumerator GetEnumerator() {
    return new VectConstJoint1DEnumerator(this);
  }

  /// <summary>
  /// Reads elements through the indexer by position and treats any difference in Count from the
  /// recorded value as a modification.
  /// </summary>
  public sealed class VectConstJoint1DEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Joint1D>
   {
    private VectConstJoint1D collectionRef;
    private int currentIndex;
    /// <summary>
    /// Element at the current position after a successful move. It is null before the first move
    /// and after any failed move.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count recorded at construction, which MoveNext and Reset compare against.
    /// </summary>
    private int currentSize;

    public VectConstJoint1DEnumerator(VectConstJoint1D collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// The checks go in order: not started, past the recorded size, then a null element. For
    /// example, with 2 elements, once MoveNext fails at index 1 the element is null and the third
    /// check throws.
    /// </summary>
    public Joint1D Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Joint1D)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    /// <summary>
    /// Succeeds only when the next index is below the live Count and Count still matches the
    /// recorded size. For example, if the recorded size is 2 and a RemoveAt leaves 1, the call
    /// returns false and nulls the element.
    /// </summary>
    public bool MoveNext() {
      int size = collectionRef.Count;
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
    /// The position is reset before the size check, so it stays rewound even when the exception is
    /// thrown.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Clears the position only, because there is no native resource to release.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Allocates an empty owned native vector.
  /// </summary>
  public VectConstJoint1D() : this(quadariafebPINVOKE.new_VectConstJoint1D__SWIG_0(), true) {
  }

  /// <summary>
  /// The new owned vector is built natively from other, with null sent as a zero handle. A recorded
  /// native error is thrown after the handle has been wrapped.
  /// </summary>
  public VectConstJoint1D(VectConstJoint1D other) : this(quadariafebPINVOKE.new_VectConstJoint1D__SWIG_1(VectConstJoint1D.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectConstJoint1D_Clear(swigCPtr);
  }

  public void Add(Joint1D x) {
    quadariafebPINVOKE.VectConstJoint1D_Add(swigCPtr, Joint1D.getCPtr(x));
  }

  /// <summary>
  /// Unsigned element count, read by Count and by the Capacity setter.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectConstJoint1D_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectConstJoint1D_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectConstJoint1D_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectConstJoint1D_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Passes capacity to the native side as given and rethrows any exception it records.
  /// </summary>
  public VectConstJoint1D(int capacity) : this(quadariafebPINVOKE.new_VectConstJoint1D__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Called by CopyTo. A zero pointer returns null, and any other pointer gets a non-owning
  /// wrapper. The error check follows the wrapping.
  /// </summary>
  private Joint1D getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint1D_getitemcopy(swigCPtr, index);
    Joint1D ret = (cPtr == IntPtr.Zero) ? null : new Joint1D(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Called by the indexer and so by the enumerator. It uses the same null and ownership handling
  /// as getitemcopy.
  /// </summary>
  private Joint1D getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint1D_getitem(swigCPtr, index);
    Joint1D ret = (cPtr == IntPtr.Zero) ? null : new Joint1D(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses val's native handle, or a zero handle for null.
  /// </summary>
  private void setitem(int index, Joint1D val) {
    quadariafebPINVOKE.VectConstJoint1D_setitem(swigCPtr, index, Joint1D.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Appends all of values through one native call.
  /// </summary>
  public void AddRange(VectConstJoint1D values) {
    quadariafebPINVOKE.VectConstJoint1D_AddRange(swigCPtr, VectConstJoint1D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned vector owns its native memory, so disposing or finalizing it frees that memory. A
  /// zero pointer gives null.
  /// </summary>
  public VectConstJoint1D GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint1D_GetRange(swigCPtr, index, count);
    VectConstJoint1D ret = (cPtr == IntPtr.Zero) ? null : new VectConstJoint1D(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Joint1D x) {
    quadariafebPINVOKE.VectConstJoint1D_Insert(swigCPtr, index, Joint1D.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectConstJoint1D values) {
    quadariafebPINVOKE.VectConstJoint1D_InsertRange(swigCPtr, index, VectConstJoint1D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectConstJoint1D_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectConstJoint1D_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new owned vector natively from value and count.
  /// </summary>
  public static VectConstJoint1D Repeat(Joint1D value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint1D_Repeat(Joint1D.getCPtr(value), count);
    VectConstJoint1D ret = (cPtr == IntPtr.Zero) ? null : new VectConstJoint1D(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectConstJoint1D_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectConstJoint1D_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectConstJoint1D values) {
    quadariafebPINVOKE.VectConstJoint1D_SetRange(swigCPtr, index, VectConstJoint1D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This method and IndexOf, LastIndexOf and Remove send only the element's handle, leaving the
  /// match to the native comparison.
  /// </summary>
  public bool Contains(Joint1D value) {
    bool ret = quadariafebPINVOKE.VectConstJoint1D_Contains(swigCPtr, Joint1D.getCPtr(value));
    return ret;
  }

  public int IndexOf(Joint1D value) {
    int ret = quadariafebPINVOKE.VectConstJoint1D_IndexOf(swigCPtr, Joint1D.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Joint1D value) {
    int ret = quadariafebPINVOKE.VectConstJoint1D_LastIndexOf(swigCPtr, Joint1D.getCPtr(value));
    return ret;
  }

  public bool Remove(Joint1D value) {
    bool ret = quadariafebPINVOKE.VectConstJoint1D_Remove(swigCPtr, Joint1D.getCPtr(value));
    return ret;
  }

}

}
