/*
 * Presents a native vector of Joint0D objects to .NET as a growable IList, forwarding every
 * operation through quadariafebPINVOKE with the handle held in swigCPtr. The wrapper frees the
 * native vector only when swigCMemOwn is set, and Dispose or the finalizer does so at most once
 * before zeroing the handle. Element reads wrap the returned pointers in Joint0D objects that do
 * not own them, while GetRange and Repeat hand back new vectors that do own their memory. Calls
 * that take an index, a count or another vector then check for a pending native exception and
 * rethrow it. The nested enumerator records Count when it is created and stops if the size
 * changes.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectConstJoint0D : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Joint0D>
    , System.Collections.Generic.ICollection<Joint0D> {
  /// <summary>
  /// Handle to the native vector. HandleRef keeps this wrapper from being collected while a native
  /// call that uses it is still running. Dispose zeroes it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native vector. Wrappers built with cMemoryOwn false leave that
  /// memory alone.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer, and cMemoryOwn decides who frees it. GetRange, Repeat and
  /// the public constructors pass true.
  /// </summary>
  internal VectConstJoint0D(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native calls receive a null pointer instead of
  /// failing here with NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(VectConstJoint0D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path, which frees owned native memory when Dispose was never called.
  /// </summary>
  ~VectConstJoint0D() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Runs under a lock on this wrapper so that concurrent calls take turns. The ownership flag is
  /// cleared before the delete and the handle is zeroed after it, so a repeated call sees a zero
  /// handle and does nothing. Both paths do the same work, because disposing is not read.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectConstJoint0D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// this() creates the empty owned native vector before the null check runs. Each item is then
    /// appended in order. Because foreach casts every element to Joint0D, an item of another type
    /// throws InvalidCastException partway through.
    /// </summary>
    public VectConstJoint0D(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint0D element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Works like the non-generic overload but without per-item casts. It makes one native Add call
    /// per element.
    /// </summary>
    public VectConstJoint0D(System.Collections.Generic.IEnumerable<Joint0D> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint0D element in c) {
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
  /// Reads go through getitem and writes through setitem, and each rethrows any pending native
  /// exception. A returned Joint0D does not own the native element.
  /// </summary>
  public Joint0D this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// The getter narrows the unsigned native capacity to int. The setter rejects negatives and
  /// values below the current size. With 5 elements, Capacity = 3 throws and Capacity = 8 calls
  /// reserve(8).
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
  /// Narrows the unsigned native size to int. Each read is a separate native call.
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
  /// Copies every element to the start of array, so array needs at least Count slots.
  /// </summary>
  public void CopyTo(Joint0D[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  /// <summary>
  /// Copies all elements starting at arrayIndex. With Count 4 and arrayIndex 2, array must have
  /// length 6 or more.
  /// </summary>
  public void CopyTo(Joint0D[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All checks run before any element is read, so a rejected call leaves array unchanged. For
  /// example, Count 4 with index 2 and count 3 gives 5 &gt; 4, which throws ArgumentException. Each
  /// element then comes from its own getitemcopy call.
  /// </summary>
  public void CopyTo(int index, Joint0D[] array, int arrayIndex, int count)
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
  /// Allocates exactly Count slots and fills them through CopyTo. An empty vector yields an empty
  /// array.
  /// </summary>
  public Joint0D[] ToArray() {
        Joint0D[] array = new Joint0D[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Joint0D> System.Collections.Generic.IEnumerable<Joint0D>.GetEnumerator() {
    return new VectConstJoint0DEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectConstJoint0DEnumerator(this);
  }

  /// <summary>
  /// Returns the concrete enumerator type, so foreach over a VectConstJoint0D binds to it directly.
  /// The two interface versions above return the same type.
  /// </summary>
  public VectConstJoint0DEnumerator GetEnumerator() {
    return new VectConstJoint0DEnumerator(this);
  }

  /// <summary>
  /// Steps through the vector by index using the indexer. It treats any change in Count since
  /// construction as a modification.
  /// </summary>
  public sealed class VectConstJoint0DEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Joint0D>
   {
    private VectConstJoint0D collectionRef;
    private int currentIndex;
    /// <summary>
    /// Element at currentIndex after a successful MoveNext. It is null before the first move and
    /// after any failed move.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count captured at construction. MoveNext and Reset compare the live Count against it.
    /// </summary>
    private int currentSize;

    public VectConstJoint0DEnumerator(VectConstJoint0D collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// The checks run in order: not started (index -1), past the recorded size, then a null
    /// element. For example, with 3 elements, once MoveNext has returned false at index 2,
    /// currentObject is null and the third check throws.
    /// </summary>
    public Joint0D Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Joint0D)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    /// <summary>
    /// Advances only while the next index is below the live Count and that Count still equals the
    /// recorded one. For example, if the recorded size is 3 and an Add raises Count to 4, the next
    /// call returns false and clears currentObject.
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
    /// Rewinds first and then compares sizes, so the position is already reset when the exception
    /// is thrown.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Only clears the position, since the enumerator holds no native resource.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates an empty native vector that this wrapper owns.
  /// </summary>
  public VectConstJoint0D() : this(quadariafebPINVOKE.new_VectConstJoint0D__SWIG_0(), true) {
  }

  /// <summary>
  /// The native side builds the new owned vector from other, with a null other passed as a zero
  /// handle. Any native error is thrown from the constructor body after the handle has been
  /// wrapped.
  /// </summary>
  public VectConstJoint0D(VectConstJoint0D other) : this(quadariafebPINVOKE.new_VectConstJoint0D__SWIG_1(VectConstJoint0D.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectConstJoint0D_Clear(swigCPtr);
  }

  public void Add(Joint0D x) {
    quadariafebPINVOKE.VectConstJoint0D_Add(swigCPtr, Joint0D.getCPtr(x));
  }

  /// <summary>
  /// Unsigned native element count, used by Count and by the Capacity setter.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectConstJoint0D_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectConstJoint0D_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectConstJoint0D_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectConstJoint0D_reserve(swigCPtr, n);
  }

  /// <summary>
  /// The capacity goes to the native side unchanged, and any exception it records is rethrown here.
  /// </summary>
  public VectConstJoint0D(int capacity) : this(quadariafebPINVOKE.new_VectConstJoint0D__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Used only by CopyTo. A zero pointer gives null, and any other pointer is wrapped without
  /// ownership. The pending-exception check runs after wrapping.
  /// </summary>
  private Joint0D getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint0D_getitemcopy(swigCPtr, index);
    Joint0D ret = (cPtr == IntPtr.Zero) ? null : new Joint0D(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Used by the indexer and therefore by the enumerator. It follows the same null and ownership
  /// rules as getitemcopy.
  /// </summary>
  private Joint0D getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint0D_getitem(swigCPtr, index);
    Joint0D ret = (cPtr == IntPtr.Zero) ? null : new Joint0D(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends val's native handle, or a zero handle when val is null.
  /// </summary>
  private void setitem(int index, Joint0D val) {
    quadariafebPINVOKE.VectConstJoint0D_setitem(swigCPtr, index, Joint0D.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Appends the elements of values in a single native call.
  /// </summary>
  public void AddRange(VectConstJoint0D values) {
    quadariafebPINVOKE.VectConstJoint0D_AddRange(swigCPtr, VectConstJoint0D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new vector that owns its native memory, so disposing it or finalizing it frees that
  /// memory. A zero pointer yields null.
  /// </summary>
  public VectConstJoint0D GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint0D_GetRange(swigCPtr, index, count);
    VectConstJoint0D ret = (cPtr == IntPtr.Zero) ? null : new VectConstJoint0D(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Joint0D x) {
    quadariafebPINVOKE.VectConstJoint0D_Insert(swigCPtr, index, Joint0D.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectConstJoint0D values) {
    quadariafebPINVOKE.VectConstJoint0D_InsertRange(swigCPtr, index, VectConstJoint0D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectConstJoint0D_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectConstJoint0D_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static factory whose result owns the native vector built from value and count.
  /// </summary>
  public static VectConstJoint0D Repeat(Joint0D value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectConstJoint0D_Repeat(Joint0D.getCPtr(value), count);
    VectConstJoint0D ret = (cPtr == IntPtr.Zero) ? null : new VectConstJoint0D(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectConstJoint0D_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectConstJoint0D_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectConstJoint0D values) {
    quadariafebPINVOKE.VectConstJoint0D_SetRange(swigCPtr, index, VectConstJoint0D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Contains, IndexOf, LastIndexOf and Remove pass only the element's handle, so matching follows
  /// the native side's comparison.
  /// </summary>
  public bool Contains(Joint0D value) {
    bool ret = quadariafebPINVOKE.VectConstJoint0D_Contains(swigCPtr, Joint0D.getCPtr(value));
    return ret;
  }

  public int IndexOf(Joint0D value) {
    int ret = quadariafebPINVOKE.VectConstJoint0D_IndexOf(swigCPtr, Joint0D.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Joint0D value) {
    int ret = quadariafebPINVOKE.VectConstJoint0D_LastIndexOf(swigCPtr, Joint0D.getCPtr(value));
    return ret;
  }

  public bool Remove(Joint0D value) {
    bool ret = quadariafebPINVOKE.VectConstJoint0D_Remove(swigCPtr, Joint0D.getCPtr(value));
    return ret;
  }

}

}
