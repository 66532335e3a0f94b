/*
 * Wraps a native vector of doubles in a .NET list-style API. Every read, write and structural
 * change is forwarded through quadariafebPINVOKE to the native object held in swigCPtr; the
 * managed side keeps only the handle and the ownership flag. Constructors either allocate a new
 * native vector and own it, or wrap an existing pointer with the ownership the caller passes.
 * Calls that can fail natively are followed by a pending-exception check that rethrows the error
 * as a managed exception. The nested enumerator reads through the indexer and stops once the
 * element count differs from the count it saw when created.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class VectReal : IDisposable, System.Collections.Generic.IList<double>, System.Collections.Generic.ICollection<double>, System.Collections.Generic.IEnumerable<double>, System.Collections.IEnumerable {
        /// <summary>
        /// HandleRef keeps this wrapper from being collected while a native call that received the
        /// handle is still running; after disposal the handle is zero.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper must delete the native vector on disposal. Dispose clears it
        /// before deleting, so the native delete runs at most once.
        /// </summary>
        public bool swigCMemOwn;
        
        /// <summary>
        /// Wraps an existing native pointer without copying it; cMemoryOwn decides whether Dispose
        /// will delete it.
        /// </summary>
        internal VectReal(IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null wrapper yields a zero handle, so the native call receives a null pointer and no
        /// NullReferenceException is raised here.
        /// </summary>
        internal static HandleRef getCPtr(VectReal obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~VectReal() {
            this.Dispose();
        }
        
        /// <summary>
        /// Deletes the native vector only when this wrapper owns it, then zeroes the handle in
        /// either case, so a second call does nothing. The lock stops an explicit call and the
        /// finalizer from deleting twice. After disposal, every method passes a zero handle to the
        /// native side.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        quadariafebPINVOKE.delete_VectReal(this.swigCPtr);
                    }
                    this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// Creates an empty owned native vector first, then appends elements one native call at a
        /// time. A null source throws before anything is added. foreach unboxes each item to
        /// double, so an item of any other type, even a boxed int, throws InvalidCastException.
        /// </summary>
        public VectReal(System.Collections.IEnumerable c) : this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (double element in c) {
                this.Add(element);
            }
        }

        /// <summary>
        /// Same as the non-generic overload, without the per-element unboxing.
        /// </summary>
        public VectReal(System.Collections.Generic.IEnumerable<double> c) : this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (double element in c) {
                this.Add(element);
            }
        }

        /// <summary>
        /// The vector can grow and shrink, so it reports neither a fixed size nor read-only.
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
        /// Reads and writes go straight to the native element at index. An out-of-range error
        /// raised natively comes back through the pending-exception check in getitem and setitem.
        /// </summary>
        public double this[int index]  {
            get {
                return getitem(index);
            }
            set {
                setitem(index, value);
            }
        }
        
        /// <summary>
        /// Capacity is the native reserved storage and can exceed Count. The setter rejects any
        /// value below the current count. With Count 4, setting 2 throws and setting 10 reserves
        /// room for 10. A negative value is always below the count, so it throws before the uint
        /// cast.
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
        
        /// <summary>
        /// The native size is unsigned and is cast to int for the .NET API.
        /// </summary>
        public int Count {
            get {
                return (int)size();
            }
        }
        
        /// <summary>
        /// Nothing here locks element access, so threads sharing a vector must synchronize
        /// themselves.
        /// </summary>
        public bool IsSynchronized {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Copies the whole vector starting at array index 0; the array needs at least Count slots.
        /// </summary>
        public void CopyTo(double[] array) {
            CopyTo(0, array, 0, this.Count);
        }
        
        public void CopyTo(double[] array, int arrayIndex) {
            CopyTo(0, array, arrayIndex, this.Count);
        }
        
        /// <summary>
        /// All arguments are checked before any element is written, so a rejected call leaves the
        /// array untouched. For example, with Count 5, index 3 and count 3, index+count is 6, which
        /// exceeds 5, so the call throws. Each element is fetched with its own native call.
        /// </summary>
        public void CopyTo(int index, double[] array, int arrayIndex, int count) {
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
        
        System.Collections.Generic.IEnumerator<double> System.Collections.Generic.IEnumerable<double>.GetEnumerator() {
            return new VectRealEnumerator(this);
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new VectRealEnumerator(this);
        }
        
        /// <summary>
        /// Returning the concrete enumerator type lets foreach bind to it directly instead of going
        /// through the interface.
        /// </summary>
        public VectRealEnumerator GetEnumerator() {
            return new VectRealEnumerator(this);
        }
        
        /// <summary>
        /// Enumerates by index through the owning vector's indexer. It records Count when created
        /// and treats any later change in Count as a modification. An in-place element change that
        /// keeps Count the same is not detected.
        /// </summary>
        public sealed class VectRealEnumerator : System.Collections.Generic.IEnumerator<double> {
            private VectReal collectionRef;
            private int currentIndex;
            /// <summary>
            /// Boxed current value; null before the first MoveNext and after a MoveNext that
            /// returned false.
            /// </summary>
            private object currentObject;
            /// <summary>
            /// Count captured at construction and compared on every MoveNext and Reset.
            /// </summary>
            private int currentSize;
            
            public VectRealEnumerator(VectReal collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                currentSize = collectionRef.Count;
            }
            
            /// <summary>
            /// Throws before the first MoveNext. It also throws after a MoveNext that returned
            /// false, because that call leaves currentObject null.
            /// </summary>
            public double Current {
                get {
                    if (currentIndex == -1)
                        throw new System.InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new System.InvalidOperationException("Enumeration finished.");
                    if (currentObject == null)
                        throw new System.InvalidOperationException("Collection modified.");
                    return (double)currentObject;
                }
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }
            
            /// <summary>
            /// Advances only while the next index is in range and the live count still matches the
            /// snapshot. With a snapshot of 3, calls starting from index -1, 0 and 1 succeed, and
            /// the fourth returns false. If an element was added in between, the count of 4 differs
            /// and the call returns false without moving.
            /// </summary>
            public bool MoveNext() {
                int size = collectionRef.Count;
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
            /// The position is cleared before the modification check, so even a Reset that throws
            /// leaves the enumerator at its start. The snapshot is not refreshed, so after a size
            /// change MoveNext keeps returning false.
            /// </summary>
            public void Reset() {
                currentIndex = -1;
                currentObject = null;
                if (collectionRef.Count != currentSize) {
                    throw new System.InvalidOperationException("Collection modified.");
                }
            }

            /// <summary>
            /// Only resets the position; the enumerator holds no native resource and keeps its
            /// reference to the vector.
            /// </summary>
            public void Dispose() {
                currentIndex = -1;
                currentObject = null;
            }
        }
        
        public void Clear() {
            quadariafebPINVOKE.VectReal_Clear(swigCPtr);
        }
        
        public void Add(double x) {
            quadariafebPINVOKE.VectReal_Add(swigCPtr, x);
        }
        
        /// <summary>
        /// Native element count as unsigned; Count and Capacity convert it to int.
        /// </summary>
        private uint size() {
            uint ret = quadariafebPINVOKE.VectReal_size(swigCPtr);
            return ret;
        }
        
        private uint capacity() {
            uint ret = quadariafebPINVOKE.VectReal_capacity(swigCPtr);
            return ret;
        }
        
        private void reserve(uint n) {
            quadariafebPINVOKE.VectReal_reserve(swigCPtr, n);
        }
        
        /// <summary>
        /// Allocates an empty native vector and owns it; the collection constructors chain here
        /// before appending.
        /// </summary>
        public VectReal() : this(quadariafebPINVOKE.new_VectReal__SWIG_0(), true) {
        }
        
        /// <summary>
        /// Copies the native contents of other into a new owned vector. A null other is passed as a
        /// zero handle, and any error the native call leaves pending is thrown after construction.
        /// </summary>
        public VectReal(VectReal other) : this(quadariafebPINVOKE.new_VectReal__SWIG_1(VectReal.getCPtr(other)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Creates an owned vector with the requested reserved capacity; any native error is
        /// rethrown as a managed exception.
        /// </summary>
        public VectReal(int capacity) : this(quadariafebPINVOKE.new_VectReal__SWIG_2(capacity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Used by CopyTo, while getitem backs the indexer; both rethrow whatever error the native
        /// call left pending.
        /// </summary>
        private double getitemcopy(int index) {
          double ret = quadariafebPINVOKE.VectReal_getitemcopy(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private double getitem(int index) {
          double ret = quadariafebPINVOKE.VectReal_getitem(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private void setitem(int index, double val) {
            quadariafebPINVOKE.VectReal_setitem(swigCPtr, index, val);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void AddRange(VectReal values) {
            quadariafebPINVOKE.VectReal_AddRange(swigCPtr, VectReal.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Returns a new owned vector holding count elements from index, or null if the native call
        /// returns a zero pointer. The pending check runs after wrapping, so a native error throws
        /// rather than returning.
        /// </summary>
        public VectReal GetRange(int index, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectReal_GetRange(swigCPtr, index, count);
            VectReal ret = (cPtr == IntPtr.Zero) ? null : new VectReal(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Insert(int index, double x) {
            quadariafebPINVOKE.VectReal_Insert(swigCPtr, index, x);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void InsertRange(int index, VectReal values) {
            quadariafebPINVOKE.VectReal_InsertRange(swigCPtr, index, VectReal.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveAt(int index) {
            quadariafebPINVOKE.VectReal_RemoveAt(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveRange(int index, int count) {
            quadariafebPINVOKE.VectReal_RemoveRange(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Builds an owned vector holding count copies of value; a zero result pointer maps to
        /// null.
        /// </summary>
        public static VectReal Repeat(double value, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectReal_Repeat(value, count);
            VectReal ret = (cPtr == IntPtr.Zero) ? null : new VectReal(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Reverse() {
            quadariafebPINVOKE.VectReal_Reverse__SWIG_0(swigCPtr);
        }
        
        public void Reverse(int index, int count) {
            quadariafebPINVOKE.VectReal_Reverse__SWIG_1(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void SetRange(int index, VectReal values) {
            quadariafebPINVOKE.VectReal_SetRange(swigCPtr, index, VectReal.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Contains, IndexOf, LastIndexOf and Remove compare elements on the native side and have
        /// no pending-exception check.
        /// </summary>
        public bool Contains(double value) {
            bool ret = quadariafebPINVOKE.VectReal_Contains(swigCPtr, value);
            return ret;
        }
        
        public int IndexOf(double value) {
            int ret = quadariafebPINVOKE.VectReal_IndexOf(swigCPtr, value);
            return ret;
        }
        
        public int LastIndexOf(double value) {
            int ret = quadariafebPINVOKE.VectReal_LastIndexOf(swigCPtr, value);
            return ret;
        }
        
        public bool Remove(double value) {
            bool ret = quadariafebPINVOKE.VectReal_Remove(swigCPtr, value);
            return ret;
        }
    }

}
