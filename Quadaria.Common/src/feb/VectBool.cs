/*
 * Exposes a native vector of bools as an IList<bool>, keeping its pointer in a HandleRef and
 * forwarding every operation to static calls on quadariafebPINVOKE. Wrappers built by the public
 * constructors, GetRange and Repeat own their native vector and delete it in Dispose; the internal
 * constructor lets the caller choose ownership. Each call that takes an index checks
 * SWIGPendingException afterwards and rethrows what the native side left pending, so failures
 * surface as .NET exceptions right after the call. The nested enumerator reads through the indexer
 * and stops once Count differs from the value it recorded at creation.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class VectBool : IDisposable, System.Collections.Generic.IList<bool>, System.Collections.Generic.ICollection<bool>, System.Collections.Generic.IEnumerable<bool>, System.Collections.IEnumerable {
        /// <summary>
        /// Pairs the native pointer with this wrapper, which keeps the wrapper reachable for as
        /// long as a native call holds the HandleRef.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when Dispose must delete the native vector; it is public, so outside code can hand
        /// ownership over or take it away.
        /// </summary>
        public bool swigCMemOwn;
        
        /// <summary>
        /// Wraps an existing pointer without allocating; cMemoryOwn decides whether Dispose deletes
        /// it, and GetRange and Repeat pass true because they receive a freshly made vector.
        /// </summary>
        internal VectBool(IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Maps null to a zero handle, so passing a null VectBool hands the native side a null
        /// pointer instead of throwing here.
        /// </summary>
        internal static HandleRef getCPtr(VectBool obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Calls the public Dispose, so an owning wrapper that was never disposed still frees its
        /// native vector when it is collected.
        /// </summary>
        ~VectBool() {
            this.Dispose();
        }
        
        /// <summary>
        /// The lock keeps the finalizer and an explicit call from both getting past the handle
        /// check; after the first pass the handle is zero, so later calls do nothing but suppress
        /// finalization. A non-owning wrapper only forgets its pointer.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        quadariafebPINVOKE.delete_VectBool(this.swigCPtr);
                    }
                    this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// this() creates the empty owned vector before the null check runs; foreach casts each
        /// item to bool, so a non-bool item throws InvalidCastException after the earlier items
        /// were already appended.
        /// </summary>
        public VectBool(System.Collections.IEnumerable c) : this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (bool element in c) {
                this.Add(element);
            }
        }

        /// <summary>
        /// Same as the non-generic overload, but the typed sequence needs no cast, so only a null c
        /// can fail.
        /// </summary>
        public VectBool(System.Collections.Generic.IEnumerable<bool> c) : this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (bool element in c) {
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
        /// Reads go through getitem and writes through setitem, and both rethrow a pending native
        /// exception, so an access the native side rejects fails here.
        /// </summary>
        public bool this[int index]  {
            get {
                return getitem(index);
            }
            set {
                setitem(index, value);
            }
        }
        
        /// <summary>
        /// Values below Count throw ArgumentOutOfRangeException; otherwise the value goes to
        /// reserve, e.g. Count 4 and value 10 calls reserve(10).
        /// </summary>
        public int Capacity {
            get {
                return (int)capacity();
            }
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
        
        /// <summary>
        /// Copies the whole vector to the start of array, which must hold at least Count elements.
        /// </summary>
        public void CopyTo(bool[] array) {
            CopyTo(0, array, 0, this.Count);
        }
        
        public void CopyTo(bool[] array, int arrayIndex) {
            CopyTo(0, array, arrayIndex, this.Count);
        }
        
        /// <summary>
        /// Every argument is validated before the first element is written, so a rejected call
        /// leaves array unchanged.
        /// </summary>
        public void CopyTo(int index, bool[] array, int arrayIndex, int count) {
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
            // Example: Count 5, index 3, count 3 gives 6 > 5 and throws; an array of length 4 with
            // arrayIndex 2 and count 3 gives 5 > 4 and also throws.
            if (((index+count) > this.Count) || ((arrayIndex+count) > array.Length)) {
                throw new System.ArgumentException("Number of elements to copy is too large.");
            }
            // One native getitemcopy call per element, each followed by the pending-exception
            // check.
            for (int i = 0; i < count; i++) {
                array.SetValue(getitemcopy(index+i), arrayIndex+i);
            }
        }
        
        System.Collections.Generic.IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator() {
            return new VectBoolEnumerator(this);
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new VectBoolEnumerator(this);
        }
        
        public VectBoolEnumerator GetEnumerator() {
            return new VectBoolEnumerator(this);
        }
        
        /// <summary>
        /// Change is detected only by comparing Count with the snapshot, so assigning through the
        /// indexer during enumeration does not stop it.
        /// </summary>
        public sealed class VectBoolEnumerator : System.Collections.Generic.IEnumerator<bool> {
            private VectBool collectionRef;
            private int currentIndex;
            private object currentObject;
            private int currentSize;
            
            public VectBoolEnumerator(VectBool collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                // The snapshot taken here is what MoveNext and Reset compare against for the
                // enumerator's whole life.
                currentSize = collectionRef.Count;
            }
            
            /// <summary>
            /// Checks run in order: index -1 means MoveNext was never called, and an index past
            /// currentSize - 1 means finished. Otherwise a null currentObject is reported as
            /// modification. With Count 3, after MoveNext returns false the index stays at 2, so
            /// Current throws "Collection modified." rather than "Enumeration finished."
            /// </summary>
            public bool Current {
                get {
                    if (currentIndex == -1)
                        throw new System.InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new System.InvalidOperationException("Enumeration finished.");
                    if (currentObject == null)
                        throw new System.InvalidOperationException("Collection modified.");
                    return (bool)currentObject;
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }
            
            /// <summary>
            /// Advances only while the next index is below the current Count and Count still equals
            /// the snapshot; e.g. Count 3 and currentIndex 2 gives 3 &lt; 3 false, so it returns
            /// false and clears currentObject.
            /// </summary>
            public bool MoveNext() {
                int size = collectionRef.Count;
                bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
                if (moveOkay) {
                    currentIndex++;
                    // The value is read now and boxed, so Current keeps returning this read even
                    // if the element is overwritten later.
                    currentObject = collectionRef[currentIndex];
                }
                else {
                    currentObject = null;
                }
                return moveOkay;
            }
            
            /// <summary>
            /// Rewinds first and then throws if Count changed, so after the exception the
            /// enumerator is at -1 but still bound to the old snapshot.
            /// </summary>
            public void Reset() {
                currentIndex = -1;
                currentObject = null;
                if (collectionRef.Count != currentSize) {
                    throw new System.InvalidOperationException("Collection modified.");
                }
            }

            /// <summary>
            /// Only resets the cursor; the vector being read is neither disposed nor released.
            /// </summary>
            public void Dispose() {
                currentIndex = -1;
                currentObject = null;
            }
        }
        
        /// <summary>
        /// Clear and Add call the native side without a pending-exception check.
        /// </summary>
        public void Clear() {
            quadariafebPINVOKE.VectBool_Clear(swigCPtr);
        }
        
        public void Add(bool x) {
            quadariafebPINVOKE.VectBool_Add(swigCPtr, x);
        }
        
        /// <summary>
        /// Count, Capacity and CopyTo all rely on these unsigned results cast to int.
        /// </summary>
        private uint size() {
            uint ret = quadariafebPINVOKE.VectBool_size(swigCPtr);
            return ret;
        }
        
        private uint capacity() {
            uint ret = quadariafebPINVOKE.VectBool_capacity(swigCPtr);
            return ret;
        }
        
        private void reserve(uint n) {
            quadariafebPINVOKE.VectBool_reserve(swigCPtr, n);
        }
        
        /// <summary>
        /// Allocates an empty native vector and takes ownership of it.
        /// </summary>
        public VectBool() : this(quadariafebPINVOKE.new_VectBool__SWIG_0(), true) {
        }
        
        /// <summary>
        /// Builds a new owned native vector from other; getCPtr turns a null other into a zero
        /// handle before the call.
        /// </summary>
        public VectBool(VectBool other) : this(quadariafebPINVOKE.new_VectBool__SWIG_1(VectBool.getCPtr(other)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Passes capacity to the native constructor, owns the result and rethrows any pending
        /// native exception.
        /// </summary>
        public VectBool(int capacity) : this(quadariafebPINVOKE.new_VectBool__SWIG_2(capacity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Used by CopyTo, while the indexer uses getitem; both rethrow a pending native exception
        /// before returning.
        /// </summary>
        private bool getitemcopy(int index) {
          bool ret = quadariafebPINVOKE.VectBool_getitemcopy(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private bool getitem(int index) {
          bool ret = quadariafebPINVOKE.VectBool_getitem(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private void setitem(int index, bool val) {
            quadariafebPINVOKE.VectBool_setitem(swigCPtr, index, val);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// getCPtr turns a null values into a zero handle; any native failure is rethrown after the
        /// call.
        /// </summary>
        public void AddRange(VectBool values) {
            quadariafebPINVOKE.VectBool_AddRange(swigCPtr, VectBool.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// A zero pointer from the native call becomes null; otherwise the new wrapper owns a
        /// separate vector and needs its own Dispose.
        /// </summary>
        public VectBool GetRange(int index, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectBool_GetRange(swigCPtr, index, count);
            VectBool ret = (cPtr == IntPtr.Zero) ? null : new VectBool(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Insert(int index, bool x) {
            quadariafebPINVOKE.VectBool_Insert(swigCPtr, index, x);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void InsertRange(int index, VectBool values) {
            quadariafebPINVOKE.VectBool_InsertRange(swigCPtr, index, VectBool.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveAt(int index) {
            quadariafebPINVOKE.VectBool_RemoveAt(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveRange(int index, int count) {
            quadariafebPINVOKE.VectBool_RemoveRange(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Builds a new owned vector holding count copies of value; as with GetRange, a zero
        /// pointer becomes null.
        /// </summary>
        public static VectBool Repeat(bool value, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectBool_Repeat(value, count);
            VectBool ret = (cPtr == IntPtr.Zero) ? null : new VectBool(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Reverse() {
            quadariafebPINVOKE.VectBool_Reverse__SWIG_0(swigCPtr);
        }
        
        public void Reverse(int index, int count) {
            quadariafebPINVOKE.VectBool_Reverse__SWIG_1(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void SetRange(int index, VectBool values) {
            quadariafebPINVOKE.VectBool_SetRange(swigCPtr, index, VectBool.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Contains, IndexOf, LastIndexOf and Remove are answered entirely by the native vector,
        /// with no pending-exception check afterwards.
        /// </summary>
        public bool Contains(bool value) {
            bool ret = quadariafebPINVOKE.VectBool_Contains(swigCPtr, value);
            return ret;
        }
        
        public int IndexOf(bool value) {
            int ret = quadariafebPINVOKE.VectBool_IndexOf(swigCPtr, value);
            return ret;
        }
        
        public int LastIndexOf(bool value) {
            int ret = quadariafebPINVOKE.VectBool_LastIndexOf(swigCPtr, value);
            return ret;
        }
        
        public bool Remove(bool value) {
            bool ret = quadariafebPINVOKE.VectBool_Remove(swigCPtr, value);
            return ret;
        }
    }

}
