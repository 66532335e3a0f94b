/*
 * Wraps a native container of Beam3DCroSec objects, each added with an integer uid. It exposes the
 * stored list, a search iterator that can be read, replaced or switched between linear and
 * bisection modes, and a fill of a cross-section-to-uid map. The wrapper owns the container when
 * built through its public constructor. Dispose or the finalizer frees it once.
 */
namespace feb
{
    using System;
    using System.Runtime.InteropServices;

    public class Beam3DCroSecSpace : IDisposable
    {
        private HandleRef swigCPtr;
        /// <summary>
        /// Public, so outside code can take or drop ownership. While it is true, Dispose deletes
        /// the native container.
        /// </summary>
        public bool swigCMemOwn;

        internal Beam3DCroSecSpace(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(Beam3DCroSecSpace obj)
        {
            return (obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        /// <summary>
        /// The finalizer passes false, but Dispose(bool) ignores that argument, so the native
        /// container is still freed if Dispose was never called.
        /// </summary>
        ~Beam3DCroSecSpace()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once an explicit Dispose has freed the container, the finalizer is suppressed, so it
            // never runs Dispose again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The lock and the zeroed handle make repeated calls harmless: only the first call with
        /// ownership true deletes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_Beam3DCroSecSpace(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }

        public Beam3DCroSecSpace() : this(quadariafebPINVOKE.new_Beam3DCroSecSpace(), true)
        {
        }

        public void add(Beam3DCroSec crosec, int crosec_uid)
        {
            quadariafebPINVOKE.Beam3DCroSecSpace_add(swigCPtr, Beam3DCroSec.getCPtr(crosec), crosec_uid);
        }

        /// <summary>
        /// The returned vector wrapper is built with ownership false, so disposing it leaves the
        /// container's storage alone.
        /// </summary>
        public SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t croSecs()
        {
            return new SWIGTYPE_p_std__vectorT_Beam3DCroSec_p_t(quadariafebPINVOKE.Beam3DCroSecSpace_croSecs(swigCPtr), false);
        }

        /// <summary>
        /// A zero native pointer comes back as null. Otherwise the iterator wrapper does not own
        /// its target.
        /// </summary>
        public SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Beam3DCroSec_p_t croSecIter()
        {
            IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSecSpace_croSecIter__SWIG_0(swigCPtr);
            return (cPtr != IntPtr.Zero) ? new SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Beam3DCroSec_p_t(cPtr, false) : null;
        }

        public void croSecIter(SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Beam3DCroSec_p_t crosec_iter)
        {
            quadariafebPINVOKE.Beam3DCroSecSpace_croSecIter__SWIG_1(swigCPtr, SWIGTYPE_p_CroSecDesign__CroSecSpaceIteratorT_Beam3DCroSec_p_t.getCPtr(crosec_iter));
        }

        /// <summary>
        /// Switches the container's iterator mode on the native side. No exception check follows
        /// either switch.
        /// </summary>
        public void setLinearSearchIterator()
        {
            quadariafebPINVOKE.Beam3DCroSecSpace_setLinearSearchIterator(swigCPtr);
        }

        public void setBisectionSearchIterator()
        {
            quadariafebPINVOKE.Beam3DCroSecSpace_setBisectionSearchIterator(swigCPtr);
        }

        /// <summary>
        /// Passes the caller's native map to the container. Of all the container's calls, only this
        /// one checks for and rethrows a pending native exception.
        /// </summary>
        public void mapCroSecToUID(SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t crosec_to_uid)
        {
            quadariafebPINVOKE.Beam3DCroSecSpace_mapCroSecToUID(swigCPtr, SWIGTYPE_p_std__mapT_Beam3DCroSec_const_p_long_std__lessT_Beam3DCroSec_const_p_t_t.getCPtr(crosec_to_uid));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
