/*
 * Presents a native vector of int as an IList<int> by forwarding each operation through
 * quadariafebPINVOKE on the handle swigCPtr. Element values cross the boundary as plain ints, so
 * no per-element wrapper or ownership is involved, and only the vector itself is owned, per
 * swigCMemOwn. Methods that may fail natively check SWIGPendingException afterwards and rethrow.
 * Enumeration and CopyTo are managed loops over the indexer and the copying getter, and the lookup
 * and removal members return the native results unchanged.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class VectIndexes : IDisposable, System.Collections.Generic.IList<int>, System.Collections.Generic.ICollection<int>, System.Collections.Generic.IEnumerable<int>, System.Collections.IEnumerable {
        /// <summary>
        /// Zeroed by Dispose; a zero handle marks the wrapper as released and turns later Dispose
        /// calls into no-ops.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Public and writable, so clearing it before disposal leaves the native vector undeleted.
        /// Dispose sets it false itself just before deleting, so a repeat call cannot delete twice.
        /// </summary>
        public bool swigCMemOwn;
        
        internal VectIndexes(IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(VectIndexes obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// The finalizer runs the same public Dispose as callers do, so cleanup is identical on
        /// both paths.
        /// </summary>
        ~VectIndexes() {
            this.Dispose();
        }
        
        /// <summary>
        /// Inside the lock, deletion happens only for a nonzero, owned handle. The handle is then
        /// zeroed and finalization suppressed, so whichever of Dispose or the finalizer runs first
        /// does the work.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        quadariafebPINVOKE.delete_VectIndexes(this.swigCPtr);
                    }
                    this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// Starts from an empty owned vector via this(). In the non-generic overload each item is
        /// unboxed to int, so a non-int element throws InvalidCastException after earlier ones were
        /// already added.
        /// </summary>
        public VectIndexes(System.Collections.IEnumerable c) : this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (int element in c) {
                this.Add(element);
            }
        }

        public VectIndexes(System.Collections.Generic.IEnumerable<int> c) : this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (int element in c) {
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
        /// Reads go through getitem and writes through setitem, each followed by the
        /// pending-exception check, so a bad index surfaces as whatever error the native side
        /// queued.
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
                // Negative values always throw here because size() is never below zero; with 5
                // elements, 4 throws and 10 becomes reserve(10).
                if (value < (int)size())
                    throw new System.ArgumentOutOfRangeException("Capacity");
                this.reserve((uint)value);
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
        
        public void CopyTo(int[] array) {
            CopyTo(0, array, 0, this.Count);
        }
        
        public void CopyTo(int[] array, int arrayIndex) {
            CopyTo(0, array, arrayIndex, this.Count);
        }
        
        /// <summary>
        /// All argument checks run before any copy, so array is untouched on failure. Example:
        /// Count 3, array length 5, index 0, arrayIndex 2 and count 3 pass, since 0+3 &lt;= 3 and
        /// 2+3 &lt;= 5, and fill array[2..4]; arrayIndex 3 would fail the second test.
        /// </summary>
        public void CopyTo(int index, int[] array, int arrayIndex, int count) {
            if (array == null) {
                throw new System.ArgumentNullException("array");
            }
            if (index < 0) {
                throw new System.ArgumentOutOfRangeException("index", "Value is less than zero");
            }
            if (arrayIndex < 0) {
                throw new System.ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
            }
            if (count < 0) {
                throw new System.ArgumentOutOfRangeException("count", "Value is less than zero");
            }
            if (array.Rank > 1) {
                throw new System.ArgumentException("Multi dimensional array.", "array");
            }
            if (((index+count) > this.Count) || ((arrayIndex+count) > array.Length)) {
                throw new System.ArgumentException("Number of elements to copy is too large.");
            }
            for (int i = 0; i < count; i++) {
                array.SetValue(getitemcopy(index+i), arrayIndex+i);
            }
        }
        
        System.Collections.Generic.IEnumerator<int> System.Collections.Generic.IEnumerable<int>.GetEnumerator() {
            return new VectIndexesEnumerator(this);
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new VectIndexesEnumerator(this);
        }
        
        public VectIndexesEnumerator GetEnumerator() {
            return new VectIndexesEnumerator(this);
        }
        
        /// <summary>
        /// Tracks position with currentIndex, which starts at -1, and compares Count against the
        /// size taken at construction. currentObject is typed object so that null can mean no
        /// current value even though the elements are ints.
        /// </summary>
        public sealed class VectIndexesEnumerator : System.Collections.Generic.IEnumerator<int> {
            private VectIndexes collectionRef;
            private int currentIndex;
            private object currentObject;
            private int currentSize;
            
            public VectIndexesEnumerator(VectIndexes collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                currentSize = collectionRef.Count;
            }
            
            public int Current {
                get {
                    if (currentIndex == -1)
                        throw new System.InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new System.InvalidOperationException("Enumeration finished.");
                    // Set to null by Reset and by a MoveNext that returns false; otherwise it
                    // holds the boxed element read at the last successful move.
                    if (currentObject == null)
                        throw new System.InvalidOperationException("Collection modified.");
                    return (int)currentObject;
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }
            
            public bool MoveNext() {
                int size = collectionRef.Count;
                // Both conditions must hold: room for one more step and an unchanged Count. With 3
                // elements the fourth call finds 3 < 3 false, and if an Add made Count 4 mid-loop,
                // the next call fails on the size test.
                bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
                if (moveOkay) {
                    currentIndex++;
                    currentObject = collectionRef[currentIndex];
                }
                else {
                    currentObject = null;
                }
                return moveOkay;
            }
            
            /// <summary>
            /// Resets position first, then throws if Count changed since construction; the size
            /// snapshot itself is not refreshed, so a modified collection keeps failing here.
            /// </summary>
            public void Reset() {
                currentIndex = -1;
                currentObject = null;
                if (collectionRef.Count != currentSize) {
                    throw new System.InvalidOperationException("Collection modified.");
                }
            }

            public void Dispose() {
                currentIndex = -1;
                currentObject = null;
            }
        }
        
        public void Clear() {
            quadariafebPINVOKE.VectIndexes_Clear(swigCPtr);
        }
        
        public void Add(int x) {
            quadariafebPINVOKE.VectIndexes_Add(swigCPtr, x);
        }
        
        private uint size() {
            uint ret = quadariafebPINVOKE.VectIndexes_size(swigCPtr);
            return ret;
        }
        
        private uint capacity() {
            uint ret = quadariafebPINVOKE.VectIndexes_capacity(swigCPtr);
            return ret;
        }
        
        private void reserve(uint n) {
            quadariafebPINVOKE.VectIndexes_reserve(swigCPtr, n);
        }
        
        public VectIndexes() : this(quadariafebPINVOKE.new_VectIndexes__SWIG_0(), true) {
        }
        
        public VectIndexes(VectIndexes other) : this(quadariafebPINVOKE.new_VectIndexes__SWIG_1(VectIndexes.getCPtr(other)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// capacity goes to the native constructor as given, and a native error is rethrown after
        /// the wrapper already owns the returned handle.
        /// </summary>
        public VectIndexes(int capacity) : this(quadariafebPINVOKE.new_VectIndexes__SWIG_2(capacity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// For ints, this and getitem both return plain values; CopyTo uses this one.
        /// </summary>
        private int getitemcopy(int index) {
          int ret = quadariafebPINVOKE.VectIndexes_getitemcopy(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private int getitem(int index) {
          int ret = quadariafebPINVOKE.VectIndexes_getitem(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private void setitem(int index, int val) {
            quadariafebPINVOKE.VectIndexes_setitem(swigCPtr, index, val);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void AddRange(VectIndexes values) {
            quadariafebPINVOKE.VectIndexes_AddRange(swigCPtr, VectIndexes.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public VectIndexes GetRange(int index, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectIndexes_GetRange(swigCPtr, index, count);
            // Returns null when the native call gives a zero pointer; any other result is an owned
            // VectIndexes that the caller should dispose.
            VectIndexes ret = (cPtr == IntPtr.Zero) ? null : new VectIndexes(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Insert(int index, int x) {
            quadariafebPINVOKE.VectIndexes_Insert(swigCPtr, index, x);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void InsertRange(int index, VectIndexes values) {
            quadariafebPINVOKE.VectIndexes_InsertRange(swigCPtr, index, VectIndexes.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveAt(int index) {
            quadariafebPINVOKE.VectIndexes_RemoveAt(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveRange(int index, int count) {
            quadariafebPINVOKE.VectIndexes_RemoveRange(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public static VectIndexes Repeat(int value, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectIndexes_Repeat(value, count);
            VectIndexes ret = (cPtr == IntPtr.Zero) ? null : new VectIndexes(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Reverse() {
            quadariafebPINVOKE.VectIndexes_Reverse__SWIG_0(swigCPtr);
        }
        
        public void Reverse(int index, int count) {
            quadariafebPINVOKE.VectIndexes_Reverse__SWIG_1(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void SetRange(int index, VectIndexes values) {
            quadariafebPINVOKE.VectIndexes_SetRange(swigCPtr, index, VectIndexes.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// These four lookup and removal calls hand value to native code and return its answer as
        /// it comes.
        /// </summary>
        public bool Contains(int value) {
            bool ret = quadariafebPINVOKE.VectIndexes_Contains(swigCPtr, value);
            return ret;
        }
        
        public int IndexOf(int value) {
            int ret = quadariafebPINVOKE.VectIndexes_IndexOf(swigCPtr, value);
            return ret;
        }
        
        public int LastIndexOf(int value) {
            int ret = quadariafebPINVOKE.VectIndexes_LastIndexOf(swigCPtr, value);
            return ret;
        }
        
        /// <summary>
        /// Returns the native bool directly. If Remove shrinks the vector during a loop, the
        /// enumerator's size check stops that loop at its next MoveNext.
        /// </summary>
        public bool Remove(int value) {
            bool ret = quadariafebPINVOKE.VectIndexes_Remove(swigCPtr, value);
            return ret;
        }
    }

}
