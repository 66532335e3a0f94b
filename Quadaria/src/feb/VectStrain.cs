/*
 * Wraps a native vector of CroSecStrain objects for .NET, forwarding each operation through
 * P/Invoke calls in quadariafebPINVOKE and keeping only a handle to the native object. It offers
 * list-style members such as an indexer, Count, Add, range operations and CopyTo, but implements
 * only IEnumerable<CroSecStrain>. Elements cross the boundary as CroSecStrain wrappers with
 * different ownership flags. The indexer and enumerator hand back wrappers created with ownership
 * false, while CopyTo fills the array with wrappers created with ownership true. swigCMemOwn
 * decides whether Dispose or the finalizer deletes the vector itself.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class VectStrain : IDisposable, System.Collections.Generic.IEnumerable<CroSecStrain>, System.Collections.IEnumerable {
        /// <summary>
        /// HandleRef keeps this wrapper reachable while a native call uses the pointer.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper deletes the native vector on Dispose. The public constructors,
        /// GetRange and Repeat set it.
        /// </summary>
        public bool swigCMemOwn;
        
        internal VectStrain(IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null vector gives a zero handle rather than an exception.
        /// </summary>
        internal static HandleRef getCPtr(VectStrain obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~VectStrain() {
            this.Dispose();
        }
        
        /// <summary>
        /// Locking, and clearing swigCMemOwn before delete_VectStrain, make the vector deleted at
        /// most once even if both Dispose and the finalizer run.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        quadariafebPINVOKE.delete_VectStrain(this.swigCPtr);
                    }
                    this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// Builds an empty owned vector via this() and appends each element through Add. A null
        /// collection throws, and items that are not CroSecStrain fail the foreach cast.
        /// </summary>
        public VectStrain(System.Collections.ICollection c) : 
                this() {
            if (c == null) {
                throw new global::System.ArgumentNullException("c");
            }
            foreach (CroSecStrain element in c) {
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
        /// Reading returns the wrapper from getitem, created with ownership false. Setting passes
        /// the value's handle to the native setitem.
        /// </summary>
        public CroSecStrain this[int index]  {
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
            // Rejects a capacity below the current Count; otherwise asks the native side to
            // reserve that much room.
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
        
        public void CopyTo(CroSecStrain[] array) {
            CopyTo(0, array, 0, this.Count);
        }
        
        public void CopyTo(CroSecStrain[] array, int arrayIndex) {
            CopyTo(0, array, arrayIndex, this.Count);
        }
        
        /// <summary>
        /// All argument checks come before the loop, so a rejected call copies nothing. For
        /// example, arrayIndex 3 and count 2 into a 4-slot array fail because 5 exceeds 4. Each
        /// slot receives a wrapper from getitemcopy, created with ownership true.
        /// </summary>
        public void CopyTo(int index, CroSecStrain[] array, int arrayIndex, int count) {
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
        
        System.Collections.Generic.IEnumerator<CroSecStrain> System.Collections.Generic.IEnumerable<CroSecStrain>.GetEnumerator() {
            return new VectStrainEnumerator(this);
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new VectStrainEnumerator(this);
        }
        
        public VectStrainEnumerator GetEnumerator() {
            return new VectStrainEnumerator(this);
        }
        
        // Type-safe enumerator
        /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
        /// whenever the collection is modified. This has been done for changes in the size of the
        /// collection but not when one of the elements of the collection is modified as it is a bit
        /// tricky to detect unmanaged code that modifies the collection under our feet.
        public sealed class VectStrainEnumerator : System.Collections.Generic.IEnumerator<CroSecStrain> {
            private VectStrain collectionRef;
            private int currentIndex;
            /// <summary>
            /// Holds the current element wrapper; null when no valid element is current.
            /// </summary>
            private object currentObject;
            /// <summary>
            /// Size seen at construction; a later size change ends enumeration.
            /// </summary>
            private int currentSize;
            
            public VectStrainEnumerator(VectStrain collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                currentSize = collectionRef.Count;
            }
            
            // Type-safe iterator Current
            public CroSecStrain Current {
                get {
                    if (currentIndex == -1)
                        throw new System.InvalidOperationException("Enumeration not started.");
                    if (currentIndex > currentSize - 1)
                        throw new System.InvalidOperationException("Enumeration finished.");
                    if (currentObject == null)
                        throw new System.InvalidOperationException("Collection modified.");
                    return (CroSecStrain)currentObject;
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
                // Advances only while another element exists and the size still matches the one at
                // start. Otherwise it clears currentObject, so Current then throws.
                bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
                if (moveOkay) {
                    currentIndex++;
                    // Goes through the indexer, so each Current is a wrapper created with
                    // ownership false.
                    currentObject = collectionRef[currentIndex];
                }
                else {
                    currentObject = null;
                }
                return moveOkay;
            }
            
            /// <summary>
            /// Rewinds before checking the size, so the enumerator is reset even when it throws.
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
            quadariafebPINVOKE.VectStrain_Clear(swigCPtr);
        }
        
        /// <summary>
        /// Passes the element's handle; CroSecStrain.getCPtr maps a null element to a zero handle,
        /// and any native error is rethrown after the call.
        /// </summary>
        public void Add(CroSecStrain x) {
            quadariafebPINVOKE.VectStrain_Add(swigCPtr, CroSecStrain.getCPtr(x));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        private uint size() {
            uint ret = quadariafebPINVOKE.VectStrain_size(swigCPtr);
            return ret;
        }
        
        private uint capacity() {
            uint ret = quadariafebPINVOKE.VectStrain_capacity(swigCPtr);
            return ret;
        }
        
        private void reserve(uint n) {
            quadariafebPINVOKE.VectStrain_reserve(swigCPtr, n);
        }
        
        /// <summary>
        /// Creates an empty native vector owned by this wrapper.
        /// </summary>
        public VectStrain() : this(quadariafebPINVOKE.new_VectStrain__SWIG_0(), true) {
        }
        
        public VectStrain(VectStrain other) : this(quadariafebPINVOKE.new_VectStrain__SWIG_1(VectStrain.getCPtr(other)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public VectStrain(int capacity) : this(quadariafebPINVOKE.new_VectStrain__SWIG_2(capacity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Passes ownership true to the new CroSecStrain wrapper, unlike getitem, which passes
        /// false; CopyTo relies on this one.
        /// </summary>
        private CroSecStrain getitemcopy(int index) {
          CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.VectStrain_getitemcopy(swigCPtr, index), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Passes ownership false, so the returned wrapper is built on the handle from
        /// VectStrain_getitem without taking ownership of it.
        /// </summary>
        private CroSecStrain getitem(int index) {
          CroSecStrain ret = new CroSecStrain(quadariafebPINVOKE.VectStrain_getitem(swigCPtr, index), false);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        private void setitem(int index, CroSecStrain val) {
            quadariafebPINVOKE.VectStrain_setitem(swigCPtr, index, CroSecStrain.getCPtr(val));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void AddRange(VectStrain values) {
            quadariafebPINVOKE.VectStrain_AddRange(swigCPtr, VectStrain.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public VectStrain GetRange(int index, int count) {
            // Null if the native side returns a zero pointer; otherwise the returned wrapper owns
            // the new vector.
            IntPtr cPtr = quadariafebPINVOKE.VectStrain_GetRange(swigCPtr, index, count);
            VectStrain ret = (cPtr == IntPtr.Zero) ? null : new VectStrain(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Insert(int index, CroSecStrain x) {
            quadariafebPINVOKE.VectStrain_Insert(swigCPtr, index, CroSecStrain.getCPtr(x));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void InsertRange(int index, VectStrain values) {
            quadariafebPINVOKE.VectStrain_InsertRange(swigCPtr, index, VectStrain.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveAt(int index) {
            quadariafebPINVOKE.VectStrain_RemoveAt(swigCPtr, index);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void RemoveRange(int index, int count) {
            quadariafebPINVOKE.VectStrain_RemoveRange(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Builds an owned vector of count entries from the handle of value; a zero pointer from
        /// the native side gives null.
        /// </summary>
        public static VectStrain Repeat(CroSecStrain value, int count) {
            IntPtr cPtr = quadariafebPINVOKE.VectStrain_Repeat(CroSecStrain.getCPtr(value), count);
            VectStrain ret = (cPtr == IntPtr.Zero) ? null : new VectStrain(cPtr, true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public void Reverse() {
            quadariafebPINVOKE.VectStrain_Reverse__SWIG_0(swigCPtr);
        }
        
        /// <summary>
        /// Unlike the parameterless overload, this range form checks the pending-exception slot, so
        /// a bad index or count surfaces here as a managed exception.
        /// </summary>
        public void Reverse(int index, int count) {
            quadariafebPINVOKE.VectStrain_Reverse__SWIG_1(swigCPtr, index, count);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public void SetRange(int index, VectStrain values) {
            quadariafebPINVOKE.VectStrain_SetRange(swigCPtr, index, VectStrain.getCPtr(values));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
    }

}
