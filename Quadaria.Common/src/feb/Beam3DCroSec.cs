/*
 * Wraps a native beam cross-section so managed code can build it, copy and clone it, compare it,
 * read its section values and convert vectors, coordinate systems and value arrays between the loc
 * and pri frames. Each member forwards to a quadariafebPINVOKE entry point and passes swigCPtr as
 * the native object. Ownership follows swigCMemOwn: public constructors create owned objects,
 * while wrappers returned by assign and clone do not own their target. Most calls check
 * SWIGPendingException afterwards and rethrow it as a managed exception; the plain accessors do
 * not. After Dispose or swigRelease the handle is zero, so later calls pass a null pointer.
 */
namespace feb
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Beam cross-section layered on Truss3DCroSec. Most overrides replace base behaviour by
    /// calling the Beam3DCroSec native entry points with this class's own handle.
    /// </summary>
    public class Beam3DCroSec : Truss3DCroSec
    {
        /// <summary>
        /// Handle to the native Beam3DCroSec. It is kept apart from the base class's handle, and
        /// Dispose sets it to zero.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// The base receives the pointer that Beam3DCroSec_SWIGUpcast returns for cPtr, while this
        /// class keeps cPtr itself. Each layer therefore holds its own handle. cMemoryOwn decides
        /// whether Dispose deletes the native object.
        /// </summary>
        internal Beam3DCroSec(IntPtr cPtr, bool cMemoryOwn) : base(quadariafebPINVOKE.Beam3DCroSec_SWIGUpcast(cPtr), cMemoryOwn)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null wrapper maps to a zero HandleRef, so passing null to any entry point below sends
        /// a null native pointer instead of throwing in managed code.
        /// </summary>
        internal static HandleRef getCPtr(Beam3DCroSec obj)
        {
            return (obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        /// <summary>
        /// Hands the native object to the caller. The wrapper gives up ownership and is disposed
        /// without deleting. Example: an owned wrapper returns its pointer, ends with swigCMemOwn
        /// false and a zero handle, and the native object lives on. A non-owning wrapper throws.
        /// Null gives a zero handle.
        /// </summary>
        internal static HandleRef swigRelease(Beam3DCroSec obj)
        {
            if (obj != null)
            {
                if (!obj.swigCMemOwn)
                    throw new ApplicationException("Cannot release ownership as memory is not owned");
                // The pointer has to be captured now, because the Dispose call below replaces
                // swigCPtr with a zero handle.
                HandleRef ptr = obj.swigCPtr;
                // Clearing ownership before Dispose means the native delete branch is skipped.
                obj.swigCMemOwn = false;
                obj.Dispose();
                return ptr;
            }
            else return new HandleRef(null, IntPtr.Zero);
        }

        /// <summary>
        /// The lock makes the check-delete-zero steps one unit per wrapper, so two concurrent
        /// Dispose calls cannot both delete. A second call finds a zero handle and only reaches
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // The flag is cleared before the delete call, so it already reads false
                        // for the base Dispose that runs after this block.
                        swigCMemOwn = false;
                        quadariafebPINVOKE.delete_Beam3DCroSec(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // The base runs on every call, even when this layer's handle was already zero, so
                // the base can clean up its own handle.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each public constructor passes true, so the new wrapper owns its native object and
        /// deletes it on Dispose. Shorter overloads call separate native constructors that take
        /// only the listed leading arguments.
        /// </summary>
        public Beam3DCroSec() : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_0(), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_, double A1, double A2, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_1(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_, A1, A2, Cw), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_, double A1, double A2) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_2(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_, A1, A2), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_, double A1) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_3(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_, A1), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_4(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_5(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_6(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_7(Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp), true)
        {
        }

        public Beam3DCroSec(Material material, double A, double Iyy, double Izz, double Iyz) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_8(Material.getCPtr(material), A, Iyy, Izz, Iyz), true)
        {
        }

        /// <summary>
        /// The overloads that take an id also check for a pending native exception, once the
        /// wrapper and base are fully built and own the object. A failure surfaces here as a thrown
        /// exception. The overloads without an id do no such check.
        /// </summary>
        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_, double A1, double A2, double Cw) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_9(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_, A1, A2, Cw), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_, double A1, double A2) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_10(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_, A1, A2), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_, double A1) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_11(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_, A1), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1, int family_idx_) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_12(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1, family_idx_), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2, double k1) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_13(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2, k1), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp, double k2) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_14(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp, k2), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz, double Ipp) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_15(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz, Ipp), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(SWIGTYPE_p_boost__uuids__uuid id, Material material, double A, double Iyy, double Izz, double Iyz) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_16(SWIGTYPE_p_boost__uuids__uuid.getCPtr(id), Material.getCPtr(material), A, Iyy, Izz, Iyz), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Copy constructor given a mapDict. The native side receives both pointers, and the new
        /// object is owned by this wrapper.
        /// </summary>
        public Beam3DCroSec(Beam3DCroSec arg, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_17(Beam3DCroSec.getCPtr(arg), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict)), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public Beam3DCroSec(Beam3DCroSec arg) : this(quadariafebPINVOKE.new_Beam3DCroSec__SWIG_18(Beam3DCroSec.getCPtr(arg)), true)
        {
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The returned wrapper is built with ownership false, so disposing it never deletes the
        /// native object it points to. It is created before the exception check, so a failure
        /// throws after that wrapper already exists.
        /// </summary>
        public Beam3DCroSec assign(Beam3DCroSec arg)
        {
            Beam3DCroSec ret = new Beam3DCroSec(quadariafebPINVOKE.Beam3DCroSec_assign(swigCPtr, Beam3DCroSec.getCPtr(arg)), false);
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// A zero native pointer comes back as null. Otherwise the clone is wrapped with ownership
        /// false, so this wrapper's Dispose does not delete it.
        /// </summary>
        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
        {
            IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            return (cPtr != IntPtr.Zero) ? new Beam3DCroSec(cPtr, false) : null;
        }

        public override DeepCloneable clone()
        {
            IntPtr cPtr = quadariafebPINVOKE.Beam3DCroSec_clone__SWIG_1(swigCPtr);
            return (cPtr != IntPtr.Zero) ? new Beam3DCroSec(cPtr, false) : null;
        }

        /// <summary>
        /// Copies from orig through the Beam3DCroSec entry point. orig is passed as an
        /// ElementCroSec handle, so any cross-section wrapper is accepted here. A native failure is
        /// rethrown.
        /// </summary>
        public override void copy(ElementCroSec orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict)
        {
            quadariafebPINVOKE.Beam3DCroSec_copy__SWIG_0(swigCPtr, ElementCroSec.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void copy(ElementCroSec orig)
        {
            quadariafebPINVOKE.Beam3DCroSec_copy__SWIG_1(swigCPtr, ElementCroSec.getCPtr(orig));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The comparison runs entirely on the native side. This wrapper only rethrows a pending
        /// native exception before returning the result.
        /// </summary>
        public override bool strongerThan(ElementCroSec other)
        {
            bool ret = quadariafebPINVOKE.Beam3DCroSec_strongerThan(swigCPtr, ElementCroSec.getCPtr(other));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// This accessor and the ones below down to k1 return a native double directly. None of
        /// them checks for a pending exception, so a native failure here is not rethrown.
        /// </summary>
        public double I1()
        {
            return quadariafebPINVOKE.Beam3DCroSec_I1(swigCPtr);
        }

        public double I2()
        {
            return quadariafebPINVOKE.Beam3DCroSec_I2(swigCPtr);
        }

        public double i1()
        {
            return quadariafebPINVOKE.Beam3DCroSec_i1(swigCPtr);
        }

        public double i2()
        {
            return quadariafebPINVOKE.Beam3DCroSec_i2(swigCPtr);
        }

        public double A1()
        {
            return quadariafebPINVOKE.Beam3DCroSec_A1(swigCPtr);
        }

        public double A2()
        {
            return quadariafebPINVOKE.Beam3DCroSec_A2(swigCPtr);
        }

        public double phi0()
        {
            return quadariafebPINVOKE.Beam3DCroSec_phi0(swigCPtr);
        }

        public double Ipp()
        {
            return quadariafebPINVOKE.Beam3DCroSec_Ipp(swigCPtr);
        }

        public double Cw()
        {
            return quadariafebPINVOKE.Beam3DCroSec_Cw(swigCPtr);
        }

        public double k2()
        {
            return quadariafebPINVOKE.Beam3DCroSec_k2(swigCPtr);
        }

        public double k1()
        {
            return quadariafebPINVOKE.Beam3DCroSec_k1(swigCPtr);
        }

        /// <summary>
        /// Visitor dispatch: the native object calls back into v. The second overload also returns
        /// the visitor's double result for element e and forces f.
        /// </summary>
        public override void accept(CroSecVisitor v)
        {
            quadariafebPINVOKE.Beam3DCroSec_accept__SWIG_0(swigCPtr, CroSecVisitor.getCPtr(v));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override double accept(CroSecVisitor_Utilization v, Element e, CSForceCollection f)
        {
            double ret = quadariafebPINVOKE.Beam3DCroSec_accept__SWIG_1(swigCPtr, CroSecVisitor_Utilization.getCPtr(v), Element.getCPtr(e), CSForceCollection.getCPtr(f));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Unlike the in-place overloads further down, the Vec3d and CooSys versions return a new
        /// wrapper built with ownership true, so the caller must dispose it.
        /// </summary>
        public override Vec3d loc_to_pri(Vec3d v)
        {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_0(swigCPtr, Vec3d.getCPtr(v)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public override Vec3d pri_to_loc(Vec3d v)
        {
            Vec3d ret = new Vec3d(quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_0(swigCPtr, Vec3d.getCPtr(v)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// The pointer overloads return nothing. Any effect is on the passed native values or on
        /// this object, through the Beam3DCroSec entry point with the matching overload suffix.
        /// </summary>
        public virtual void loc_to_pri(SWIGTYPE_p_double x, SWIGTYPE_p_double y)
        {
            quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_1(swigCPtr, SWIGTYPE_p_double.getCPtr(x), SWIGTYPE_p_double.getCPtr(y));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void pri_to_loc(SWIGTYPE_p_double x, SWIGTYPE_p_double y)
        {
            quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_1(swigCPtr, SWIGTYPE_p_double.getCPtr(x), SWIGTYPE_p_double.getCPtr(y));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void loc_to_pri(SWIGTYPE_p_VecReal6 vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal6.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void pri_to_loc(SWIGTYPE_p_VecReal6 vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_2(swigCPtr, SWIGTYPE_p_VecReal6.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void loc_to_pri(SWIGTYPE_p_VecReal8 vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_3(swigCPtr, SWIGTYPE_p_VecReal8.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void pri_to_loc(SWIGTYPE_p_VecReal8 vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_3(swigCPtr, SWIGTYPE_p_VecReal8.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void loc_to_pri(SWIGTYPE_p_VecReal12 vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_4(swigCPtr, SWIGTYPE_p_VecReal12.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void pri_to_loc(SWIGTYPE_p_VecReal12 vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_4(swigCPtr, SWIGTYPE_p_VecReal12.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void loc_to_pri(SWIGTYPE_p_VecReal vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_5(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void pri_to_loc(SWIGTYPE_p_VecReal vec)
        {
            quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_5(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(vec));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override CooSys loc_to_pri(CooSys coosys_loc)
        {
            CooSys ret = new CooSys(quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_6(swigCPtr, CooSys.getCPtr(coosys_loc)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public override CooSys pri_to_loc(CooSys coosys_loc)
        {
            CooSys ret = new CooSys(quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_6(swigCPtr, CooSys.getCPtr(coosys_loc)), true);
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Same in-place pattern for a VecVecReal: only the native pointer is passed, and a pending
        /// native exception is rethrown.
        /// </summary>
        public override void loc_to_pri(SWIGTYPE_p_VecVecReal vecs)
        {
            quadariafebPINVOKE.Beam3DCroSec_loc_to_pri__SWIG_7(swigCPtr, SWIGTYPE_p_VecVecReal.getCPtr(vecs));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void pri_to_loc(SWIGTYPE_p_VecVecReal vecs)
        {
            quadariafebPINVOKE.Beam3DCroSec_pri_to_loc__SWIG_7(swigCPtr, SWIGTYPE_p_VecVecReal.getCPtr(vecs));
            if (quadariafebPINVOKE.SWIGPendingException.Pending)
                throw quadariafebPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Reads a single double from the native object with no pending-exception check, like the
        /// accessors above.
        /// </summary>
        public override double phi_x_pri_to_loc()
        {
            return quadariafebPINVOKE.Beam3DCroSec_phi_x_pri_to_loc(swigCPtr);
        }
    }
}
