/*
 * Turns the model's loads into IFC structural actions through visitor callbacks, and builds load
 * combinations and support conditions. Each visit either warns and skips the load, or does the
 * following: it finds the IFC curve member (through _elementMemberMap) or node connection (through
 * EnsureNode) that the load acts on, builds an IFC load value in export units, and wraps it in a
 * point or curve action. That action is connected to the member or connection and registered under
 * the load case name. A member must already be in _elementMemberMap when its loads are visited, or
 * those loads only produce a warning. Supports are first merged into a per-node state, and that
 * state is then written as a boundary node condition for the selected schema.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Loads.ModalLoads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.StructuralAnalysisDomain;
using Xbim.Ifc4.StructuralLoadResource;
using Xbim.Ifc4.SharedBldgElements;

namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// Builds an IFC structural analysis model (IFC2x3 or IFC4).
    /// </summary>
    internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, IModelLoadVisitor<ModelElement>
    {
        #region IModelLoadVisitor implementation

        // The following load types have no IFC counterpart in this export. They are reported as
        // model warnings and not exported.

        public void VisitConcentratedForce(ConcentratedForce load, double f, ModelElement element)
        {
            // Passing true makes the load vector scale by _toForce. Passing false in
            // VisitConcentratedMoment makes it scale by _toMoment.
            BuildConcentratedAction(load, element, true);
        }

        public void VisitConcentratedMoment(ConcentratedMoment load, double f, ModelElement element)
        {
            BuildConcentratedAction(load, element, false);
        }

        // Gravity is written with its load case (BuildLoadCase), and load case combinations are
        // built from the model's combination collection, so visiting them adds nothing.
        public void VisitGravityLoad(GravityLoad l, double f, ModelElement e) { }

        public void VisitLoadCaseCombination(BuilderLoadCaseCombination l, double f, ModelElement e) { }

        public void VisitLoadCaseCombinationOptions(BuilderLoadCaseOptions l, double f, ModelElement e) { }

        public void VisitLoadCaseCombinationProperties(BuilderLoadCaseProperties l, double f, ModelElement e) { }

        public void VisitImperfectionLoad(Imperfection l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        public void VisitMeshLoad(MeshLoad l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        public void VisitMeshPointLoad(Mesh_PointLoad load, double f, ModelElement element)
        {
            // Takes the same node-based path as VisitPointLoad, so the load ends up on a node
            // connection rather than on a member.
            BuildPointAction(load, element, true);
        }

        public void VisitMeshUniformDistLoad(Mesh_DistributedForce load, double f, ModelElement element)
        {
            // Shares the distributed-load path with the polylinear force and moment visits. It
            // only produces an action when the element is a straight line with a mapped member.
            BuildDistributedAction(load, element, true);
        }

        public void VisitPointLoad(PointLoad load, double f, ModelElement element)
        {
            BuildPointAction(load, element, true);
        }

        public void VisitPointDisplacement(PointDisplacement displacement, double f, ModelElement element)
        {
            // Passing false sends the displacement into the IfcStructuralLoadSingleDisplacement
            // branch of BuildPointAction.
            BuildPointAction(displacement, element, false);
        }

        public void VisitPointMassLoad(PointMass l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        public void VisitEigenModeLoad(EigenModeLoad l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        public void VisitPolylinearForce(DistributedForce load, double f, ModelElement element)
        {
            BuildDistributedAction(load, element, true);
        }

        public void VisitPolylinearMoment(DistributedMoment load, double f, ModelElement element)
        {
            BuildDistributedAction(load, element, false);
        }

        public void VisitRotationalGap(RotationalGap l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        public void VisitStrainLoad(StrainLoad l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        public void VisitTemperatureLoad(TemperatureLoad load, double f, ModelElement element)
        {
            // The temperature action needs a mapped member. If there is none, the load is reported
            // and nothing is created.
            IIfcStructuralCurveMember member = MemberOf(element);
            if (member == null) { WarnNoMember(load); return; }
            // The temperature difference incT is written as it is, with no unit factor applied.
            var temperature = New<IIfcStructuralLoadTemperature>(t => t.DeltaTConstant = new IfcThermodynamicTemperatureMeasure(load.incT));
            IIfcStructuralCurveAction action = CurveAction(a =>
            {
                a.AppliedLoad = temperature;
                a.GlobalOrLocal = IfcGlobalOrLocalEnum.GLOBAL_COORDS;
                a.DestabilizingLoad = new IfcBoolean(false);
                a.ProjectedOrTrue = IfcProjectedOrTrueLengthEnum.TRUE_LENGTH;
                // An edge representation is attached only for a straight line with at least two
                // nodes. For any other element the action has no representation.
                if (element is ModelElementStraightLine line && line.node_inds.Count >= 2) a.Representation = EdgeShape(line);
                // PredefinedType is set only for IFC4. IFC2x3 curve actions are left without it.
                if (IsIfc4) a.PredefinedType = IfcStructuralCurveActivityTypeEnum.CONST;
            });
            ConnectActivity(member, action);
            RegisterAction(load.LcName, action);
        }

        public void VisitTranslationalGap(TranslationalGap l, double f, ModelElement e)
        {
            WarnNotSupportedLoad(l);
        }

        #endregion

        #region Loads

        /// <summary>
        /// A single force / single moment, applied at a beam position.
        /// </summary>
        void BuildConcentratedAction(ConcentratedLoad load, ModelElement element, bool isForce)
        {
            IIfcStructuralCurveMember member = MemberOf(element);
            // The member must be mapped, and the element must be a straight line with at least two
            // nodes. If any check fails, the load is reported and no action is created.
            if (member == null || !(element is ModelElementStraightLine line) || line.node_inds.Count < 2) { WarnNoMember(load); return; }
            Point3 p0 = _nodes[line.node_inds[0]].pos;
            Point3 p1 = _nodes[line.node_inds[1]].pos;
            // Position is a relative parameter between the first two nodes. For example, with
            // p0=(0,0,0), p1=(4,0,0) and Position=0.25, the result is pos=(1,0,0).
            Point3 pos = p0 + (p1 - p0) * load.Position;
            var placement = New<IIfcLocalPlacement>(p => p.RelativePlacement =
                New<IIfcAxis2Placement3D>(a => a.Location = Point(pos.X, pos.Y, pos.Z)));
            Vector3 v = load.Values;
            // The vector is converted with _toForce or _toMoment, depending on isForce, before
            // SingleForce receives it.
            IIfcStructuralLoadSingleForce loadValue = SingleForce(v * (isForce ? _toForce : _toMoment), isForce);
            IIfcStructuralPointAction action = New<IIfcStructuralPointAction>(a =>
            {
                a.ObjectPlacement = placement;
                a.Representation = VertexShape(pos);
                a.AppliedLoad = loadValue;
                // Only local maps to LOCAL_COORDS. Every other orientation, including proj, is
                // written as GLOBAL_COORDS.
                a.GlobalOrLocal = load.LoadOrientation == LoadOrientation.local ? IfcGlobalOrLocalEnum.LOCAL_COORDS : IfcGlobalOrLocalEnum.GLOBAL_COORDS;
                a.DestabilizingLoad = new IfcBoolean(false);
            });
            ConnectActivity(member, action);
            RegisterAction(load.LcName, action);
        }

        void BuildDistributedAction(DistributedLoad load, ModelElement element, bool isForce)
        {
            IIfcStructuralCurveMember member = MemberOf(element);
            // Same precondition as for concentrated loads: a mapped member on a straight line with
            // at least two nodes.
            if (member == null || !(element is ModelElementStraightLine line) || line.node_inds.Count < 2) { WarnNoMember(load); return; }

            // Trailing zero-valued points at a repeated position are dropped from the load curve.
            var positions = new List<double>(load.Positions);
            // The lists are copies, so trimming below does not change the load's own Positions and
            // Values.
            var values = new List<double>(load.Values);
            // A curve with fewer than two points, or with a different number of positions and
            // values, is reported as not supported and skipped.
            if (positions.Count < 2 || positions.Count != values.Count) { WarnNotSupportedLoad(load); return; }
            // Trimming stops at two points. The value test reuses LoadPositionTolerance. For
            // example, positions [0,0.5,1,1] with values [2,2,2,0] lose the last point and become
            // [0,0.5,1] with [2,2,2]. That curve then counts as full-length constant.
            while (positions.Count > 2 && Math.Abs(positions[positions.Count - 1] - positions[positions.Count - 2]) < LoadPositionTolerance && Math.Abs(values[values.Count - 1]) < LoadPositionTolerance)
            {
                positions.RemoveAt(positions.Count - 1);
                values.RemoveAt(values.Count - 1);
            }

            // local gives LOCAL_COORDS with TRUE_LENGTH, proj gives GLOBAL_COORDS with
            // PROJECTED_LENGTH, and any other orientation gives GLOBAL_COORDS with TRUE_LENGTH.
            IfcGlobalOrLocalEnum orientation = load.LoadOrientation == LoadOrientation.local ? IfcGlobalOrLocalEnum.LOCAL_COORDS : IfcGlobalOrLocalEnum.GLOBAL_COORDS;
            IfcProjectedOrTrueLengthEnum projected = load.LoadOrientation == LoadOrientation.proj ? IfcProjectedOrTrueLengthEnum.PROJECTED_LENGTH : IfcProjectedOrTrueLengthEnum.TRUE_LENGTH;

            // One curve action on the member's edge, in the load's case.
            void AddAction(IIfcStructuralLoad loadValue, IfcStructuralCurveActivityTypeEnum type)
            {
                IIfcStructuralCurveAction action = CurveAction(a =>
                {
                    a.AppliedLoad = loadValue;
                    a.GlobalOrLocal = orientation;
                    a.ProjectedOrTrue = projected;
                    a.DestabilizingLoad = new IfcBoolean(false);
                    a.Representation = EdgeShape(line);
                    if (IsIfc4) a.PredefinedType = type;
                });
                ConnectActivity(member, action);
                RegisterAction(load.LcName, action);
            }

            // For example, positions [0,1] with values [3,3] give a single CONST action whose
            // vector is Direction*3. LinearForce then applies the unit factor.
            if (IsFullLengthConstant(positions, values))
            {
                AddAction(LinearForce(load.Direction * values[0], isForce), IfcStructuralCurveActivityTypeEnum.CONST);
                return;
            }

            if (IsIfc4)
            {
                // One linear load configuration per interval of the load curve; intervals of zero
                // length or with zero values at both ends are skipped.
                double elementLength = line.elementLength(_model);
                var elementInterval = new Interval3(0, elementLength);
                // Every remaining interval becomes its own LINEAR action carrying two values. For
                // example, positions [0,0.5,1] with values [0,4,4] produce two actions: 0→4 over
                // the first half and 4→4 over the second half.
                for (int i = 1; i < positions.Count; i++)
                {
                    if (positions[i] - positions[i - 1] < LoadPositionTolerance) continue;
                    // The zero-value test reuses the position tolerance. An interval that is zero
                    // at both ends, such as the first one of values [0,0,4], adds nothing.
                    if (Math.Abs(values[i - 1]) < LoadPositionTolerance && Math.Abs(values[i]) < LoadPositionTolerance) continue;
                    // The index is copied to a local so that the lambda captures this interval's
                    // index. A for-loop variable is a single variable shared across all
                    // iterations.
                    int first = i - 1;
                    // The relative positions are turned into lengths through elementInterval and
                    // written as IfcLengthMeasure values.
                    double startLen = elementInterval.ParameterAt(positions[first]);
                    double endLen = elementInterval.ParameterAt(positions[first + 1]);
                    AddAction(New<IIfcStructuralLoadConfiguration>(c =>
                    {
                        c.Values.Add(LinearForce(load.Direction * values[first], isForce));
                        c.Values.Add(LinearForce(load.Direction * values[first + 1], isForce));
                        // Values and Locations are kept parallel: entry 0 is the interval start
                        // and entry 1 is the end. Each location is added to its own inner list.
                        c.Locations.GetAt(0).Add(new IfcLengthMeasure(startLen));
                        c.Locations.GetAt(1).Add(new IfcLengthMeasure(endLen));
                    }), IfcStructuralCurveActivityTypeEnum.LINEAR);
                }
                // If every interval was skipped, the load produces no action at all.
                return;
            }

            // IFC2x3: the varying load is exported as a constant line load equal to the integral
            // of the load curve over the relative positions.
            double integral = 0;
            // Trapezoidal rule over relative positions. For example, positions [0,0.5,1] with
            // values [0,4,4] give 0.5*0.5*4 + 0.5*0.5*8 = 3. A load of 4 on only [0,0.5] gives 2,
            // spread as a constant over the whole member.
            for (int i = 1; i < positions.Count; i++) integral += (positions[i] - positions[i - 1]) * 0.5 * (values[i] + values[i - 1]);
            // One warning is added for each load that is linearized this way.
            AddWarning("IFC export (IFC2x3): a varying distributed load cannot be represented and was linearized to a load-equivalent constant line load.");
            AddAction(LinearForce(load.Direction * integral, isForce), IfcStructuralCurveActivityTypeEnum.CONST);
        }

        /// <summary>
        /// Exports one load combination as a LOAD_COMBINATION group to which its load cases are
        /// assigned, one assignment per distinct factor.
        /// </summary>
        void BuildLoadCombination(LoadCaseCombination combination)
        {
            // Empty combinations are skipped. Because the check uses the name, a second
            // combination with an already exported name is skipped too.
            if (combination.IsEmpty() || _loadCombinations.ContainsKey(combination.Name)) return;
            IIfcStructuralLoadGroup group = New<IIfcStructuralLoadGroup>(g =>
            {
                g.Name = combination.Name;
                g.PredefinedType = IfcLoadGroupTypeEnum.LOAD_COMBINATION;
                g.ActionType = IfcActionTypeEnum.NOTDEFINED;
                g.ActionSource = IfcActionSourceTypeEnum.NOTDEFINED;
            });
            // The group is stored by name before its assignments are built.
            _loadCombinations[combination.Name] = group;

            // Leaf load case contributions grouped by factor value.
            var buckets = new Dictionary<double, List<IIfcStructuralLoadGroup>>();
            // Each contribution is a pair of leaf component and factor, requested with a base
            // factor of 1.0.
            foreach (Tuple<Loads.Combination.LoadComponent, double> contribution in combination.GetLoadLeafContributions(1.0))
            {
                // The leaf's load case group is fetched by the leaf's name.
                IIfcStructuralLoadGroup leafGroup = GetOrAddLoadCase(contribution.Item1.Name, null);
                // Buckets use the exact double as the key. Factors that differ only slightly, such
                // as 1.35 and 1.3500000001, end up in separate buckets and separate relationships.
                if (!buckets.TryGetValue(contribution.Item2, out List<IIfcStructuralLoadGroup> members))
                {
                    members = new List<IIfcStructuralLoadGroup>();
                    buckets[contribution.Item2] = members;
                }

                // A case that appears twice with the same factor is assigned once. If the same
                // case appears with two different factors, it sits in both buckets.
                if (!members.Contains(leafGroup)) members.Add(leafGroup);
            }

            // Each bucket becomes one relationship. For example, (G,1.35), (Q,1.5), (G,1.35)
            // produce two relationships: 1.35 with [G] and 1.5 with [Q].
            foreach (KeyValuePair<double, List<IIfcStructuralLoadGroup>> pair in buckets)
            {
                if (IsIfc4)
                {
                    New<IIfcRelAssignsToGroupByFactor>(r =>
                    {
                        foreach (IIfcStructuralLoadGroup member in pair.Value) r.RelatedObjects.Add(member);
                        r.RelatingGroup = group;
                        // In IFC4 the factor is carried by the relationship itself, as an
                        // IfcRatioMeasure.
                        r.Factor = new IfcRatioMeasure(pair.Key);
                    });
                    continue;
                }

                // IFC2x3 has no factored assignment, so the factor is written into the
                // relationship name. The "R" format with invariant culture keeps it
                // round-trippable and independent of locale, for example "Factor=1.35", the form
                // the importer reads.
                New<IIfcRelAssignsToGroup>(r =>
                {
                    r.Name = "Factor=" + pair.Key.ToString("R", CultureInfo.InvariantCulture);
                    foreach (IIfcStructuralLoadGroup member in pair.Value) r.RelatedObjects.Add(member);
                    r.RelatingGroup = group;
                });
            }
        }
        #endregion
        #region Point actions


        /// <summary>
        /// A point load or prescribed displacement at a model node, exported as a point action
        /// on the node's structural point connection.
        /// </summary>
        void BuildPointAction(PointAction pointAction, ModelElement element, bool isForce)
        {
            // An explicit node index is used when indexSet is true. Otherwise the node is looked
            // up from the position. A negative or out-of-range result causes a warning and the
            // action is skipped.
            int node = pointAction.indexSet ? pointAction.node_ind : GetNode(pointAction.position);
            if (node < 0 || node >= _nodes.Count)
            {
                AddWarning("IFC export: a prescribed displacement could not be matched to a model node and was skipped.");
                return;
            }
            // The node reference supplies the shared vertex and structural point connection that
            // the action is attached to.
            NodeRef nodeRef = EnsureNode(node);

            IIfcStructuralPointAction action;
            IIfcStructuralLoad loadValue;
            if (isForce)
            {
                // When isForce is true, pointAction must be a PointLoad, or this cast throws
                // InvalidCastException.
                PointLoad force = (PointLoad)pointAction;
                // The force part is converted with _toForce and the moment part with _toMoment,
                // separately.
                loadValue = SingleForce(force.force * _toForce, force.moment * _toMoment);
            }
            else
            {
                PointDisplacement displacement = (PointDisplacement)pointAction;
                loadValue = New<IIfcStructuralLoadSingleDisplacement>(d =>
                {
                    // Translations are scaled by _toLen. The rotations below are written as plane
                    // angles with no factor applied.
                    d.DisplacementX = new IfcLengthMeasure(displacement.translation.X * _toLen);
                    d.DisplacementY = new IfcLengthMeasure(displacement.translation.Y * _toLen);
                    d.DisplacementZ = new IfcLengthMeasure(displacement.translation.Z * _toLen);
                    d.RotationalDisplacementRX = new IfcPlaneAngleMeasure(displacement.rotation.X);
                    d.RotationalDisplacementRY = new IfcPlaneAngleMeasure(displacement.rotation.Y);
                    d.RotationalDisplacementRZ = new IfcPlaneAngleMeasure(displacement.rotation.Z);
                });
            }

            action = New<IIfcStructuralPointAction>(a =>
            {
                // Reusing the node's own vertex ties the action to the same topology point as its
                // connection.
                a.Representation = ProductShape(TopologyRepresentation("Vertex", nodeRef.Vertex));
                a.AppliedLoad = loadValue;
                a.GlobalOrLocal = pointAction.local ? IfcGlobalOrLocalEnum.LOCAL_COORDS : IfcGlobalOrLocalEnum.GLOBAL_COORDS;
                a.DestabilizingLoad = new IfcBoolean(false);
            });
            // The action is connected to the node's connection, not to any member.
            ConnectActivity(nodeRef.Connection, action);
            RegisterAction(pointAction.LcName, action);
        }
        #endregion

        /// <summary>
        /// Requires a non-empty positions list. For example, positions [0,1] with values [5,5]
        /// return true, while positions [0,0.8] return false whatever the values are.
        /// </summary>
        static bool IsFullLengthConstant(IReadOnlyList<double> positions, IReadOnlyList<double> values)
        {
            // Both ends are checked against LoadPositionTolerance, so the curve must reach 1.0
            // almost exactly to count as full length.
            if (positions[0] > LoadPositionTolerance || positions[positions.Count - 1] < 1.0 - LoadPositionTolerance) return false;
            // Each value is compared with the first one, within LoadPositionTolerance.
            for (int i = 1; i < values.Count; i++) if (Math.Abs(values[i] - values[0]) > LoadPositionTolerance) return false;
            return true;
        }

        /// <summary>
        /// isForce decides which three components are filled: the forces scaled by _toForceLen, or
        /// the moments scaled by _toMomentLen. The other three are left unset.
        /// </summary>
        IIfcStructuralLoadLinearForce LinearForce(Vector3 v, bool isForce)
        {
            return New<IIfcStructuralLoadLinearForce>(f =>
            {
                if (isForce)
                {
                    f.LinearForceX = new IfcLinearForceMeasure(v.X * _toForceLen);
                    f.LinearForceY = new IfcLinearForceMeasure(v.Y * _toForceLen);
                    f.LinearForceZ = new IfcLinearForceMeasure(v.Z * _toForceLen);
                }
                else
                {
                    f.LinearMomentX = new IfcLinearMomentMeasure(v.X * _toMomentLen);
                    f.LinearMomentY = new IfcLinearMomentMeasure(v.Y * _toMomentLen);
                    f.LinearMomentZ = new IfcLinearMomentMeasure(v.Z * _toMomentLen);
                }
            });
        }

        IIfcProductDefinitionShape EdgeShape(ModelElementStraightLine line)
        {
            IIfcEdge edge = New<IIfcEdge>(e =>
            {
                // The edge ends are the shared vertices of the line's first two nodes. EnsureNode
                // supplies them.
                e.EdgeStart = EnsureNode(line.node_inds[0]).Vertex;
                e.EdgeEnd = EnsureNode(line.node_inds[1]).Vertex;
            });
            return ProductShape(TopologyRepresentation("Edge", edge));
        }

        IIfcProductDefinitionShape VertexShape(Point3 position)
        {
            // A new vertex is created on every call, so these vertices are never shared.
            IIfcVertexPoint vertex = New<IIfcVertexPoint>(v => v.VertexGeometry = Point(position.X, position.Y, position.Z));
            return ProductShape(TopologyRepresentation("Vertex", vertex));
        }

        IIfcStructuralCurveMember MemberOf(ModelElement element)
        {
            // Returns null for a null element or an index with no mapped member. Callers treat
            // null as "no member" and report the load.
            return element != null && _elementMemberMap.TryGetValue(element.ind, out IIfcStructuralCurveMember member) ? member : null;
        }

        // --- Boundary / support mapping ---

        IIfcBoundaryNodeCondition CreateSupportCondition(NodeSupportState state)
        {
            // Six degrees of freedom: the translational stiffness slots take indices 0–2 and the
            // rotational slots take 3–5 in NewBoundaryNodeCondition.
            var states = new DofState[6];
            var values = new double[6];
            for (int i = 0; i < 6; i++)
            {
                double value = state.Stiffness[i];
                bool rigid = state.Fixed[i] || double.IsPositiveInfinity(value);
                // A DOF is rigid if it is fixed or has infinite stiffness, a spring if its
                // stiffness is positive, and free otherwise. For example, stiffness 5000 gives
                // Spring, while 0 or a negative value gives Free.
                states[i] = rigid ? DofState.Rigid : (value > 0 ? DofState.Spring : DofState.Free);
                values[i] = value;
            }
            return NewBoundaryNodeCondition(null, states, values);
        }

        /// <summary>
        /// Merges one support into the node state. Called once per support, it makes fixity sticky
        /// and adds spring stiffnesses together.
        /// </summary>
        static void MergeSupportCondition(NodeSupportState state, Support support)
        {
            IReadOnlyList<bool> condition = support.Condition;
            IReadOnlyList<double> stiffness = support.Stiffness;
            for (int i = 0; i < 6; i++)
            {
                // If the condition or stiffness list is missing or too short, that DOF is treated
                // as not fixed with stiffness 0.
                bool isFixed = condition != null && i < condition.Count && condition[i];
                double value = stiffness != null && i < stiffness.Count ? stiffness[i] : 0;
                // Once a DOF is fixed it stays fixed, and CreateSupportCondition checks Fixed
                // before stiffness. Two springs of 1000 and 2000 on Z merge into 3000.
                if (isFixed || double.IsPositiveInfinity(value)) state.Fixed[i] = true;
                else if (value > 0) state.Stiffness[i] += value;
            }
        }

        IIfcBoundaryNodeCondition NewBoundaryNodeCondition(string name, DofState[] states, double[] stiffness)
        {
            // Only the IFC2x3 branch converts stiffness here: translations with _toForceLen and
            // rotations with _toMomentRad. Any other schema value goes to ThrowHelper.
            switch (Settings.Schema)
            {
                case IfcSchemaVersion.Ifc4:
                {
                    return _store.Instances.New<Xbim.Ifc4.StructuralLoadResource.IfcBoundaryNodeCondition>(condition =>
                    {
                        if (!string.IsNullOrEmpty(name)) condition.Name = name;
                        condition.TranslationalStiffnessX = TranslationalStiffness4(states[0], stiffness[0]);
                        condition.TranslationalStiffnessY = TranslationalStiffness4(states[1], stiffness[1]);
                        condition.TranslationalStiffnessZ = TranslationalStiffness4(states[2], stiffness[2]);
                        condition.RotationalStiffnessX = RotationalStiffness4(states[3], stiffness[3]);
                        condition.RotationalStiffnessY = RotationalStiffness4(states[4], stiffness[4]);
                        condition.RotationalStiffnessZ = RotationalStiffness4(states[5], stiffness[5]);
                    });
                }
                case IfcSchemaVersion.Ifc2x3:
                {
                    return _store.Instances.New<Xbim.Ifc2x3.StructuralLoadResource.IfcBoundaryNodeCondition>(condition =>
                    {
                        if (!string.IsNullOrEmpty(name)) condition.Name = name;
                        condition.LinearStiffnessX = new Xbim.Ifc2x3.MeasureResource.IfcLinearStiffnessMeasure(Stiffness2x3(states[0], stiffness[0] * _toForceLen));
                        condition.LinearStiffnessY = new Xbim.Ifc2x3.MeasureResource.IfcLinearStiffnessMeasure(Stiffness2x3(states[1], stiffness[1] * _toForceLen));
                        condition.LinearStiffnessZ = new Xbim.Ifc2x3.MeasureResource.IfcLinearStiffnessMeasure(Stiffness2x3(states[2], stiffness[2] * _toForceLen));
                        condition.RotationalStiffnessX = new Xbim.Ifc2x3.MeasureResource.IfcRotationalStiffnessMeasure(Stiffness2x3(states[3], stiffness[3] * _toMomentRad));
                        condition.RotationalStiffnessY = new Xbim.Ifc2x3.MeasureResource.IfcRotationalStiffnessMeasure(Stiffness2x3(states[4], stiffness[4] * _toMomentRad));
                        condition.RotationalStiffnessZ = new Xbim.Ifc2x3.MeasureResource.IfcRotationalStiffnessMeasure(Stiffness2x3(states[5], stiffness[5] * _toMomentRad));
                    });
                }
                default:
                    ThrowHelper.ThrowInvalidOperationException();
                    return null;
            }
        }

        // IFC2x3 stiffness value: -1 for a rigid DOF, the converted stiffness for a spring and 0
        // for a free DOF.
        static double Stiffness2x3(DofState state, double convertedStiffness)
        {
            // The caller converts the stiffness for every DOF, but the state decides whether that
            // value is used. For example, Spring with 2500 gives 2500, while Rigid gives -1
            // whatever the stiffness.
            return state == DofState.Rigid ? -1 : (state == DofState.Spring ? convertedStiffness : 0);
        }

    }
}
