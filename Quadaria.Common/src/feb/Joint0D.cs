/*
 * Wraps a native joint object for use from .NET. Each instance holds a HandleRef to the native
 * pointer and forwards every call through quadariafebPINVOKE, passing its own handle and the
 * handles that getCPtr gives for argument wrappers. The base Joint receives the same pointer after
 * Joint0D_SWIGUpcast, so base and derived keep separate handles to one native object and share the
 * inherited swigCMemOwn flag. That flag decides whether Dispose deletes the native object: public
 * constructors own what they create, while assign, clone, dof and dofs hand back non-owning
 * wrappers. Calls that check SWIGPendingException afterwards rethrow a pending native error as a
 * managed exception.
 */
namespace feb {
    public class Joint0D : Joint {
        /// <summary>
        /// Native pointer typed as Joint0D. It is kept apart from the handle the base class holds,
        /// which carries the upcast pointer.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// The base receives the upcast pointer and the ownership flag, while this class keeps the
        /// un-cast pointer for its own native calls.
        /// </summary>
        internal Joint0D(System.IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Joint0D_SWIGUpcast(cPtr), cMemoryOwn) {
            this.swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null wrapper becomes a zero handle, so callers can pass null and the native side
        /// receives a null pointer.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(Joint0D obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Hands ownership of the native object to the caller. The flag is cleared before Dispose,
        /// so Dispose only zeroes the handle and does not delete, while the returned HandleRef
        /// still carries the old pointer. Throws if this wrapper does not own the object; null
        /// yields a zero handle.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef swigRelease(Joint0D obj) {
            if (obj != null) {
                if (!obj.swigCMemOwn)
                    throw new System.ApplicationException("Cannot release ownership as memory is not owned");
                System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
                obj.swigCMemOwn = false;
                obj.Dispose();
                return ptr;
            } else {
                return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
            }
        }

        /// <summary>
        /// Runs under a lock on this instance. The flag is cleared before the native delete, so a
        /// repeated Dispose does not delete again. base.Dispose runs even when the handle is
        /// already zero, and it sees the flag already false.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock(this) {
                if (this.swigCPtr.Handle != System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_Joint0D(this.swigCPtr);
                    }
                    this.swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each public constructor creates a new native joint and passes true, so this wrapper owns
        /// it. A pending native error is rethrown only after this(...) has built the wrapper.
        /// </summary>
        public Joint0D(Vertex vertex, VectJointDof joint_dofs) : this(quadariafebPINVOKE.new_Joint0D__SWIG_0(Vertex.getCPtr(vertex), VectJointDof.getCPtr(joint_dofs)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Joint0D(VectJointDof joint_dofs) : this(quadariafebPINVOKE.new_Joint0D__SWIG_1(VectJointDof.getCPtr(joint_dofs)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// mapDict is an opaque native map wrapper that is passed through by pointer only.
        /// </summary>
        public Joint0D(Joint0D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Joint0D__SWIG_2(Joint0D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Joint0D(Joint0D arg) : this(quadariafebPINVOKE.new_Joint0D__SWIG_3(Joint0D.getCPtr(arg)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The result wraps whatever pointer Joint0D_assign returns without owning it (false), so
        /// disposing that wrapper does not call delete_Joint0D on it.
        /// </summary>
        public Joint0D assign(Joint0D arg) {
            Joint0D ret = new Joint0D(quadariafebPINVOKE.Joint0D_assign(swigCPtr, Joint0D.getCPtr(arg)), false);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// A zero pointer yields null. Otherwise the clone is wrapped as non-owning (false), so
        /// disposing the returned wrapper does not delete it.
        /// </summary>
        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            System.IntPtr cPtr = quadariafebPINVOKE.Joint0D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            return (cPtr == System.IntPtr.Zero) ? null : new Joint0D(cPtr, false);
        }

        public override DeepCloneable clone() {
            System.IntPtr cPtr = quadariafebPINVOKE.Joint0D_clone__SWIG_1(swigCPtr);
            return (cPtr == System.IntPtr.Zero) ? null : new Joint0D(cPtr, false);
        }

        public void copy(Joint0D orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            quadariafebPINVOKE.Joint0D_copy__SWIG_0(swigCPtr, Joint0D.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public void copy(Joint0D orig) {
            quadariafebPINVOKE.Joint0D_copy__SWIG_1(swigCPtr, Joint0D.getCPtr(orig));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override int numberOfDOFs() {
            int ret = quadariafebPINVOKE.Joint0D_numberOfDOFs(swigCPtr);
            return ret;
        }

        /// <summary>
        /// Returns a non-owning JointDOF view. ind goes to native code with no managed range check.
        /// </summary>
        public override JointDOF dof(int ind) {
            JointDOF ret = new JointDOF(quadariafebPINVOKE.Joint0D_dof(swigCPtr, ind), false);
            return ret;
        }

        /// <summary>
        /// Non-owning like dof. By contrast, dir below wraps its Vec3d as owning (true).
        /// </summary>
        public override VectJointDof dofs() {
            VectJointDof ret = new VectJointDof(quadariafebPINVOKE.Joint0D_dofs(swigCPtr), false);
            return ret;
        }

        /// <summary>
        /// A null Element reaches native code as a zero pointer through getCPtr. Native errors are
        /// rethrown here.
        /// </summary>
        public override int nodeInd(Element elem) {
            int ret = quadariafebPINVOKE.Joint0D_nodeInd(swigCPtr, Element.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// n_nodal_dofs is passed straight to native code. reduce_to_applicable_dofs below takes
        /// the same count and returns nothing.
        /// </summary>
        public override int n_applicable_dofs(int n_nodal_dofs) {
            int ret = quadariafebPINVOKE.Joint0D_n_applicable_dofs(swigCPtr, n_nodal_dofs);
            return ret;
        }

        public override void reduce_to_applicable_dofs(int n_nodal_dofs) {
            quadariafebPINVOKE.Joint0D_reduce_to_applicable_dofs(swigCPtr, n_nodal_dofs);
        }

        public override Vec3d dir() {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.Joint0D_dir(swigCPtr), true);
            return ret;
        }

        public override double opening_angle() {
            double ret = quadariafebPINVOKE.Joint0D_opening_angle(swigCPtr);
            return ret;
        }

        public override double length_eff() {
            double ret = quadariafebPINVOKE.Joint0D_length_eff(swigCPtr);
            return ret;
        }

        /// <summary>
        /// Static, so it needs no instance handle. The resulting VectConstJoint is wrapped as
        /// owning (true), unlike assign and dof.
        /// </summary>
        public static VectConstJoint convert(VectConstJoint0D joints) {
            VectConstJoint ret = new VectConstJoint(quadariafebPINVOKE.Joint0D_convert(VectConstJoint0D.getCPtr(joints)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

    }
}
