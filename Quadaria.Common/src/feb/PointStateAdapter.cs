/*
 * Wraps a native adapter object that can be created only from an existing native pointer, since it
 * has no public constructor, and exposes its primary displacement and force arrays. Disposal
 * follows the same once-only, ownership-gated delete as the other wrappers.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class PointStateAdapter : IDisposable {
        private HandleRef swigCPtr;
        public bool swigCMemOwn;
        
        internal PointStateAdapter(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(PointStateAdapter obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~PointStateAdapter() {
            Dispose(false);
        }
        
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Clearing the flag before deleting and zeroing the handle afterwards, under the lock, let
        /// repeated or concurrent Dispose calls delete at most once.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_PointStateAdapter(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }
        
        /// <summary>
        /// Unlike PointState.disp_pri, the returned VecReal8 wrapper is non-owning, so disposing it
        /// never deletes the native array; force_pri below works the same way.
        /// </summary>
        public virtual SWIGTYPE_p_VecReal8 disp_pri() {
            SWIGTYPE_p_VecReal8 ret = new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.PointStateAdapter_disp_pri(swigCPtr), false);
            return ret;
        }
        
        public virtual SWIGTYPE_p_VecReal8 force_pri() {
            SWIGTYPE_p_VecReal8 ret = new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.PointStateAdapter_force_pri(swigCPtr), false);
            return ret;
        }
    }
}
