/*
 * Wraps a native VertexSet object behind a managed class, forwarding each call through
 * quadariaPINVOKE with the stored native pointer. Each wrapper records whether it owns its native
 * object. The public constructors create owned objects, while wrappers returned by clone, assign,
 * vertex and vertexes are built as non-owning. Dispose, which the finalizer also calls, deletes
 * the native object only when owned and then clears the handle. Calls that create, copy or assign
 * check for a pending native exception and rethrow it as a .NET exception.
 */
namespace feb
{
    using System;
    using System.Runtime.InteropServices;

    public class VertexSet : DeepCloneable
    {
        /// <summary>
        /// A HandleRef is used so that this managed object is not collected while a native call is
        /// still using its pointer.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;

        /// <summary>
        /// The base receives the upcast pointer for its own view of the object. cMemoryOwn decides
        /// whether Dispose deletes the native object.
        /// </summary>
        internal VertexSet(System.IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.VertexSet_SWIGUpcast(cPtr), cMemoryOwn)
        {
            swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null wrapper becomes a zero pointer, so the native side receives a null argument
        /// instead of a NullReferenceException being thrown here.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(VertexSet obj)
        {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        ~VertexSet()
        {
            Dispose();
        }

        public override void Dispose()
        {
            // The lock and the zero-handle check make repeated Dispose calls harmless. The
            // ownership flag is cleared before the native delete, so a second call cannot delete
            // the same object again.
            lock(this)
            {
                if(swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if(swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        quadariaPINVOKE.delete_VertexSet(swigCPtr);
                    }

                    swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
                }

                // Suppressing finalization after an explicit Dispose stops the finalizer from
                // running this path again; base.Dispose then runs for the base's own handle.
                System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// Passing true makes this wrapper own the new native object. Any native error is checked
        /// right after construction, before the object can be used.
        /// </summary>
        public VertexSet(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes) : this(quadariaPINVOKE.new_VertexSet__SWIG_1(SWIGTYPE_p_std__vectorT_geom__Vertex_p_t.getCPtr(vertexes)), true)
        {
            if(quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public VertexSet(VertexSet arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariaPINVOKE.new_VertexSet__SWIG_2(VertexSet.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true)
        {
            if(quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public VertexSet(VertexSet arg) : this(quadariaPINVOKE.new_VertexSet__SWIG_3(VertexSet.getCPtr(arg)), true)
        {
            if(quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void copy(VertexSet orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
        {
            quadariaPINVOKE.VertexSet_copy__SWIG_0(swigCPtr, VertexSet.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if(quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void copy(VertexSet orig)
        {
            quadariaPINVOKE.VertexSet_copy__SWIG_1(swigCPtr, VertexSet.getCPtr(orig));
            if(quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// A zero pointer from native clone maps to null. Otherwise the returned wrapper is created
        /// with cMemoryOwn false, so disposing it does not delete the native copy.
        /// </summary>
        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
        {
            global::System.IntPtr cPtr = quadariaPINVOKE.VertexSet_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            VertexSet ret = (cPtr == global::System.IntPtr.Zero) ? null : new VertexSet(cPtr, false);
            return ret;
        }

        public override DeepCloneable clone()
        {
            global::System.IntPtr cPtr = quadariaPINVOKE.VertexSet_clone__SWIG_1(swigCPtr);
            VertexSet ret = (cPtr == global::System.IntPtr.Zero) ? null : new VertexSet(cPtr, false);
            return ret;
        }

        public VertexSet assign(VertexSet arg)
        {
            // The wrapper around the pointer returned by native assign is non-owning, so disposing
            // it leaves the native object in place.
            VertexSet ret = new VertexSet(quadariaPINVOKE.VertexSet_assign(swigCPtr, VertexSet.getCPtr(arg)), false);
            if(quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void setVertex(uint ind, Vertex vertex)
        {
            quadariaPINVOKE.VertexSet_setVertex(swigCPtr, ind, Vertex.getCPtr(vertex));
        }

        public Vertex vertex(uint ind)
        {
            // The returned Vertex is non-owning: disposing it does not delete the native vertex
            // held by this set.
            Vertex ret = new Vertex(quadariaPINVOKE.VertexSet_vertex__SWIG_0(swigCPtr, ind), false);
            return ret;
        }

        public SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes()
        {
            SWIGTYPE_p_std__vectorT_geom__Vertex_p_t ret = new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariaPINVOKE.VertexSet_vertexes(swigCPtr), false);
            return ret;
        }

        public uint nVertexes()
        {
            uint ret = quadariaPINVOKE.VertexSet_nVertexes(swigCPtr);
            return ret;
        }

        public virtual Vec3d direction(int edge_ind)
        {
            // Vec3d results are wrapped with ownership true, so the returned wrapper deletes its
            // native value when disposed.
            Vec3d ret = new Vec3d(quadariaPINVOKE.VertexSet_direction__SWIG_0(swigCPtr, edge_ind), true);
            return ret;
        }

        public virtual Vec3d direction()
        {
            Vec3d ret = new Vec3d(quadariaPINVOKE.VertexSet_direction__SWIG_1(swigCPtr), true);
            return ret;
        }

        public virtual Vec3d edge(int edge_ind)
        {
            Vec3d ret = new Vec3d(quadariaPINVOKE.VertexSet_edge__SWIG_0(swigCPtr, edge_ind), true);
            return ret;
        }

        public virtual Vec3d edge()
        {
            Vec3d ret = new Vec3d(quadariaPINVOKE.VertexSet_edge__SWIG_1(swigCPtr), true);
            return ret;
        }

        public virtual Vec3d centerPoint()
        {
            Vec3d ret = new Vec3d(quadariaPINVOKE.VertexSet_centerPoint(swigCPtr), true);
            return ret;
        }

        public double interiorAngle(uint node_ind)
        {
            double ret = quadariaPINVOKE.VertexSet_interiorAngle(swigCPtr, node_ind);
            return ret;
        }

        public virtual bool openTopology()
        {
            bool ret = quadariaPINVOKE.VertexSet_openTopology(swigCPtr);
            return ret;
        }

        public uint ind(uint new_ind)
        {
            uint ret = quadariaPINVOKE.VertexSet_ind__SWIG_0(swigCPtr, new_ind);
            return ret;
        }

        public uint ind()
        {
            uint ret = quadariaPINVOKE.VertexSet_ind__SWIG_1(swigCPtr);
            return ret;
        }
    }
}
