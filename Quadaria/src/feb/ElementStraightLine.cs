/*
 * Exposes a native straight-line element to managed code. This covers geometry (length, segment,
 * axis points, coordinate system), buckling lengths, strains and deflections per load case,
 * splitting at a node or position, load updates and interior states. Each method passes the stored
 * native pointer and its arguments to quadariaPINVOKE and wraps the result. Pointers to native
 * objects such as the edge, segment, vertex, node, coordinate system and point state are wrapped
 * without ownership and become null on a zero pointer. Value results such as Vec3d, VectVec3d and
 * VectStrain are wrapped with ownership. copy, addDeflection, updateFext and interiorStates
 * rethrow pending native exceptions.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;

    public class ElementStraightLine : Element_Impl {
        /// <summary>
        /// Native pointer typed as ElementStraightLine. It is kept apart from the upcast pointer
        /// held by Element_Impl and is reset to zero by Dispose.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// The upcast pointer goes to Element_Impl, while this class stores the original one for
        /// its own entry points.
        /// </summary>
        internal ElementStraightLine(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.ElementStraightLine_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(ElementStraightLine obj) {
            // A null argument becomes a zero handle rather than a NullReferenceException.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~ElementStraightLine() {
            Dispose();
        }

        /// <summary>
        /// Runs under a lock. The inherited ownership flag is cleared before the native delete, and
        /// the handle is zeroed afterwards, so repeated calls, or a call followed by the finalizer,
        /// delete at most once. base.Dispose then handles the Element_Impl pointer.
        /// </summary>
        public override void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariaPINVOKE.delete_ElementStraightLine(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// Copies from orig into this native element. The overload with mapDict also passes the
        /// handle of a native map keyed by const void pointers; both overloads rethrow any native
        /// error after the call.
        /// </summary>
        public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            quadariaPINVOKE.ElementStraightLine_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void copy(Element orig) {
            quadariaPINVOKE.ElementStraightLine_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
            if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
          // The clone comes back wrapped without ownership, so disposing it does not delete the
          // native copy; a zero pointer gives null.
          ElementStraightLine ret = (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
          return ret;
        }

        public override DeepCloneable clone() {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_clone__SWIG_1(swigCPtr);
          ElementStraightLine ret = (cPtr == IntPtr.Zero) ? null : new ElementStraightLine(cPtr, false);
          return ret;
        }

        public Edge edge() {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_edge(swigCPtr);
          // Wraps the native edge without ownership, or returns null if the pointer is zero;
          // segment, nearNode and coosys follow the same rule.
          Edge ret = (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, false);
          return ret;
        }

        public override double characteristicLength() {
          double ret = quadariaPINVOKE.ElementStraightLine_characteristicLength(swigCPtr);
          return ret;
        }

        public virtual double length() {
          double ret = quadariaPINVOKE.ElementStraightLine_length(swigCPtr);
          return ret;
        }

        public virtual SWIGTYPE_p_geom__Seg3d segment() {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_segment(swigCPtr);
          SWIGTYPE_p_geom__Seg3d ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_geom__Seg3d(cPtr, false);
          return ret;
        }

        /// <summary>
        /// Sends the node handle and the distance limit unchanged. A zero pointer from the native
        /// side becomes null, so callers must check the result before using it.
        /// </summary>
        public virtual Vertex nearNode(Vertex node, double lim_distance) {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_nearNode(swigCPtr, Vertex.getCPtr(node), lim_distance);
          Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, false);
          return ret;
        }

        public override CooSys coosys() {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_coosys(swigCPtr);
          CooSys ret = (cPtr == IntPtr.Zero) ? null : new CooSys(cPtr, false);
          return ret;
        }

        /// <summary>
        /// updateCooSys, updatePosition and updateDisplacements return nothing and do no
        /// pending-exception check after the native call.
        /// </summary>
        public override void updateCooSys() {
          quadariaPINVOKE.ElementStraightLine_updateCooSys(swigCPtr);
        }

        public override void updatePosition() {
          quadariaPINVOKE.ElementStraightLine_updatePosition(swigCPtr);
        }

        public override VectVec3d pointsOnAxis(uint n, bool with_ecce) {
          // The returned vector is wrapped with ownership true, so this wrapper is responsible for
          // releasing the native vector it receives. n is passed through as an unsigned count, and
          // the overload without with_ecce calls its own entry point.
          VectVec3d ret = new VectVec3d(quadariaPINVOKE.ElementStraightLine_pointsOnAxis__SWIG_0(swigCPtr, n, with_ecce), true);
          return ret;
        }

        public override VectVec3d pointsOnAxis(uint n) {
          VectVec3d ret = new VectVec3d(quadariaPINVOKE.ElementStraightLine_pointsOnAxis__SWIG_1(swigCPtr, n), true);
          return ret;
        }

        /// <summary>
        /// The returned point is owned by the new Vec3d wrapper. pos and with_ecce go through
        /// unchanged, and the shorter overload calls a separate native function.
        /// </summary>
        public override Vec3d pointOnAxis(double pos, bool with_ecce) {
          Vec3d ret = new Vec3d(quadariaPINVOKE.ElementStraightLine_pointOnAxis__SWIG_0(swigCPtr, pos, with_ecce), true);
          return ret;
        }

        public override Vec3d pointOnAxis(double pos) {
          Vec3d ret = new Vec3d(quadariaPINVOKE.ElementStraightLine_pointOnAxis__SWIG_1(swigCPtr, pos), true);
          return ret;
        }

        /// <summary>
        /// bucklingLengthZ, bucklingLengthY and bucklingLengthLT each call a distinct native getter
        /// and return its double as is.
        /// </summary>
        public double bucklingLengthZ() {
          double ret = quadariaPINVOKE.ElementStraightLine_bucklingLengthZ(swigCPtr);
          return ret;
        }

        public double bucklingLengthY() {
          double ret = quadariaPINVOKE.ElementStraightLine_bucklingLengthY(swigCPtr);
          return ret;
        }

        public double bucklingLengthLT() {
          double ret = quadariaPINVOKE.ElementStraightLine_bucklingLengthLT(swigCPtr);
          return ret;
        }

        /// <summary>
        /// Here lc is a signed int, unlike the unsigned lc taken by strainsOnAxis, addDeflection
        /// and interiorState.
        /// </summary>
        public override double axialStrain(int lc) {
          double ret = quadariaPINVOKE.ElementStraightLine_axialStrain__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double axialStrain() {
          double ret = quadariaPINVOKE.ElementStraightLine_axialStrain__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// Both split methods take the model handle and a tolerance. Each returns a non-owning Node
        /// wrapper, or null when the native call returns a zero pointer.
        /// </summary>
        public override Node splitAtNode(Model model, Node new_node, double split_tolerance) {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_splitAtNode(swigCPtr, Model.getCPtr(model), Node.getCPtr(new_node), split_tolerance);
          Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
          return ret;
        }

        public override Node split(Model model, double position, double split_tolerance) {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_split(swigCPtr, Model.getCPtr(model), position, split_tolerance);
          Node ret = (cPtr == IntPtr.Zero) ? null : new Node(cPtr, false);
          return ret;
        }

        /// <summary>
        /// The native call receives the handle of p rather than a copy made here. The overload
        /// without factor calls its own entry point, and both rethrow native errors.
        /// </summary>
        public override void addDeflection(VectVec3d p, uint lc, double factor) {
          quadariaPINVOKE.ElementStraightLine_addDeflection__SWIG_0(swigCPtr, VectVec3d.getCPtr(p), lc, factor);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void addDeflection(VectVec3d p, uint lc) {
          quadariaPINVOKE.ElementStraightLine_addDeflection__SWIG_1(swigCPtr, VectVec3d.getCPtr(p), lc);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The strain vector is wrapped with ownership; n and lc are both unsigned.
        /// </summary>
        public override VectStrain strainsOnAxis(uint n, uint lc) {
          VectStrain ret = new VectStrain(quadariaPINVOKE.ElementStraightLine_strainsOnAxis(swigCPtr, n, lc), true);
          return ret;
        }

        /// <summary>
        /// Passes the load-case container handle and, in the first overload, lambda. Any exception
        /// recorded natively is rethrown before returning.
        /// </summary>
        public override void updateFext(SWIGTYPE_p_VecLCModel load_cases, double lambda) {
          quadariaPINVOKE.ElementStraightLine_updateFext__SWIG_0(swigCPtr, SWIGTYPE_p_VecLCModel.getCPtr(load_cases), lambda);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void updateFext(SWIGTYPE_p_VecLCModel load_cases) {
          quadariaPINVOKE.ElementStraightLine_updateFext__SWIG_1(swigCPtr, SWIGTYPE_p_VecLCModel.getCPtr(load_cases));
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void updateDisplacements() {
          quadariaPINVOKE.ElementStraightLine_updateDisplacements(swigCPtr);
        }

        /// <summary>
        /// Returns a non-owning PointState for load case lc at position pos, or null on a zero
        /// pointer.
        /// </summary>
        public override PointState interiorState(uint lc, double pos) {
          IntPtr cPtr = quadariaPINVOKE.ElementStraightLine_interiorState(swigCPtr, lc, pos);
          PointState ret = (cPtr == IntPtr.Zero) ? null : new PointState(cPtr, false);
          return ret;
        }

        public override SWIGTYPE_p_std__vectorT_PointState_p_t interiorStates(VectSizeT lc_vec, VectReal pos_vec) {
          // The result vector is wrapped with ownership before the pending-exception check. If
          // that check throws, the new wrapper is left for its finalizer to release.
          SWIGTYPE_p_std__vectorT_PointState_p_t ret = new SWIGTYPE_p_std__vectorT_PointState_p_t(quadariaPINVOKE.ElementStraightLine_interiorStates(swigCPtr, VectSizeT.getCPtr(lc_vec), VectReal.getCPtr(pos_vec)), true);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// The overload with nII passes that value to the native side and returns the native
        /// result. The empty overload calls a separate entry point with no value.
        /// </summary>
        public double NII(double nII) {
          double ret = quadariaPINVOKE.ElementStraightLine_NII__SWIG_0(swigCPtr, nII);
          return ret;
        }

        public double NII() {
          double ret = quadariaPINVOKE.ElementStraightLine_NII__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// Overrides the base accessor with this class's own native entry point.
        /// </summary>
        public override double SWIG_NII_value() {
          double ret = quadariaPINVOKE.ElementStraightLine_SWIG_NII_value(swigCPtr);
          return ret;
        }
    }
}
