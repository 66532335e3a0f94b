/*
 * Wraps a native object that carries no data or operations on the managed side: it can be created
 * with the default constructor and released through Dispose or the finalizer, which delete the
 * native object once and only when this wrapper owns it.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class PropertyTypeMismatch : IDisposable {
        private HandleRef swigCPtr;
        public bool swigCMemOwn;
        
        internal PropertyTypeMismatch(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(PropertyTypeMismatch obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~PropertyTypeMismatch() {
            Dispose(false);
        }
        
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Clearing the flag before deleting and zeroing the handle afterwards, under the lock,
        /// keep a repeated or concurrent Dispose from deleting twice.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_PropertyTypeMismatch(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }
        
        public PropertyTypeMismatch() : this(quadariafebPINVOKE.new_PropertyTypeMismatch(), true) {
        }
    }
}
