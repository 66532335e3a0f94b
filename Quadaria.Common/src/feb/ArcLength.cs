/*
 * Wraps a native ArcLength object, a DeformNonLin subtype, for managed callers. Construction picks
 * one of eight native entry points by argument count and takes ownership of the result. The
 * getters and analyze then forward to native code through swigCPtr. Release and disposal follow
 * the same pattern as ActionVisitor: release clears the ownership flag before Dispose, and Dispose
 * deletes the native object only while that flag is set.
 */
namespace feb {
    public class ArcLength : DeformNonLin {
        /// <summary>
        /// Holds the native pointer with this wrapper as owner, so the object stays reachable
        /// during native calls. Dispose sets it to a zero handle.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// The base class receives an upcast pointer, while this field keeps the ArcLength-typed
        /// one.
        /// </summary>
        internal ArcLength(nint cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.ArcLength_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new System.Runtime.InteropServices.HandleRef((object)this, cPtr);
        }

        /// <summary>
        /// A null argument yields a zero handle, so native code receives a null pointer.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(ArcLength obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Throws rather than hand over an object this wrapper does not own. Otherwise it returns
        /// the pointer after Dispose has only zeroed the handle.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef swigRelease(ArcLength obj) {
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
            // The lock keeps concurrent Dispose calls from deleting the native object twice.
            lock(this) {
            if (swigCPtr.Handle != System.IntPtr.Zero) {
                if (swigCMemOwn) {
                    // The flag is cleared before the delete, so a second Dispose skips the delete.
                    swigCMemOwn = false;
                    quadariafebPINVOKE.delete_ArcLength(swigCPtr);
                }
                swigCPtr = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
            // Base Dispose runs even when the handle was already zero.
            base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each constructor drops the last parameter of the one above it, from with_ThII down to
        /// the model alone, and calls its own native entry. Values for omitted parameters are
        /// decided on the native side.
        /// </summary>
        public ArcLength(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int target_equi_iter, int max_load_inc, double init_load_fac, bool with_ThII) : this(quadariafebPINVOKE.new_ArcLength__SWIG_0(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, target_equi_iter, max_load_inc, init_load_fac, with_ThII), true) {
            // A native error during construction is rethrown here as a managed exception.
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int target_equi_iter, int max_load_inc, double init_load_fac) : this(quadariafebPINVOKE.new_ArcLength__SWIG_1(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, target_equi_iter, max_load_inc, init_load_fac), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int target_equi_iter, int max_load_inc) : this(quadariafebPINVOKE.new_ArcLength__SWIG_2(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, target_equi_iter, max_load_inc), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model, int n_load_steps, double equi_tol, int max_equi_iter, int target_equi_iter) : this(quadariafebPINVOKE.new_ArcLength__SWIG_3(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter, target_equi_iter), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model, int n_load_steps, double equi_tol, int max_equi_iter) : this(quadariafebPINVOKE.new_ArcLength__SWIG_4(Model.getCPtr(model), n_load_steps, equi_tol, max_equi_iter), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model, int n_load_steps, double equi_tol) : this(quadariafebPINVOKE.new_ArcLength__SWIG_5(Model.getCPtr(model), n_load_steps, equi_tol), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model, int n_load_steps) : this(quadariafebPINVOKE.new_ArcLength__SWIG_6(Model.getCPtr(model), n_load_steps), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public ArcLength(Model model) : this(quadariafebPINVOKE.new_ArcLength__SWIG_7(Model.getCPtr(model)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Both collections come back as non-owning wrappers, so disposing them does not free the
        /// native data.
        /// </summary>
        public VectReal loadFactors() {
            return new VectReal(quadariafebPINVOKE.ArcLength_loadFactors(swigCPtr), false);
        }

        public VectSolutionInfo solutionInfo() {
            return new VectSolutionInfo(quadariafebPINVOKE.ArcLength_solutionInfo(swigCPtr), false);
        }

        public double initLoadFac() {
            return quadariafebPINVOKE.ArcLength_initLoadFac(swigCPtr);
        }

        public int target_equi_iter() {
            return quadariafebPINVOKE.ArcLength_target_equi_iter(swigCPtr);
        }

        /// <summary>
        /// The three analyze overloads pass zero, one or two arguments to separate native entries
        /// and return the native int result unchanged.
        /// </summary>
        public override int analyze(int lc_combination_ind, bool keepStiffnessMatrix) {
            return quadariafebPINVOKE.ArcLength_analyze__SWIG_0(swigCPtr, lc_combination_ind, keepStiffnessMatrix);
        }

        public override int analyze(int lc_combination_ind) {
            return quadariafebPINVOKE.ArcLength_analyze__SWIG_1(swigCPtr, lc_combination_ind);
        }

        public override int analyze() {
            return quadariafebPINVOKE.ArcLength_analyze__SWIG_2(swigCPtr);
        }
    }
}
