/*
 * Wraps a native element built from a list of element indices and an optional minimum split
 * length, within the DeepCloneable hierarchy. Geometric queries take a Model and a parameter t on
 * every call, so the wrapper holds no model of its own, and update recomputes native state from a
 * given model. Ownership, release and disposal follow the same pattern as the other DeepCloneable
 * wrappers, with the derived pointer kept apart from the upcast pointer given to the base.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class PolyElement : DeepCloneable {
        private HandleRef swigCPtr;
        
        internal PolyElement(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.PolyElement_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(PolyElement obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Transfers ownership out of the wrapper: it throws if the wrapper does not own the native
        /// object, otherwise clears the flag, disposes without deleting and returns the old handle;
        /// null yields a zero handle.
        /// </summary>
        internal static HandleRef swigRelease(PolyElement obj) {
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
        /// Deletes through the PolyElement entry point only when owned, then lets the base release
        /// its handle with ownership already cleared.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_PolyElement(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// The constructors without indices do not check for a pending native exception; those
        /// taking VectIndexes or another PolyElement do.
        /// </summary>
        public PolyElement(double min_split_length) : this(quadariafebPINVOKE.new_PolyElement__SWIG_0(min_split_length), true) {
        }
        
        public PolyElement() : this(quadariafebPINVOKE.new_PolyElement__SWIG_1(), true) {
        }
        
        public PolyElement(VectIndexes elem_inds, double min_split_length) : this(quadariafebPINVOKE.new_PolyElement__SWIG_2(VectIndexes.getCPtr(elem_inds), min_split_length), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PolyElement(VectIndexes elem_inds) : this(quadariafebPINVOKE.new_PolyElement__SWIG_3(VectIndexes.getCPtr(elem_inds)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PolyElement(PolyElement orig) : this(quadariafebPINVOKE.new_PolyElement__SWIG_4(PolyElement.getCPtr(orig)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Both clone overloads return a non-owning wrapper, or null for a zero pointer, typed as
        /// DeepCloneable.
        /// </summary>
        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            IntPtr cPtr = quadariafebPINVOKE.PolyElement_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            return (cPtr == IntPtr.Zero) ? null : new PolyElement(cPtr, false);
        }
        
        public override DeepCloneable clone() {
            IntPtr cPtr = quadariafebPINVOKE.PolyElement_clone__SWIG_1(swigCPtr);
            return (cPtr == IntPtr.Zero) ? null : new PolyElement(cPtr, false);
        }
        
        /// <summary>
        /// Appends one element index natively; no range check is made on the managed side.
        /// </summary>
        public virtual void AddElem(int elem_ind) {
            quadariafebPINVOKE.PolyElement_AddElem(swigCPtr, elem_ind);
        }
        
        /// <summary>
        /// Returns the node index the native call gives for parameter t on the given model.
        /// </summary>
        public virtual int node_ind_at(Model model, double t) {
            int ret = quadariafebPINVOKE.PolyElement_node_ind_at(swigCPtr, Model.getCPtr(model), t);
            return ret;
        }
        
        public virtual void update(Model model) {
            quadariafebPINVOKE.PolyElement_update(swigCPtr, Model.getCPtr(model));
        }
        
        public double length() {
            double ret = quadariafebPINVOKE.PolyElement_length(swigCPtr);
            return ret;
        }
        
        /// <summary>
        /// pointAt returns an owning Vec3d, whereas cooSys returns a non-owning CooSys, or null for
        /// a zero pointer, so disposing the cooSys result never deletes it.
        /// </summary>
        public virtual Vec3d pointAt(Model model, double t) {
            return new Vec3d(quadariafebPINVOKE.PolyElement_pointAt(swigCPtr, Model.getCPtr(model), t), true);
        }

        public virtual CooSys cooSys(Model model, double t) {
            IntPtr cPtr = quadariafebPINVOKE.PolyElement_cooSys(swigCPtr, Model.getCPtr(model), t);
            return (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
        }
        
        /// <summary>
        /// Reads the minimum split length from the native object.
        /// </summary>
        public virtual double minSplitLength() {
            double ret = quadariafebPINVOKE.PolyElement_minSplitLength(swigCPtr);
            return ret;
        }
    }
}
