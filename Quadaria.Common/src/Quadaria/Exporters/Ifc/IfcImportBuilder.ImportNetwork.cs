/*
 * Drives the analytical part of the IFC import. Structural point connections become nodes and
 * supports, structural curve and surface members become beams and shells, curve connections become
 * joint lines, and structural actions and load groups become loads and combinations. Every point
 * passes through GetOrAddNode, which deduplicates by entity label and by position and fills
 * _points, the node list that elements, loads and supports refer to by index. IndexRelationships
 * fills the label-keyed maps of material assignments, psets and load-case membership that the
 * builders read later. Build calls the steps in a fixed order: nodes first, then members, which
 * record _beamOfMember, start and length, then joint lines and loads, which look those records up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Factories;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xbim.Common;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProfilePropertyResource;
using Xbim.Ifc2x3.StructuralAnalysisDomain;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Ifc4ProfileProperties = Xbim.Ifc4.ProfileResource.IfcProfileProperties;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        #region analytical-elements

        /// <summary>
        /// Converts all IfcStructuralCurveMember into Quadaria beams. Pset-tagged curve members take
        /// identifier, eccentricities, cross section and orientation from Quadaria_Element.
        /// </summary>
        private void ImportElement1D()
        {
            // Member-connection relations are grouped once by the label of their relating member,
            // so each curve member can look up its end conditions and eccentricity constraints
            // without rescanning the store. Relations without a relating member cannot be
            // attributed and are dropped.
            var connections = new Dictionary<int, List<IIfcRelConnectsStructuralMember>>();
            foreach (var rel in _ifcStore.Instances.OfType<IIfcRelConnectsStructuralMember>())
            {
                if (rel.RelatingStructuralMember == null)
                    continue;

                int key = rel.RelatingStructuralMember.EntityLabel;
                if (!connections.TryGetValue(key, out List<IIfcRelConnectsStructuralMember> list))
                    connections[key] = list = new List<IIfcRelConnectsStructuralMember>();

                list.Add(rel);
            }

            // Members are built in store order. BuildElement1D skips members without usable edge
            // topology, so _beamOfMember has no entry for them, and loads on them are later
            // reported as unresolved.
            foreach (IIfcStructuralCurveMember member in _ifcStore.Instances.OfType<IIfcStructuralCurveMember>())
            {
                BuildElement1D(member, connections);
            }
        }

        /// <summary>
        /// Converts all IfcStructuralSurfaceMember into Quadaria shells. Surface members sharing a
        /// Quadaria_Element state (or, for external models, touching corners) form one mesh.
        /// </summary>
        private void ImportElement2D()
        {
            // The sequence is turned into a list because a member's index is reused as its
            // union-find index and to pair it with its corner list.
            var members = _ifcStore.Instances.OfType<IIfcStructuralSurfaceMember>().ToList();
            if (members.Count == 0)
                return;

            var corners = new List<List<int>>(members.Count);
            var valid = new List<IIfcStructuralSurfaceMember>(members.Count);

            foreach (IIfcStructuralSurfaceMember member in members)
            {
                // A member needs at least three decodable corner nodes. Skipped members are left
                // out of both lists, so valid[i] and corners[i] stay aligned.
                List<int> nodes = DecodeSurfaceMemberCorners(member);
                if (nodes == null || nodes.Count < 3)
                {
                    WarnOnce("surface:notopo", $"{LogPrefix}: structural surface members without a decodable face topology were skipped.");
                    continue;
                }

                corners.Add(nodes);
                valid.Add(member);
                // Only valid members are marked as analytical.
                _analyticalLabels.Add(member.EntityLabel);
            }

            // Each union-find group of indices becomes one shell; the indices are mapped back to
            // (member, corners) pairs.
            foreach (List<int> group in GroupSurfaceMembers(valid, corners))
                BuildElement2D(group.Select(i => (valid[i], corners[i])).ToList());
        }

        /// <summary>
        /// Converts IfcRelConnectsStructuralActivity relations into Quadaria element loads.
        /// </summary>
        private void ImportLoads()
        {
            // Only relations whose activity is a structural action count; reactions and other
            // activities are skipped silently. Load conversion relies on _beamOfMember and the
            // node maps, so Build calls this after nodes and members.
            foreach (IIfcRelConnectsStructuralActivity rel in _ifcStore.Instances.OfType<IIfcRelConnectsStructuralActivity>())
            {
                if (!(rel.RelatedStructuralActivity is IIfcStructuralAction action))
                    continue;

                switch (action)
                {
                    case IIfcStructuralCurveAction curveAction:
                        ConvertToBeamLoad(curveAction, rel.RelatingElement);
                        break;
                    case IIfcStructuralPointAction pointAction:
                        ConvertToPointAction(pointAction, rel.RelatingElement);
                        break;
                    default:
                        // The warning key includes the action type, so each unsupported kind of
                        // action is reported once.
                        WarnOnce("load:" + action.GetType().Name,
                            $"{LogPrefix}: structural action \"{action.GetType().Name}\" is not supported and was skipped.");
                        break;
                }
            }
        }

        /// <summary>
        /// Converts structural load groups — discriminated by predefined type — into the self weight of
        /// load cases and load case combination rules.
        /// </summary>
        private void ImportLoadCasesAndCombinations()
        {
            // The same lazy sequence is enumerated twice, once for gravity and once for
            // combinations.
            IEnumerable<IIfcStructuralLoadGroup> groups = _ifcStore.Instances.OfType<IIfcStructuralLoadGroup>();

            foreach (IIfcStructuralLoadGroup group in groups)
            {
                // self weight of each load case
                ConvertToGravity(group);
            }

            // combination rules from LOAD_COMBINATION groups and their factor-group assignments
            ConvertToLoadCaseCombination(groups);
        }

        /// <summary>
        /// Converts structural point connections into Quadaria nodes and supports.
        /// </summary>
        private void ImportNodes()
        {
            // Each connection needs an IfcVertexPoint with Cartesian geometry among its
            // representation items; the first such vertex is used.
            foreach (IIfcStructuralPointConnection connection in _ifcStore.Instances.OfType<IIfcStructuralPointConnection>())
            {
                IIfcVertexPoint vertex = connection.Representation?.Representations
                    .SelectMany(representation => representation.Items)
                    .OfType<IIfcVertexPoint>()
                    .FirstOrDefault();

                if (!(vertex?.VertexGeometry is IIfcCartesianPoint))
                {
                    WarnOnce("node:norep", $"{LogPrefix}: structural point connections without a vertex representation were skipped.");
                    continue;
                }

                // The connection's own label is registered to the node, so point loads,
                // displacements and member relations that reference the connection resolve to the
                // same index.
                int nodeInd = GetOrAddNode(vertex);
                RegisterNodeLabel(connection.EntityLabel, nodeInd);

                // supports
                if (connection.AppliedCondition is IIfcBoundaryNodeCondition condition)
                    ImportSupport(nodeInd, condition);
            }
        }

        /// <summary>
        /// Converts an IfcBoundaryNodeCondition (6 conditions in xyz-XYZ per IFC) into a Quadaria support.
        /// </summary>
        private void ImportSupport(int nodeInd, IIfcBoundaryNodeCondition condition)
        {
            // Unset conditions count as free here, whereas BuildJoint decodes unset conditions at
            // beam ends as rigid.
            var slots = DecodeBoundaryCondition(condition, DofState.Free);

            var yDir = new bool[6];
            var spring = new double[6];
            bool anyRigid = false, anySpring = false;

            // Rigid slots are flagged in yDir, spring slots keep their stiffness and stay
            // unflagged, and free slots leave both at their defaults. For example, translations
            // given as true and rotations as 0 yield yDir {true,true,true,false,false,false} and
            // no spring.
            for (int i = 0; i < 6; i++)
            {
                switch (slots[i].State)
                {
                    case DofState.Rigid:
                        yDir[i] = true;
                        anyRigid = true;
                        break;
                    case DofState.Spring:
                        anySpring = true;
                        spring[i] = slots[i].Stiffness;
                        break;
                }
            }

            // A condition that leaves every DOF free adds no support.
            if (!anyRigid && !anySpring)
                return;

            // When any slot is a spring, the stiffnesses go in as a translational and a rotational
            // vector, with free and rigid slots contributing 0.
            _supports.Add(anySpring
                ? new Support(nodeInd, yDir, Plane3.Default, new Vector3(spring[0], spring[1], spring[2]), new Vector3(spring[3], spring[4], spring[5]))
                : new Support(nodeInd, yDir, Plane3.Default));
        }
        #endregion

        /// <summary>Indexes all relationship entities once (associations, psets, group assignments).</summary>
        private void IndexRelationships()
        {
            // An object listed in several material associations keeps the last one seen.
            foreach (IIfcRelAssociatesMaterial association in _ifcStore.Instances.OfType<IIfcRelAssociatesMaterial>())
            {
                foreach (IIfcDefinitionSelect definition in association.RelatedObjects)
                    _materialSelectOfObject[definition.EntityLabel] = association.RelatingMaterial;
            }

            // IFC2x3 attaches structural profile properties to objects by relation. The IFC4 path
            // has no such map; ApplyCroSecProperties looks up IFC4 profile properties per profile
            // instead.
            if (!_isIfc4)
            {
                foreach (IfcRelAssociatesProfileProperties association in
                    _ifcStore.Instances.OfType<IfcRelAssociatesProfileProperties>())
                {
                    if (!(association.RelatingProfileProperties is IfcStructuralProfileProperties properties))
                        continue;

                    foreach (IfcRoot related in association.RelatedObjects)
                        _profileProps2x3OfObject[related.EntityLabel] = properties;
                }
            }

            // Only property sets named exactly Quadaria_Element or Quadaria_JointLine are read.
            // Each Quadaria_Element set is decoded once and shared by all related objects. The
            // relation's own label is stored as well, so GroupSurfaceMembers can merge all surface
            // members defined by one relation into one shell.
            foreach (IIfcRelDefinesByProperties definition in _ifcStore.Instances.OfType<IIfcRelDefinesByProperties>())
            {
                if (!(definition.RelatingPropertyDefinition is IIfcPropertySet pset))
                    continue;

                if (pset.Name == "Quadaria_Element")
                {
                    QuadariaElementPset quadaria = QuadariaElementPset.Decode(pset, this);
                    foreach (IIfcObjectDefinition related in definition.RelatedObjects)
                    {
                        _psetOfObject[related.EntityLabel] = quadaria;
                        _psetGroupOfObject[related.EntityLabel] = definition.EntityLabel;
                    }
                }
                else if (pset.Name == "Quadaria_JointLine")
                {
                    foreach (IIfcObjectDefinition related in definition.RelatedObjects)
                        _jointLinePsetOfObject[related.EntityLabel] = pset;
                }
            }

            // Only LOAD_CASE groups name load cases. Each related object maps to the group name,
            // or to "LC0" when the group is unnamed, the same default that GetCaseName uses for
            // unassigned actions. An object that appears in several cases keeps the last one.
            foreach (IIfcRelAssignsToGroup assignment in _ifcStore.Instances.OfType<IIfcRelAssignsToGroup>())
            {
                if (!(assignment.RelatingGroup is IIfcStructuralLoadGroup group) ||
                    group.PredefinedType != IfcLoadGroupTypeEnum.LOAD_CASE)
                    continue;

                string loadCase = group.Name.HasValue ? group.Name.Value.ToString() : "LC0";

                foreach (IIfcObjectDefinition related in assignment.RelatedObjects)
                    _caseOfAction[related.EntityLabel] = loadCase;
            }
        }

        #region member-builders

        /// <summary>
        /// Converts one IfcStructuralCurveMember (edge topology) into a Quadaria beam with cross section,
        /// eccentricity, orientation and end joints.
        /// </summary>
        /// <param name="member"></param>
        /// <param name="connections"></param>
        private void BuildElement1D(IIfcStructuralCurveMember member,
            Dictionary<int, List<IIfcRelConnectsStructuralMember>> connections)
        {
            // The first IfcEdge among the representation items defines the member axis.
            IIfcEdge edge = member.Representation?.Representations
                .SelectMany(representation => representation.Items)
                .OfType<IIfcEdge>()
                .FirstOrDefault();

            // A missing edge, a vertex that is not a vertex point, or non-Cartesian geometry
            // yields index -1. Ends that land on the same node would give a zero-length beam. The
            // member is skipped in either case.
            int startInd = GetOrAddNode(edge?.EdgeStart as IIfcVertexPoint);
            int endInd = GetOrAddNode(edge?.EdgeEnd as IIfcVertexPoint);
            if (startInd < 0 || endInd < 0 || startInd == endInd)
            {
                WarnOnce("member:notopo", $"{LogPrefix}: structural curve members without a valid edge topology were skipped.");
                return;
            }

            // A member without a Quadaria_Element pset keeps pset null, and the null-conditional
            // reads below then leave the beam's defaults.
            _psetOfObject.TryGetValue(member.EntityLabel, out QuadariaElementPset pset);

            Point3 start = _points[startInd];
            Point3 end = _points[endInd];
            var beam = new BuilderBeam(Guid.NewGuid(), start, end);
            // SanitizeId returns an empty string for a missing identifier. EnsureElementId later
            // treats an empty id as missing and generates one, for example for temperature loads.
            beam.id = SanitizeId(pset?.Identifier);

            // Pin-joined members are imported without bending stiffness.
            if (member.PredefinedType == IfcStructuralCurveMemberTypeEnum.PIN_JOINED_MEMBER)
                beam.bending_stiff = false;

            connections.TryGetValue(member.EntityLabel, out List<IIfcRelConnectsStructuralMember> rels);

            if (pset?.EccentricityLocal != null)
                beam.ecce_loc = pset.EccentricityLocal.Value;
            if (pset?.EccentricityGlobal != null)
                beam.ecce_glo = pset.EccentricityGlobal.Value;

            // IFC eccentricity relations are used only when the pset sets neither a local nor a
            // global element eccentricity nor a cross-section eccentricity, so pset data takes
            // precedence.
            if (pset?.EccentricityLocal == null && pset?.EccentricityGlobal == null &&
                pset?.CroSecEccentricityLocal == null && rels != null)
            {
                Vector3? native = GetNativeEccentricity(rels);
                if (native.HasValue)
                    beam.ecce_loc = native.Value;
            }

            // Inside ResolveBeamCroSec, pset spring constants come first, then the material
            // assignment. The member name is used as the name of a spring section.
            CroSec croSec = ResolveBeamCroSec(member.EntityLabel, pset, Conversions.GetMemberName(member));
            if (croSec != null)
                beam.crosec = croSec;

            ApplyElement1DOrientation(beam, member, pset);

            // End conditions are matched against the start and end node indices; relations to any
            // other node are ignored.
            if (rels != null)
                beam.joint = BuildJoint(rels, startInd, endInd);

            _elements.Add(beam);
            // Load conversion reads these records: the beam to attach loads to, and the start
            // point and length to turn absolute positions into fractions of the member length.
            _beamOfMember[member.EntityLabel] = beam;
            _startOfMember[member.EntityLabel] = start;
            _lengthOfMember[member.EntityLabel] = Math.Sqrt((end - start).SquaredLength);
            _analyticalLabels.Add(member.EntityLabel);
        }

        /// <summary>
        /// Builds one Quadaria shell from a group of surface members: triangles and quads (split in two
        /// triangles) are merged into one mesh; pset and cross section are taken from the first member.
        /// </summary>
        /// <param name="faces"></param>
        private void BuildElement2D(List<(IIfcStructuralSurfaceMember, List<int>)> faces)
        {
            // Node indices map to mesh vertex indices, so faces sharing a node share one vertex
            // and the merged mesh stays connected.
            var vertexOfNode = new Dictionary<int, int>();
            var mesh = new Mesh3();

            foreach ((IIfcStructuralSurfaceMember _, List<int> nodes) in faces)
            {
                var vertices = new List<int>(nodes.Count);
                foreach (int nodeInd in nodes)
                {
                    if (!vertexOfNode.TryGetValue(nodeInd, out int vertex))
                    {
                        vertex = mesh.AddVertex(_points[nodeInd]);
                        vertexOfNode[nodeInd] = vertex;
                    }

                    vertices.Add(vertex);
                }

                // Repeated vertices are removed before triangulation, so a quad with a repeated
                // corner becomes a triangle. Quads are split along the diagonal from the first to
                // the third vertex: corners a,b,c,d give faces (a,b,c) and (a,c,d). Faces left
                // with any other vertex count are dropped without a warning.
                List<int> distinct = vertices.Distinct().ToList();
                switch (distinct.Count)
                {
                    case 3:
                        mesh.AddFace(distinct[0], distinct[1], distinct[2]);
                        break;
                    case 4:
                        mesh.AddFace(distinct[0], distinct[1], distinct[2]);
                        mesh.AddFace(distinct[0], distinct[2], distinct[3]);
                        break;
                }
            }

            // A group whose faces were all dropped produces no shell.
            if (mesh.Faces.Count == 0)
                return;

            // A group holds either members of one pset relation or only members without a pset,
            // because GroupSurfaceMembers never unions the two kinds. The first member's pset
            // therefore stands for the whole group.
            IIfcStructuralSurfaceMember first = faces[0].Item1;
            _psetOfObject.TryGetValue(first.EntityLabel, out QuadariaElementPset pset);

            var shell = new BuilderShell(Guid.NewGuid(), mesh);
            shell.id = SanitizeId(pset?.Identifier);
            // One SHELL-typed member makes the whole merged shell bending-stiff.
            shell.bending_stiff = faces.Any(f => f.Item1.PredefinedType == IfcStructuralSurfaceMemberTypeEnum.SHELL);

            if (pset?.EccentricityLocal != null)
                shell.ecce_loc = pset.EccentricityLocal.Value;
            if (pset?.EccentricityGlobal != null)
                shell.ecce_glo = pset.EccentricityGlobal.Value;

            // Only positive thicknesses count, converted to base units; for example, 200 in a
            // millimetre file gives 0.2. With none, the fallback thickness is 0, and only a
            // layer-set assignment can then provide a cross section.
            List<double> thicknesses = faces
                .Where(f => f.Item1.Thickness.HasValue)
                .Select(f => (double)f.Item1.Thickness.Value * _lenToBase)
                .Where(t => t > 0.0)
                .ToList();

            if (thicknesses.Distinct().Count() > 1)
                WarnOnce("surface:thickness",
                    $"{LogPrefix}: surface members of one element have varying thicknesses — the first thickness is used for the whole element.");

            // The first member's material assignment decides the section. The first positive
            // thickness is used only when no layer set is assigned.
            CroSec_Shell croSec = ResolveShellCroSec(first.EntityLabel, thicknesses.FirstOrDefault(), Conversions.GetMemberName(first));
            if (croSec != null)
                shell.crosec = croSec;

            _elements.Add(shell);
        }

        /// <summary>
        /// Sets the beam orientation from the member's IFC4 axis direction or, if absent, from the
        /// orientation angle of the Quadaria_Element pset.
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="member"></param>
        /// <param name="pset"></param>
        private void ApplyElement1DOrientation(BuilderBeam beam, IIfcStructuralCurveMember member, QuadariaElementPset pset)
        {
            // An IFC4 Axis vector takes precedence over the pset angle. A zero vector is ignored
            // and falls through to the angle.
            if (_isIfc4 && member.Axis != null)
            {
                var axis = new Vector3(member.Axis.X, member.Axis.Y, member.Axis.Z);
                if (axis.SquaredLength > 0.0)
                {
                    beam.Ori = new BuilderElementStraightLineOrientation(null, null,
                        new List<Vector3> {axis}, null);
                    return;
                }
            }

            // An angle of exactly 0 is not written, so the beam keeps its default orientation.
            if (pset?.OrientationAngle != null && pset.OrientationAngle.Value != 0.0)
            {
                beam.Ori = new BuilderElementStraightLineOrientation(null, null,
                    null, new List<double> {pset.OrientationAngle.Value});
            }
        }

        /// <summary>
        /// Reads the point eccentricity of a member from its IfcRelConnectsWithEccentricity relations.
        /// </summary>
        /// <param name="rels"></param>
        /// <returns>The eccentricity in base units, or null if there is none.</returns>
        private Vector3? GetNativeEccentricity(List<IIfcRelConnectsStructuralMember> rels)
        {
            // Only point-eccentricity constraints count. The first one found sets the value; a
            // later one that differs by more than 1e-6 in length (1e-12 squared) only triggers a
            // warning.
            Vector3? eccentricity = null;

            foreach (IIfcRelConnectsWithEccentricity rel in rels.OfType<IIfcRelConnectsWithEccentricity>())
            {
                if (!(rel.ConnectionConstraint is IIfcConnectionPointEccentricity constraint))
                    continue;

                var ecc = new Vector3(
                    (constraint.EccentricityInX.HasValue ? (double)constraint.EccentricityInX.Value : 0.0) * _lenToBase,
                    (constraint.EccentricityInY.HasValue ? (double)constraint.EccentricityInY.Value : 0.0) * _lenToBase,
                    (constraint.EccentricityInZ.HasValue ? (double)constraint.EccentricityInZ.Value : 0.0) * _lenToBase);

                if (!eccentricity.HasValue)
                    eccentricity = ecc;
                else if ((eccentricity.Value - ecc).SquaredLength > 1.0E-12)
                    WarnOnce("member:eccdiffer",
                        $"{LogPrefix}: members whose end eccentricities differ are not supported — the value of the start is used.");
            }

            // A zero eccentricity returns null, so the caller leaves ecce_loc untouched.
            return eccentricity.HasValue && eccentricity.Value.SquaredLength > 0.0 ? eccentricity : null;
        }

        /// <summary>
        /// Reads the member axis from the "Axis" representation of an element.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="placement"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="zOri"></param>
        /// <returns></returns>
        private bool TryGetAxisFromAxisRepresentation(IIfcElement element, Transform3 placement,
            out Point3 start, out Point3 end, out Vector3? zOri)
        {
            // zOri is not set by this method; an axis representation provides only the endpoints.
            start = end = new Point3(0, 0, 0);
            zOri = null;

            // Only the representation identified as "Axis" is searched. Mapped items are flattened
            // with their transforms, and the first curve with readable endpoints wins.
            IIfcRepresentation representation = element.Representation?.Representations
                .FirstOrDefault(r => r.RepresentationIdentifier == "Axis");

            if (representation == null)
                return false;

            foreach (var (item, transform) in FlattenRepresentation(representation, placement))
            {
                if (item is IIfcCurve curve && TryGetCurveEndpoints(curve, transform, out start, out end))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the material assigned to an element, or null if none.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private FemMaterial TryGetMaterial(IIfcElement element)
        {
            // Only a direct IfcMaterial association yields a material; layer sets, profile sets
            // and other selects give null.
            if (!_materialSelectOfObject.TryGetValue(element.EntityLabel, out IIfcMaterialSelect select))
                return null;

            return select is IIfcMaterial material ? GetOrAddMaterial(material) : null;
        }
        #endregion

        #region core

        /// <summary>
        /// Creates (or finds) the graph node of an IfcVertexPoint / IfcCartesianPoint.
        /// </summary>
        /// <param name="vertex"></param>
        /// <returns></returns>
        private int GetOrAddNode(IIfcVertexPoint vertex)
        {
            // Returns -1 for a null vertex or for a vertex whose geometry is not an
            // IfcCartesianPoint; callers treat -1 as undecodable topology.
            if (vertex == null)
                return -1;

            // Lookup order is vertex label, then point label, then position. Registering both
            // labels lets later references through either entity skip the coordinate conversion.
            if (TryGetNode(vertex.EntityLabel, out int existing))
                return existing;

            if (!(vertex.VertexGeometry is IIfcCartesianPoint cartesian))
                return -1;

            // point-sharing external models place node and connection independently
            if (TryGetNode(cartesian.EntityLabel, out existing))
            {
                RegisterNodeLabel(vertex.EntityLabel, existing);
                return existing;
            }

            int ind = GetOrAddNode(Conversions.ToPoint3(cartesian, _lenToBase));
            RegisterNodeLabel(vertex.EntityLabel, ind);
            RegisterNodeLabel(cartesian.EntityLabel, ind);
            return ind;
        }

        /// <summary>
        /// Creates (or finds) a graph node at the given position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private int GetOrAddNode(Point3 position)
        {
            // Nodes are keyed by converted position, so distinct IFC points at equal coordinates
            // merge into one node. The index is the position in _points, which only grows.
            if (_nodeOfPosition.TryGetValue(position, out int existing))
                return existing;

            int ind = _points.Count;
            _points.Add(position);
            _nodeOfPosition[position] = ind;
            return ind;
        }

        /// <summary>
        /// Reads the outline of a profile curve as points in its local x-y plane.
        /// Arc segments are flattened to their defining points.
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private List<Point3> GetCurvePoints2d(IIfcCurve curve)
        {
            switch (curve)
            {
                case IIfcPolyline polyline:
                    {
                        // Polyline points are read as raw profile coordinates; the caller scales
                        // the derived sizes.
                        var points = polyline.Points
                            .Select(p => new Point3(p.X, p.Y, 0.0)).ToList();

                        // IfcArbitraryClosedProfileDef forbids an explicitly closed last point
                        if (points.Count > 1 && (points[0] - points[points.Count - 1]).SquaredLength < 1.0E-18)
                            points.RemoveAt(points.Count - 1);

                        return points;
                    }

                case IIfcIndexedPolyCurve indexed when indexed.Points is IIfcCartesianPointList2D list:
                    {
                        // Arc segments are not evaluated: the whole coordinate list is read in
                        // stored order, whichever segments reference it.
                        if (indexed.Segments.Any(s => s is IfcArcIndex))
                            WarnOnce("profile:arcs", $"{LogPrefix}: arc segments of profile outlines are read as straight segments between their vertices.");

                        // Each coordinate entry is a list of length measures whose first two
                        // values are x and y.
                        return list.CoordList.Select(c => new Point3(
                            (double)((IList<IfcLengthMeasure>)c)[0],
                            (double)((IList<IfcLengthMeasure>)c)[1], 0.0)).ToList();
                    }
            }

            // Other curve types return null, which the caller reports as an unsupported
            // representation.
            return null;
        }

        /// <summary>
        /// Propagates the absolute placement from the world up through the local-placement chain.
        /// </summary>
        /// <param name="placement"></param>
        /// <returns></returns>
        private Transform3 ResolvePlacement(IIfcObjectPlacement placement)
        {
            // Placements are resolved by recursion up to the root, and the world transform is
            // parent times relative. A chain ending in null starts from the identity.
            switch (placement)
            {
                case null: return Transform3.Identity;

                case IIfcLocalPlacement local:
                    Transform3 parent = ResolvePlacement(local.PlacementRelTo);
                    // A relative placement that is not a 3D axis placement contributes neither
                    // offset nor rotation.
                    Transform3 relative = local.RelativePlacement is IIfcAxis2Placement3D position3d
                        ? Conversions.ToTransform3(position3d)
                        : Transform3.Identity;
                    return Transform3.Multiply(parent, relative);

                // Other placement types are warned about once per type and treated as the
                // identity.
                default:
                    WarnUnsupportedRepresentation("placement", placement.GetType().Name);
                    return Transform3.Identity;
            }
        }

        /// <summary>
        /// Applies the profile position (plan normal = local z) to 2D coordinates.
        /// </summary>
        /// <param name="outline"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private static List<Point3> TransformPoints2d(List<Point3> outline, IIfcAxis2Placement2D position)
        {
            // Builds an orthonormal 2D frame from RefDirection and places each point at origin +
            // x·px + y·py. For example, RefDirection (0,1) gives x (0,1) and y (-1,0), so point
            // (2,0) lands at origin + (0,2).
            if (position == null)
                return outline;

            var origin = position.Location != null
                ? new Point3(position.Location.X, position.Location.Y, 0.0)
                : new Point3(0, 0, 0);

            Vector3 x = position.RefDirection != null
                ? new Vector3(position.RefDirection.X, position.RefDirection.Y, 0.0).Unitized
                : new Vector3(1, 0, 0);

            // y is x turned 90° counterclockwise, which keeps the frame right-handed.
            var y = new Vector3(-x.Y, x.X, 0.0);

            return outline.Select(p => origin + x * (p.X) + y * (p.Y)).ToList();
        }

        /// <summary>
        /// Extracts the endpoints of an IfcLine (possibly trimmed); the returned geometry carries
        /// the given transform. Polylines use their first and last vertex.
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="transform"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private bool TryGetCurveEndpoints(IIfcCurve curve, Transform3 transform, out Point3 start, out Point3 end)
        {
            start = end = new Point3(0, 0, 0);

            switch (curve)
            {
                // Intermediate polyline vertices are ignored; only the first and last point form
                // the axis.
                case IIfcPolyline polyline when polyline.Points.Count >= 2:
                    if (polyline.Points.Count > 2)
                        WarnOnce("axis:polyline", $"{LogPrefix}: polyline element axes with intermediate points are read as straight lines between their endpoints.");

                    start = Conversions.ToPoint3(polyline.Points.First(), _lenToBase);
                    end = Conversions.ToPoint3(polyline.Points.Last(), _lenToBase);
                    // The polyline points are converted to base units, then the transform is
                    // applied.
                    start.Transform(transform);
                    end.Transform(transform);
                    return true;

                // Of the other curve types, only trimmed lines are understood. Both trims must
                // resolve, or the whole curve is rejected; any other curve returns false.
                case IIfcTrimmedCurve trimmed when trimmed.BasisCurve is IIfcLine line:
                    if (!TryGetTrimParameter(trimmed.Trim1, line, transform, out start) ||
                        !TryGetTrimParameter(trimmed.Trim2, line, transform, out end))
                        return false;
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Extracts a trim location from a trimming select: a Cartesian point or a compatible parameter value (length or ratio).
        /// </summary>
        /// <param name="trim"></param>
        /// <param name="line"></param>
        /// <param name="transform"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool TryGetTrimParameter(IEnumerable<IIfcTrimmingSelect> trim, IIfcLine line, Transform3 transform,
            out Point3 point)
        {
            point = new Point3(0, 0, 0);

            // The first usable entry of a trimming select wins. A Cartesian point is used
            // directly, and a numeric parameter is measured along the line's direction vector.
            foreach (IIfcTrimmingSelect select in trim)
            {
                switch (select)
                {
                    case IIfcCartesianPoint cartesian:
                        point = Conversions.ToPoint3(cartesian, _lenToBase);
                        point.Transform(transform);
                        return true;

                    case IExpressValueType value when value.Value is double parameter: // IfcParameterValue
                        Point3 pnt = Conversions.ToPoint3(line.Pnt, _lenToBase);
                        var dir = new Vector3(line.Dir.Orientation.X, line.Dir.Orientation.Y, line.Dir.Orientation.Z);
                        double mag = (double)line.Dir.Magnitude * _lenToBase;
                        // The parameter is scaled by the direction vector's magnitude. Example: a
                        // line through (0,0,0) with orientation (1,0,0) and magnitude 2 in a
                        // millimetre file, with parameter 3, gives mag = 0.002 and the point
                        // (0.006,0,0) before the transform.
                        point = pnt + dir * (parameter * mag);
                        point.Transform(transform);
                        return true;
                }
            }

            return false;
        }
        #endregion

        /// <summary>Unwraps clippings and openings down to the un-clipped body geometry (with a warning).</summary>
        private IIfcRepresentationItem UnwrapBooleanResult(IIfcRepresentationItem item)
        {
            // Nested boolean results are unwrapped along their first operands. If a first operand
            // is not a representation item, null is returned.
            while (item is IIfcBooleanResult boolean)
            {
                WarnOnce("body:boolean",
                    $"{LogPrefix}: boolean clippings and openings of element bodies are ignored.");

                item = boolean.FirstOperand as IIfcRepresentationItem;
            }

            return item;
        }

        /// <summary>
        /// Converts every structural curve connection with a Quadaria_JointLine pset into a JointLine
        /// constraining the listed element ids. Topology-only connections are skipped with a warning.
        /// </summary>
        private void ImportJointLines()
        {
            // Connections without topology or without target ids are skipped inside
            // BuildJointLine, with a single warning per cause.
            foreach (IIfcStructuralCurveConnection connection in _ifcStore.Instances.OfType<IIfcStructuralCurveConnection>())
            {
                BuildJointLine(connection);
            }
        }

        /// <summary>
        /// Decodes one structural curve connection into a joint line (polyline decoded from the connection
        /// topology, boundary condition and target element ids from the pset) and records it.
        /// </summary>
        /// <param name="connection"></param>
        private void BuildJointLine(IIfcStructuralCurveConnection connection)
        {
            // A joint line needs a path of at least two nodes.
            List<int> nodeIndices = DecodeCurveConnectionNodes(connection);
            if (nodeIndices == null || nodeIndices.Count < 2)
            {
                WarnOnce("jointline:notopo", $"{LogPrefix}: structural curve connections without a decodable path topology were skipped.");
                return;
            }

            // Entries stay null for rigid DOFs. A value of 0 marks a free DOF and a positive value
            // a spring stiffness in base units.
            var nodeBC = new double?[6];

            // A boundary edge condition on any member relation of the connection takes precedence
            // over the connection's own applied condition.
            IIfcBoundaryEdgeCondition condition =
                connection.ConnectsStructuralMembers.Select(r => r.AppliedCondition).OfType<IIfcBoundaryEdgeCondition>().FirstOrDefault() ??
                connection.AppliedCondition as IIfcBoundaryEdgeCondition;

            if (condition != null)
            {
                // Unset slots decode as rigid, and rigid slots leave their nodeBC entry null.
                DofSlot[] slots = DecodeBoundaryEdgeCondition(condition);
                for (int i = 0; i < 6; i++)
                {
                    switch (slots[i].State)
                    {
                        case DofState.Free: nodeBC[i] = 0.0; break;
                        case DofState.Spring: nodeBC[i] = slots[i].Stiffness; break;
                    }
                }
            }

            // Without a Quadaria_JointLine pset the property loop is empty, and the connection is
            // then skipped for lacking target ids.
            _jointLinePsetOfObject.TryGetValue(connection.EntityLabel, out IIfcPropertySet pset);

            var elementIds = new List<string>();
            double dAlpha = 0.0;
            Vector3? yDir = null, zDir = null;

            foreach (IIfcProperty property in pset?.HasProperties ?? Enumerable.Empty<IIfcProperty>())
            {
                if (!(property is IIfcPropertySingleValue single) || single.NominalValue == null)
                    continue;

                switch (property.Name.ToString())
                {
                    case "ElementIds":
                        // ElementIds holds target element identifiers separated by '|'. Empty
                        // parts are dropped, so "B1||B2" yields B1 and B2.
                        elementIds.AddRange(single.NominalValue.ToString().Split('|').Where(id => !string.IsNullOrEmpty(id)));
                        break;
                    case "DAlpha":
                        // DAlpha is given in the project's plane angle unit. For example, 90 with
                        // a unit defined as 0.0174533 rad gives about 1.5708.
                        if (Conversions.TryToDouble(single.NominalValue, out double alpha)) dAlpha = alpha * _angleToRad;
                        break;
                    case "YDir":
                        // Direction vectors are parsed with factor 1.0 because they carry no
                        // length unit.
                        yDir = QuadariaElementPset.ParseVector(single.NominalValue.ToString(), 1.0); break;
                    case "ZDir":
                        zDir = QuadariaElementPset.ParseVector(single.NominalValue.ToString(), 1.0); break;
                }
            }

            if (elementIds.Count == 0)
            {
                WarnOnce("jointline:notarget", $"{LogPrefix}: structural curve connections without target element identifiers were skipped.");
                return;
            }

            // The polyline follows the decoded node order and uses the node positions already
            // converted to base units.
            var polyline = new PolyLine3(nodeIndices.Select(nodeInd => _points[nodeInd]));
            // The guid list stays empty; targets are addressed by identifier only.
            var joint = new JointLine(elementIds, new List<Guid>(), polyline, yDir, zDir, dAlpha, nodeBC);

            string name = connection.Name?.ToString();
            // A connection name of "JointLine" is treated like no name, so the joint line keeps
            // its default name.
            if (!string.IsNullOrEmpty(name) && name != "JointLine")
                joint.name = name;

            _joints.Add(joint);
        }

        /// <summary>
        /// Decodes an IfcBoundaryEdgeCondition (6 condition slots) into per-DOF states (unset = Rigid).
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private DofSlot[] DecodeBoundaryEdgeCondition(IIfcBoundaryEdgeCondition condition)
        {
            // These are per-length stiffnesses: translations use the linear subgrade factor and
            // rotations the rotational subgrade factor.
            var slots = new DofSlot[6];

            DecodeConditionSlot(slots, 0, condition.TranslationalStiffnessByLengthX, _forceLenLenToBase, DofState.Rigid);
            DecodeConditionSlot(slots, 1, condition.TranslationalStiffnessByLengthY, _forceLenLenToBase, DofState.Rigid);
            DecodeConditionSlot(slots, 2, condition.TranslationalStiffnessByLengthZ, _forceLenLenToBase, DofState.Rigid);
            DecodeConditionSlot(slots, 3, condition.RotationalStiffnessByLengthX, _momentRadLenToBase, DofState.Rigid);
            DecodeConditionSlot(slots, 4, condition.RotationalStiffnessByLengthY, _momentRadLenToBase, DofState.Rigid);
            DecodeConditionSlot(slots, 5, condition.RotationalStiffnessByLengthZ, _momentRadLenToBase, DofState.Rigid);

            return slots;
        }

        /// <summary>
        /// Decodes the node indices of a structural curve connection from its path or edge representation.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        private List<int> DecodeCurveConnectionNodes(IIfcStructuralCurveConnection connection)
        {
            // The first path or edge among the representation items determines the nodes; all
            // other item types are skipped.
            foreach (IIfcRepresentationItem item in connection.Representation?.Representations
                         .SelectMany(representation => representation.Items)
                     ?? Enumerable.Empty<IIfcRepresentationItem>())
            {
                switch (item)
                {
                    case IIfcPath path:
                    {
                        var nodes = new List<int>();
                        IIfcEdge previous = null;
                        bool previousForward = true;

                        // Each oriented edge contributes its origin: EdgeStart when its
                        // orientation flag is true, EdgeEnd otherwise. After the loop, the far end
                        // of the last edge closes the list. For example, edges A→B and B→C, both
                        // forward, give [A, B, C].
                        foreach (IIfcOrientedEdge oriented in path.EdgeList)
                        {
                            IIfcEdge edge = oriented.EdgeElement;
                            if (edge == null)
                                return null;

                            IIfcVertex origin = (bool) oriented.Orientation ? edge.EdgeStart : edge.EdgeEnd;
                            int originInd = GetOrAddNode(origin as IIfcVertexPoint);
                            // Any unresolved vertex rejects the whole path.
                            if (originInd < 0)
                                return null;

                            nodes.Add(originInd);
                            previous = edge;
                            previousForward = (bool) oriented.Orientation;
                        }

                        if (previous != null)
                        {
                            IIfcVertex target = previousForward ? previous.EdgeEnd : previous.EdgeStart;
                            int targetInd = GetOrAddNode(target as IIfcVertexPoint);
                            if (targetInd < 0)
                                return null;

                            nodes.Add(targetInd);
                        }

                        return nodes;
                    }

                    // A bare edge gives a two-node line from its start to its end.
                    case IIfcEdge edge:
                    {
                        int startInd = GetOrAddNode(edge.EdgeStart as IIfcVertexPoint);
                        int endInd = GetOrAddNode(edge.EdgeEnd as IIfcVertexPoint);
                        if (startInd < 0 || endInd < 0)
                            return null;

                        return new List<int> {startInd, endInd};
                    }
                }
            }

            return null;
        }
        #region element-bodies

        /// <summary>
        /// Converts a curve action on a member into beam loads.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="target"></param>
        private void ConvertToBeamLoad(IIfcStructuralCurveAction action, IIfcStructuralActivityAssignmentSelect target)
        {
            // The target must be a curve member that was already converted to a beam. Loads on
            // surface members or on skipped members are dropped with one warning.
            if (!(target is IIfcStructuralCurveMember member) ||
                !_beamOfMember.TryGetValue(member.EntityLabel, out BuilderBeam beam))
            {
                WarnOnce("load:nomember", $"{LogPrefix}: element loads on unresolved members were skipped.");
                return;
            }

            string loadCase = GetCaseName(action);

            // LOCAL_COORDS wins. A global load is treated as projected when the action says
            // PROJECTED_LENGTH and as acting along the true length otherwise.
            LoadOrientation orientation = action.GlobalOrLocal == IfcGlobalOrLocalEnum.LOCAL_COORDS
                ? LoadOrientation.local
                : action.ProjectedOrTrue == IfcProjectedOrTrueLengthEnum.PROJECTED_LENGTH
                    ? LoadOrientation.proj
                    : LoadOrientation.global;

            switch (action.AppliedLoad)
            {
                case IIfcStructuralLoadTemperature temperature:
                    BuildTemperatureLoad(temperature, beam, loadCase);
                    break;

                case IIfcStructuralLoadLinearForce linearForce:
                    // A uniform line load becomes two equal samples at the relative positions 0
                    // and 1.
                    BuildDistributedLoads(beam, loadCase, orientation, new List<double> {0.0, 1.0},
                        new List<Vector3> {
                            Conversions.ToVector3LinearForce(linearForce, _forceLenToBase),
                            Conversions.ToVector3LinearForce(linearForce, _forceLenToBase)},
                        new List<Vector3> {
                            Conversions.ToVector3LinearMoment(linearForce, _momentLenToBase),
                            Conversions.ToVector3LinearMoment(linearForce, _momentLenToBase)});
                    break;

                case IIfcStructuralLoadConfiguration configuration:
                    BuildLoadConfiguration(configuration, member, beam, loadCase, orientation);
                    break;

                default:
                    WarnOnce("load:curve:" + (action.AppliedLoad?.GetType().Name ?? "null"),
                        $"{LogPrefix}: a curve action could not be interpreted and was skipped.");
                    break;
            }
        }

        /// <summary>
        /// Converts the gravity of a structural load group of predefined type LOAD_CASE into
        /// a Quadaria gravity load of that load case.
        /// </summary>
        /// <param name="group"></param>
        private void ConvertToGravity(IIfcStructuralLoadGroup group)
        {
            // Only LOAD_CASE groups carry self weight. The case-name default "LC0" matches the one
            // used by IndexRelationships.
            if (group.PredefinedType != IfcLoadGroupTypeEnum.LOAD_CASE)
                return;

            string loadCase = group.Name.HasValue ? group.Name.Value.ToString() : "LC0";
            Vector3? gravity = Conversions.GetGravity(group);
            // Gravity is added only when it is non-zero.
            if (gravity.HasValue && gravity.Value.SquaredLength > 0.0)
                _loads.Add(new GravityLoad(gravity.Value, loadCase));
        }

        /// <summary>
        /// Converts structural load groups with predefined type LOAD_COMBINATION and their named factor
        /// assignments into Quadaria load case combination rules.
        /// </summary>
        /// <param name="groups"></param>
        private void ConvertToLoadCaseCombination(IEnumerable<IIfcStructuralLoadGroup> groups)
        {
            // All rules go into a single combination object, and nothing is added when no rule
            // could be built.
            var rules = new List<string>();

            foreach (IIfcStructuralLoadGroup combination in groups)
            {
                if (combination.PredefinedType != IfcLoadGroupTypeEnum.LOAD_COMBINATION)
                    continue;

                string rule = BuildCombinationRule(combination);
                if (rule != null)
                    rules.Add(rule);
            }

            if (rules.Count > 0)
                _loads.Add(new BuilderLoadCaseCombination(rules));
        }

        /// <summary>
        /// Converts a point action into a Quadaria load or a prescribed support displacement.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="target"></param>
        private void ConvertToPointAction(IIfcStructuralPointAction action, IIfcStructuralActivityAssignmentSelect target)
        {
            string loadCase = GetCaseName(action);
            // The choice between local and global coordinates is passed to the builders as a flag.
            bool local = action.GlobalOrLocal == IfcGlobalOrLocalEnum.LOCAL_COORDS;

            switch (action.AppliedLoad)
            {
                // Case order matters. Displacements are understood only on point connections,
                // forces on point connections become nodal loads, and forces on curve members
                // become concentrated member loads. Anything else warns once per load type.
                case IIfcStructuralLoadSingleDisplacement displacement when target is IIfcStructuralPointConnection support:
                    BuildPrescribedDisplacement(displacement, support, loadCase);
                    break;

                case IIfcStructuralLoadSingleForce force when target is IIfcStructuralPointConnection point:
                    BuildPointLoad(force, point, loadCase, local);
                    break;

                case IIfcStructuralLoadSingleForce force when target is IIfcStructuralCurveMember member:
                    BuildConcentratedLoad(action, force, member, loadCase, local);
                    break;

                default:
                    WarnOnce("load:point:" + (action.AppliedLoad?.GetType().Name ?? "null"),
                        $"{LogPrefix}: a point action could not be interpreted and was skipped.");
                    break;
            }
        }

        /// <summary>
        /// Imports a single-force action at a placement inside a member — Quadaria represents it as a
        /// ConcentratedForce with the location fraction derived from the placement.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="load"></param>
        /// <param name="member"></param>
        /// <param name="loadCase"></param>
        /// <param name="local"></param>
        private void BuildConcentratedLoad(IIfcStructuralPointAction action, IIfcStructuralLoadSingleForce load,
            IIfcStructuralCurveMember member, string loadCase, bool local)
        {
            if (!_beamOfMember.TryGetValue(member.EntityLabel, out BuilderBeam beam))
            {
                WarnOnce("load:nomember", $"{LogPrefix}: element loads on unresolved members were skipped.");
                return;
            }

            // Location stays 0 (the member start) when the action has no usable local placement or
            // the member length is unknown or zero.
            double location = 0.0;
            // The load position is taken from the action's local placement, converted to base
            // units and without the parent chain.
            var point = (action.ObjectPlacement as IIfcLocalPlacement)?.RelativePlacement as IIfcAxis2Placement3D;
            if (point?.Location != null && _lengthOfMember.TryGetValue(member.EntityLabel, out double length) && length > 0.0)
            {
                Point3 loc = Conversions.ToPoint3(point.Location, _lenToBase);
                Point3 start = _startOfMember[member.EntityLabel];
                // The fraction is the straight-line distance from the member start divided by the
                // member length, clamped to [0,1]. For example, start (0,0,0), length 5 and
                // location (2,0,0) give 0.4.
                location = Math.Min(Math.Max(Math.Sqrt((loc - start).SquaredLength) / length, 0.0), 1.0);
            }

            var orientation = local ? LoadOrientation.local : LoadOrientation.global;

            var guids = new List<Guid> {beam.guid};
            var noIds = new List<string>();

            Vector3 force = Conversions.ToForceVector3(load, _forceToBase);
            // Force and moment become separate loads, and each is emitted only if it is non-zero.
            if (force.SquaredLength > 0.0)
                _loads.Add(new ConcentratedForce(noIds, guids, loadCase, location, force, orientation));

            Vector3 moment = Conversions.ToMomentVector3(load, _momentToBase);
            if (moment.SquaredLength > 0.0)
                _loads.Add(new ConcentratedMoment(noIds, guids, loadCase, location, moment, orientation));
        }

        /// <summary>
        /// Emits DistributedForce and DistributedMoment loads from parallel sample vectors at normalized positions.
        /// </summary>
        private void BuildDistributedLoads(BuilderBeam beam, string loadCase, LoadOrientation orientation,
            List<double> positions, List<Vector3> forces, List<Vector3> moments)
        {
            var guids = new List<Guid> {beam.guid};
            var noIds = new List<string>();

            void AddLoad(List<Vector3> samples, bool isForce)
            {
                // parallel samples: component along the dominant sample direction carries the magnitudes
                Vector3 direction = Vector3.Zero;
                // The dominant direction is the longest sample, and every sample is reduced to its
                // component along it. For example, samples (0,0,-2) and (0,0,-4) give the unit
                // vector (0,0,-1) and the magnitudes 2 and 4.
                foreach (Vector3 sample in samples)
                    if (sample.SquaredLength > direction.SquaredLength)
                        direction = sample;

                // All-zero samples add no load, so a pure force action produces no moment load and
                // vice versa.
                if (direction.SquaredLength <= 0.0)
                    return;

                Vector3 unit = direction.Unitized;
                var magnitudes = new List<double>(samples.Count);

                foreach (Vector3 sample in samples)
                {
                    double component = Vector3.DotProduct(sample, unit);
                    magnitudes.Add(component);

                    // A sample counts as non-parallel when its squared residual exceeds 1e-12
                    // times the squared dominant length, i.e. when the residual exceeds about one
                    // millionth of the dominant length.
                    if ((sample - unit * component).SquaredLength > 1.0E-12 * direction.SquaredLength)
                        WarnOnce("load:notparallel",
                            $"IFC Import: the samples of a varying line load are not parallel — only the components along the dominant direction were kept.");
                }

                // trailing zero samples at a repeated end position are dropped
                var ends = new List<double>(positions);
                // The positions are copied per call because AddLoad runs once for forces and once
                // for moments, and each call may trim a different tail. Trimming stops at two
                // entries; for example, positions [0,0.5,1,1] with a last magnitude of 0 become
                // [0,0.5,1].
                while (ends.Count > 2 && Math.Abs(ends[ends.Count - 1] - ends[ends.Count - 2]) < 1.0E-9 && Math.Abs(magnitudes[magnitudes.Count - 1]) < 1.0E-12)
                {
                    ends.RemoveAt(ends.Count - 1);
                    magnitudes.RemoveAt(magnitudes.Count - 1);
                }

                if (isForce)
                    _loads.Add(new DistributedForce(noIds, guids, loadCase, orientation, unit, ends, magnitudes));
                else
                    _loads.Add(new DistributedMoment(noIds, guids, loadCase, orientation, unit, ends, magnitudes));
            }

            AddLoad(forces, true);
            AddLoad(moments, false);
        }

        /// <summary>
        /// Converts the discrete values of a load configuration into a distributed beam load,
        /// imported along the configured profile.
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="member"></param>
        /// <param name="beam"></param>
        /// <param name="loadCase"></param>
        private void BuildLoadConfiguration(IIfcStructuralLoadConfiguration configuration, IIfcStructuralCurveMember member,
            BuilderBeam beam, string loadCase, LoadOrientation orientation)
        {
            // Without a known positive member length, absolute locations cannot become fractions,
            // so the configuration is dropped silently.
            if (!_lengthOfMember.TryGetValue(member.EntityLabel, out double length) || length <= 0.0)
                return;

            var positions = new List<double>();
            var forces = new List<Vector3>();
            var moments = new List<Vector3>();

            for (int i = 0; i < configuration.Values.Count; i++)
            {
                // Entries that are not linear forces, or that lack a location at the same index,
                // are skipped. Only the first coordinate of a location is used.
                if (!(configuration.Values[i] is IIfcStructuralLoadLinearForce value))
                    continue;

                if (i >= configuration.Locations.Count || configuration.Locations[i].Count == 0)
                    continue;

                double location = (double)configuration.Locations[i][0] * _lenToBase; // length measure
                // The location is made relative and clamped; for example, 1500 in a millimetre
                // file on a 3 m member gives 1.5 / 3 = 0.5.
                positions.Add(Math.Min(Math.Max(location / length, 0.0), 1.0));
                forces.Add(Conversions.ToVector3LinearForce(value, _forceLenToBase));
                moments.Add(Conversions.ToVector3LinearMoment(value, _momentLenToBase));
            }

            // A single sample cannot describe a distribution along the member, so at least two are
            // required.
            if (positions.Count < 2)
            {
                WarnOnce("load:config", $"{LogPrefix}: a load configuration with fewer than two samples was skipped.");
                return;
            }

            BuildDistributedLoads(beam, loadCase, orientation, positions, forces, moments);
        }

        /// <summary>
        /// Converts a single force on a point connection into a Quadaria point load.
        /// </summary>
        /// <param name="force"></param>
        /// <param name="connection"></param>
        /// <param name="loadCase"></param>
        private void BuildPointLoad(IIfcStructuralLoadSingleForce force, IIfcStructuralPointConnection connection,
            string loadCase, bool local)
        {
            // The connection label was registered in ImportNodes. Connections skipped there have
            // no node, and their loads are dropped with a warning.
            if (!TryGetNode(connection.EntityLabel, out int nodeInd))
            {
                WarnOnce("load:nonode", $"{LogPrefix}: point loads on unresolved nodes were skipped.");
                return;
            }

            Vector3 cartesian = Conversions.ToForceVector3(force, _forceToBase);
            Vector3 moment = Conversions.ToMomentVector3(force, _momentToBase);
            // Force and moment go into one point load, even when one of them is zero.
            _loads.Add(new PointLoad(nodeInd, cartesian, moment, loadCase, local));
        }

        /// <summary>
        /// Converts a point displacement on a support node into a Quadaria prescribed displacement.
        /// </summary>
        /// <param name="displacement"></param>
        /// <param name="connection"></param>
        /// <param name="loadCase"></param>
        private void BuildPrescribedDisplacement(IIfcStructuralLoadSingleDisplacement displacement,
            IIfcStructuralPointConnection connection, string loadCase)
        {
            // Displacements on unknown nodes are dropped without a warning.
            if (!TryGetNode(connection.EntityLabel, out int nodeInd))
                return;

            Vector3 translation = Conversions.ToVector3Translation(displacement, _lenToBase);
            Vector3 rotation = Conversions.ToVector3Rotation(displacement, _angleToRad);

            // Every non-zero component constrains its DOF to the given value; for example,
            // translation (0,0,-0.01) with no rotation constrains only Z.
            var yDir = new[]
            {
                translation.X != 0.0, translation.Y != 0.0, translation.Z != 0.0,
                rotation.X != 0.0, rotation.Y != 0.0, rotation.Z != 0.0
            };

            // An all-zero displacement adds nothing.
            if (!yDir.Any(c => c))
                return;

            // The prescribed-displacement support is tied to the action's load case.
            _supports.Add(new Support(nodeInd, yDir, Plane3.Default, translation, rotation, loadCase));
        }

        /// <summary>
        /// Converts a uniform temperature rise (DeltaTConstant) into a Quadaria temperature load on the beam.
        /// </summary>
        /// <param name="temperature"></param>
        /// <param name="beam"></param>
        /// <param name="loadCase"></param>
        private void BuildTemperatureLoad(IIfcStructuralLoadTemperature temperature, BuilderBeam beam, string loadCase)
        {
            // Only the constant temperature change is read, and the gradient vector argument stays
            // default(Vector3).
            double deltaT = Conversions.Ensure((IIfcValue)temperature.DeltaTConstant);
            // Temperature loads address the beam by identifier, so EnsureElementId assigns one
            // when it is missing; the first generated id is "IFC_E1".
            _loads.Add(new TemperatureLoad(new List<string> {EnsureElementId(beam)}, deltaT, default(Vector3), loadCase));
        }

        /// <summary>
        /// Builds the combination rule "name = f1*case1+f2*case2" of a LOAD_COMBINATION group from its
        /// group assignments (factor from IfcRelAssignsToGroupByFactor or a "Factor=" assignment name).
        /// </summary>
        /// <param name="combination"></param>
        /// <returns>The rule, or null if the combination has no name, no members or unusable names.</returns>
        private string BuildCombinationRule(IIfcStructuralLoadGroup combination)
        {
            // An unnamed combination cannot be referred to and is skipped.
            string name = combination.Name.HasValue ? combination.Name.Value.ToString() : null;
            if (string.IsNullOrEmpty(name))
                return null;

            var terms = new List<string>();

            // For each combination, every group assignment in the store is scanned, and those
            // whose relating group is this combination are collected.
            foreach (IIfcRelAssignsToGroup assignment in _ifcStore.Instances.OfType<IIfcRelAssignsToGroup>())
            {
                if (assignment.RelatingGroup?.EntityLabel != combination.EntityLabel)
                    continue;

                double factor = 1.0;
                // The factor comes from IfcRelAssignsToGroupByFactor, or from an assignment named
                // "Factor=<number>", and is 1 otherwise; for example, "Factor=1.35" gives 1.35.
                if (assignment is IIfcRelAssignsToGroupByFactor byFactor)
                {
                    factor = (double)byFactor.Factor;
                }
                else
                {
                    string assignmentName = assignment.Name?.ToString();
                    if (assignmentName != null && assignmentName.StartsWith("Factor=", StringComparison.Ordinal)
                                               && double.TryParse(assignmentName.Substring("Factor=".Length),
                                                   NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed))
                    {
                        factor = parsed;
                    }
                }

                foreach (IIfcStructuralLoadGroup loadCase in assignment.RelatedObjects.OfType<IIfcStructuralLoadGroup>())
                {
                    string caseName = loadCase.Name.HasValue ? loadCase.Name.Value.ToString() : null;
                    if (string.IsNullOrEmpty(caseName))
                        continue;

                    // One invalid case name or combination name discards the whole rule.
                    if (!IsValidRuleName(caseName) || !IsValidRuleName(name))
                    {
                        WarnOnce("combi:name:" + name,
                            $"{LogPrefix}: load combination \"{name}\" contains names the combination parser cannot handle and was skipped.");
                        return null;
                    }

                    // Terms are written with round-trip formatting and invariant culture. For
                    // example, combination "ULS" with 1.35 on "G" and 1.5 on "Q" gives "ULS =
                    // 1.35*G+1.5*Q".
                    terms.Add(factor.ToString("R", CultureInfo.InvariantCulture) + "*" + caseName);
                }
            }

            // A combination whose assignments contain no named load groups gives null.
            return terms.Count != 0 ? name + " = " + string.Join("+", terms) : null;
        }

        /// <summary>
        /// Checks that a name consists of letters, digits, '_', '-' or '.' only.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool IsValidRuleName(string name)
        {
            // Spaces, '+', '*' and '=' fail the test; for example, "LC 1" is rejected, while
            // "LC_1" and "G.k" pass.
            return name.Length > 0 && name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.');
        }

        /// <summary>
        /// Decodes an IfcBoundaryNodeCondition into six per-DOF states.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="unsetState"></param>
        /// <returns></returns>
        private DofSlot[] DecodeBoundaryCondition(IIfcBoundaryNodeCondition condition, DofState unsetState)
        {
            // Translational stiffness uses the force-per-length factor and rotational stiffness
            // the moment-per-radian factor.
            var slots = new DofSlot[6];

            DecodeConditionSlot(slots, 0, condition.TranslationalStiffnessX, _forceLenToBase, unsetState);
            DecodeConditionSlot(slots, 1, condition.TranslationalStiffnessY, _forceLenToBase, unsetState);
            DecodeConditionSlot(slots, 2, condition.TranslationalStiffnessZ, _forceLenToBase, unsetState);
            DecodeConditionSlot(slots, 3, condition.RotationalStiffnessX, _momentRadToBase, unsetState);
            DecodeConditionSlot(slots, 4, condition.RotationalStiffnessY, _momentRadToBase, unsetState);
            DecodeConditionSlot(slots, 5, condition.RotationalStiffnessZ, _momentRadToBase, unsetState);

            return slots;
        }

        /// <summary>
        /// Decodes one condition slot: a boolean (true = Rigid, false = Free) or a stiffness in project
        /// units (0 = Free, >0 = Spring, <0 = Rigid); unset slots take the given state.
        /// </summary>
        /// <param name="slots"></param>
        /// <param name="dof"></param>
        /// <param name="slot"></param>
        /// <param name="stiffnessToBase"></param>
        /// <param name="unsetState"></param>
        private static void DecodeConditionSlot(DofSlot[] slots, int dof, object slot, double stiffnessToBase, DofState unsetState)
        {
            // A slot holds either a boolean or a stiffness value. Null slots, and slots that are
            // not express values or hold no value, take unsetState. For example, a stiffness of -1
            // gives Rigid, 0 gives Free, and 5000 gives a Spring of 5000 × stiffnessToBase.
            if (slot == null)
            {
                slots[dof] = new DofSlot(unsetState, 0.0);
                return;
            }

            object value = (slot as IExpressValueType)?.Value;

            if (value is bool asBoolean)
            {
                slots[dof] = new DofSlot(asBoolean ? DofState.Rigid : DofState.Free, 0.0);
            }
            else
            if (value == null)
            {
                slots[dof] = new DofSlot(unsetState, 0.0);
            }
            else
            {
                double stiffness = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                slots[dof] = stiffness < 0.0
                    ? new DofSlot(DofState.Rigid, 0.0)
                    : stiffness > 0.0
                        ? new DofSlot(DofState.Spring, stiffness * stiffnessToBase)
                        : new DofSlot(DofState.Free, 0.0);
            }
        }

        /// <summary>
        /// Decodes the corner node indices of a structural surface member from the first bound of the
        /// first face of its representation.
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        private List<int> DecodeSurfaceMemberCorners(IIfcStructuralSurfaceMember member)
        {
            // Only the first face item and its first bound are read; further faces and bounds
            // contribute no corners.
            IIfcFace face = member.Representation?.Representations
                .SelectMany(representation => representation.Items)
                .OfType<IIfcFace>()
                .FirstOrDefault();

            switch (face?.Bounds.FirstOrDefault()?.Bound)
            {
                case IIfcEdgeLoop edgeLoop: return DecodeEdgeLoop(edgeLoop);
                case IIfcPolyLoop polyLoop: return DecodePolyLoop(polyLoop);
            }

            return null;
        }

        /// <summary>
        /// Decodes an outer edge loop into an ordered node-index list (start vertices of oriented edges).
        /// </summary>
        /// <param name="edgeLoop"></param>
        /// <returns></returns>
        private List<int> DecodeEdgeLoop(IIfcEdgeLoop edgeLoop)
        {
            // The closing edge of the loop adds no extra node, so a loop of four edges yields four
            // corners.
            var nodes = new List<int>();

            foreach (IIfcOrientedEdge oriented in edgeLoop.EdgeList)
            {
                IIfcEdge edge = oriented.EdgeElement;
                if (edge == null)
                    return null;

                // The origin of an oriented edge is EdgeStart when its orientation is true and
                // EdgeEnd otherwise.
                IIfcVertex vertex = (bool) oriented.Orientation ? edge.EdgeStart : edge.EdgeEnd;
                int nodeInd = GetOrAddNode(vertex as IIfcVertexPoint);
                if (nodeInd < 0)
                    return null;

                nodes.Add(nodeInd);
            }

            return nodes;
        }

        /// <summary>
        /// Decodes a polygon loop into an ordered node-index list.
        /// </summary>
        /// <param name="polyLoop"></param>
        /// <returns></returns>
        private List<int> DecodePolyLoop(IIfcPolyLoop polyLoop)
        {
            var nodes = new List<int>();

            foreach (IIfcCartesianPoint ifcPoint in polyLoop.Polygon)
            {
                // Points already known by label reuse their node. New points are merged by
                // position and registered by label, so polygon points shared across members map to
                // one node.
                if (TryGetNode(ifcPoint.EntityLabel, out int nodeInd))
                {
                    nodes.Add(nodeInd);
                }
                else
                {
                    // The coordinates of a new polygon point are converted with the length unit
                    // factor.
                    nodeInd = GetOrAddNode(Conversions.ToPoint3(ifcPoint, _lenToBase));
                    RegisterNodeLabel(ifcPoint.EntityLabel, nodeInd);
                    nodes.Add(nodeInd);
                }
            }

            return nodes;
        }

        /// <summary>
        /// Groups surface members into elements with an index-based union find.
        /// </summary>
        /// <param name="members"></param>
        /// <param name="corners"></param>
        /// <returns></returns>
        private IEnumerable<List<int>> GroupSurfaceMembers(List<IIfcStructuralSurfaceMember> members, List<List<int>> corners)
        {
            // parent[i] == i marks a root. Find compresses the path on the way back, so later
            // finds are shorter.
            var parent = Enumerable.Range(0, members.Count).ToArray();

            int Find(int n)
            {
                return parent[n] == n ? n : parent[n] = Find(parent[n]);
            }

            void Union(int a, int b)
            {
                // Union attaches a's root under b's root; no rank is kept.
                parent[Find(a)] = Find(b);
            }

            // pset groups are authoritative and always union — members without a pset fall back to
            // unioning members that share corner nodes
            var psetGroupOfMember = new Dictionary<int, int>();
            var cornerOfMember = new Dictionary<int, int>();

            // Members with a pset are joined only with members of the same pset relation and never
            // by corners. Members without a pset are joined with every other pset-less member that
            // shares a corner node. For example, members 0 and 1 under relation 7 form one group,
            // and pset-less members 2 and 3 sharing node 5 form another.
            for (int i = 0; i < members.Count; i++)
            {
                if (_psetGroupOfObject.TryGetValue(members[i].EntityLabel, out int psetGroup))
                {
                    if (psetGroupOfMember.TryGetValue(psetGroup, out int other))
                        Union(i, other);
                    else
                        psetGroupOfMember[psetGroup] = i;
                }
                else
                {
                    foreach (int nodeInd in corners[i])
                        if (cornerOfMember.TryGetValue(nodeInd, out int other))
                            Union(i, other);
                        else
                            cornerOfMember[nodeInd] = i;
                }
            }

            // Groups are keyed by their root, and the members within a group are listed in
            // ascending index order.
            var groups = new Dictionary<int, List<int>>();
            for (int i = 0; i < members.Count; i++)
            {
                int root = Find(i);
                if (!groups.TryGetValue(root, out List<int> list))
                    groups[root] = list = new List<int>();
                list.Add(i);
            }

            return groups.Values;
        }
        #endregion

        #region physical-elements

        /// <summary>
        /// Auto analytical grid: hands regular IfcBeam / IfcColumn / IfcMember and IfcSlab / IfcPlate / IfcWall
        /// that are not assigned to an analytical object to the physical 1D and 2D builders.
        /// </summary>
        private void ImportPhysicalProducts()
        {
            // A physical product counts as analytical when any object assigned to it through
            // IfcRelAssignsToProduct was marked during member import. This check therefore sees
            // those labels only after the member imports have run.
            var analyticalElements = new HashSet<int>();

            foreach (IIfcRelAssignsToProduct assignment in _ifcStore.Instances.OfType<IIfcRelAssignsToProduct>())
            {
                if (assignment.RelatingProduct != null && assignment.RelatedObjects.Any(related => _analyticalLabels.Contains(related.EntityLabel)))
                    analyticalElements.Add(assignment.RelatingProduct.EntityLabel);
            }

            foreach (IIfcElement element in _ifcStore.Instances.OfType<IIfcElement>())
            {
                // Beams, columns and members go to the 1D builder, and slabs, plates and walls to
                // the 2D builder; all other elements are ignored.
                bool is1D = element is IIfcBeam || element is IIfcColumn || element is IIfcMember;
                bool is2D = element is IIfcSlab || element is IIfcPlate || element is IIfcWall;
                if (is1D || is2D)
                {
                    if (!analyticalElements.Contains(element.EntityLabel))
                    {
                        if (is1D) BuildPhysicalElement1D(element);
                        else BuildPhysicalElement2D(element);
                    }
                }
            }
        }

        /// <summary>
        /// Derives axis, orientation and cross section of a physical 1D element from its axis or body
        /// representation; elements without a usable axis, orientation or beam cross section are skipped.
        /// </summary>
        /// <param name="element"></param>
        private void BuildPhysicalElement1D(IIfcElement element)
        {
            // The placement chain is resolved once and used by both the axis path and the body
            // path.
            Transform3 placement = ResolvePlacement(element.ObjectPlacement);

            // An explicit axis representation is tried first, then the axis of the first extruded
            // body.
            if (!TryGetAxisFromAxisRepresentation(element, placement, out Point3 start, out Point3 end, out Vector3? zOri) &&
                !TryGetAxisFromBody(element, placement, out start, out end, out zOri))
            {
                // The warning names the type of the first representation item, unwrapped from
                // booleans, or "none" when the element has no items.
                var isNotSupportedIfcRepItem = element.Representation?.Representations
                    .SelectMany(representation => representation.Items)
                    .Select(item => UnwrapBooleanResult(item)?.GetType().Name)
                    .FirstOrDefault(name => name != null);
                WarnUnsupportedRepresentation("1D element body", isNotSupportedIfcRepItem ?? "none");
                return;
            }

            // Axes shorter than 1e-6 base units (1e-12 squared) are skipped.
            if ((end - start).SquaredLength <= 1.0E-12)
            {
                WarnOnce("physical:zerolength", $" IFC Import: physical 1D elements of zero length were skipped.");
                return;
            }

            // A cross section from the material assignment wins; otherwise the swept area of the
            // first extruded body is converted.
            CroSec croSec = ResolveBeamCroSec(element.EntityLabel, null, Conversions.GetElementId(element)) ?? GetBeamCroSecFromBody(element);
            // Only a beam cross section together with a non-zero orientation vector produces a
            // beam; anything else is dropped without a warning.
            if (croSec is not CroSec_Beam beamCroSec || !zOri.HasValue || zOri.Value.SquaredLength == 0.0)
                return;

            var beam = new BuilderBeam(Guid.NewGuid(), start, end);
            beam.id = SanitizeId(Conversions.GetElementId(element));
            beam.crosec = beamCroSec;
            beam.Ori = new BuilderElementStraightLineOrientation(null, null,
                new List<Vector3> {zOri.Value}, null);

            // The shape builder visits the cross section before the beam is stored.
            beamCroSec.Accept(_croSecShapeBuilder);
            _elements.Add(beam);
        }

        /// <summary>
        /// Physical 2D elements are not converted.
        /// </summary>
        /// <param name="element"></param>
        private void BuildPhysicalElement2D(IIfcElement element)
        {
        }

        /// <summary>
        /// Converts an element's swept area solid body into a cross section declaration.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private CroSec_Beam GetBeamCroSecFromBody(IIfcElement element)
        {
            // The element's pset, if any, supplies the cross-section identity.
            _psetOfObject.TryGetValue(element.EntityLabel, out QuadariaElementPset pset);

            foreach (IIfcRepresentation representation in GetBodyRepresentations(element))
            {
                foreach (var (representationItem, transform) in FlattenRepresentation(representation, Transform3.Identity))
                {
                    // The first extruded area solid with a swept area decides the section. Through
                    // the profile cache, elements with the same profile receive the same section
                    // object.
                    if (UnwrapBooleanResult(representationItem) is IIfcExtrudedAreaSolid extruded &&
                        extruded.SweptArea != null)
                    {
                        return GetOrAddBeamCroSec(extruded.SweptArea, TryGetMaterial(element), pset);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the body representations of an element, preferring those identified as "Body".
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private IEnumerable<IIfcRepresentation> GetBodyRepresentations(IIfcElement element)
        {
            var representations = element.Representation?.Representations;
            if (representations == null)
                return Enumerable.Empty<IIfcRepresentation>();

            // Representations identified as "Body" are preferred; when there are none, every
            // representation except "Axis" is searched.
            var determined = representations.Where(r => r.RepresentationIdentifier == "Body").ToList();
            return determined.Count > 0 ? determined : representations.Where(r => r.RepresentationIdentifier != "Axis");
        }

        /// <summary>
        /// Derives a member axis from an element body: for extruded area solids, the axis runs from the
        /// solid position along the extrusion direction for the extrusion depth, and the profile local
        /// y direction is returned as Quadaria zOri carrier.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="placement"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="zOri"></param>
        /// <returns></returns>
        private bool TryGetAxisFromBody(IIfcElement element, Transform3 placement,
            out Point3 start, out Point3 end, out Vector3? zOri)
        {
            start = end = new Point3(0, 0, 0);
            zOri = null;

            foreach (IIfcRepresentation representation in GetBodyRepresentations(element))
            {
                foreach (var (item, transform) in FlattenRepresentation(representation, placement))
                {
                    if (UnwrapBooleanResult(item) is IIfcExtrudedAreaSolid extruded)
                    {
                        // The solid's Position is composed after the item transform. Transforming
                        // the local origin (0,0,0) therefore gives the start point, and the
                        // extrusion direction is rotated into world axes.
                        Transform3 solidTransform = Transform3.Multiply(transform,
                            Conversions.ToTransform3(extruded.Position));

                        Vector3 direction = Transform3.MultiplyVector(solidTransform,
                            new Vector3(extruded.ExtrudedDirection.X, extruded.ExtrudedDirection.Y, extruded.ExtrudedDirection.Z));

                        if (direction.SquaredLength <= 0.0)
                            continue;
                        direction = direction.Unitized;

                        start = new Point3(0, 0, 0);
                        start.Transform(solidTransform);
                        // The depth is laid along the unitized direction; for example, a depth of
                        // 3000 in a millimetre file gives an axis 3 m long.
                        end = start + direction * ((double)extruded.Depth * _lenToBase);
                        // zOri is the profile's local y axis carried into world coordinates; it
                        // becomes the beam's orientation vector.
                        zOri = Transform3.MultiplyVector(solidTransform, Conversions.GetProfileYDirection(extruded.SweptArea));
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Copies identity metadata (eccentricity, family, guid) from a Quadaria_Element state onto a cross section.
        /// </summary>
        /// <param name="croSec"></param>
        /// <param name="pset"></param>
        private static void ApplyCroSecIdentity(CroSec croSec, QuadariaElementPset pset)
        {
            // Only values the pset actually sets are copied, and a null pset changes nothing.
            if (pset == null) return;
            if (pset.CroSecEccentricityLocal.HasValue) croSec.ecce_loc = pset.CroSecEccentricityLocal.Value;
            if (!string.IsNullOrEmpty(pset.CroSecFamily)) croSec.family = pset.CroSecFamily;
            if (pset.CroSecGuid.HasValue) croSec.renewGuid(pset.CroSecGuid.Value);
        }

        /// <summary>
        /// Applies profile property values (area, shear areas, moments of inertia, torsional constant)
        /// to a cross section, overriding the values derived from its geometry.
        /// </summary>
        /// <param name="croSec"></param>
        /// <param name="profile"></param>
        private void ApplyCroSecProperties(CroSec_Beam croSec, IIfcProfileDef profile)
        {
            // Areas scale with the square and inertias and torsion constants with the fourth power
            // of the length factor. In millimetres, an area of 5000 becomes 0.005 and an inertia
            // of 1e8 becomes 1e-4.
            double len2 = _lenToBase * _lenToBase;
            double len4 = len2 * len2;

            void Apply(string name, double value)
            {
                // Zero and negative values are ignored and leave the existing value in place.
                if (value <= 0.0)
                    return;

                switch (name)
                {
                    case "CrossSectionArea": croSec.A = value * len2; break;
                    case "ShearDeformationAreaY": croSec.Ay = value * len2; break;
                    case "ShearDeformationAreaZ": croSec.Az = value * len2; break;
                    case "MomentOfInertiaY": croSec.Iyy = value * len4; break;
                    case "MomentOfInertiaZ": croSec.Izz = value * len4; break;
                    case "TorsionalConstantX": croSec.Ipp = value * len4; break;
                }
            }

            void ApplyPropertiesIfc4()
            {
                // The profile-to-properties index is built lazily once per import. When several
                // property entities target one profile, the first in store order is used.
                if (_profileProps4OfProfile == null)
                    _profileProps4OfProfile = _ifcStore.Instances.OfType<Ifc4ProfileProperties>()
                        .Where(pp => pp.ProfileDefinition != null)
                        .GroupBy(pp => pp.ProfileDefinition.EntityLabel)
                        .ToDictionary(g => g.Key, g => g.First());

                if (!_profileProps4OfProfile.TryGetValue(profile.EntityLabel, out Ifc4ProfileProperties properties))
                    return;

                foreach (IIfcProperty property in properties.Properties)
                {
                    if (property is IIfcPropertySingleValue single && Conversions.TryToDouble(single.NominalValue, out double value))
                        Apply(single.Name.ToString(), value);
                }
            }

            void ApplyPropertiesIfc2x3()
            {
                if (_profileProps2x3OfProfile == null)
                    _profileProps2x3OfProfile = _ifcStore.Instances.OfType<IfcStructuralProfileProperties>()
                        .Where(pp => pp.ProfileDefinition != null)
                        .GroupBy(pp => pp.ProfileDefinition.EntityLabel)
                        .ToDictionary(g => g.Key, g => g.First());

                if (!_profileProps2x3OfProfile.TryGetValue(profile.EntityLabel, out IfcStructuralProfileProperties properties))
                    return;

                // The fixed IFC2x3 attributes are routed through Apply under the same names as the
                // IFC4 properties, so both schemas share the scaling and the positivity rule.
                if (properties.CrossSectionArea.HasValue) Apply("CrossSectionArea", (double)properties.CrossSectionArea.Value);
                if (properties.ShearDeformationAreaY.HasValue) Apply("ShearDeformationAreaY", (double)properties.ShearDeformationAreaY.Value);
                if (properties.ShearDeformationAreaZ.HasValue) Apply("ShearDeformationAreaZ", (double)properties.ShearDeformationAreaZ.Value);
                if (properties.MomentOfInertiaY.HasValue) Apply("MomentOfInertiaY", (double)properties.MomentOfInertiaY.Value);
                if (properties.MomentOfInertiaZ.HasValue) Apply("MomentOfInertiaZ", (double)properties.MomentOfInertiaZ.Value);
                if (properties.TorsionalConstantX.HasValue) Apply("TorsionalConstantX", (double)properties.TorsionalConstantX.Value);
            }

            if (_isIfc4)
                ApplyPropertiesIfc4();
            else
                ApplyPropertiesIfc2x3();
        }

        /// <summary>
        /// Converts a single profile definition into a Quadaria cross section of the matching shape type.
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="material"></param>
        /// <returns></returns>
        private CroSec_Beam ConvertToCroSec(IIfcProfileDef profile, FemMaterial material)
        {
            string name = profile.ProfileName?.ToString() ?? string.Empty;

            CroSec_Beam croSecBeam = null;

            // Subtypes are tested before their supertypes: hollow rectangles before rectangles and
            // hollow circles before circles. In the other order, hollow profiles would be read as
            // solid ones.
            switch (profile)
            {
                case IIfcAsymmetricIShapeProfileDef asymmetric:
                    croSecBeam = CreateI(asymmetric, _defFamily, name, _defCountry, material);
                    break;
                case IIfcIShapeProfileDef iShape:
                    croSecBeam = CreateI(iShape, _defFamily, name, _defCountry, material);
                    break;
                case IIfcRectangleHollowProfileDef boxDef:
                    croSecBeam = CreateBox(boxDef, _defFamily, name, _defCountry, material);
                    break;
                case IIfcTShapeProfileDef tShape:
                    croSecBeam = CreateT(tShape, _defFamily, name, _defCountry, material);
                    break;
                case IIfcTrapeziumProfileDef trapezoid:
                    croSecBeam = CreateTrapezoid(trapezoid, _defFamily, name, _defCountry, material);
                    break;

                case IIfcCircleHollowProfileDef boxCircle:
                    croSecBeam = CreateCircle(2 * (double)boxCircle.Radius, (double)boxCircle.WallThickness, _defFamily, name, _defCountry, material);
                    break;
                case IIfcCircleProfileDef circle:
                    croSecBeam = CreateCircle((double)circle.Radius * 2.0, (double)circle.Radius, _defFamily, name, _defCountry, material);
                    break;
                case IIfcRectangleProfileDef rectangle:
                    croSecBeam = CreateTrapezoid(rectangle, _defFamily, name, _defCountry, material);
                    break;
                case IIfcArbitraryClosedProfileDef arbitrary:
                    croSecBeam = CreateTrapezoid(arbitrary, _defFamily, name, _defCountry, material);
                    break;
                default:
                    WarnUnsupportedRepresentation("profile", profile.GetType().Name);
                    return null;
            }

            if (croSecBeam != null)
            {
                // Section properties are computed from geometry here; GetOrAddBeamCroSec then lets
                // ApplyCroSecProperties override them with explicit values.
                croSecBeam.calculateProperties();
            }

            return croSecBeam;
        }

        /// <summary>
        /// Returns the shared fallback material of body-only bulk elements.
        /// </summary>
        /// <returns></returns>
        private FemMaterial DefaultMaterial() =>
            _defaultMaterial ??= new FemMaterial_Isotrop(Material_Default.Instance().steel);

        /// <summary>
        /// Matches a Quadaria cross section from the configured catalogue by profile name (case-insensitive).
        /// The catalogue is read on the first call.
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        private CroSec_Beam MatchCatalogue(IIfcProfileDef profile)
        {
            // An unset table path, or an earlier read failure, disables matching. The failure flag
            // prevents rereading the table and repeating the warning for every profile.
            if (string.IsNullOrEmpty(_settings.CrossSectionTablePath) || _croSecCatalogueLoadFailed)
                return null;

            if (_croSecCatalogue == null)
            {
                var factory = new FactoryCrossSection();
                CroSecTable table = factory.ReadCrossSectionTable(_settings.CrossSectionTablePath, out string err);
                // A table that reads but holds no sections also counts as a failure.
                if (table == null || table.crosecs.Count == 0)
                {
                    _croSecCatalogueLoadFailed = true;
                    AddWarning($"IFC Import: the cross-section table \"{_settings.CrossSectionTablePath}\" could not be read: {err}");
                    return null;
                }
                _croSecCatalogue = table;

            }

            // Profiles without a name cannot match. Names are compared case-insensitively, and the
            // first beam section with that name wins.
            string name = profile.ProfileName?.ToString();
            if (string.IsNullOrEmpty(name))
                return null;

            return _croSecCatalogue.crosecs.OfType<CroSec_Beam>()
                .FirstOrDefault(cs => string.Equals(cs.name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Converts the first layer of a profile set usage into a plain beam cross section (composite profiles are not supported).
        /// </summary>
        /// <param name="profileSet"></param>
        /// <param name="pset"></param>
        /// <returns></returns>
        private CroSec_Beam ProfileSetToCroSec(IIfcMaterialProfileSet profileSet, QuadariaElementPset pset)
        {
            // Only the first material profile is used, together with its own material.
            IIfcMaterialProfile profile = profileSet?.MaterialProfiles.FirstOrDefault();
            if (profile?.Profile == null)
                return null;

            if (profileSet.MaterialProfiles.Count > 1)
                WarnOnce("crosec:multiprofile", $"{LogPrefix}: composite material profile sets are not supported — only the first profile is used.");

            return GetOrAddBeamCroSec(profile.Profile, GetOrAddMaterial(profile.Material), pset);
        }

        /// <summary>
        /// Resolves the Quadaria cross section of a 1D element: spring constants of the Quadaria_Element state
        /// first, then the material profile set, then IFC2x3 structural profile properties.
        /// </summary>
        /// <param name="objectLabel"></param>
        /// <param name="pset"></param>
        /// <returns></returns>
        private CroSec ResolveBeamCroSec(int objectLabel, QuadariaElementPset pset, string fallbackName)
        {
            // Spring constants in the pset replace any profile-based section. The spring section
            // is created per element and is not cached.
            if (pset?.SpringConstants != null)
            {
                var spring = new CroSec_Spring(pset.CroSecFamily ?? _defFamily, fallbackName, string.Empty, null, pset.SpringConstants);
                ApplyCroSecIdentity(spring, pset);
                return spring;
            }

            // Without an association, select stays null and the switch falls through to null.
            _materialSelectOfObject.TryGetValue(objectLabel, out IIfcMaterialSelect select);

            switch (select)
            {
                case IIfcMaterialProfileSetUsage usage:
                    return ProfileSetToCroSec(usage.ForProfileSet, pset);
                case IIfcMaterialProfileSet profileSet:
                    return ProfileSetToCroSec(profileSet, pset);
                case IIfcMaterial material:
                    // A plain IfcMaterial gives a section only together with IFC2x3 profile
                    // properties attached to the object; IndexRelationships fills that map only
                    // for IFC2x3 files.
                    if (_profileProps2x3OfObject.TryGetValue(objectLabel, out IfcStructuralProfileProperties properties))
                    {
                        IIfcProfileDef profile = properties.ProfileDefinition;
                        if (profile != null)
                            return GetOrAddBeamCroSec(profile, GetOrAddMaterial(material), pset);
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Resolves a shell cross section: layer set assignment first, then a single layer of the given thickness as fallback.
        /// </summary>
        /// <param name="objectLabel"></param>
        /// <param name="fallbackThicknessBase"></param>
        /// <param name="fallbackName"></param>
        /// <returns></returns>
        private CroSec_Shell ResolveShellCroSec(int objectLabel, double fallbackThicknessBase, string fallbackName)
        {
            // The order is: layer-set usage, then layer set, then a plain material with the
            // fallback thickness, and finally the default material with that thickness. Without a
            // positive thickness, the last two give nothing.
            _materialSelectOfObject.TryGetValue(objectLabel, out IIfcMaterialSelect select);

            switch (select)
            {
                case IIfcMaterialLayerSetUsage usage when usage.ForLayerSet != null:
                    return GetOrAddShellCroSec(usage.ForLayerSet);
                case IIfcMaterialLayerSet layerSet:
                    return GetOrAddShellCroSec(layerSet);
                case IIfcMaterial material when fallbackThicknessBase > 0.0:
                    return CreateSingleLayerShellCroSec(fallbackName, fallbackThicknessBase, GetOrAddMaterial(material));
            }

            // default material when no usable material assignment exists
            return fallbackThicknessBase > 0.0
                ? CreateSingleLayerShellCroSec(fallbackName, fallbackThicknessBase, DefaultMaterial())
                : null;
        }

        /// <summary>Length of one project unit in base units (m).</summary>
        internal double LengthToBase => _lenToBase;

        /// <summary>SI factor of the angle measure used by DAlpha etc.</summary>
        internal double AngleToRadian => _angleToRad;

        /// <summary>SI factor of lineload values given in force per length.</summary>
        internal double ForceLenToBase => _forceLenToBase;

        /// <summary>Factor of rotational stiffness values to base units.</summary>
        internal double MomentRadToBase => _momentRadToBase;
    }
}
