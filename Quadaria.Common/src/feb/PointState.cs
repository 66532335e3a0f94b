/*
 * Wraps a native per-point state object in the DeepCloneable hierarchy: it can be built from an
 * element, a position and an optional model state, then copied, cloned with or without a shared
 * map, updated in place, scaled and summed. Its query methods return positions, displacements,
 * forces and coordinate systems, mostly as new wrappers marked as owning. After many native calls
 * the pending-exception slot is checked and any recorded native error is rethrown as a managed
 * exception, so callers see the failure right after the call that caused it.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;
    
    public class PointState : DeepCloneable {
        /// <summary>
        /// Pointer to the derived native object; the base class receives the upcast pointer from
        /// PointState_SWIGUpcast instead, and calls made through this class use this one.
        /// </summary>
        private HandleRef swigCPtr;
        
        internal PointState(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.PointState_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(PointState obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Hands the native object over to the caller: it throws unless this wrapper owns the
        /// object, clears ownership so Dispose only zeroes the handles without deleting, and
        /// returns the old handle. A null argument yields a zero handle.
        /// </summary>
        internal static HandleRef swigRelease(PointState obj) {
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
        /// Deletes through the derived delete entry point when owned; because swigCMemOwn is
        /// already false when base.Dispose runs, the base level sees a wrapper that no longer owns
        /// the object.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_PointState(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// Each public constructor wraps a newly created native object as owned; a pending native
        /// exception is rethrown only after the wrapper has been constructed.
        /// </summary>
        public PointState(Element elem) : this(quadariafebPINVOKE.new_PointState__SWIG_1(Element.getCPtr(elem)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// pos, elem, model_state and with_eccentricity are passed straight through; the shorter
        /// overloads call separate native entry points that take fewer of these arguments.
        /// </summary>
        public PointState(double pos, Element elem, ModelState model_state, bool with_eccentricity) : this(quadariafebPINVOKE.new_PointState__SWIG_2(pos, Element.getCPtr(elem), ModelState.getCPtr(model_state), with_eccentricity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PointState(double pos, Element elem, ModelState model_state) : this(quadariafebPINVOKE.new_PointState__SWIG_3(pos, Element.getCPtr(elem), ModelState.getCPtr(model_state)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PointState(double pos, Element elem, bool with_eccentricity) : this(quadariafebPINVOKE.new_PointState__SWIG_4(pos, Element.getCPtr(elem), with_eccentricity), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PointState(double pos, Element elem) : this(quadariafebPINVOKE.new_PointState__SWIG_5(pos, Element.getCPtr(elem)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Copy constructor that also takes a map of void pointers, the same kind of map the clone
        /// and copy overloads accept, and hands it to the native copy.
        /// </summary>
        public PointState(PointState arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_PointState__SWIG_6(PointState.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PointState(PointState arg) : this(quadariafebPINVOKE.new_PointState__SWIG_7(PointState.getCPtr(arg)), true) {
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public PointState assign(PointState arg) {
            // The result wraps the pointer returned by the native assignment without ownership, so
            // disposing it never deletes that object.
            PointState ret = new PointState(quadariafebPINVOKE.PointState_assign(swigCPtr, PointState.getCPtr(arg)), false);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Both clone overloads return a non-owning wrapper around the native copy, or null when
        /// the native call returns a zero pointer; neither checks the pending-exception slot.
        /// </summary>
        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            IntPtr cPtr = quadariafebPINVOKE.PointState_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            return (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
        }
        
        public override DeepCloneable clone() {
            IntPtr cPtr = quadariafebPINVOKE.PointState_clone__SWIG_1(swigCPtr);
            return (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
        }
        
        /// <summary>
        /// Copies state from orig into this object's native state, passing mapDict along; the
        /// one-argument overload omits the map.
        /// </summary>
        public virtual void copy(PointState orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            quadariafebPINVOKE.PointState_copy__SWIG_0(swigCPtr, PointState.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public virtual void copy(PointState orig) {
            quadariafebPINVOKE.PointState_copy__SWIG_1(swigCPtr, PointState.getCPtr(orig));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Recomputes this state in place from a position along elem; the overloads differ only in
        /// whether model_state and with_eccentricity are passed.
        /// </summary>
        public virtual void update(double pos, Element elem, ModelState model_state, bool with_eccentricity) {
            quadariafebPINVOKE.PointState_update__SWIG_0(swigCPtr, pos, Element.getCPtr(elem), ModelState.getCPtr(model_state), with_eccentricity);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public virtual void update(double pos, Element elem, ModelState model_state) {
            quadariafebPINVOKE.PointState_update__SWIG_1(swigCPtr, pos, Element.getCPtr(elem), ModelState.getCPtr(model_state));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public virtual void update(double pos, Element elem, bool with_eccentricity) {
            quadariafebPINVOKE.PointState_update__SWIG_2(swigCPtr, pos, Element.getCPtr(elem), with_eccentricity);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        public virtual void update(double pos, Element elem) {
            quadariafebPINVOKE.PointState_update__SWIG_3(swigCPtr, pos, Element.getCPtr(elem));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// scale and scaleDisp forward fac unchanged and, unlike the other mutators, do not check
        /// for a pending native exception.
        /// </summary>
        public virtual void scale(double fac) {
            quadariafebPINVOKE.PointState_scale(swigCPtr, fac);
        }
        
        public virtual void scaleDisp(double fac) {
            quadariafebPINVOKE.PointState_scaleDisp(swigCPtr, fac);
        }
        
        /// <summary>
        /// Adds other into this state natively; a null other is passed as a null pointer.
        /// </summary>
        public virtual void add(PointState other) {
            quadariafebPINVOKE.PointState_add(swigCPtr, PointState.getCPtr(other));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Every pos overload returns an owning Vec3d wrapper; only the overloads taking a
        /// Vec3dProjector check the pending-exception slot afterwards.
        /// </summary>
        public Vec3d pos() {
            return new Vec3d(quadariafebPINVOKE.PointState_pos__SWIG_0(swigCPtr), true);
        }
        
        public Vec3d pos(double fac) {
            return new Vec3d(quadariafebPINVOKE.PointState_pos__SWIG_1(swigCPtr, fac), true);
        }
        
        public Vec3d pos(Vec3dProjector projector) {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.PointState_pos__SWIG_2(swigCPtr, Vec3dProjector.getCPtr(projector)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public Vec3d pos(double fac, Vec3dProjector projector) {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.PointState_pos__SWIG_3(swigCPtr, fac, Vec3dProjector.getCPtr(projector)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public double phi_x_pri_to_loc() {
            double ret = quadariafebPINVOKE.PointState_phi_x_pri_to_loc(swigCPtr);
            return ret;
        }
        
        /// <summary>
        /// Returns an owning wrapper around a native VecReal8; dispTransGlobal and dispRotGlobal
        /// below return owning Vec3d wrappers in the same way.
        /// </summary>
        public virtual SWIGTYPE_p_VecReal8 dispGlobal() {
            SWIGTYPE_p_VecReal8 ret = new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.PointState_dispGlobal(swigCPtr), true);
            return ret;
        }
        
        public virtual Vec3d dispTransGlobal() {
            return new Vec3d(quadariafebPINVOKE.PointState_dispTransGlobal__SWIG_0(swigCPtr), true);
        }
        
        public virtual Vec3d dispTransGlobal(Vec3dProjector projector) {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.PointState_dispTransGlobal__SWIG_1(swigCPtr, Vec3dProjector.getCPtr(projector)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public virtual Vec3d dispRotGlobal() {
            return new Vec3d(quadariafebPINVOKE.PointState_dispRotGlobal(swigCPtr), true);
        }
        
        public virtual Vec3d dispRotGlobalIte() {
            return new Vec3d(quadariafebPINVOKE.PointState_dispRotGlobalIte(swigCPtr), true);
        }
        
        /// <summary>
        /// Returns a plain double computed natively; the projector overload additionally rethrows a
        /// pending native exception.
        /// </summary>
        public double resDispTrans() {
            double ret = quadariafebPINVOKE.PointState_resDispTrans__SWIG_0(swigCPtr);
            return ret;
        }
        
        public double resDispTrans(Vec3dProjector projector) {
            double ret = quadariafebPINVOKE.PointState_resDispTrans__SWIG_1(swigCPtr, Vec3dProjector.getCPtr(projector));
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Each coosys_pri and coosys_loc overload returns an owning CooSys wrapper; fac is
        /// forwarded without checks.
        /// </summary>
        public CooSys coosys_pri() {
            return new CooSys(quadariafebPINVOKE.PointState_coosys_pri__SWIG_0(swigCPtr), true);
        }
        
        public CooSys coosys_pri(double fac) {
            return new CooSys(quadariafebPINVOKE.PointState_coosys_pri__SWIG_1(swigCPtr, fac), true);
        }
        
        public CooSys coosys_loc() {
            return new CooSys(quadariafebPINVOKE.PointState_coosys_loc__SWIG_0(swigCPtr), true);
        }
        
        public CooSys coosys_loc(double fac) {
            return new CooSys(quadariafebPINVOKE.PointState_coosys_loc__SWIG_1(swigCPtr, fac), true);
        }
        
        /// <summary>
        /// Returns a new owning CooSys derived from the given one; this and
        /// transform_matrix_pri_to_glo check for a pending native exception, the coordinate-system
        /// getters above do not.
        /// </summary>
        public CooSys coosys_rotated(CooSys coosys) {
            CooSys ret = new CooSys(quadariafebPINVOKE.PointState_coosys_rotated(swigCPtr, CooSys.getCPtr(coosys)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public SWIGTYPE_p_Mat33 transform_matrix_pri_to_glo(CooSys coosys) {
            SWIGTYPE_p_Mat33 ret = new SWIGTYPE_p_Mat33(quadariafebPINVOKE.PointState_transform_matrix_pri_to_glo(swigCPtr, CooSys.getCPtr(coosys)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending) throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// disp_pri offers three views: one component by index, an owning VecReal8 and an owning
        /// VectReal; ind is forwarded with no range check on the managed side.
        /// </summary>
        public double disp_pri(int ind) {
            double ret = quadariafebPINVOKE.PointState_disp_pri__SWIG_0(swigCPtr, ind);
            return ret;
        }
        
        public SWIGTYPE_p_VecReal8 disp_pri() {
            SWIGTYPE_p_VecReal8 ret = new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.PointState_disp_pri__SWIG_1(swigCPtr), true);
            return ret;
        }
        
        public VectReal disp_pri_vect() {
            VectReal ret = new VectReal(quadariafebPINVOKE.PointState_disp_pri_vect(swigCPtr), true);
            return ret;
        }
        
        /// <summary>
        /// force_pri follows the same three-way pattern as disp_pri, and ind is likewise unchecked
        /// here.
        /// </summary>
        public double force_pri(int ind) {
            double ret = quadariafebPINVOKE.PointState_force_pri__SWIG_0(swigCPtr, ind);
            return ret;
        }
        
        public SWIGTYPE_p_VecReal8 force_pri() {
            SWIGTYPE_p_VecReal8 ret = new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.PointState_force_pri__SWIG_1(swigCPtr), true);
            return ret;
        }
        
        public VectReal force_pri_vect() {
            VectReal ret = new VectReal(quadariafebPINVOKE.PointState_force_pri_vect(swigCPtr), true);
            return ret;
        }
        
        /// <summary>
        /// force_loc offers only the VecReal8 and VectReal forms, with no per-index overload.
        /// </summary>
        public SWIGTYPE_p_VecReal8 force_loc() {
            SWIGTYPE_p_VecReal8 ret = new SWIGTYPE_p_VecReal8(quadariafebPINVOKE.PointState_force_loc(swigCPtr), true);
            return ret;
        }
        
        public VectReal force_loc_vect() {
            VectReal ret = new VectReal(quadariafebPINVOKE.PointState_force_loc_vect(swigCPtr), true);
            return ret;
        }
    }
}
