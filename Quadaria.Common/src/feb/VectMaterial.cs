/*
 * Exposes a natively allocated container of Material values to managed code through
 * IList<Material>, so it can be indexed, searched and enumerated like a list. A HandleRef and an
 * ownership flag tie each wrapper to its native object, and an owning wrapper deletes that object
 * on Dispose or finalization. Members forward the handle to quadariafebPINVOKE entry points, and
 * many then rethrow an exception the native call left in SWIGPendingException. Element reads
 * produce non-owning Material wrappers, or null when native code returns a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

/// <summary>
/// IList&lt;Material&gt; and ICollection&lt;Material&gt; require the indexer, Count, IsReadOnly,
/// Contains, IndexOf, Insert, Remove, RemoveAt, Clear, Add and CopyTo(array, arrayIndex). The
/// native-backed members below supply all of them.
/// </summary>
public class VectMaterial : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Material>
    , System.Collections.Generic.ICollection<Material> {
  /// <summary>
  /// Native pointer, held with this wrapper as its owner object so the wrapper stays alive during
  /// calls that pass it. Reset to a zero handle by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object. It is public, so outside code can change
  /// which side deletes it.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Wraps a pointer received from native code. GetRange and Repeat pass true, so the wrapper takes
  /// responsibility for deleting the container.
  /// </summary>
  internal VectMaterial(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, which lets null reach native code as a null pointer
  /// instead of raising NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(VectMaterial obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Used only if Dispose was never called. It still deletes an owned native object.
  /// </summary>
  ~VectMaterial() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native object has already been released, so finalization is skipped.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance keeps two concurrent Dispose calls from both seeing a live owned
    // handle.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a second Dispose cannot delete the same native object
          // again.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectMaterial(swigCPtr);
        }
        // With the handle zeroed, later Dispose calls skip all work whether or not the wrapper
        // owned the object.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Starts from an empty owned container created by the parameterless constructor and appends
    /// each element in order. The implicit cast in foreach throws InvalidCastException for an
    /// element that is not a Material.
    /// </summary>
    public VectMaterial(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Material element in c) {
        this.Add(element);
      }
    }

    /// <summary>
    /// Typed variant of the constructor above; the null check runs after the empty native container
    /// has been created.
    /// </summary>
    public VectMaterial(System.Collections.Generic.IEnumerable<Material> c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Material element in c) {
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
  /// Reads return a non-owning wrapper, or null for a zero native pointer. Writes pass the value's
  /// pointer to native code, and errors for the index come back through the pending-exception
  /// check.
  /// </summary>
  public Material this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Rejects a negative value or one below Count. For example, with Count 2, Capacity = 1 throws
  /// and Capacity = 10 calls reserve(10).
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
  /// Converts the unsigned native size to int for the IList and ICollection contracts.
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

  public void CopyTo(Material[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  /// <summary>
  /// This is the ICollection&lt;Material&gt; signature. It always copies all Count elements,
  /// starting at arrayIndex.
  /// </summary>
  public void CopyTo(Material[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All argument checks finish before anything is written. A count that does not fit leaves array
  /// untouched.
  /// </summary>
  public void CopyTo(int index, Material[] array, int arrayIndex, int count)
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
    // Example: Count 3, index 1, count 3 gives 4 > 3 and throws. Index 0, count 3 into an array of
    // Length 5 at arrayIndex 2 passes, because 2+3 is not above 5.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    // Each slot receives the result of getitemcopy. In this class that is a non-owning wrapper or
    // null, the same ownership as the indexer gives.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// The array length comes from Count before any element is read.
  /// </summary>
  public Material[] ToArray() {
        Material[] array = new Material[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Material> System.Collections.Generic.IEnumerable<Material>.GetEnumerator() {
    return new VectMaterialEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectMaterialEnumerator(this);
  }

  /// <summary>
  /// Public typed overload, so foreach binds to VectMaterialEnumerator without boxing it through
  /// the interface.
  /// </summary>
  public VectMaterialEnumerator GetEnumerator() {
    return new VectMaterialEnumerator(this);
  }

  /// <summary>
  /// Detects modification only by comparing the live Count with the count recorded at creation.
  /// Replacing elements through the indexer goes unnoticed. It inherits IDisposable through
  /// IEnumerator&lt;Material&gt;.
  /// </summary>
  public sealed class VectMaterialEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Material>
   {
    private VectMaterial collectionRef;
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count at the time the enumerator was created; MoveNext and Reset compare the live Count
    /// against it.
    /// </summary>
    private int currentSize;

    public VectMaterialEnumerator(VectMaterial collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// A null currentObject throws, so a slot whose native pointer is zero also stops Current with
    /// an exception.
    /// </summary>
    public Material Current {
      get {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (Material)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = collectionRef.Count;
      // Succeeds only while the next index is below the live Count and that Count still matches
      // the recorded value. For two elements, calls succeed for indexes 0 and 1, and the third
      // call returns false.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // The indexer returns a non-owning wrapper, so Current shares the native element.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Returns to the unstarted state first, then throws if the count has changed since creation.
    /// </summary>
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Clears the position only; the collection remains usable.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Allocates an empty native container and owns it.
  /// </summary>
  public VectMaterial() : this(quadariafebPINVOKE.new_VectMaterial__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds an owned native copy from other's pointer, which is a zero pointer when other is null.
  /// </summary>
  public VectMaterial(VectMaterial other) : this(quadariafebPINVOKE.new_VectMaterial__SWIG_1(VectMaterial.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectMaterial_Clear(swigCPtr);
  }

  /// <summary>
  /// Appends the value's native pointer. The IEnumerable constructors use it for each element.
  /// </summary>
  public void Add(Material x) {
    quadariafebPINVOKE.VectMaterial_Add(swigCPtr, Material.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectMaterial_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectMaterial_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectMaterial_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectMaterial_reserve(swigCPtr, n);
  }

  /// <summary>
  /// The capacity is forwarded without the managed checks the Capacity setter applies.
  /// </summary>
  public VectMaterial(int capacity) : this(quadariafebPINVOKE.new_VectMaterial__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the result with ownership false, and returns null for a zero pointer.
  /// </summary>
  private Material getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectMaterial_getitemcopy(swigCPtr, index);
    Material ret = (cPtr == IntPtr.Zero) ? null : new Material(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning wrapper, so disposing the returned Material never deletes the native element.
  /// </summary>
  private Material getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectMaterial_getitem(swigCPtr, index);
    Material ret = (cPtr == IntPtr.Zero) ? null : new Material(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Material val) {
    quadariafebPINVOKE.VectMaterial_setitem(swigCPtr, index, Material.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectMaterial values) {
    quadariafebPINVOKE.VectMaterial_AddRange(swigCPtr, VectMaterial.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer becomes null; otherwise the new container is owned by the returned wrapper.
  /// </summary>
  public VectMaterial GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectMaterial_GetRange(swigCPtr, index, count);
    VectMaterial ret = (cPtr == IntPtr.Zero) ? null : new VectMaterial(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Material x) {
    quadariafebPINVOKE.VectMaterial_Insert(swigCPtr, index, Material.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectMaterial values) {
    quadariafebPINVOKE.VectMaterial_InsertRange(swigCPtr, index, VectMaterial.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectMaterial_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectMaterial_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new container from value's pointer and count. Null is returned for a zero pointer,
  /// and an owning wrapper otherwise.
  /// </summary>
  public static VectMaterial Repeat(Material value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectMaterial_Repeat(Material.getCPtr(value), count);
    VectMaterial ret = (cPtr == IntPtr.Zero) ? null : new VectMaterial(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectMaterial_Reverse__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Native errors for index or count are thrown here after the call returns.
  /// </summary>
  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectMaterial_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectMaterial values) {
    quadariafebPINVOKE.VectMaterial_SetRange(swigCPtr, index, VectMaterial.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Contains, IndexOf, LastIndexOf and Remove pass only the value's pointer; native code decides
  /// what counts as a match.
  /// </summary>
  public bool Contains(Material value) {
    bool ret = quadariafebPINVOKE.VectMaterial_Contains(swigCPtr, Material.getCPtr(value));
    return ret;
  }

  public int IndexOf(Material value) {
    // The native result is returned unchanged, so IList<Material> callers see exactly the index
    // native code reports.
    int ret = quadariafebPINVOKE.VectMaterial_IndexOf(swigCPtr, Material.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Material value) {
    int ret = quadariafebPINVOKE.VectMaterial_LastIndexOf(swigCPtr, Material.getCPtr(value));
    return ret;
  }

  public bool Remove(Material value) {
    // The native boolean is returned unchanged, which is what ICollection<Material>.Remove reports
    // to callers.
    bool ret = quadariafebPINVOKE.VectMaterial_Remove(swigCPtr, Material.getCPtr(value));
    return ret;
  }

}

}
