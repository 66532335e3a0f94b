/*
 * Exposes a native vector of Joint objects as an IList<Joint>, with each operation forwarded
 * through quadariafebPINVOKE on swigCPtr and native errors rethrown from SWIGPendingException
 * after calls that can raise them. Joints cross the boundary as handles from Joint.getCPtr. Both
 * element getters wrap results with ownership false, so no Joint handed out by this class deletes
 * native memory. Disposal deletes the vector itself only when swigCMemOwn is set. Enumeration,
 * CopyTo and ToArray are managed loops over the indexer and getitemcopy.
 */
using System;
using System.Runtime.InteropServices;

namespace feb {

public class VectJoint : IDisposable, System.Collections.IEnumerable
    , System.Collections.Generic.IList<Joint>
    , System.Collections.Generic.ICollection<Joint> {
  /// <summary>
  /// HandleRef ties this wrapper's lifetime to each native call that receives the handle; Dispose
  /// replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  internal VectJoint(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null VectJoint maps to a zero handle, which AddRange, InsertRange or SetRange then pass on
  /// for a null argument.
  /// </summary>
  internal static HandleRef getCPtr(VectJoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectJoint() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Clears swigCMemOwn before calling delete_VectJoint and zeroes the handle afterwards, all under
  /// the lock, so repeated Dispose and finalizer calls delete at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectJoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Builds on this(), so an owned empty vector exists before c is checked; the foreach cast to
    /// Joint throws InvalidCastException on foreign items after earlier ones were appended.
    /// </summary>
    public VectJoint(System.Collections.IEnumerable c) : this() {
      if (c == null)
          throw new ArgumentNullException("c");
      foreach (Joint element in c) {
        this.Add(element);
      }
    }

    public VectJoint(System.Collections.Generic.IEnumerable<Joint> c) : this() {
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

  public Joint this[int index]  {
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
      // value < 0 is tested first because the uint cast would turn -1 into a huge number that
      // passes the size test; with 4 elements, 2 throws and 16 goes to reserve(16).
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

  public void CopyTo(Joint[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Joint[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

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
    // Example: Count 5, index 3, count 2 passes since 3+2 <= 5 and copies elements 3 and 4, while
    // count 3 fails. Null entries can appear in array when the native getter returns a zero
    // pointer.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// Sizes the array from Count at call time, then CopyTo fills all of it starting from index 0.
  /// </summary>
  public Joint[] ToArray() {
        Joint[] array = new Joint[this.Count];
    this.CopyTo(array);
    return array;
  }

    System.Collections.Generic.IEnumerator<Joint> System.Collections.Generic.IEnumerable<Joint>.GetEnumerator() {
    return new VectJointEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VectJointEnumerator(this);
  }

  public VectJointEnumerator GetEnumerator() {
    return new VectJointEnumerator(this);
  }

  /// <summary>
  /// Captures Count at construction and reads elements through the indexer, so each Current is a
  /// non-owning Joint wrapper; MoveNext returns false whenever Count differs from that capture.
  /// </summary>
  public sealed class VectJointEnumerator : System.Collections.IEnumerator
    , System.Collections.Generic.IEnumerator<Joint>
   {
    private VectJoint collectionRef;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public VectJointEnumerator(VectJoint collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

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
      // With 0 elements the first call already finds 0 < 0 false, so an empty vector yields
      // nothing.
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
    /// Puts the enumerator back before the first element, then throws InvalidOperationException if
    /// the vector's Count no longer matches the captured size.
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

  public VectJoint() : this(quadariafebPINVOKE.new_VectJoint__SWIG_0(), true) {
  }

  /// <summary>
  /// Copies other through the native copy constructor; a null other reaches native code as a zero
  /// handle, and any error it queues is rethrown here.
  /// </summary>
  public VectJoint(VectJoint other) : this(quadariafebPINVOKE.new_VectJoint__SWIG_1(VectJoint.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectJoint_Clear(swigCPtr);
  }

  public void Add(Joint x) {
    quadariafebPINVOKE.VectJoint_Add(swigCPtr, Joint.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectJoint_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectJoint_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectJoint_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectJoint_reserve(swigCPtr, n);
  }

  public VectJoint(int capacity) : this(quadariafebPINVOKE.new_VectJoint__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the result with ownership false, like getitem, so the Joint it yields never deletes its
  /// native object; a zero pointer gives null.
  /// </summary>
  private Joint getitemcopy(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectJoint_getitemcopy(swigCPtr, index);
    Joint ret = (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Joint getitem(int index) {
    IntPtr cPtr = quadariafebPINVOKE.VectJoint_getitem(swigCPtr, index);
    Joint ret = (cPtr == IntPtr.Zero) ? null : new Joint(cPtr, false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Joint val) {
    quadariafebPINVOKE.VectJoint_setitem(swigCPtr, index, Joint.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectJoint values) {
    quadariafebPINVOKE.VectJoint_AddRange(swigCPtr, VectJoint.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectJoint GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectJoint_GetRange(swigCPtr, index, count);
    // Null for a zero pointer; otherwise an owned VectJoint that deletes its native vector when
    // disposed or finalized.
    VectJoint ret = (cPtr == IntPtr.Zero) ? null : new VectJoint(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Joint x) {
    quadariafebPINVOKE.VectJoint_Insert(swigCPtr, index, Joint.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectJoint values) {
    quadariafebPINVOKE.VectJoint_InsertRange(swigCPtr, index, VectJoint.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectJoint_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectJoint_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: value's handle and count go to native code, and the resulting vector, if any, is owned
  /// by the returned wrapper.
  /// </summary>
  public static VectJoint Repeat(Joint value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectJoint_Repeat(Joint.getCPtr(value), count);
    VectJoint ret = (cPtr == IntPtr.Zero) ? null : new VectJoint(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectJoint_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectJoint_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectJoint values) {
    quadariafebPINVOKE.VectJoint_SetRange(swigCPtr, index, VectJoint.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Contains, IndexOf, LastIndexOf and Remove pass only the Joint's handle, so how two Joints are
  /// matched is decided natively.
  /// </summary>
  public bool Contains(Joint value) {
    bool ret = quadariafebPINVOKE.VectJoint_Contains(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

  public int IndexOf(Joint value) {
    int ret = quadariafebPINVOKE.VectJoint_IndexOf(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Joint value) {
    int ret = quadariafebPINVOKE.VectJoint_LastIndexOf(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

  public bool Remove(Joint value) {
    bool ret = quadariafebPINVOKE.VectJoint_Remove(swigCPtr, Joint.getCPtr(value));
    return ret;
  }

}

}
