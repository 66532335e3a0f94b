/*
 * Builds an IFC structural analysis model in an in-memory xBIM store. NewProduct must run first:
 * it reads the cross-section alias table, creates the store for the chosen schema, opens the
 * single transaction and builds the scaffolding. Build methods such as BuildElement1D then create
 * nodes and members and record them in shared dictionaries (_nodeMap, _croSecMembers, _loadCases,
 * _actionsPerCase, _analyticalItems). FinishProduct runs last: it turns those dictionaries into
 * support conditions, material, profile and group relationships and results, then commits the
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Results;
using Quadaria.Utilities;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.ProfilePropertyResource;
using Xbim.Ifc2x3.StructuralAnalysisDomain;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Xbim.IO;

namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// The <see cref="ExportBuilder{T}"/> creating the IFC exchange file.
    /// </summary>
    internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, IModelLoadVisitor<ModelElement>
    {
        /// <inheritdoc />
        public override void FinishProduct()
        {
            // boundary conditions
            foreach (KeyValuePair<int, NodeSupportState> kvp in _nodeCondition)
                if (_nodeMap.TryGetValue(kvp.Key, out NodeRef nodeRef))
                    nodeRef.Connection.AppliedCondition = CreateSupportCondition(kvp.Value);
            // Materials and 2x3 profile properties both read _croSecMembers, so these steps run
            // only after every member has been registered.
            AssignMaterials();
            AssignProfileProperties2x3();
            // Assigns each load case's collected actions to that case's load group.
            AssignActionsToGroups();
            BuildJointLines();
            // Results are built before the analysis-model assignments below, so their groups can
            // be added to HasResults.
            List<IIfcStructuralResultGroup> results = BuildResults();
            // assignments
            if (_storey != null && _physicalItems.Count > 0)
                New<IIfcRelContainedInSpatialStructure>(r =>
                {
                    foreach (IIfcProduct item in _physicalItems)
                        r.RelatedElements.Add(item);
                    r.RelatingStructure = _storey;
                });
            // No group relationship is created when there are no analytical items, so the
            // relationship never has an empty object list.
            if (_analyticalItems.Count > 0)
                New<IIfcRelAssignsToGroup>(r =>
                {
                    foreach (IIfcProduct item in _analyticalItems)
                        r.RelatedObjects.Add(item);
                    r.RelatingGroup = _analysisModel;
                });
            // Both load cases and load combinations are attached through the same LoadedBy
            // collection of the analysis model.
            foreach (IIfcStructuralLoadGroup loadCase in _loadCases.Values)
                _analysisModel.LoadedBy.Add(loadCase);
            foreach (IIfcStructuralLoadGroup loadCombination in _loadCombinations.Values)
                _analysisModel.LoadedBy.Add(loadCombination);
            foreach (IIfcStructuralResultGroup result in results)
                _analysisModel.HasResults.Add(result);
            // Ends the transaction opened in NewProduct. GetProduct's store holds committed
            // entities only after this call.
            _transaction.Commit();
        }

        /// <inheritdoc />
        public override IfcStore GetProduct() => _store;

        /// <inheritdoc />
        public override void NewProduct()
        {
            // cross-section alias table; a missing/unreadable file is not an error, the
            // section names are then exported unchanged.
            _croSecNameAliases = new CroSecAliasNameTable();
            // An unreadable alias table only adds a warning; GetCroSecName then uses the fresh,
            // unfilled table.
            try
            {
                _croSecNameAliases.read(Settings.CroSecNameAliasPath);
            }
            catch
            {
                AddWarning($"{LogPrefix} failed to read cross-section alias table " +
                    $"\"{Settings.CroSecNameAliasPath}\". Section names are exported unchanged.");
            }

            XbimEditorCredentials credentials = new XbimEditorCredentials
            {
                ApplicationFullName = Settings.ApplicationName,
                ApplicationDevelopersName = Settings.ApplicationDeveloper,
                ApplicationIdentifier = Settings.ApplicationName,
                ApplicationVersion = Settings.Version,
                EditorsFamilyName = Settings.Author,
                EditorsOrganisationName = Settings.Organization
            };
            // IsIfc4 also decides schema-specific writes elsewhere, for example whether a curve
            // member gets an Axis.
            Xbim.Common.Step21.XbimSchemaVersion schema = IsIfc4 ?
                Xbim.Common.Step21.XbimSchemaVersion.Ifc4 :
                Xbim.Common.Step21.XbimSchemaVersion.Ifc2X3;
            _store = IfcStore.Create(credentials, schema, XbimStoreType.InMemoryModel);
            // Every New<...> call in the builder creates entities inside this one transaction, so
            // it must stay open until FinishProduct commits it.
            _transaction = _store.BeginTransaction("Quadaria3D IFC export");
            ConfigureHeader();
            BuildScaffolding();
        }

        void AssignActionsToGroups()
        {
            // Creates one group relationship per load case name.
            foreach (KeyValuePair<string, List<IIfcStructuralActivity>> kvp in _actionsPerCase)
            {
                // An empty list is skipped so no relationship is created without objects.
                if (kvp.Value.Count == 0)
                    continue;
                // The plain indexer is used because RegisterAction creates the load case under the
                // same normalized name before it stores any action.
                IIfcStructuralLoadGroup loadGroup = _loadCases[kvp.Key];
                List<IIfcStructuralActivity> actions = kvp.Value;
                New<IIfcRelAssignsToGroup>(r =>
                {
                    foreach (IIfcStructuralActivity action in actions)
                        r.RelatedObjects.Add(action);
                    r.RelatingGroup = loadGroup;
                });
            }
        }

        void AssignMaterials()
        {
            foreach (KeyValuePair<CroSec, List<IIfcObjectDefinition>> kvp in _croSecMembers)
            {
                if (kvp.Value.Count == 0)
                    continue;
                // A material select prepared in _croSecUsage takes precedence over the section's
                // own material.
                if (_croSecUsage.TryGetValue(kvp.Key, out IIfcMaterialSelect usage))
                    AssociateMaterial(kvp.Value, usage);
                else
                {
                    // A shell section is skipped when it has no default item with at least one
                    // layer. The pattern also matches when elem_crosecs or DefaultItem is null.
                    if (kvp.Key is CroSec_Shell shell && shell.elem_crosecs?.DefaultItem?.Layers is not { Count: > 0 })
                        continue;
                    FemMaterial material = kvp.Key.material;
                    // A section without a material gets no association here, so GetOrAddMaterial's
                    // "Default" branch is never reached from this loop.
                    if (material != null)
                        AssociateMaterial(kvp.Value, GetOrAddMaterial(material));
                }
            }
        }

        void AssignProfileProperties2x3()
        {
            foreach (KeyValuePair<CroSec, IfcStructuralProfileProperties> kvp in _croSecProfileProps2x3)
            {
                // Profile properties whose section has no registered members produce no
                // relationship.
                if (!_croSecMembers.TryGetValue(kvp.Key, out List<IIfcObjectDefinition> members) || members.Count == 0)
                    continue;
                _store.Instances.New<IfcRelAssociatesProfileProperties>(r =>
                {
                    r.RelatingProfileProperties = kvp.Value;
                    // Each member is cast to the IFC2x3 IfcRoot, so every registered member must
                    // be an IFC2x3 entity.
                    foreach (IIfcObjectDefinition member in members)
                        r.RelatedObjects.Add((Xbim.Ifc2x3.Kernel.IfcRoot)member);
                });
            }
        }

        void BuildNodalDisplacements(string loadCaseName, List<IIfcStructuralPointReaction> reactions)
        {
            Results.NodeDisplacements.solve(_model, loadCaseName, new List<int>(), out List<List<Vector3>> translation, out List<List<Vector3>> rotation, out _, out _, out _);
            // translation and rotation are indexed by position in _nodes, and the loop is bounded
            // by both counts.
            for (int i = 0; i < _nodes.Count && i < translation.Count; i++)
            {
                // Nodes that never received a connection are skipped; EnsureNode creates one only
                // for nodes used by an exported member.
                if (!_nodeMap.TryGetValue(_nodes[i].ind, out NodeRef nodeRef))
                    continue;
                // Only the first entry of each node's list is exported. An empty list yields a
                // zero vector, so the node still gets a displacement.
                Vector3 t = translation[i].Count > 0 ? translation[i][0] : new Vector3();
                Vector3 r = rotation[i].Count > 0 ? rotation[i][0] : new Vector3();
                IIfcStructuralLoadSingleDisplacement displacement = New<IIfcStructuralLoadSingleDisplacement>(d =>
                {
                    // Translations are scaled by _toLen, and the rotations below are written
                    // without a unit factor.
                    d.DisplacementX = new IfcLengthMeasure(t.X * _toLen);
                    d.DisplacementY = new IfcLengthMeasure(t.Y * _toLen);
                    d.DisplacementZ = new IfcLengthMeasure(t.Z * _toLen);
                    d.RotationalDisplacementRX = new IfcPlaneAngleMeasure(r.X);
                    d.RotationalDisplacementRY = new IfcPlaneAngleMeasure(r.Y);
                    d.RotationalDisplacementRZ = new IfcPlaneAngleMeasure(r.Z);
                });
                // Displacements are wrapped in point reactions and added to the same list as the
                // support reactions, so one result group holds both.
                reactions.Add(PointReaction(nodeRef, displacement));
            }
        }

        List<IIfcStructuralResultGroup> BuildResults()
        {
            List<IIfcStructuralResultGroup> results = new List<IIfcStructuralResultGroup>();
            // An empty list means FinishProduct adds no results; the same happens when results are
            // disabled or there is no model.
            if (!Settings.IncludeResults || _model is null)
                return results;
            // Catches both a null febmodel and a model whose displacements are not calculated, and
            // records a remark instead of a warning.
            if (_model.febmodel is not { } result || !result.displacementsReady())
            {
                AddRemark($"{LogPrefix} the model has no calculated results - result export was skipped.");
                return results;
            }
            // Result groups are built for load cases only; load combinations get none.
            foreach (KeyValuePair<string, IIfcStructuralLoadGroup> loadCase in _loadCases)
            {
                IIfcStructuralResultGroup group = BuildResultGroup(loadCase.Key, loadCase.Value);
                // Load cases whose retrieval failed or produced no reactions return null and are
                // left out.
                if (group != null)
                    results.Add(group);
            }
            return results;
        }

        IIfcStructuralResultGroup BuildResultGroup(string loadCaseName, IIfcStructuralLoadGroup loadCase)
        {
            List<IIfcStructuralPointReaction> reactions = new List<IIfcStructuralPointReaction>();
            // Reactions and displacements fill one list. An exception in either discards the whole
            // load case, including reactions already collected.
            try
            {
                BuildReactions(loadCaseName, reactions);
                BuildNodalDisplacements(loadCaseName, reactions);
            }
            catch (Exception e)
            {
                AddRemark($"{LogPrefix} results of load case \"{loadCaseName}\" could not be retrieved " +
                    $"and were skipped ({e.Message}).");
                return null;
            }
            // With no reactions no result group is created, for example when no support node is in
            // _nodeMap.
            if (reactions.Count == 0)
                return null;
            IIfcStructuralResultGroup resultGroup = New<IIfcStructuralResultGroup>(g =>
            {
                g.Name = "Results " + loadCaseName;
                // Every group is marked as first-order and linear, whatever analysis produced the
                // results.
                g.TheoryType = IfcAnalysisTheoryTypeEnum.FIRST_ORDER_THEORY;
                g.ResultForLoadGroup = loadCase;
                g.IsLinear = true;
            });
            New<IIfcRelAssignsToGroup>(r =>
            {
                foreach (IIfcStructuralPointReaction reaction in reactions)
                    r.RelatedObjects.Add(reaction);
                r.RelatingGroup = resultGroup;
            });
            return resultGroup;
        }

        void BuildReactions(string loadCaseName, List<IIfcStructuralPointReaction> reactions)
        {
            Results.Reaction.solve(
                _model,
                loadCaseName,
                null,
                out _,
                out _,
                out IEnumerable<Results.Reaction.NodeReaction> nodeReactions,
                Log);
            // Reactions at nodes without an exported connection are dropped.
            foreach (Results.Reaction.NodeReaction nodeReaction in nodeReactions)
                if (_nodeMap.TryGetValue(nodeReaction.NodeIndex, out NodeRef nodeRef))
                {
                    // Only the first force and moment entries are used, with zero vectors when a
                    // list is empty.
                    Vector3 force = nodeReaction.Forces.Count > 0 ? nodeReaction.Forces[0] : new Vector3();
                    Vector3 moment = nodeReaction.Moments.Count > 0 ? nodeReaction.Moments[0] : new Vector3();
                    IIfcStructuralLoadSingleForce reaction =
                        SingleForce(force * _toForce, moment * _toMoment);
                    reactions.Add(PointReaction(nodeRef, reaction));
                }
        }

        void EnsureCroSec(CroSec croSec)
        {
            switch (croSec)
            {
                // Only beam and shell sections get profile data; any other section type produces a
                // warning.
                case CroSec_Beam beam: BuildCroSecBeam(beam); break;
                case CroSec_Shell shell: BuildCroSecShell(shell); break;
                default: AddWarning($"{LogPrefix} cross section \"{croSec.GetType().Name}\" is not " +
                    "supported and has no profile."); break;
            }
        }

        NodeRef EnsureNode(Node node)
        {
            // Nodes are cached by node.ind, so each node gets exactly one point, vertex and
            // connection however many members share it.
            if (_nodeMap.TryGetValue(node.ind, out NodeRef nodeRef))
                return nodeRef;
            IIfcCartesianPoint point = Point(node.pos.X, node.pos.Y, node.pos.Z);
            IIfcVertexPoint vertex = New<IIfcVertexPoint>(v => v.VertexGeometry = point);
            IIfcTopologyRepresentation topology = TopologyRepresentation("Vertex", vertex);
            IIfcProductDefinitionShape shape = ProductShape(topology);
            IIfcStructuralPointConnection connection = New<IIfcStructuralPointConnection>(c =>
            {
                // The invariant culture keeps the name free of culture-specific digit formatting.
                c.Name = node.ind.ToString(CultureInfo.InvariantCulture);
                c.Representation = shape;
            });
            nodeRef = new NodeRef { Point = point, Vertex = vertex, Connection = connection };
            _nodeMap[node.ind] = nodeRef;
            // Registering the connection here puts it into the analysis-model group that
            // FinishProduct creates.
            _analyticalItems.Add(connection);
            return nodeRef;
        }

        /// <summary>
        /// Selects the node by its position in _nodes, while the cache inside EnsureNode is keyed
        /// by that node's ind.
        /// </summary>
        NodeRef EnsureNode(int nodeIndex) => EnsureNode(_nodes[nodeIndex]);

        static bool Equal(double a, double b) => Math.Abs(a - b) < LoadPositionTolerance;

        string GetCroSecName(CroSec croSec)
        {
            // A named section is passed through the alias table. Without a name the family is
            // used, and without a family the section's shape().
            if (!string.IsNullOrEmpty(croSec.name))
                return _croSecNameAliases.Alias(croSec.name);
            if (!string.IsNullOrEmpty(croSec.family))
                return croSec.family;
            return croSec.shape();
        }

        /// <summary>
        /// Falls back to the element index when the id is null or empty.
        /// </summary>
        static string GetElementName(ModelElement element) =>
            string.IsNullOrEmpty(element.id)
                ? element.ind.ToString(CultureInfo.InvariantCulture)
                : element.id;

        /// <summary>
        /// Returns -1 when _positionToNode has no key equal to the position.
        /// </summary>
        int GetNode(Point3 position) => _positionToNode.TryGetValue(position, out int index) ? index : -1;

        IIfcDirection GetOrAddDirection(Vector3 v)
        {
            // Equal vectors share one IfcDirection instance instead of creating duplicates.
            if (_directionCache.TryGetValue(v, out IIfcDirection direction))
                return direction;
            direction = Direction(v.X, v.Y, v.Z);
            _directionCache[v] = direction;
            return direction;
        }

        IIfcStructuralLoadGroup GetOrAddLoadCase(string loadCaseName, Vector3? selfWeight = null)
        {
            // An empty or null name becomes "LC0". selfWeight only affects the first creation;
            // later calls return the existing group unchanged.
            string name = string.IsNullOrEmpty(loadCaseName) ? "LC0" : loadCaseName;
            if (_loadCases.TryGetValue(name, out IIfcStructuralLoadGroup loadCase))
                return loadCase;
            loadCase = LoadGroup(name, selfWeight);
            _loadCases[name] = loadCase;
            return loadCase;
        }

        IIfcMaterial GetOrAddMaterial(FemMaterial material)
        {
            // All null materials share one lazily created "Default" material.
            if (material is null)
                return _defaultMaterial ??= New<IIfcMaterial>(m => m.Name = "Default");
            if (_materialMap.TryGetValue(material, out IIfcMaterial ifcMaterial))
                return ifcMaterial;
            ifcMaterial = BuildMaterial(material);
            _materialMap[material] = ifcMaterial;
            return ifcMaterial;
        }

        void RegisterAction(string loadCaseName, IIfcStructuralActivity action)
        {
            // Ensures the load case exists so AssignActionsToGroups can index _loadCases. The
            // "LC0" rule below must stay identical to GetOrAddLoadCase.
            GetOrAddLoadCase(loadCaseName);
            string name = string.IsNullOrEmpty(loadCaseName) ? "LC0" : loadCaseName;
            if (!_actionsPerCase.TryGetValue(name, out List<IIfcStructuralActivity> actions))
            {
                actions = new List<IIfcStructuralActivity>();
                _actionsPerCase[name] = actions;
            }
            actions.Add(action);
        }

        /// <summary>
        /// A second registration for the same element index replaces the first member.
        /// </summary>
        void RegisterElementMember(ModelElementStraightLine element, IIfcStructuralCurveMember member) =>
            _elementMemberMap[element.ind] = member;

        void RegisterFaceMember(int elementInd, IIfcStructuralSurfaceMember member, IEnumerable<int> nodeIndices)
        {
            // Keeps a list per shell element, so one element can contribute several surface
            // members.
            if (!_shellFaceMembers.TryGetValue(elementInd, out var members))
                _shellFaceMembers[elementInd] = members = new List<(IIfcStructuralSurfaceMember, int[])>();
            // The node indices are copied into an array, so later changes to the source sequence
            // do not affect the stored entry.
            members.Add((member, nodeIndices.ToArray()));
        }

        /// <summary>
        /// The eccentricity of a member in its local axes, or null if it has none.
        /// </summary>
        Vector3? GetMemberEccentricity(ModelElementStraightLine element)
        {
            if (!element.hasEccent)
                return null;
            // The global eccentricity is projected onto the three unit local axes by dot products.
            // With global (0, 0, 0.1) and local axes along x, y and 2·z, the unit axes give a
            // local value of (0, 0, 0.1).
            Vector3 global = element.totalEccentricity(_model);
            Vector3[] cos = element.localCoSys(_nodes);
            var local = new Vector3(global * cos[0].Unitized, global * cos[1].Unitized, global * cos[2].Unitized);
            // Eccentricities no longer than PositionTolerance are treated as none, so nearly
            // centred members get no offset.
            return local.Length <= PositionTolerance ? (Vector3?)null : local;
        }

        void RegisterCroSecMember(CroSec croSec, IIfcObjectDefinition member)
        {
            // Members without a cross-section are ignored here and get no material or profile
            // association.
            if (croSec is null)
                return;
            if (!_croSecMembers.TryGetValue(croSec, out List<IIfcObjectDefinition> members))
            {
                // The first member of a section triggers EnsureCroSec, so each section's profile
                // or unsupported-type warning is produced only once.
                EnsureCroSec(croSec);
                members = new List<IIfcObjectDefinition>();
                _croSecMembers[croSec] = members;
            }
            members.Add(member);
        }

        void WarnNoMember(object load)
        {
            if (load is null)
                return;
            string type = load.GetType().Name;
            // The ":unmatched" suffix keeps these entries apart from not-supported warnings in the
            // shared set, so each load type warns at most once per kind.
            if (_unsupportedLoadWarnings.Add(type + ":unmatched"))
                AddWarning($"{LogPrefix} a load of type \"{type}\" could not be matched to an exported " +
                    "member and was skipped.");
        }

        void WarnNotSupportedLoad(object load)
        {
            if (load is null)
                return;
            string type = load.GetType().Name;
            // Only the first load of each type warns, because HashSet.Add returns false for a type
            // already recorded.
            if (_unsupportedLoadWarnings.Add(type))
                AddWarning($"{LogPrefix} load type \"{type}\" is not yet supported and was skipped.");
        }

        void BuildElement1D(ModelElementStraightLine element)
        {
            // Elements with fewer than two node indices are skipped, and only the first two
            // indices are used below.
            if (element.node_inds is null || element.node_inds.Count < 2)
            {
                AddWarning($"{LogPrefix} 1D element {element.ind} has fewer than two nodes and was skipped.");
                return;
            }
            NodeRef nodeA = EnsureNode(element.node_inds[0]);
            NodeRef nodeB = EnsureNode(element.node_inds[1]);
            // The edge joins the two shared node vertices, so connected members meet in the same
            // topology vertex.
            IIfcEdge edge = New<IIfcEdge>(e =>
            {
                e.EdgeStart = nodeA.Vertex;
                e.EdgeEnd = nodeB.Vertex;
            });
            IIfcProductDefinitionShape shape = ProductShape(TopologyRepresentation("Edge", edge));
            // Takes the element's third local axis as the member axis.
            IIfcDirection axis = GetOrAddDirection(element.localCoSys(_nodes)[2]);
            // Trusses become pin-joined members; beams and all other line elements become
            // rigid-joined members.
            IfcStructuralCurveMemberTypeEnum predefinedType =
                element is ModelBeam ? IfcStructuralCurveMemberTypeEnum.RIGID_JOINED_MEMBER :
                element is ModelTruss ? IfcStructuralCurveMemberTypeEnum.PIN_JOINED_MEMBER :
                IfcStructuralCurveMemberTypeEnum.RIGID_JOINED_MEMBER;
            IIfcStructuralCurveMember member = New<IIfcStructuralCurveMember>(m =>
            {
                m.Name = GetElementName(element);
                m.Representation = shape;
                m.PredefinedType = predefinedType;
                // structural curve member geometry is expressed in a local coordinate system
                if (IsIfc4)
                    m.Axis = axis;
            });
            IIfcBoundaryNodeCondition startCondition = null;
            IIfcBoundaryNodeCondition endCondition = null;
            // Only trusses with a joint get end conditions. The start condition is read from
            // offset 0 and the end condition from offset 6 of the same joint array.
            if ((element as ModelTruss)?.joint is Joint joint)
            {
                startCondition = JointCondition(joint.c, 0, joint.name);
                endCondition = JointCondition(joint.c, 6, joint.name);
            }
            // The same local eccentricity is applied at both ends.
            Vector3? eccentricity = GetMemberEccentricity(element);
            ConnectMember(member, nodeA, startCondition, eccentricity);
            ConnectMember(member, nodeB, endCondition, eccentricity);
            (int FromInd, int ToInd) pair = element.node_inds[0] <= element.node_inds[1] ?
                (element.node_inds[0], element.node_inds[1]) :
                (element.node_inds[1], element.node_inds[0]);
            // The node pair is ordered, so elements from 3 to 5 and from 5 to 3 share the key (3,
            // 5). The first element is recorded and any later one only warns, and it is still
            // exported.
            if (_memberNodePairs.TryGetValue(pair, out (int Ind, string Name) existing))
                AddWarning($"{LogPrefix} element {element.ind} (\"{GetElementName(element)}\") shares both end nodes " +
                    $"with element {existing.Ind} (\"{existing.Name}\") - importers such as SAP2000 omit coincident members.");
            else
                _memberNodePairs[pair] = (element.ind, GetElementName(element));
            // Adds the member to the analysis-model group that FinishProduct creates.
            _analyticalItems.Add(member);
            RegisterElementMember(element, member);
            // Registering the section here is what lets FinishProduct associate its material and
            // 2x3 profile properties with this member.
            RegisterCroSecMember(element.crosec, member);
            BuildElementPset(element, new List<IIfcObjectDefinition> { member });
            BuildPhysicalElement1D(element, member);
        }
    }
}
