/*
 * Presents a native vector of VectInt vectors as a .NET list-like collection by forwarding storage
 * operations through mmgwrapperPINVOKE on the handle held in swigCPtr. Public members check or
 * adapt their arguments, then call native entry points directly or through small private helpers
 * such as size and getitem, and afterwards rethrow any error the native side left pending. The
 * swigCMemOwn flag decides whether Dispose deletes the native vector. The indexer and enumerator
 * hand out non-owning views of elements, while CopyTo and ToArray hand out owning copies. The
 * nested enumerator snapshots Count when it is created and stops once the native size differs from
 * that snapshot.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Mmg {

public class VectVectInt : IDisposable, IEnumerable, System.Collections.Generic.IEnumerable<VectInt>
    {
      /// <summary>
      /// HandleRef keeps this wrapper reachable for the length of each native call, so the
      /// finalizer cannot delete the vector while native code is still using it; Dispose replaces
      /// it with a zero handle.
      /// </summary>
      private HandleRef swigCPtr;
      /// <summary>
      /// True when this wrapper must delete the native vector. Dispose clears it before deleting,
      /// so a second Dispose does not delete the same memory twice.
      /// </summary>
      public bool swigCMemOwn;
    
      /// <summary>
      /// Adopts an existing native pointer; pass cMemoryOwn false when the memory belongs to some
      /// other object.
      /// </summary>
      internal VectVectInt(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
      }
    
      /// <summary>
      /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
      /// NullReferenceException being thrown here.
      /// </summary>
      internal static HandleRef getCPtr(VectVectInt obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
      }
    
      /// <summary>
      /// Runs only when Dispose was never called, because Dispose suppresses finalization.
      /// </summary>
      ~VectVectInt() {
        Dispose(false);
      }
    
      public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    
      /// <summary>
      /// The lock serializes disposal between the finalizer thread and user code. A non-owning
      /// wrapper only zeroes its handle and never deletes.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        lock(this) {
          if(swigCPtr.Handle != IntPtr.Zero) {
            if (swigCMemOwn) {
              swigCMemOwn = false;
              mmgwrapperPINVOKE.delete_VectVectInt(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
          }
        }
      }

        /// <summary>
        /// Starts from an empty owned vector and appends each element in turn. The typed foreach
        /// casts every item, so a non-VectInt element throws InvalidCastException partway through.
        /// </summary>
        public VectVectInt(System.Collections.IEnumerable c) : this() {
            if (c == null)
                throw new ArgumentNullException("c");
            foreach (VectInt il in c)
                this.Add(il);
        }

        public VectVectInt(System.Collections.Generic.IEnumerable<VectInt> c) : this() {
            if (c == null)
                throw new ArgumentNullException("c");
            foreach (VectInt il in c)
                this.Add(il);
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

        public VectInt this[int index]  {
            get {
                return getitem(index);
            }
            set {
                setitem(index, value);
            }
        }

        /// <summary>
        /// Capacity cannot drop below the current size; with size 5, setting 3 throws and setting
        /// 10 calls reserve(10).
        /// </summary>
        public int Capacity {
            get {
                return (int)capacity();
            }
            set {
                // Negative values are rejected first because casting -1 to uint gives 4294967295,
                // which would pass the size check.
                if (value < 0 || (uint)value < size())
                    throw new ArgumentOutOfRangeException("Capacity");
                this.reserve((uint)value);
            }
        }

        public bool IsEmpty {
            get {
                return empty();
            }
        }

        /// <summary>
        /// The native size is unsigned and is narrowed to int here.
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

        public void CopyTo(VectInt[] array)
        {
            // Copies the whole vector from position 0 into the array starting at position 0.
            CopyTo(0, array, 0, this.Count);
        }

        public void CopyTo(VectInt[] array, int arrayIndex)
        {
            CopyTo(0, array, arrayIndex, this.Count);
        }

        /// <summary>
        /// Validates every bound before copying anything. With Count 4, index 2 and count 3,
        /// index+count is 5 &gt; 4, so it throws and leaves the array unchanged.
        /// </summary>
        public void CopyTo(int index, VectInt[] array, int arrayIndex, int count)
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
            // Each slot receives an owning copy from getitemcopy, so the array entries can be
            // disposed without touching this vector.
            for (int i=0; i<count; i++)
                array.SetValue(getitemcopy(index+i), arrayIndex+i);
        }

        public VectInt[] ToArray() {
          VectInt[] array = new VectInt[this.Count];
          this.CopyTo(array);
          return array;
        }

        System.Collections.Generic.IEnumerator<VectInt> System.Collections.Generic.IEnumerable<VectInt>.GetEnumerator() {
          return new VectVectIntEnumerator(this);
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
          return new VectVectIntEnumerator(this);
        }
    
        /// <summary>
        /// Returning the concrete enumerator type lets foreach use it directly instead of going
        /// through the interface.
        /// </summary>
        public VectVectIntEnumerator GetEnumerator() {
          return new VectVectIntEnumerator(this);
        }

        // Type-safe enumerator
        /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
        /// whenever the collection is modified. This has been done for changes in the size of the
        /// collection but not when one of the elements of the collection is modified as it is a bit
        /// tricky to detect unmanaged code that modifies the collection under our feet.
          public sealed class VectVectIntEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<VectInt>, IDisposable {
            private VectVectInt collectionRef;
            private int currentIndex;
            private object currentObject;
            /// <summary>
            /// Size snapshot taken at construction; MoveNext and Reset compare the live Count
            /// against it.
            /// </summary>
            private int currentSize;
    
            public VectVectIntEnumerator(VectVectInt collection) {
            collectionRef = collection;
            currentIndex = -1;
            currentObject = null;
            currentSize = collectionRef.Count;
            }
    
          // Type-safe iterator Current
            public VectInt Current {
                get {
                    if (currentIndex == -1)
                        throw new InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new InvalidOperationException("Enumeration finished.");
                    // currentObject is null after MoveNext returns false, including when it stops
                    // because the size changed.
                    if (currentObject == null)
                        throw new InvalidOperationException("Collection modified.");
                    return (VectInt)currentObject;
                }
            }
    
          // Type-unsafe IEnumerator.Current
            object System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }
    
          /// <summary>
          /// With a snapshot of 3 and no changes, the index moves from -1 to 0, 1 and 2, and the
          /// fourth call returns false. If an Add raises the size to 4, the next call returns false
          /// even when elements remain.
          /// </summary>
          public bool MoveNext() {
            int size = collectionRef.Count;
            bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
            if (moveOkay) {
                currentIndex++;
                // Reads through the indexer, so Current is a non-owning view into the native
                // element.
                currentObject = collectionRef[currentIndex];
            } else {
            currentObject = null;
            }
            return moveOkay;
          }
    
        /// <summary>
        /// The position is reset before the size check, so the enumerator is already rewound when
        /// the exception is thrown.
        /// </summary>
        public void Reset() {
        currentIndex = -1;
        currentObject = null;
            if (collectionRef.Count != currentSize) {
                throw new InvalidOperationException("Collection modified.");
            }
        }
    
          /// <summary>
          /// Only clears the position; the collection itself is neither disposed nor altered.
          /// </summary>
          public void Dispose() {
            currentIndex = -1;
            currentObject = null;
          }
        }
    
        /// <summary>
        /// Creates an empty native vector that this wrapper owns.
        /// </summary>
        public VectVectInt() : this(mmgwrapperPINVOKE.new_VectVectInt__SWIG_0(), true) {
        }

        /// <summary>
        /// Copy constructor. A null other is passed to native code as a null pointer, and any error
        /// recorded there is rethrown as a managed exception.
        /// </summary>
        public VectVectInt(VectVectInt other) : this(mmgwrapperPINVOKE.new_VectVectInt__SWIG_1(VectVectInt.getCPtr(other)), true) {
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        public void Clear() {
          mmgwrapperPINVOKE.VectVectInt_Clear(swigCPtr);
        }

        /// <summary>
        /// The pending-exception check after the native call rethrows any error the native side
        /// recorded, such as a rejected argument.
        /// </summary>
        public void Add(VectInt x) {
          mmgwrapperPINVOKE.VectVectInt_Add(swigCPtr, VectInt.getCPtr(x));
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        private uint size() {
          uint ret = mmgwrapperPINVOKE.VectVectInt_size(swigCPtr);
          return ret;
        }

        private bool empty() {
          bool ret = mmgwrapperPINVOKE.VectVectInt_empty(swigCPtr);
          return ret;
        }

        private uint capacity() {
          uint ret = mmgwrapperPINVOKE.VectVectInt_capacity(swigCPtr);
          return ret;
        }

        private void reserve(uint n) {
          mmgwrapperPINVOKE.VectVectInt_reserve(swigCPtr, n);
        }

        public VectVectInt(int capacity) : this(mmgwrapperPINVOKE.new_VectVectInt__SWIG_2(capacity), true) {
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Owning wrapper (true): disposing the returned VectInt deletes the copy and leaves this
        /// vector unaffected.
        /// </summary>
        private VectInt getitemcopy(int index) {
          VectInt ret = new VectInt(mmgwrapperPINVOKE.VectVectInt_getitemcopy(swigCPtr, index), true);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Non-owning wrapper (false): the result points into this vector's storage, and disposing
        /// it frees nothing.
        /// </summary>
        private VectInt getitem(int index) {
          VectInt ret = new VectInt(mmgwrapperPINVOKE.VectVectInt_getitem(swigCPtr, index), false);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        private void setitem(int index, VectInt val) {
          mmgwrapperPINVOKE.VectVectInt_setitem(swigCPtr, index, VectInt.getCPtr(val));
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        public void AddRange(VectVectInt values) {
          mmgwrapperPINVOKE.VectVectInt_AddRange(swigCPtr, VectVectInt.getCPtr(values));
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Returns null when native code yields a zero pointer; otherwise returns a new vector that
        /// the caller owns.
        /// </summary>
        public VectVectInt GetRange(int index, int count) {
          IntPtr cPtr = mmgwrapperPINVOKE.VectVectInt_GetRange(swigCPtr, index, count);
          VectVectInt ret = (cPtr == IntPtr.Zero) ? null : new VectVectInt(cPtr, true);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public void Insert(int index, VectInt x) {
          mmgwrapperPINVOKE.VectVectInt_Insert(swigCPtr, index, VectInt.getCPtr(x));
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        public void InsertRange(int index, VectVectInt values) {
          mmgwrapperPINVOKE.VectVectInt_InsertRange(swigCPtr, index, VectVectInt.getCPtr(values));
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        public void RemoveAt(int index) {
          mmgwrapperPINVOKE.VectVectInt_RemoveAt(swigCPtr, index);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        public void RemoveRange(int index, int count) {
          mmgwrapperPINVOKE.VectVectInt_RemoveRange(swigCPtr, index, count);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Builds a new owned vector holding count repetitions of value, or returns null on a zero
        /// pointer.
        /// </summary>
        public static VectVectInt Repeat(VectInt value, int count) {
          IntPtr cPtr = mmgwrapperPINVOKE.VectVectInt_Repeat(VectInt.getCPtr(value), count);
          VectVectInt ret = (cPtr == IntPtr.Zero) ? null : new VectVectInt(cPtr, true);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Reverses the whole vector; unlike the ranged overload, this call does not check for a
        /// pending exception.
        /// </summary>
        public void Reverse() {
          mmgwrapperPINVOKE.VectVectInt_Reverse__SWIG_0(swigCPtr);
        }

        public void Reverse(int index, int count) {
          mmgwrapperPINVOKE.VectVectInt_Reverse__SWIG_1(swigCPtr, index, count);
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

        public void SetRange(int index, VectVectInt values) {
          mmgwrapperPINVOKE.VectVectInt_SetRange(swigCPtr, index, VectVectInt.getCPtr(values));
          if (mmgwrapperPINVOKE.SWIGPendingException.Pending) throw mmgwrapperPINVOKE.SWIGPendingException.Retrieve();
        }

}

}
