/*
 * Presents a native vector of ints to .NET as an IList<int>. Every operation is forwarded through
 * P/Invoke calls in quadariafebPINVOKE, and the wrapper holds only a handle to the native object.
 * swigCMemOwn decides whether this wrapper deletes that object in Dispose or in the finalizer;
 * wrappers built by the public constructors, GetRange and Repeat own their object. Calls that
 * index or take ranges check the pending-exception slot right after the native call and rethrow
 * any pending error as a managed exception. The nested enumerator reads elements through the
 * indexer and detects resizing, but not in-place changes.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class VectInt : IDisposable, System.Collections.Generic.IList<int>, System.Collections.Generic.ICollection<int>, System.Collections.Generic.IEnumerable<int>, System.Collections.IEnumerable {
        /// <summary>
        /// HandleRef ties the native pointer to this wrapper, so the wrapper is not collected while
        /// a native call is using the pointer.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper must delete the native vector. The field is public, so code
        /// outside this class can change who deletes it.
        /// </summary>
        public bool swigCMemOwn;
        
        internal VectInt(IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null wrapper gives a zero handle instead of throwing.
        /// </summary>
        internal static HandleRef getCPtr(VectInt obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// The finalizer goes through Dispose, so an owning wrapper that was never disposed still
        /// frees its native vector.
        /// </summary>
        ~VectInt() {
            this.Dispose();
        }
        
        public virtual void Dispose() {
            // The lock, together with the reset of swigCMemOwn and swigCPtr, makes any second
            // Dispose do nothing, including a finalizer run after an explicit Dispose. A
            // non-owning wrapper only drops its handle.
            lock(this) {
                if ((this.swigCPtr.Handle != IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        quadariafebPINVOKE.delete_VectInt(this.swigCPtr);
                    }
                    this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // SuppressFinalize also runs when the handle was already zero.
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// Starts from an empty native vector via this() and appends each element with Add. A null
        /// collection throws, and an element that is not an int fails the foreach cast.
        /// </summary>
        public VectInt(System.Collections.ICollection c) : 
                this() {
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
            // Capacity cannot drop below Count; any larger value goes to reserve. With Count 4, a
            // value of 3 throws and a value of 10 reserves room for 10.
            set {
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
        /// All checks run before any copying, so a rejected call leaves the array unchanged. For
        /// example, index 2 and count 3 on a vector of 4 fail because 2+3 exceeds 4.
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
            return new VectIntEnumerator(this);
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new VectIntEnumerator(this);
        }
        
        /// <summary>
        /// The public method returns the concrete enumerator type, and foreach picks it over the
        /// explicit interface versions.
        /// </summary>
        public VectIntEnumerator GetEnumerator() {
            return new VectIntEnumerator(this);
        }
        
        // Type-safe enumerator
        /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
        /// whenever the collection is modified. This has been done for changes in the size of the
        /// collection but not when one of the elements of the collection is modified as it is a bit
        /// tricky to detect unmanaged code that modifies the collection under our feet.
        public sealed class VectIntEnumerator : System.Collections.Generic.IEnumerator<int> {
            private VectInt collectionRef;
            private int currentIndex;
            /// <summary>
            /// Holds the boxed current element; null means no element is current, either before the
            /// first move or after a failed MoveNext.
            /// </summary>
            private object currentObject;
            /// <summary>
            /// Count when enumeration began. MoveNext stops once the live count differs from it,
            /// and Reset then throws.
            /// </summary>
            private int currentSize;
            
            public VectIntEnumerator(VectInt collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                currentSize = collectionRef.Count;
            }
            
            // Type-safe iterator Current
            public int Current {
                get {
                    if (currentIndex == -1)
                        throw new System.InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new System.InvalidOperationException("Enumeration finished.");
                    // Reached whenever the last MoveNext returned false, since a failed move
                    // clears currentObject.
                    if (currentObject == null)
                        throw new System.InvalidOperationException("Collection modified.");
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
                // A move succeeds only while the next index lies inside the vector and the size
                // still equals the size at start. With 3 elements, the fourth call returns false.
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
            /// Rewinds first and then throws if the size changed since construction.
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
            quadariafebPINVOKE.VectInt_Clear(swigCPtr);
        }
        
        public void Add(int x) {
            quadariafebPINVOKE.VectInt_Add(swigCPtr, x);
        }
        
        private uint size() {
            uint ret = quadariafebPINVOKE.VectInt_size(swigCPtr);
            return ret;
        }
        
        private uint capacity() {
            uint ret = quadariafebPINVOKE.VectInt_capacity(swigCPtr);
            return ret;
        }
        
        private void reserve(uint n) {
            quadariafebPINVOKE.VectInt_reserve(swigCPtr, n);
        }
        
        /// <summary>
        /// Creates a new empty native vector owned by this wrapper.
        /// </summary>
        public VectInt() : this(quadariafebPINVOKE.new_VectInt__SWIG_0(), true) {
        }
        
        /// <summary>
        /// Copies other into a new native vector owned by this wrapper. A null other reaches the
        /// native side as a zero handle, and any error set there is rethrown here.
        /// </summary>
        public VectInt(VectInt other) : this(quadariafebPINVOKE.new_VectInt__SWIG_1(VectInt.getCPtr(other)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public VectInt(int capacity) : this(quadariafebPINVOKE.new_VectInt__SWIG_2(capacity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Used by CopyTo, while getitem serves the indexer; for ints both return the value itself.
        /// </summary>
        private int getitemcopy(int index) {
          int ret = quadariafebPINVOKE.VectInt_getitemcopy(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private int getitem(int index) {
          int ret = quadariafebPINVOKE.VectInt_getitem(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private void setitem(int index, int val) {
            quadariafebPINVOKE.VectInt_setitem(swigCPtr, index, val);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void AddRange(VectInt values) {
            quadariafebPINVOKE.VectInt_AddRange(swigCPtr, VectInt.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public VectInt GetRange(int index, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectInt_GetRange(swigCPtr, index, count);
            // A zero pointer from the native side yields null. Otherwise the new wrapper owns the
            // returned vector and frees it on Dispose.
            VectInt ret = (cPtr == IntPtr.Zero) ? null : new VectInt(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Insert(int index, int x) {
            quadariafebPINVOKE.VectInt_Insert(swigCPtr, index, x);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void InsertRange(int index, VectInt values) {
            quadariafebPINVOKE.VectInt_InsertRange(swigCPtr, index, VectInt.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveAt(int index) {
            quadariafebPINVOKE.VectInt_RemoveAt(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveRange(int index, int count) {
            quadariafebPINVOKE.VectInt_RemoveRange(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public static VectInt Repeat(int value, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectInt_Repeat(value, count);
            VectInt ret = (cPtr == IntPtr.Zero) ? null : new VectInt(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Reverse() {
            quadariafebPINVOKE.VectInt_Reverse__SWIG_0(swigCPtr);
        }
        
        public void Reverse(int index, int count) {
            quadariafebPINVOKE.VectInt_Reverse__SWIG_1(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void SetRange(int index, VectInt values) {
            quadariafebPINVOKE.VectInt_SetRange(swigCPtr, index, VectInt.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public bool Contains(int value) {
            bool ret = quadariafebPINVOKE.VectInt_Contains(swigCPtr, value);
            return ret;
        }
        
        public int IndexOf(int value) {
            int ret = quadariafebPINVOKE.VectInt_IndexOf(swigCPtr, value);
            return ret;
        }
        
        public int LastIndexOf(int value) {
            int ret = quadariafebPINVOKE.VectInt_LastIndexOf(swigCPtr, value);
            return ret;
        }
        
        public bool Remove(int value) {
            bool ret = quadariafebPINVOKE.VectInt_Remove(swigCPtr, value);
            return ret;
        }
    }

}
