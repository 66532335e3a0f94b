/*
 * Extends the Joint0D wrapper for a native joint built from a vertex or a node together with an
 * opening angle, an effective length and a direction vector. Its pointer is upcast through
 * Joint1D_SWIGUpcast and handed to Joint0D. As a result, inherited calls such as numberOfDOFs, dof
 * and nodeInd go through Joint0D's handle, while the overrides of dir, opening_angle and
 * length_eff call Joint1D entry points. The swigCMemOwn flag is a single inherited field, so every
 * level of the wrapper chain sees the same ownership. Construction, clone and assign follow the
 * same ownership rules as in Joint0D.
 */
namespace feb {
    public class Joint1D : Joint0D {
        /// <summary>
        /// Native pointer typed as Joint1D. It is separate from the upcast handle that Joint0D
        /// keeps.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        internal Joint1D(System.IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Joint1D_SWIGUpcast(cPtr), cMemoryOwn) {
            this.swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        internal static System.Runtime.InteropServices.HandleRef getCPtr(Joint1D obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Follows the same rules as Joint0D.swigRelease. Because the flag is cleared before
        /// Dispose, both Joint1D.Dispose and Joint0D.Dispose skip their native deletes and only
        /// zero their handles.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef swigRelease(Joint1D obj) {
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
        /// Deletes through delete_Joint1D and clears the shared flag first. When base.Dispose then
        /// runs Joint0D.Dispose, the flag is already false, so delete_Joint0D is not called and
        /// only the most derived delete runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock(this) {
                if (this.swigCPtr.Handle != System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_Joint1D(this.swigCPtr);
                    }
                    this.swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Vertex form. opening_angle and length_eff are passed by value and dir by handle, and the
        /// new native object is owned (true).
        /// </summary>
        public Joint1D(Vertex vertex, VectJointDof joint_dofs, double opening_angle, double length_eff, Vec3d dir) : this(quadariafebPINVOKE.new_Joint1D__SWIG_0(Vertex.getCPtr(vertex), VectJointDof.getCPtr(joint_dofs), opening_angle, length_eff, Vec3d.getCPtr(dir)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# overload resolution picks this form for a Node argument and routes it to
        /// new_Joint1D__SWIG_1 instead of the vertex entry point.
        /// </summary>
        public Joint1D(Node node, VectJointDof joint_dofs, double opening_angle, double length_eff, Vec3d dir) : this(quadariafebPINVOKE.new_Joint1D__SWIG_1(Node.getCPtr(node), VectJointDof.getCPtr(joint_dofs), opening_angle, length_eff, Vec3d.getCPtr(dir)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Joint1D(Joint1D arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Joint1D__SWIG_2(Joint1D.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Joint1D(Joint1D arg) : this(quadariafebPINVOKE.new_Joint1D__SWIG_3(Joint1D.getCPtr(arg)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Returns a non-owning result, as Joint0D.assign does. The parameter type is Joint1D, so
        /// this method is an overload next to the inherited Joint0D.assign, not an override. A
        /// Joint0D-typed argument therefore still picks the Joint0D version.
        /// </summary>
        public Joint1D assign(Joint1D arg) {
            Joint1D ret = new Joint1D(quadariafebPINVOKE.Joint1D_assign(swigCPtr, Joint1D.getCPtr(arg)), false);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Routes the clone through a Joint1D entry point and wraps the result as a non-owning
        /// Joint1D behind the DeepCloneable return type. A zero pointer gives null.
        /// </summary>
        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            System.IntPtr cPtr = quadariafebPINVOKE.Joint1D_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            return (cPtr == System.IntPtr.Zero) ? null : new Joint1D(cPtr, false);
        }

        public override DeepCloneable clone() {
            System.IntPtr cPtr = quadariafebPINVOKE.Joint1D_clone__SWIG_1(swigCPtr);
            return (cPtr == System.IntPtr.Zero) ? null : new Joint1D(cPtr, false);
        }

        /// <summary>
        /// Like assign, copy overloads the Joint0D versions by parameter type rather than
        /// overriding them.
        /// </summary>
        public void copy(Joint1D orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            quadariafebPINVOKE.Joint1D_copy__SWIG_0(swigCPtr, Joint1D.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public void copy(Joint1D orig) {
            quadariafebPINVOKE.Joint1D_copy__SWIG_1(swigCPtr, Joint1D.getCPtr(orig));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Wrapped as owning (true), so each call yields a separate Vec3d wrapper that holds
        /// ownership of the native vector it was given.
        /// </summary>
        public override Vec3d dir() {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.Joint1D_dir(swigCPtr), true);
            return ret;
        }

        public override double opening_angle() {
            double ret = quadariafebPINVOKE.Joint1D_opening_angle(swigCPtr);
            return ret;
        }

        public override double length_eff() {
            double ret = quadariafebPINVOKE.Joint1D_length_eff(swigCPtr);
            return ret;
        }

        /// <summary>
        /// A separate static overload from Joint0D.convert. The compile-time argument type decides
        /// which one runs, and the result owns its native vector.
        /// </summary>
        public static VectConstJoint convert(VectConstJoint1D joints) {
            VectConstJoint ret = new VectConstJoint(quadariafebPINVOKE.Joint1D_convert(VectConstJoint1D.getCPtr(joints)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

    }
}
