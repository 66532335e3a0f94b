/*
 * Presents a native vector of TriMembrane3D as a .NET IList, routing each operation through a
 * handle passed to quadariafebPINVOKE. Whether Dispose and the finalizer delete that vector
 * depends on swigCMemOwn, which is cleared before the single delete. Beyond indexed editing, range
 * and reversal operations, Contains, IndexOf, LastIndexOf and Remove return results straight from
 * native calls. Reads by index, through the indexer or CopyTo, produce wrappers that never own
 * their native object and are null when the native pointer is zero. Enumeration reads through the
 * indexer and halts once the count changes.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectTriMembrane3D : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<TriMembrane3D>
    , System.Collections.Generic.ICollection<TriMembrane3D> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Governs whether Dispose deletes the native vector; set to false just before the delete so a
  /// second Dispose cannot repeat it.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Takes over an existing native pointer; nothing is allocated, and cMemoryOwn alone decides
  /// later cleanup.
  /// </summary>
  internal VectTriMembrane3D(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Turns a null wrapper into a zero handle, which is what the native calls receive for a null
  /// argument.
  /// </summary>
  internal static HandleRef getCPtr(VectTriMembrane3D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when no explicit Dispose happened, since Dispose calls GC.SuppressFinalize.
  /// </summary>
  ~VectTriMembrane3D() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locks on the instance so a concurrent finalizer and Dispose cannot both delete; disposing is
  /// ignored, so managed and finalizer paths behave the same.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectTriMembrane3D(swigCPtr);
        }
        // Cleared for owned and borrowed vectors alike, making repeated Dispose calls harmless
        // no-ops.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// The native vector exists before the null check because of the chained constructor; each
    /// element is cast by the foreach, so a wrong-typed item throws midway.
    /// </summary>
    public VectTriMembrane3D(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (TriMembrane3D element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Same loop as the non-generic overload, but the elements are already typed, so no cast can
    /// fail.
    /// </summary>
    public VectTriMembrane3D(System.Collections.Generic.IEnumerable<TriMembrane3D> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (TriMembrane3D element in c) {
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
  /// The getter can return null when the native side yields a zero pointer; otherwise the wrapper
  /// does not own the element.
  /// </summary>
  public TriMembrane3D this[int index]  {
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
    // Values below the current Count are refused: with Count 10, setting 10 reserves and setting 9
    // throws ArgumentOutOfRangeException. Negatives are caught before the uint cast.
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

  public void CopyTo(TriMembrane3D[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  /// <summary>
  /// Copies everything from index 0; Count 6 with arrayIndex 1 needs an array of Length 7 or more.
  /// </summary>
  public void CopyTo(TriMembrane3D[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  public void CopyTo(int index, TriMembrane3D[] array, int arrayIndex, int count)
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
    // Count 6, index 4, count 3 sums to 7 > 6, so this throws and the array is left as it was.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    // Here getitemcopy returns non-owning wrappers, and a slot receives null where the native
    // pointer was zero.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Relies on CopyTo's checks; an empty vector gives an empty array.
  /// </summary>
  public TriMembrane3D[] ToArray() {
        TriMembrane3D[] array = new TriMembrane3D[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<TriMembrane3D> System.Collections.Generic.IEnumerable<TriMembrane3D>.GetEnumerator() {
    return new VectTriMembrane3DEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectTriMembrane3DEnumerator(this);
  }

  /// <summary>
  /// Returned as the concrete type, so a foreach on this class binds here.
  /// </summary>
  public VectTriMembrane3DEnumerator GetEnumerator() {
    return new VectTriMembrane3DEnumerator(this);
  }

  /// <summary>
  /// Disposability comes through IEnumerator&lt;TriMembrane3D&gt;, which the Dispose below
  /// satisfies.
  /// </summary>
  public sealed class VectTriMembrane3DEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<TriMembrane3D>
   {
    private VectTriMembrane3D collectionRef;
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count recorded at construction; a mismatch with the live count makes MoveNext fail.
    /// </summary>
    private int currentSize;

    public VectTriMembrane3DEnumerator(VectTriMembrane3D collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// After the final MoveNext returns false the index stays on the last element, so the
    /// null-object check is what throws there.
    /// </summary>
    public TriMembrane3D Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        // An element read back as null because of a zero native pointer also lands here and throws
        // the same message.
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (TriMembrane3D)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    /// <summary>
    /// Requires both room for another index and an unchanged count: with 2 elements and one removed
    /// after the first step, size 1 differs from 2 and the call returns false.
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
    /// Position is rewound before the count is checked, and the recorded count stays as it was, so
    /// a failed Reset leaves MoveNext failing too.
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

  public VectTriMembrane3D() : this(quadariafebPINVOKE.new_VectTriMembrane3D__SWIG_0(), true) {
  }

  /// <summary>
  /// Creates an owned native vector from other's handle; a null other becomes a zero handle, and a
  /// native error is rethrown.
  /// </summary>
  public VectTriMembrane3D(VectTriMembrane3D other) : this(quadariafebPINVOKE.new_VectTriMembrane3D__SWIG_1(VectTriMembrane3D.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectTriMembrane3D_Clear(swigCPtr);
  }

  public void Add(TriMembrane3D x) {
    quadariafebPINVOKE.VectTriMembrane3D_Add(swigCPtr, TriMembrane3D.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectTriMembrane3D_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectTriMembrane3D_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectTriMembrane3D_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectTriMembrane3D_reserve(swigCPtr, n);
  }

  public VectTriMembrane3D(int capacity) : this(quadariafebPINVOKE.new_VectTriMembrane3D__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps with ownership false and returns null for a zero pointer, so CopyTo's array elements
  /// never delete native memory.
  /// </summary>
  private TriMembrane3D getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectTriMembrane3D_getitemcopy(swigCPtr, index);
    TriMembrane3D ret = (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same wrapping as getitemcopy, but used by the indexer and hence by enumeration.
  /// </summary>
  private TriMembrane3D getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectTriMembrane3D_getitem(swigCPtr, index);
    TriMembrane3D ret = (cPtr == IntPtr.Zero) ? null : new TriMembrane3D(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, TriMembrane3D val) {
    quadariafebPINVOKE.VectTriMembrane3D_setitem(swigCPtr, index, TriMembrane3D.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectTriMembrane3D values) {
    quadariafebPINVOKE.VectTriMembrane3D_AddRange(swigCPtr, VectTriMembrane3D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned vector, when not null, is owned by its own wrapper and disposed independently of
  /// this one.
  /// </summary>
  public VectTriMembrane3D GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectTriMembrane3D_GetRange(swigCPtr, index, count);
    VectTriMembrane3D ret = (cPtr == IntPtr.Zero) ? null : new VectTriMembrane3D(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, TriMembrane3D x) {
    quadariafebPINVOKE.VectTriMembrane3D_Insert(swigCPtr, index, TriMembrane3D.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectTriMembrane3D values) {
    quadariafebPINVOKE.VectTriMembrane3D_InsertRange(swigCPtr, index, VectTriMembrane3D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectTriMembrane3D_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectTriMembrane3D_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static factory; a zero native pointer yields null instead of a wrapper.
  /// </summary>
  public static VectTriMembrane3D Repeat(TriMembrane3D value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectTriMembrane3D_Repeat(TriMembrane3D.getCPtr(value), count);
    VectTriMembrane3D ret = (cPtr == IntPtr.Zero) ? null : new VectTriMembrane3D(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectTriMembrane3D_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectTriMembrane3D_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectTriMembrane3D values) {
    quadariafebPINVOKE.VectTriMembrane3D_SetRange(swigCPtr, index, VectTriMembrane3D.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The answer comes straight from the native call; a null value is passed as a zero handle.
  /// </summary>
  public bool Contains(TriMembrane3D value) {
    bool ret = quadariafebPINVOKE.VectTriMembrane3D_Contains(swigCPtr, TriMembrane3D.getCPtr(value));
    return ret;
  }

  /// <summary>
  /// Whatever integer the native search returns is passed through unchanged.
  /// </summary>
  public int IndexOf(TriMembrane3D value) {
    int ret = quadariafebPINVOKE.VectTriMembrane3D_IndexOf(swigCPtr, TriMembrane3D.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(TriMembrane3D value) {
    int ret = quadariafebPINVOKE.VectTriMembrane3D_LastIndexOf(swigCPtr, TriMembrane3D.getCPtr(value));
    return ret;
  }

  /// <summary>
  /// Backs ICollection&lt;TriMembrane3D&gt;.Remove; the boolean comes directly from the native
  /// call.
  /// </summary>
  public bool Remove(TriMembrane3D value) {
    bool ret = quadariafebPINVOKE.VectTriMembrane3D_Remove(swigCPtr, TriMembrane3D.getCPtr(value));
    return ret;
  }

}

}
