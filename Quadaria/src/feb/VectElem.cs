/*
 * Presents a native vector of Element objects as an IList<Element>, forwarding every read, write
 * and resize to quadariaPINVOKE through the stored handle. The public constructors, GetRange and
 * Repeat produce wrappers that own their native vector, and Dispose frees it once. The indexer
 * reads and writes through getitem and setitem, while CopyTo reads through getitemcopy. Index and
 * range methods check SWIGPendingException after the native call and rethrow what it holds. The
 * nested enumerator reads by position and stops once the count differs from the one it recorded.
 */
namespace feb {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class VectElem : IDisposable, IList<Element>{
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose must delete the native vector. The flag is cleared before the delete, so
  /// the delete runs at most once.
  /// </summary>
  public bool swigCMemOwn;

  internal VectElem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VectElem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectElem() {
    Dispose();
  }

  /// <summary>
  /// A second call sees a zero handle and does nothing, and SuppressFinalize keeps the finalizer
  /// from running this again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          quadariaPINVOKE.delete_VectElem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

        /// <summary>
        /// Chains to the parameterless constructor first, so a native vector exists before the
        /// items are appended one by one. foreach casts each item to Element, so an item of another
        /// type throws InvalidCastException.
        /// </summary>
        public VectElem(System.Collections.ICollection c) : this() {
          if (c == null)
            throw new ArgumentNullException("c");
          foreach (Element element in c) {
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
        /// Any native error for the index surfaces as the pending exception that getitem or setitem
        /// rethrows.
        /// </summary>
        public Element this[int index]  {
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
            // The int is compared with the uint size as a long, so -1 against a size of 0 counts
            // as smaller and throws before the uint cast could wrap it. A value of 3 against a
            // size of 5 also throws.
            if (value < size())
              throw new ArgumentOutOfRangeException("Capacity");
            this.reserve((uint)value);
          }
        }

        public int Count {
          get {
            // The native size is a uint and is cast to int here.
            return (int)size();
          }
        }

        public bool IsSynchronized {
          get {
            return false;
          }
        }

        public void CopyTo(Element[] array)
        {
          CopyTo(0, array, 0, this.Count);
        }

        /// <summary>
        /// Copies all Count items starting at arrayIndex, so the array needs at least arrayIndex +
        /// Count slots.
        /// </summary>
        public void CopyTo(Element[] array, int arrayIndex)
        {
          CopyTo(0, array, arrayIndex, this.Count);
        }

        public void CopyTo(int index, Element[] array, int arrayIndex, int count)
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
          // With Count 5, index 2 and count 4, the first test sees 6 > 5 and throws. With an array
          // of length 3, arrayIndex 1 and count 3, the second test sees 4 > 3 and throws.
          if (index+count > this.Count || arrayIndex+count > array.Length)
            throw new ArgumentException("Number of elements to copy is too large.");
          // Items are fetched with getitemcopy rather than the getitem used by the indexer, and
          // SetValue stores each one at the shifted position.
          for (int i=0; i<count; i++)
            array.SetValue(getitemcopy(index+i), arrayIndex+i);
        }

        System.Collections.Generic.IEnumerator<Element> System.Collections.Generic.IEnumerable<Element>.GetEnumerator() {
          return new VectElemEnumerator(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
          return new VectElemEnumerator(this);
        }

        /// <summary>
        /// This public overload returns the concrete enumerator type, which foreach binds to
        /// directly; the two explicit ones serve callers typed as the interfaces.
        /// </summary>
        public VectElemEnumerator GetEnumerator() {
          return new VectElemEnumerator(this);
        }

        // Type-safe enumerator
        /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
        /// whenever the collection is modified. This has been done for changes in the size of the
        /// collection but not when one of the elements of the collection is modified as it is a bit
        /// tricky to detect unmanaged code that modifies the collection under our feet.
        public sealed class VectElemEnumerator : System.Collections.Generic.IEnumerator<Element>, System.Collections.IEnumerator
        {
          private VectElem collectionRef;
          private int currentIndex;
          private object currentObject;
          /// <summary>
          /// Holds the Count seen when the enumerator was built. MoveNext compares the live Count
          /// against it to notice additions or removals.
          /// </summary>
          private int currentSize;

          public VectElemEnumerator(VectElem collection) {
            collectionRef = collection;
            currentIndex = -1;
            currentObject = null;
            currentSize = collectionRef.Count;
          }

          // Type-safe iterator Current
          public Element Current {
            get {
              // A null currentObject makes this getter throw. A null comes from any MoveNext that
              // returned false, or from an element that getitem returned as null.
              if (currentIndex == -1)
                throw new InvalidOperationException("Enumeration not started.");
              if (currentIndex > currentSize - 1)
                throw new InvalidOperationException("Enumeration finished.");
              if (currentObject == null)
                throw new InvalidOperationException("Collection modified.");
              return (Element)currentObject;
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
            // With three items, the fourth call tests 2+1 < 3, which is false, so it returns false
            // and leaves currentIndex at 2. A changed Count also returns false here rather than
            // throwing.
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
          /// The position is cleared before the size check, so the enumerator is back before the
          /// first item even when the throw follows.
          /// </summary>
          public void Reset() {
            currentIndex = -1;
            currentObject = null;
            if (collectionRef.Count != currentSize) {
              throw new InvalidOperationException("Collection modified.");
            }
          }

      /// <summary>
      /// Only the position is cleared; the collection reference stays, so MoveNext can start over
      /// afterwards.
      /// </summary>
      public void Dispose()
      {
        currentIndex = -1;
        currentObject = null;
      }
    }

  public void Clear() {
    quadariaPINVOKE.VectElem_Clear(swigCPtr);
  }

  /// <summary>
  /// A null x is passed as a zero handle. Unlike Insert, this is not followed by a
  /// pending-exception check.
  /// </summary>
  public void Add(Element x) {
    quadariaPINVOKE.VectElem_Add(swigCPtr, Element.getCPtr(x));
  }

  private uint size() {
    uint ret = quadariaPINVOKE.VectElem_size(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = quadariaPINVOKE.VectElem_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    quadariaPINVOKE.VectElem_reserve(swigCPtr, n);
  }

  public VectElem() : this(quadariaPINVOKE.new_VectElem__SWIG_0(), true) {
  }

  public VectElem(VectElem other) : this(quadariaPINVOKE.new_VectElem__SWIG_1(VectElem.getCPtr(other)), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public VectElem(int capacity) : this(quadariaPINVOKE.new_VectElem__SWIG_2(capacity), true) {
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer yields null, and any other pointer is wrapped with false as the second Element
  /// constructor argument. The pending check runs after the wrapper is built, so the wrapper is
  /// discarded when an error is rethrown.
  /// </summary>
  private Element getitemcopy(int index) {
    IntPtr cPtr = quadariaPINVOKE.VectElem_getitemcopy(swigCPtr, index);
    Element ret = (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This calls VectElem_getitem, not the copy variant. A zero pointer yields null, which the
  /// enumerator later reports as a modification.
  /// </summary>
  private Element getitem(int index) {
    IntPtr cPtr = quadariaPINVOKE.VectElem_getitem(swigCPtr, index);
    Element ret = (cPtr == IntPtr.Zero) ? null : new Element(cPtr, false);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Element val) {
    quadariaPINVOKE.VectElem_setitem(swigCPtr, index, Element.getCPtr(val));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(VectElem values) {
    quadariaPINVOKE.VectElem_AddRange(swigCPtr, VectElem.getCPtr(values));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result wraps a new native vector that it owns, so the caller should dispose it. A zero
  /// pointer gives null.
  /// </summary>
  public VectElem GetRange(int index, int count) {
    IntPtr cPtr = quadariaPINVOKE.VectElem_GetRange(swigCPtr, index, count);
    VectElem ret = (cPtr == IntPtr.Zero) ? null : new VectElem(cPtr, true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Element x) {
    quadariaPINVOKE.VectElem_Insert(swigCPtr, index, Element.getCPtr(x));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, VectElem values) {
    quadariaPINVOKE.VectElem_InsertRange(swigCPtr, index, VectElem.getCPtr(values));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    quadariaPINVOKE.VectElem_RemoveAt(swigCPtr, index);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    quadariaPINVOKE.VectElem_RemoveRange(swigCPtr, index, count);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This method is static: it passes value and count to the native side and wraps the returned
  /// vector as owned, without needing an existing instance.
  /// </summary>
  public static VectElem Repeat(Element value, int count) {
    IntPtr cPtr = quadariaPINVOKE.VectElem_Repeat(Element.getCPtr(value), count);
    VectElem ret = (cPtr == IntPtr.Zero) ? null : new VectElem(cPtr, true);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    quadariaPINVOKE.VectElem_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    quadariaPINVOKE.VectElem_Reverse__SWIG_1(swigCPtr, index, count);
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, VectElem values) {
    quadariaPINVOKE.VectElem_SetRange(swigCPtr, index, VectElem.getCPtr(values));
    if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The comparison runs natively on the handle of value, and a null value is passed as a zero
  /// handle. Contains, IndexOf, LastIndexOf and Remove skip the pending-exception check.
  /// </summary>
  public bool Contains(Element value) {
    bool ret = quadariaPINVOKE.VectElem_Contains(swigCPtr, Element.getCPtr(value));
    return ret;
  }

  public int IndexOf(Element value) {
    int ret = quadariaPINVOKE.VectElem_IndexOf(swigCPtr, Element.getCPtr(value));
    return ret;
  }

  public int LastIndexOf(Element value) {
    int ret = quadariaPINVOKE.VectElem_LastIndexOf(swigCPtr, Element.getCPtr(value));
    return ret;
  }

  public bool Remove(Element value) {
    bool ret = quadariaPINVOKE.VectElem_Remove(swigCPtr, Element.getCPtr(value));
    return ret;
  }

}

}
