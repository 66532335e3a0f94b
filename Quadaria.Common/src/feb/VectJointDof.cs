/*
 * Exposes a natively allocated container of JointDOF values to managed code as an indexable,
 * enumerable collection. Each wrapper holds a HandleRef to the native object and an ownership
 * flag, and only an owning wrapper deletes that object when it is disposed or finalized. Every
 * operation forwards the handle to a quadariafebPINVOKE entry point. Most operations then check
 * SWIGPendingException, so an error recorded during the native call is thrown as a managed
 * exception after the call returns. The nested enumerator records Count when it is created and
 * stops as soon as the live count differs from that value.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace feb {

public class VectJointDof : IDisposable, IEnumerable, IEnumerable<JointDOF> {
  /// <summary>
  /// Native pointer, with this instance as its holder, so the wrapper stays reachable while a
  /// P/Invoke call is using the handle. It is replaced by a zero handle once the wrapper is
  /// disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Dispose clears it before deleting, so
  /// the delete runs at most once. Because the field is public, code outside the class can change
  /// which side deletes the object.
  /// </summary>
  public bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer. GetRange and Repeat pass true for the containers they
  /// receive, so the new wrapper deletes them.
  /// </summary>
  internal VectJointDof(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle instead of throwing. Passing null to the copy constructor
  /// or to AddRange therefore sends a null pointer to native code.
  /// </summary>
  internal static HandleRef getCPtr(VectJointDof obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs when the garbage collector finalizes an undisposed wrapper; Dispose(false) still deletes
  /// an owned native object.
  /// </summary>
  ~VectJointDof() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After explicit disposal the finalizer has nothing left to release, so it is suppressed.
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes concurrent Dispose calls on the same instance, so they see a consistent
    // handle and ownership flag.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so a repeated Dispose cannot delete the same
          // native object twice.
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectJointDof(swigCPtr);
        }
        // Zeroing the handle turns later Dispose calls into no-ops, including for non-owning
        // wrappers.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates an empty owned container through the parameterless constructor, then appends the
  /// elements in enumeration order. foreach casts each element to JointDOF, so an element of
  /// another type throws InvalidCastException.
  /// </summary>
  public VectJointDof(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (JointDOF element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// Typed form of the constructor above. Add rethrows any native error, which aborts construction
  /// at that element.
  /// </summary>
  public VectJointDof(IEnumerable<JointDOF> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (JointDOF element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// Always false: Add, Insert and the Remove methods change the length, and the indexer setter
  /// replaces elements.
  /// </summary>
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
  /// The getter returns a wrapper that does not own its native element, unlike the copies CopyTo
  /// makes. The setter passes the value's pointer to native code, and any error for the index comes
  /// back through the pending-exception check.
  /// </summary>
  public JointDOF this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Setting a value below the current Count throws. For example, with Count 5, Capacity = 3
  /// throws, while Capacity = 8 calls reserve(8). The negative test runs first, so the uint cast
  /// never receives a negative value.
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
  /// Narrows the unsigned native size to int.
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
  /// Copies the whole container to the start of array. Throws if array is shorter than Count.
  /// </summary>
  public void CopyTo(JointDOF[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(JointDOF[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// Every check runs before any element is copied. Each copied slot receives an owning wrapper
  /// from getitemcopy, which deletes its own native object when disposed.
  /// </summary>
  public void CopyTo(int index, JointDOF[] array, int arrayIndex, int count)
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
    // Example: with Count 4, index 2 and count 3, the sum 5 exceeds 4, so the call throws. Copying
    // 3 elements at arrayIndex 2 into an array of Length 4 also throws, because 2+3 exceeds 4.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  /// <summary>
  /// The array is sized from Count before copying, and each element is an owning copy.
  /// </summary>
  public JointDOF[] ToArray() {
    JointDOF[] array = new JointDOF[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<JointDOF> global::System.Collections.Generic.IEnumerable<JointDOF>.GetEnumerator() {
    return new VectJointDofEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectJointDofEnumerator(this);
  }

  /// <summary>
  /// This public, strongly typed GetEnumerator lets foreach use the concrete enumerator directly.
  /// </summary>
  public VectJointDofEnumerator GetEnumerator() {
    return new VectJointDofEnumerator(this);
  }

  /// <summary>
  /// Fail-fast enumerator. It compares only the element count with the count taken at creation, so
  /// replacing an element through the indexer does not stop an enumeration.
  /// </summary>
  public sealed class VectJointDofEnumerator : IEnumerator, IEnumerator<JointDOF>, IDisposable
  {
    private VectJointDof collectionRef;
    /// <summary>
    /// -1 before the first MoveNext; otherwise the index of the current element.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// The element fetched by the last successful MoveNext, or null when the enumerator is not on
    /// an element.
    /// </summary>
    private object currentObject;
    private int currentSize;

    public VectJointDofEnumerator(VectJointDof collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    public JointDOF Current
    {
      get
      {
        // The checks run in this order: not started (-1), past the recorded end, then no element.
        // After MoveNext returns false at the end, currentIndex stays on the last element, so it
        // is the null currentObject that makes Current throw.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (JointDOF)currentObject;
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
      // Example: with 3 elements, calls succeed for indexes 0, 1 and 2, and the fourth call fails
      // because 3 < 3 is false. Adding an element during the loop makes the next call fail.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // Reads through the indexer, so Current is a non-owning wrapper, not a copy.
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    public void Reset()
    {
      // The position is cleared before the count check, so a Reset that throws still leaves the
      // enumerator unstarted.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize)
      {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose()
    {
        // Clears only the position; the container itself is not disposed.
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// Creates a new empty native container owned by this wrapper.
  /// </summary>
  public VectJointDof() : this(quadariafebPINVOKE.new_VectJointDof__SWIG_0(), true) {
  }

  /// <summary>
  /// Copies other into a new native container owned by this wrapper. A null other is sent as a zero
  /// pointer.
  /// </summary>
  public VectJointDof(VectJointDof other) : this(quadariafebPINVOKE.new_VectJointDof__SWIG_1(VectJointDof.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    quadariafebPINVOKE.VectJointDof_Clear(swigCPtr);
  }

  /// <summary>
  /// Passes the element to native code by pointer. Any error recorded during the call is thrown
  /// after it returns.
  /// </summary>
  public void Add(JointDOF x) {
    quadariafebPINVOKE.VectJointDof_Add(swigCPtr, JointDOF.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// size, empty, capacity and reserve back the public Count, IsEmpty and Capacity properties.
  /// </summary>
  private uint size() {
    uint ret = quadariafebPINVOKE.VectJointDof_size(swigCPtr);
    return ret;
  }

  private bool empty() {
    bool ret = quadariafebPINVOKE.VectJointDof_empty(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectJointDof_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectJointDof_reserve(swigCPtr, n);
  }

  /// <summary>
  /// Unlike the Capacity setter, this constructor forwards the value without a managed range check.
  /// </summary>
  public VectJointDof(int capacity) : this(quadariafebPINVOKE.new_VectJointDof__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning wrapper (true). CopyTo uses it, so each copied element is deleted by its own
  /// wrapper.
  /// </summary>
  private JointDOF getitemcopy(int index) {
    JointDOF ret = new JointDOF(quadariafebPINVOKE.VectJointDof_getitemcopy(swigCPtr, index), true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a non-owning wrapper (false), so disposing it never deletes the native element.
  /// </summary>
  private JointDOF getitem(int index) {
    JointDOF ret = new JointDOF(quadariafebPINVOKE.VectJointDof_getitem(swigCPtr, index), false);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, JointDOF val) {
    quadariafebPINVOKE.VectJointDof_setitem(swigCPtr, index, JointDOF.getCPtr(val));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectJointDof values) {
    quadariafebPINVOKE.VectJointDof_AddRange(swigCPtr, VectJointDof.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer from native code yields null; any other pointer is wrapped as an owned
  /// container.
  /// </summary>
  public VectJointDof GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectJointDof_GetRange(swigCPtr, index, count);
    VectJointDof ret = (cPtr == IntPtr.Zero) ? null : new VectJointDof(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, JointDOF x) {
    quadariafebPINVOKE.VectJointDof_Insert(swigCPtr, index, JointDOF.getCPtr(x));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectJointDof values) {
    quadariafebPINVOKE.VectJointDof_InsertRange(swigCPtr, index, VectJointDof.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectJointDof_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectJointDof_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static factory. Like GetRange, it returns null for a zero pointer and otherwise an owning
  /// wrapper.
  /// </summary>
  public static VectJointDof Repeat(JointDOF value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectJointDof_Repeat(JointDOF.getCPtr(value), count);
    VectJointDof ret = (cPtr == IntPtr.Zero) ? null : new VectJointDof(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectJointDof_Reverse__SWIG_0(swigCPtr);
  }

  /// <summary>
  /// Any error the native call records for this range is thrown after the call returns.
  /// </summary>
  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectJointDof_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null values argument reaches native code as a zero pointer through getCPtr.
  /// </summary>
  public void SetRange(int index, VectJointDof values) {
    quadariafebPINVOKE.VectJointDof_SetRange(swigCPtr, index, VectJointDof.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
