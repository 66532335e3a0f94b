/*
 * Wraps a native ActionVisitor object so managed code can drive it. Every public method passes its
 * arguments to a matching quadariafebPINVOKE entry point, either as handle references or, for
 * enums, as ints, and returns the native result. The visit calls and the constructors check
 * SWIGPendingException afterwards so that a native error is rethrown as a managed exception.
 * Dispose deletes the native object only while the inherited ownership flag is set, then zeroes
 * the handle so that later calls do nothing.
 */
namespace feb {
    public class ActionVisitor : ParallelElementVisitor {
        /// <summary>
        /// Holds the native pointer with this wrapper as its owner object, so the wrapper stays
        /// reachable during each native call. It holds a zero handle after disposal.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// The base class receives an upcast pointer and this field keeps the raw one, so each
        /// level calls native code with a pointer of its own type. When cMemoryOwn is true, this
        /// wrapper must delete the native object, and each public constructor below passes true.
        /// </summary>
        internal ActionVisitor(nint cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ActionVisitor_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new System.Runtime.InteropServices.HandleRef((object)this, cPtr);
        }

        /// <summary>
        /// A null wrapper maps to a zero handle, so passing null to a native call sends a null
        /// pointer instead of throwing here.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(ActionVisitor obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Hands the native object to a new owner. The ownership flag is cleared before Dispose, so
        /// Dispose only zeroes the handle and the returned handle still points at a live object.
        /// Throws when this wrapper does not own the memory.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef swigRelease(ActionVisitor obj) {
            if (obj != null) {
                if (!obj.swigCMemOwn)
                    throw new System.ApplicationException("Cannot release ownership as memory is not owned");
                System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
                obj.swigCMemOwn = false;
                obj.Dispose();
                return ptr;
            } else {
                return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }

        protected override void Dispose(bool disposing) {
            // Locking on the instance keeps two Dispose calls from both seeing a nonzero handle
            // and deleting the same object.
            lock(this) {
            if (swigCPtr.Handle != System.IntPtr.Zero) {
                if (swigCMemOwn) {
                    // Clearing the flag before the delete means a repeated Dispose cannot delete
                    // again.
                    swigCMemOwn = false;
                    quadariafebPINVOKE.delete_ActionVisitor(swigCPtr);
                }
                swigCPtr = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
            base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The three constructors differ only in how many trailing arguments they pass, and each
        /// one calls its own native constructor entry.
        /// </summary>
        public ActionVisitor(Model model, VectIndexes lc_inds, int n_samples, double lc_fac) : this(quadariafebPINVOKE.new_ActionVisitor__SWIG_0(Model.getCPtr(model), VectIndexes.getCPtr(lc_inds), n_samples, lc_fac), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ActionVisitor(Model model, VectIndexes lc_inds, int n_samples) : this(quadariafebPINVOKE.new_ActionVisitor__SWIG_1(Model.getCPtr(model), VectIndexes.getCPtr(lc_inds), n_samples), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ActionVisitor(Model model, VectIndexes lc_inds) : this(quadariafebPINVOKE.new_ActionVisitor__SWIG_2(Model.getCPtr(model), VectIndexes.getCPtr(lc_inds)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The enum is cast to int, so its numeric values must match the native enumeration. There
        /// is one overload per state type.
        /// </summary>
        public void disableForceComp(Truss3DState.CSF force_dof) {
            quadariafebPINVOKE.ActionVisitor_disableForceComp__SWIG_0(swigCPtr, (int)force_dof);
        }

        public void disableForceComp(Beam3DState.CSF force_dof) {
            quadariafebPINVOKE.ActionVisitor_disableForceComp__SWIG_1(swigCPtr, (int)force_dof);
        }

        public void disableForceComp(Surface3DState.CSF force_dof) {
            quadariafebPINVOKE.ActionVisitor_disableForceComp__SWIG_2(swigCPtr, (int)force_dof);
        }

        /// <summary>
        /// The returned wrapper is created with ownership false, so disposing it does not free the
        /// native vector.
        /// </summary>
        public virtual SWIGTYPE_p_std__vectorT_VecReal_t getElementAction(Element elem) {
            return new SWIGTYPE_p_std__vectorT_VecReal_t(quadariafebPINVOKE.ActionVisitor_getElementAction(swigCPtr, Element.getCPtr(elem)), false);
        }

        public virtual void visit(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems, VectReal lc_fac) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_0(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems), VectReal.getCPtr(lc_fac));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void visit(SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t elems) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_std__unique_ptrT_Element_t_t.getCPtr(elems));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void visit(VectElem elems) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_2(swigCPtr, VectElem.getCPtr(elems));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# picks among these visit overloads by the argument's compile-time type, and each
        /// overload reaches a separate native entry point.
        /// </summary>
        public override void visit(Beam3D elem) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_3(swigCPtr, Beam3D.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void visit(Truss3D elem) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_4(swigCPtr, Truss3D.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void visit(Spring3D elem) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_5(swigCPtr, Spring3D.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void visit(TriShell3D elem) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_6(swigCPtr, TriShell3D.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void visit(TriMembrane3D elem) {
            quadariafebPINVOKE.ActionVisitor_visit__SWIG_7(swigCPtr, TriMembrane3D.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public int nLoadCases() {
            return quadariafebPINVOKE.ActionVisitor_nLoadCases(swigCPtr);
        }

        public int modelLoadCaseInd(int ind) {
            return quadariafebPINVOKE.ActionVisitor_modelLoadCaseInd(swigCPtr, ind);
        }

        /// <summary>
        /// This is a non-owning wrapper, so disposing it leaves the native vector intact.
        /// </summary>
        public VectReal loadCaseScalingFactors() {
            return new VectReal(quadariafebPINVOKE.ActionVisitor_loadCaseScalingFactors(swigCPtr), false);
        }

    }

}
