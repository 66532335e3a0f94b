/*
 * Wraps a native 3-D point cloud and its nested Point type in managed objects that each hold a raw
 * native pointer plus an ownership flag. Every member forwards to a quadariafebPINVOKE entry point
 * using the stored handle. The object is released only through Dispose or the finalizer, which
 * delete the native object solely when the wrapper owns it. The kdtree_ methods expose the point
 * count, single coordinates and a distance query over the stored points.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class PointCloud3d : IDisposable {
        /// <summary>
        /// Keeping the pointer in a HandleRef rather than a bare IntPtr keeps the wrapper from
        /// being collected while a native call that uses the pointer is still running.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True only when this wrapper must delete the native object; the public constructor sets
        /// it, while wrappers built from pointers returned by other calls may not.
        /// </summary>
        public bool swigCMemOwn;
        
        internal PointCloud3d(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(PointCloud3d obj) {
            // A null wrapper becomes a zero handle, so native functions receive a null pointer
            // rather than a managed exception being raised here.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~PointCloud3d() {
            Dispose(false);
        }
        
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing) {
            // The lock serializes an explicit Dispose with the finalizer; clearing the flag before
            // deleting and zeroing the handle afterwards make any second call a no-op, so the
            // native object is deleted at most once.
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_PointCloud3d(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }
        
        public SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t pts {
            set {
                quadariafebPINVOKE.PointCloud3d_pts_set(swigCPtr, SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t.getCPtr(value));
            } 
            get {
                IntPtr cPtr = quadariafebPINVOKE.PointCloud3d_pts_get(swigCPtr);
                // The returned vector wrapper is non-owning, so disposing it never deletes the
                // native vector; a zero pointer maps to null.
                return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorT_PointCloud3d__Point_t(cPtr, false);
            } 
        }
        
        public int kdtree_get_point_count() {
            int ret = quadariafebPINVOKE.PointCloud3d_kdtree_get_point_count(swigCPtr);
            return ret;
        }
        
        /// <summary>
        /// p1 is passed as a raw native double pointer and idx_p2 selects a stored point; size is
        /// forwarded unchanged.
        /// </summary>
        public double kdtree_distance(SWIGTYPE_p_double p1, int idx_p2, int size) {
            double ret = quadariafebPINVOKE.PointCloud3d_kdtree_distance(swigCPtr, SWIGTYPE_p_double.getCPtr(p1), idx_p2, size);
            return ret;
        }
        
        public double kdtree_get_pt(int idx, int dim) {
            double ret = quadariafebPINVOKE.PointCloud3d_kdtree_get_pt(swigCPtr, idx, dim);
            return ret;
        }
        
        public PointCloud3d() : this(quadariafebPINVOKE.new_PointCloud3d(), true) {
        }
        
        public class Point : IDisposable {
            private HandleRef swigCPtr;
            public bool swigCMemOwn;
            
            internal Point(IntPtr cPtr, bool cMemoryOwn) {
                swigCMemOwn = cMemoryOwn;
                swigCPtr = new HandleRef(this, cPtr);
            }
            
            internal static HandleRef getCPtr(PointCloud3d.Point obj) {
                return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
            }
            
            ~Point() {
                Dispose(false);
            }
            
            public void Dispose() {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
            
            /// <summary>
            /// Same once-only, ownership-gated release as the outer class, using the point's own
            /// delete entry point.
            /// </summary>
            protected virtual void Dispose(bool disposing) {
                lock (this) {
                    if (swigCPtr.Handle != IntPtr.Zero) {
                        if (swigCMemOwn) {
                            swigCMemOwn = false;
                            quadariafebPINVOKE.delete_PointCloud3d_Point(swigCPtr);
                        }
                        swigCPtr = new HandleRef(null, IntPtr.Zero);
                    }
                }
            }
            
            public Point(double _x, double _y, double _z) : this(quadariafebPINVOKE.new_PointCloud3d_Point(_x, _y, _z), true) {
            }
            
            /// <summary>
            /// v is exposed as a raw native double pointer; the getter wraps it without ownership,
            /// and the setter passes only the given wrapper's pointer, or a null pointer for a null
            /// value.
            /// </summary>
            public SWIGTYPE_p_double v {
                set {
                    quadariafebPINVOKE.PointCloud3d_Point_v_set(swigCPtr, SWIGTYPE_p_double.getCPtr(value));
                } 
                get {
                    IntPtr cPtr = quadariafebPINVOKE.PointCloud3d_Point_v_get(swigCPtr);
                    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
                } 
            }
        }
    }
}
