/*
 * Wraps the native general element implementation that ElementStraightLine extends. It gives
 * managed code access to nodes, vertexes, material, eccentricities, loads, per-load-case results
 * (forces, displacements, strains, deflections, energies, work) and the active flag. Every method
 * forwards the stored native pointer through quadariaPINVOKE. Overloads come in pairs or triples,
 * and the shorter form calls its own native entry point rather than supplying a managed default.
 * Node, vertexes, material, eccentricity and local force or displacement results are wrapped
 * without ownership. Vec3d, VectStrain, CroSecStrain, VectVec3d and VectReal results are wrapped
 * with ownership. Calls that take native containers, or that set material or eccentricity, rethrow
 * pending native exceptions.
 */
namespace feb {
    using System;
    using System.Runtime.InteropServices;

    public class Element_Impl : Element {
        /// <summary>
        /// Native pointer typed as Element_Impl, separate from the upcast pointer kept by Element
        /// and zeroed by Dispose.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// Element receives the pointer converted by the upcast call, while this class keeps the
        /// original for Element_Impl entry points.
        /// </summary>
        internal Element_Impl(IntPtr cPtr, bool cMemoryOwn) : base(quadariaPINVOKE.Element_Impl_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(Element_Impl obj) {
            // A null wrapper yields a zero handle so it can be passed to native calls.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~Element_Impl() {
            Dispose();
        }

        /// <summary>
        /// Under a lock, the native object is deleted only if the inherited ownership flag is set.
        /// The flag is cleared first, and the handle is zeroed afterwards, so a later call or the
        /// finalizer finds nothing left to delete before base.Dispose runs.
        /// </summary>
        public override void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        quadariaPINVOKE.delete_Element_Impl(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// Copies from orig into this element. The mapDict overload also passes a native
        /// pointer-keyed map, and both overloads rethrow native errors.
        /// </summary>
        public override void copy(Element orig, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
            quadariaPINVOKE.Element_Impl_copy__SWIG_0(swigCPtr, Element.getCPtr(orig), SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
            if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void copy(Element orig) {
            quadariaPINVOKE.Element_Impl_copy__SWIG_1(swigCPtr, Element.getCPtr(orig));
            if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override DeepCloneable clone(SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t mapDict) {
          IntPtr cPtr = quadariaPINVOKE.Element_Impl_clone__SWIG_0(swigCPtr, SWIGTYPE_p_std__mapT_void_const_p_void_p_std__lessT_void_const_p_t_t.getCPtr(mapDict));
          // The clone is wrapped without ownership and is null on a zero pointer.
          Element_Impl ret = (cPtr == IntPtr.Zero) ? null : new Element_Impl(cPtr, false);
          return ret;
        }

        public override DeepCloneable clone() {
          IntPtr cPtr = quadariaPINVOKE.Element_Impl_clone__SWIG_1(swigCPtr);
          Element_Impl ret = (cPtr == IntPtr.Zero) ? null : new Element_Impl(cPtr, false);
          return ret;
        }

        public override Node node(uint id) {
          // There is no null check here, so a zero pointer gives a Node wrapping zero, not null.
          // id is unsigned, while setNode below takes a signed id.
          Node ret = new Node(quadariaPINVOKE.Element_Impl_node(swigCPtr, id), false);
          return ret;
        }

        /// <summary>
        /// Hands the new node's handle to the native element; a null node is passed as a zero
        /// handle.
        /// </summary>
        public override void setNode(int id, Node new_node) {
          quadariaPINVOKE.Element_Impl_setNode(swigCPtr, id, Node.getCPtr(new_node));
        }

        public override SWIGTYPE_p_std__vectorT_geom__Vertex_p_t vertexes() {
          // The vertex list is wrapped without ownership and without a null check. vertexSet, in
          // contrast, returns null on a zero pointer.
          SWIGTYPE_p_std__vectorT_geom__Vertex_p_t ret = new SWIGTYPE_p_std__vectorT_geom__Vertex_p_t(quadariaPINVOKE.Element_Impl_vertexes(swigCPtr), false);
          return ret;
        }

        public override VertexSet vertexSet() {
          IntPtr cPtr = quadariaPINVOKE.Element_Impl_vertexSet(swigCPtr);
          VertexSet ret = (cPtr == IntPtr.Zero) ? null : new VertexSet(cPtr, false);
          return ret;
        }

        public override double weight_per_unit() {
          double ret = quadariaPINVOKE.Element_Impl_weight_per_unit(swigCPtr);
          return ret;
        }

        public override bool openTopology() {
          bool ret = quadariaPINVOKE.Element_Impl_openTopology(swigCPtr);
          return ret;
        }

        public override Vec3d direction(uint edge_ind) {
          // Each direction and centerPoint result is a Vec3d owned by its wrapper. The edge_ind
          // overload and the parameterless one call separate native functions.
          Vec3d ret = new Vec3d(quadariaPINVOKE.Element_Impl_direction__SWIG_0(swigCPtr, edge_ind), true);
          return ret;
        }

        public override Vec3d direction() {
          Vec3d ret = new Vec3d(quadariaPINVOKE.Element_Impl_direction__SWIG_1(swigCPtr), true);
          return ret;
        }

        public override Vec3d centerPoint() {
          Vec3d ret = new Vec3d(quadariaPINVOKE.Element_Impl_centerPoint(swigCPtr), true);
          return ret;
        }

        /// <summary>
        /// Passes the handles of both containers and rethrows any native error.
        /// </summary>
        public override void add_split_ind(VectElem elems, VectSizeT inds) {
          quadariaPINVOKE.Element_Impl_add_split_ind(swigCPtr, VectElem.getCPtr(elems), VectSizeT.getCPtr(inds));
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Two overloads: one with no argument and one with a signed ind, each calling its own
        /// native getter.
        /// </summary>
        public override uint splitElemInd() {
          uint ret = quadariaPINVOKE.Element_Impl_splitElemInd__SWIG_0(swigCPtr);
          return ret;
        }

        public override uint splitElemInd(int ind) {
          uint ret = quadariaPINVOKE.Element_Impl_splitElemInd__SWIG_1(swigCPtr, ind);
          return ret;
        }

        /// <summary>
        /// Needs the model handle as well as the index, and returns an owned Vec3d.
        /// </summary>
        public override Vec3d boundaryPoint(Model femodel, uint ind) {
          Vec3d ret = new Vec3d(quadariaPINVOKE.Element_Impl_boundaryPoint(swigCPtr, Model.getCPtr(femodel), ind), true);
          return ret;
        }

        /// <summary>
        /// The overload with new_ind sends that value and returns the native result; the empty
        /// overload calls a separate getter.
        /// </summary>
        public override uint ind(uint new_ind) {
          uint ret = quadariaPINVOKE.Element_Impl_ind__SWIG_0(swigCPtr, new_ind);
          return ret;
        }

        public override uint ind() {
          uint ret = quadariaPINVOKE.Element_Impl_ind__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// setActive and setInactive change only the native flag that isActive reads back; none of
        /// the three checks for native exceptions.
        /// </summary>
        public override void setActive() {
          quadariaPINVOKE.Element_Impl_setActive(swigCPtr);
        }

        public override void setInactive() {
          quadariaPINVOKE.Element_Impl_setInactive(swigCPtr);
        }

        public override bool isActive() {
          bool ret = quadariaPINVOKE.Element_Impl_isActive(swigCPtr);
          return ret;
        }

        public override uint nNodes() {
          uint ret = quadariaPINVOKE.Element_Impl_nNodes(swigCPtr);
          return ret;
        }

        /// <summary>
        /// The returned vector is wrapped without ownership. localDisp below follows the same
        /// pattern with the same unsigned lc and node_ind.
        /// </summary>
        public override SWIGTYPE_p_VecReal localForce(uint lc, uint node_ind) {
          SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Element_Impl_localForce(swigCPtr, lc, node_ind), false);
          return ret;
        }

        public override SWIGTYPE_p_VecReal localDisp(uint lc, uint node_ind) {
          SWIGTYPE_p_VecReal ret = new SWIGTYPE_p_VecReal(quadariaPINVOKE.Element_Impl_localDisp(swigCPtr, lc, node_ind), false);
          return ret;
        }

        /// <summary>
        /// Number of load cases as reported by the native element.
        /// </summary>
        public override uint lcNum() {
          uint ret = quadariaPINVOKE.Element_Impl_lcNum(swigCPtr);
          return ret;
        }

        /// <summary>
        /// axialNormalForce, axialStrain, maxInteriorDeflection and the energy methods take a
        /// signed lc. Their parameterless overloads call separate entry points.
        /// </summary>
        public override double axialNormalForce(int lc) {
          double ret = quadariaPINVOKE.Element_Impl_axialNormalForce__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double axialNormalForce() {
          double ret = quadariaPINVOKE.Element_Impl_axialNormalForce__SWIG_1(swigCPtr);
          return ret;
        }

        public override double axialStrain(int lc) {
          double ret = quadariaPINVOKE.Element_Impl_axialStrain__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double axialStrain() {
          double ret = quadariaPINVOKE.Element_Impl_axialStrain__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// The two position-based overloads return an owned VectStrain and rethrow native errors.
        /// The two lc-only overloads below return an owned CroSecStrain and do no check.
        /// </summary>
        public override VectStrain strain(SWIGTYPE_p_VecReal pos, uint lc) {
          VectStrain ret = new VectStrain(quadariaPINVOKE.Element_Impl_strain__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public override VectStrain strain(SWIGTYPE_p_VecReal pos) {
          VectStrain ret = new VectStrain(quadariaPINVOKE.Element_Impl_strain__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public override CroSecStrain strain(uint lc) {
          CroSecStrain ret = new CroSecStrain(quadariaPINVOKE.Element_Impl_strain__SWIG_2(swigCPtr, lc), true);
          return ret;
        }

        public override CroSecStrain strain() {
          CroSecStrain ret = new CroSecStrain(quadariaPINVOKE.Element_Impl_strain__SWIG_3(swigCPtr), true);
          return ret;
        }

        public override double maxInteriorDeflection(int lc) {
          double ret = quadariaPINVOKE.Element_Impl_maxInteriorDeflection__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double maxInteriorDeflection() {
          double ret = quadariaPINVOKE.Element_Impl_maxInteriorDeflection__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// Deflections at the positions in pos come back as an owned VectVec3d. Both overloads
        /// rethrow native errors.
        /// </summary>
        public override VectVec3d deflection(SWIGTYPE_p_VecReal pos, int lc) {
          VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_Impl_deflection__SWIG_0(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos), lc), true);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public override VectVec3d deflection(SWIGTYPE_p_VecReal pos) {
          VectVec3d ret = new VectVec3d(quadariaPINVOKE.Element_Impl_deflection__SWIG_1(swigCPtr, SWIGTYPE_p_VecReal.getCPtr(pos)), true);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public override void updatePosition() {
          quadariaPINVOKE.Element_Impl_updatePosition(swigCPtr);
        }

        public override VectStrain strainsOnAxis(uint n, uint lc) {
          VectStrain ret = new VectStrain(quadariaPINVOKE.Element_Impl_strainsOnAxis(swigCPtr, n, lc), true);
          return ret;
        }

        /// <summary>
        /// axialDeformationEnergy, bendingEnergy and elastEnergy each pair a signed lc overload
        /// with a parameterless one.
        /// </summary>
        public override double axialDeformationEnergy(int lc) {
          double ret = quadariaPINVOKE.Element_Impl_axialDeformationEnergy__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double axialDeformationEnergy() {
          double ret = quadariaPINVOKE.Element_Impl_axialDeformationEnergy__SWIG_1(swigCPtr);
          return ret;
        }

        public override double bendingEnergy(int lc) {
          double ret = quadariaPINVOKE.Element_Impl_bendingEnergy__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double bendingEnergy() {
          double ret = quadariaPINVOKE.Element_Impl_bendingEnergy__SWIG_1(swigCPtr);
          return ret;
        }

        public override double elastEnergy(int lc) {
          double ret = quadariaPINVOKE.Element_Impl_elastEnergy__SWIG_0(swigCPtr, lc);
          return ret;
        }

        public override double elastEnergy() {
          double ret = quadariaPINVOKE.Element_Impl_elastEnergy__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// Three overloads: two load cases, one, or none. Each calls its own native function.
        /// </summary>
        public override double work(int lc1, int lc2) {
          double ret = quadariaPINVOKE.Element_Impl_work__SWIG_0(swigCPtr, lc1, lc2);
          return ret;
        }

        public override double work(int lc1) {
          double ret = quadariaPINVOKE.Element_Impl_work__SWIG_1(swigCPtr, lc1);
          return ret;
        }

        public override double work() {
          double ret = quadariaPINVOKE.Element_Impl_work__SWIG_2(swigCPtr);
          return ret;
        }

        /// <summary>
        /// The material comes back without ownership and without a null check.
        /// </summary>
        public override Material material() {
          Material ret = new Material(quadariaPINVOKE.Element_Impl_material__SWIG_0(swigCPtr), false);
          return ret;
        }

        /// <summary>
        /// Passes the new material's handle, rethrows any native error, then returns a non-owning
        /// wrapper of the native result.
        /// </summary>
        public override Material material(Material mat) {
          Material ret = new Material(quadariaPINVOKE.Element_Impl_material__SWIG_1(swigCPtr, Material.getCPtr(mat)), false);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// The getter wraps without a null check. The overload with ecce sends the new
        /// eccentricity's handle and rethrows native errors.
        /// </summary>
        public override Eccentricity eccNum(uint ind) {
          Eccentricity ret = new Eccentricity(quadariaPINVOKE.Element_Impl_eccNum__SWIG_0(swigCPtr, ind), false);
          return ret;
        }

        public override Eccentricity eccNum(uint ind, Eccentricity ecce) {
          Eccentricity ret = new Eccentricity(quadariaPINVOKE.Element_Impl_eccNum__SWIG_1(swigCPtr, ind, Eccentricity.getCPtr(ecce)), false);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public override bool allowIntersection() {
          bool ret = quadariaPINVOKE.Element_Impl_allowIntersection__SWIG_0(swigCPtr);
          return ret;
        }

        /// <summary>
        /// The overload with flg passes the flag and returns the native result; the empty overload
        /// calls a separate getter.
        /// </summary>
        public override bool allowIntersection(bool flg) {
          bool ret = quadariaPINVOKE.Element_Impl_allowIntersection__SWIG_1(swigCPtr, flg);
          return ret;
        }

        /// <summary>
        /// Both overloads pass the load-case container handle and rethrow native errors; lambda is
        /// sent only by the first.
        /// </summary>
        public override void updateFext(SWIGTYPE_p_VecLCModel load_cases, double lambda) {
          quadariaPINVOKE.Element_Impl_updateFext__SWIG_0(swigCPtr, SWIGTYPE_p_VecLCModel.getCPtr(load_cases), lambda);
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void updateFext(SWIGTYPE_p_VecLCModel load_cases) {
          quadariaPINVOKE.Element_Impl_updateFext__SWIG_1(swigCPtr, SWIGTYPE_p_VecLCModel.getCPtr(load_cases));
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Passes both container handles and rethrows any native error.
        /// </summary>
        public override void updateDeadWeight(VectReal dead_weights, SWIGTYPE_p_VecLCModel load_cases) {
          quadariaPINVOKE.Element_Impl_updateDeadWeight(swigCPtr, VectReal.getCPtr(dead_weights), SWIGTYPE_p_VecLCModel.getCPtr(load_cases));
          if (quadariaPINVOKE.SWIGPendingException.Pending) throw quadariaPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void updateFint() {
          quadariaPINVOKE.Element_Impl_updateFint(swigCPtr);
        }

        public override bool loadCase_has_weight(uint ind) {
          bool ret = quadariaPINVOKE.Element_Impl_loadCase_has_weight(swigCPtr, ind);
          return ret;
        }

        /// <summary>
        /// Returns an owned Vec3d for load-case index ind; loadCase_has_weight above takes the same
        /// index.
        /// </summary>
        public override Vec3d loadCase_weight(uint ind) {
          Vec3d ret = new Vec3d(quadariaPINVOKE.Element_Impl_loadCase_weight(swigCPtr, ind), true);
          return ret;
        }

        public override void clearLoads() {
          quadariaPINVOKE.Element_Impl_clearLoads(swigCPtr);
        }

        /// <summary>
        /// The load's handle is passed with the unsigned load case; clearLoads and add do no
        /// pending-exception check.
        /// </summary>
        public override void add(uint lc, Load load) {
          quadariaPINVOKE.Element_Impl_add(swigCPtr, lc, Load.getCPtr(load));
        }

        /// <summary>
        /// One overload takes a signed ind and the other takes none; each calls its own native
        /// getter.
        /// </summary>
        public override int id_num(int ind) {
          int ret = quadariaPINVOKE.Element_Impl_id_num__SWIG_0(swigCPtr, ind);
          return ret;
        }

        public override int id_num() {
          int ret = quadariaPINVOKE.Element_Impl_id_num__SWIG_1(swigCPtr);
          return ret;
        }

        /// <summary>
        /// The result is a VectReal owned by its wrapper. lc and node_ind are signed here, unlike
        /// localForce's unsigned parameters.
        /// </summary>
        public override VectReal SWIG_localForceState(int lc, int node_ind) {
          VectReal ret = new VectReal(quadariaPINVOKE.Element_Impl_SWIG_localForceState(swigCPtr, lc, node_ind), true);
          return ret;
        }

        /// <summary>
        /// Returns the native integer type code as is.
        /// </summary>
        public override int SWIG_typeid() {
          int ret = quadariaPINVOKE.Element_Impl_SWIG_typeid(swigCPtr);
          return ret;
        }

        public override double SWIG_NII_value() {
          double ret = quadariaPINVOKE.Element_Impl_SWIG_NII_value(swigCPtr);
          return ret;
        }
    }
}
