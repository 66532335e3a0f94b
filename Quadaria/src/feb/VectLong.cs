/*
 * Presents a native vector of int as an IList<int>, forwarding each operation to
 * quadariafebPINVOKE through the stored handle. Values cross the boundary by value, so no element
 * wrappers are created or owned. The public constructors, GetRange and Repeat yield wrappers that
 * own their native vector, which Dispose frees once. Index and range methods rethrow any error the
 * native side left in SWIGPendingException. The nested enumerator walks by position and stops when
 * the live count no longer matches the count it recorded.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class VectLong : IDisposable, IList<int> {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native vector. Because the field is public, clearing it leaves
  /// the native vector alive after Dispose.
  /// </summary>
  public bool swigCMemOwn;

  internal VectLong(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VectLong obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectLong() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the delete and the handle zeroed after it, so repeated calls delete
  /// nothing more. SuppressFinalize stops the finalizer from repeating the work.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariafebPINVOKE.delete_VectLong(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

        /// <summary>
        /// Starts from an empty native vector, then appends each item through Add. foreach unboxes
        /// every item to int, so any element that is not a boxed int throws InvalidCastException.
        /// </summary>
        public VectLong(System.Collections.ICollection c) : this() {
          if (c == null)
            throw new ArgumentNullException("c");
          foreach (int i in c) {
            this.Add(i);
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
        /// Both accessors pass the index through unchanged; a native error for it is rethrown by
        /// getitem or setitem.
        /// </summary>
        public int this[int index]  {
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
            // Comparing int with uint widens both to long. With a size of 4, a value of 2 throws,
            // and -1 also throws instead of wrapping to a huge uint in reserve.
            if (value < size())
              throw new ArgumentOutOfRangeException("Capacity");
            this.reserve((uint)value);
          }
        }

        public int Count {
          get {
            // size() returns a uint, which is cast to int for the interface.
            return (int)size();
          }
        }

        public bool IsSynchronized {
          get {
            return false;
          }
        }

        public void CopyTo(int[] array)
        {
          CopyTo(0, array, 0, this.Count);
        }

        public void CopyTo(int[] array, int arrayIndex)
        {
          // The whole list goes to array starting at arrayIndex, so the array needs at least
          // arrayIndex + Count slots.
          CopyTo(0, array, arrayIndex, this.Count);
        }

        public void CopyTo(int index, int[] array, int arrayIndex, int count)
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
          // With Count 4, index 1 and count 4, the first test sees 5 > 4 and throws. With an array
          // of length 6, arrayIndex 3 and count 4, the second test sees 7 > 6 and throws.
          if (index+count > this.Count || arrayIndex+count > array.Length)
            throw new ArgumentException("Number of elements to copy is too large.");
          // Each value is fetched with getitemcopy and boxed by SetValue into the target slot.
          for (int i=0; i<count; i++)
            array.SetValue(getitemcopy(index+i), arrayIndex+i);
        }

        System.Collections.Generic.IEnumerator<int> System.Collections.Generic.IEnumerable<int>.GetEnumerator() {
          return new VectLongEnumerator(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
          return new VectLongEnumerator(this);
        }

        /// <summary>
        /// foreach uses this overload because it returns the concrete enumerator; the explicit ones
        /// serve interface-typed callers.
        /// </summary>
        public VectLongEnumerator GetEnumerator() {
          return new VectLongEnumerator(this);
        }

        // Type-safe enumerator
        /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
        /// whenever the collection is modified. This has been done for changes in the size of the
        /// collection but not when one of the elements of the collection is modified as it is a bit
        /// tricky to detect unmanaged code that modifies the collection under our feet.
        public sealed class VectLongEnumerator : System.Collections.Generic.IEnumerator<int>, System.Collections.IEnumerator
        {
          private VectLong collectionRef;
          private int currentIndex;
          /// <summary>
          /// The current value is held boxed, so null can mean "no current value" without being
          /// confused with a stored 0.
          /// </summary>
          private object currentObject;
          private int currentSize;

          public VectLongEnumerator(VectLong collection) {
            collectionRef = collection;
            currentIndex = -1;
            currentObject = null;
            currentSize = collectionRef.Count;
          }

          // Type-safe iterator Current
          public int Current {
            get {
              if (currentIndex == -1)
                throw new InvalidOperationException("Enumeration not started.");
              if (currentIndex > currentSize - 1)
                throw new InvalidOperationException("Enumeration finished.");
              if (currentObject == null)
                throw new InvalidOperationException("Collection modified.");
              // This unboxes the value MoveNext stored; the checks above guarantee it is non-null
              // here.
              return (int)currentObject;
            }
          }

          // Type-unsafe IEnumerator.Current
          object System.Collections.IEnumerator.Current {
            get {
              return Current;
            }
          }

          public bool MoveNext() {
            int size = collectionRef.Count;
            // With two items, the third call tests 1+1 < 2, which is false, so it returns false
            // and sets currentObject to null. If Add grew the list from 2 to 3, the size test
            // fails and iteration stops without an exception.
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
          /// The position is cleared before the size is compared, so even when this throws the
          /// enumerator sits before the first item.
          /// </summary>
          public void Reset() {
            currentIndex = -1;
            currentObject = null;
            if (collectionRef.Count != currentSize) {
              throw new InvalidOperationException("Collection modified.");
            }
          }

      /// <summary>
      /// Only the position is cleared, so a later MoveNext restarts from the first item.
      /// </summary>
      public void Dispose()
      {
        currentIndex = -1;
        currentObject = null;
      }
    }

  public void Clear() {
    quadariafebPINVOKE.VectLong_Clear(swigCPtr);
  }

  /// <summary>
  /// x is passed by value. Unlike Insert, there is no pending-exception check afterwards.
  /// </summary>
  public void Add(int x) {
    quadariafebPINVOKE.VectLong_Add(swigCPtr, x);
  }

  private uint size() {
    uint ret = quadariafebPINVOKE.VectLong_size(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariafebPINVOKE.VectLong_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariafebPINVOKE.VectLong_reserve(swigCPtr, n);
  }

  public VectLong() : this(quadariafebPINVOKE.new_VectLong__SWIG_0(), true) {
  }

  public VectLong(VectLong other) : this(quadariafebPINVOKE.new_VectLong__SWIG_1(VectLong.getCPtr(other)), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectLong(int capacity) : this(quadariafebPINVOKE.new_VectLong__SWIG_2(capacity), true) {
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// If the native call left a pending error, the returned int is dropped and the exception is
  /// thrown instead.
  /// </summary>
  private int getitemcopy(int index) {
    int ret = quadariafebPINVOKE.VectLong_getitemcopy(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private int getitem(int index) {
    int ret = quadariafebPINVOKE.VectLong_getitem(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, int val) {
    quadariafebPINVOKE.VectLong_setitem(swigCPtr, index, val);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectLong values) {
    quadariafebPINVOKE.VectLong_AddRange(swigCPtr, VectLong.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper owns a new native vector that the caller should dispose. A zero pointer
  /// gives null.
  /// </summary>
  public VectLong GetRange(int index, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectLong_GetRange(swigCPtr, index, count);
    VectLong ret = (cPtr == IntPtr.Zero) ? null : new VectLong(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, int x) {
    quadariafebPINVOKE.VectLong_Insert(swigCPtr, index, x);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectLong values) {
    quadariafebPINVOKE.VectLong_InsertRange(swigCPtr, index, VectLong.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariafebPINVOKE.VectLong_RemoveAt(swigCPtr, index);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariafebPINVOKE.VectLong_RemoveRange(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This method is static: it sends value and count to the native side and wraps the result as
  /// owned, with no existing instance involved.
  /// </summary>
  public static VectLong Repeat(int value, int count) {
    IntPtr cPtr = quadariafebPINVOKE.VectLong_Repeat(value, count);
    VectLong ret = (cPtr == IntPtr.Zero) ? null : new VectLong(cPtr, true);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariafebPINVOKE.VectLong_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariafebPINVOKE.VectLong_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectLong values) {
    quadariafebPINVOKE.VectLong_SetRange(swigCPtr, index, VectLong.getCPtr(values));
    if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The comparison runs natively on the plain int value. Contains, IndexOf, LastIndexOf and Remove
  /// do not check for a pending exception.
  /// </summary>
  public bool Contains(int value) {
    bool ret = quadariafebPINVOKE.VectLong_Contains(swigCPtr, value);
    return ret;
  }

  public int IndexOf(int value) {
    int ret = quadariafebPINVOKE.VectLong_IndexOf(swigCPtr, value);
    return ret;
  }

  public int LastIndexOf(int value) {
    int ret = quadariafebPINVOKE.VectLong_LastIndexOf(swigCPtr, value);
    return ret;
  }

  public bool Remove(int value) {
    bool ret = quadariafebPINVOKE.VectLong_Remove(swigCPtr, value);
    return ret;
  }

}

}
