/*
 * Wraps a native Stitch subtype built from a connection count, a straight-line element, optional
 * minimum and maximum offsets and, optionally, a vector of PolyElement pointers as edges. clone
 * returns it typed as GeMapping, and map runs the native mapping over a GeModel with a range of
 * double parameters given by two native const iterators. Ownership, release and disposal follow
 * the same pattern as the other wrappers, with this class's pointer kept alongside the upcast
 * pointer handed to Stitch.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class ProxyStitch : Stitch {
        /// <summary>
        /// Pointer to the derived native object; the base receives the result of
        /// ProxyStitch_SWIGUpcast, and calls at this level use this one.
        /// </summary>
        private HandleRef swigCPtr;
        
        internal ProxyStitch(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ProxyStitch_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(ProxyStitch obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Throws unless the wrapper owns the native object; otherwise clears ownership, disposes
        /// without deleting and returns the old handle so the native side can take it over. Null
        /// yields a zero handle.
        /// </summary>
        internal static HandleRef swigRelease(ProxyStitch obj) {
            if (obj != null) {
              if (!obj.swigCMemOwn)
                throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
              HandleRef ptr = obj.swigCPtr;
              obj.swigCMemOwn = false;
              obj.Dispose();
              return ptr;
            } else {
              return new HandleRef(null, IntPtr.Zero);
            }
        }
        
        /// <summary>
        /// Deletes through the ProxyStitch entry point only when owned, then calls base.Dispose
        /// with ownership already cleared.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_ProxyStitch(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// The three overloads without edges do not check for a pending native exception, while
        /// those taking edges or another ProxyStitch do.
        /// </summary>
        public ProxyStitch(int n_connections, ElementStraightLine elem, double min_offset, double max_offset) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_1(n_connections, ElementStraightLine.getCPtr(elem), min_offset, max_offset), true) {
        }
        
        public ProxyStitch(int n_connections, ElementStraightLine elem, double min_offset) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_2(n_connections, ElementStraightLine.getCPtr(elem), min_offset), true) {
        }
        
        public ProxyStitch(int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_3(n_connections, ElementStraightLine.getCPtr(elem)), true) {
        }
        
        /// <summary>
        /// edges is passed as the raw pointer of a native vector of PolyElement pointers; a null
        /// wrapper becomes a null pointer.
        /// </summary>
        public ProxyStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem, double min_offset, double max_offset) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_4(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem), min_offset, max_offset), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public ProxyStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem, double min_offset) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_5(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem), min_offset), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public ProxyStitch(SWIGTYPE_p_std__vectorT_PolyElement_p_t edges, int n_connections, ElementStraightLine elem) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_6(SWIGTYPE_p_std__vectorT_PolyElement_p_t.getCPtr(edges), n_connections, ElementStraightLine.getCPtr(elem)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public ProxyStitch(ProxyStitch arg) : this(quadariafebPINVOKE.new_ProxyStitch__SWIG_7(ProxyStitch.getCPtr(arg)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Both clone overloads wrap the native copy without ownership and return null for a zero
        /// pointer; since the return type is GeMapping, callers must cast to reach ProxyStitch
        /// members.
        /// </summary>
        public override GeMapping clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            IntPtr cPtr = quadariafebPINVOKE.ProxyStitch_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            return (cPtr == IntPtr.Zero) ? null : new ProxyStitch(cPtr, false);
        }
        
        public override GeMapping clone() {
            IntPtr cPtr = quadariafebPINVOKE.ProxyStitch_clone__SWIG_1(swigCPtr);
            return (cPtr == IntPtr.Zero) ? null : new ProxyStitch(cPtr, false);
        }
        
        /// <summary>
        /// Non-virtual copy from orig into this native object; a pending native exception is
        /// rethrown afterwards.
        /// </summary>
        public void copy(ProxyStitch orig) {
            quadariafebPINVOKE.ProxyStitch_copy(swigCPtr, ProxyStitch.getCPtr(orig));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// params_begin and params_end delimit a native sequence of doubles in begin/end iterator
        /// form; both go through as raw pointers of their wrappers, together with the gemodel
        /// pointer.
        /// </summary>
        public override void map(GeModel gemodel, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_begin, SWIGTYPE_p_std__vectorT_double_t__const_iterator params_end) {
            quadariafebPINVOKE.ProxyStitch_map(swigCPtr, GeModel.getCPtr(gemodel), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_begin), SWIGTYPE_p_std__vectorT_double_t__const_iterator.getCPtr(params_end));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
