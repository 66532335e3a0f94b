/*
 * Wraps a native cross-section state object so managed code can create it, clone it, pass it to a
 * visitor and read its utilization results. Every call forwards the stored native pointer through
 * quadariaPINVOKE. Ownership is fixed at construction: the public constructors create a native
 * object that this wrapper deletes on Dispose, while wrappers built from returned pointers, as in
 * clone, do not delete it. accept and utilization check the pending-exception slot right after the
 * native call and rethrow, so a native failure surfaces before any result is used.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;

    public class CroSecStateImp_LinearElastic_Beam_EC3 : CroSecStateImp {
        /// <summary>
        /// Native pointer typed as this exact class. The base keeps its own upcast pointer, and
        /// this one is zeroed once Dispose has run.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// The base receives the pointer returned by the upcast call, because the base view of the
        /// native object may sit at a different address; this class keeps the unconverted pointer
        /// for its own calls.
        /// </summary>
        internal CroSecStateImp_LinearElastic_Beam_EC3(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(CroSecStateImp_LinearElastic_Beam_EC3 obj) {
            // A null wrapper maps to a zero handle, so callers can pass null straight through to
            // the native side.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~CroSecStateImp_LinearElastic_Beam_EC3() {
            Dispose();
        }

        public override void Dispose() {
            // The lock keeps concurrent Dispose calls, including the finalizer's, from
            // overlapping. The inherited ownership flag is cleared before the native delete and
            // the handle is zeroed afterwards, so a second call finds a zero handle and deletes
            // nothing.
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariaPINVOKE.delete_CroSecStateImp_LinearElastic_Beam_EC3(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// Public constructors pass true for ownership, so Dispose deletes the native object. Each
        /// shorter overload calls its own native entry point with fewer of the four values, rather
        /// than filling them in here.
        /// </summary>
        public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg, double eps) : this(quadariaPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_0(gamma_m0, gamma_m1, zg, eps), true) {
        }

        public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0, double gamma_m1, double zg) : this(quadariaPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_1(gamma_m0, gamma_m1, zg), true) {
        }

        public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0, double gamma_m1) : this(quadariaPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_2(gamma_m0, gamma_m1), true) {
        }

        public CroSecStateImp_LinearElastic_Beam_EC3(double gamma_m0) : this(quadariaPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_3(gamma_m0), true) {
        }

        public CroSecStateImp_LinearElastic_Beam_EC3() : this(quadariaPINVOKE.new_CroSecStateImp_LinearElastic_Beam_EC3__SWIG_4(), true) {
        }

        public override CroSecStateImp clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
          IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
          // The clone is wrapped without ownership, so disposing the returned wrapper leaves the
          // native copy in place; a zero pointer yields null.
          CroSecStateImp_LinearElastic_Beam_EC3 ret = (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Beam_EC3(cPtr, false);
          return ret;
        }

        public override CroSecStateImp clone() {
          IntPtr cPtr = quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_clone__SWIG_1(swigCPtr);
          CroSecStateImp_LinearElastic_Beam_EC3 ret = (cPtr == IntPtr.Zero) ? null : new CroSecStateImp_LinearElastic_Beam_EC3(cPtr, false);
          return ret;
        }

        public override void accept(CroSecStateVisitor visitor) {
          quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_accept(swigCPtr, CroSecStateVisitor.getCPtr(visitor));
          // Rethrows any exception the native call recorded.
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override double utilization(Element elem, ActionVisitor action, BucklingLength bkl_len, ElementCroSec crosec, bool can_buckle) {
          double ret = quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_utilization(swigCPtr, Element.getCPtr(elem), ActionVisitor.getCPtr(action), BucklingLength.getCPtr(bkl_len), ElementCroSec.getCPtr(crosec), can_buckle);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public UtilDetailsEC3 utilization_details() {
          // The returned pointer is wrapped as is, with no null check and without ownership;
          // calculation_details follows the same pattern.
          UtilDetailsEC3 ret = new UtilDetailsEC3(quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_utilization_details(swigCPtr), false);
          return ret;
        }

        public CalcDetailsEC3 calculation_details() {
          CalcDetailsEC3 ret = new CalcDetailsEC3(quadariaPINVOKE.CroSecStateImp_LinearElastic_Beam_EC3_calculation_details(swigCPtr), false);
          return ret;
        }
    }
}
