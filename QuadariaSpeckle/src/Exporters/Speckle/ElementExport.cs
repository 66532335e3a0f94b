/*
 * Converts Quadaria structural elements into Speckle structural objects. Straight elements become
 * Element1D objects: the first two nodes give the axis, the total eccentricity gives both end
 * offsets, beam joints become start and end restraints, and a nonzero rotation angle adds a local
 * axis plane and an orientation node. Membranes become shell Element2D objects that carry their
 * mesh for display. When the mesh has an underlying surface, its outer and inner edges are also
 * stored as defining points and span types. On every path, the Speckle nodes lying on the mesh's
 * naked edges are looked up to fill the topology.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Speckle.Core.Api;
using Speckle.Core.Models;
using Objects.Structural;
using Objects.Structural.Geometry;
using Speckle.Core.Models.Extensions;

namespace Quadaria.Exporters.Speckle
{
    public static class ElementExport
    {
        /// <summary>
        /// Builds a Speckle 1D element from a straight Quadaria element, using its first two nodes
        /// as the axis, the same eccentricity at both ends, and joint releases for beams.
        /// </summary>
        public static Element1D Convert(Model model, ModelElementStraightLine element)
        {
            // speckle element
            var nodes = element.node_inds.Select(index => model.nodes[index]).ToList();
            Line3 beamAxis = new Line3(nodes[0].pos, nodes[1].pos);
            var speckleAxis = beamAxis.ToSpeckle();
            // The domain runs from 0 to the axis length, so the curve's parameter range spans the
            // axis length.
            speckleAxis.domain = new Objects.Primitive.Interval(0, beamAxis.Length);
            speckleAxis.bbox = beamAxis.GetBoundingBox().ToSpeckle();

            var eccentricity = element.totalEccentricity(model);
            // The same offset, multiplied by to_m, is passed for both ends below, so start and end
            // eccentricity cannot differ.
            var speckleOffset = (eccentricity * Utilities.to_m).ToSpeckle();
            Restraint restraintStart = null;
            Restraint restraintEnd = null;
            var bme = element as ModelBeam;
            // Only beams carry joints; other elements get no restraints. If the joint converter
            // returns null, both ends stay null.
            if (bme is { joint: not null })
            {
                var restraints = Convert(bme.joint);
                if (restraints != null)
                {
                    restraintStart = restraints[0];
                    restraintEnd = restraints[1];
                }
            }

            var type1D = ElementType1D.Null;
            // The spring check comes first, so a beam or truss with a spring cross section is
            // exported as Spring. Trusses map to Cable, and elements matching none of the cases
            // stay ElementType1D.Null.
            if (element.crosec is CroSec_Spring)
                type1D = ElementType1D.Spring;
            else if (element is ModelBeam)
                type1D = ElementType1D.Beam;
            else if (element is ModelTruss)
                type1D = ElementType1D.Cable;

            // The local system comes from the matching finite element model element. cs[2] is
            // passed as the plane normal and cs[0] and cs[1] as its x and y directions, with the
            // axis start as the origin.
            var cs = element.localCoSys(model.febmodel.element(element.ind));
            var localSystemPlane = new Objects.Geometry.Plane(
                  beamAxis.PointAtStart.ToSpeckle(),
                  cs[2].ToSpeckle(),
                  cs[0].ToSpeckle(),
                  cs[1].ToSpeckle(),
                  Quadaria.Utilities.IniConfigData.IniConfig.UnitLength,
                  Utilities.CreateApplicationID(typeof(Plane3)));
            var axis = new Axis(null, AxisType.Cartesian, localSystemPlane);
            axis.applicationId = Utilities.CreateApplicationID(typeof(Quadaria.Geometry.Plane3));

            Objects.Structural.Geometry.Node localSystemOrientation = null;
            // The orientation node is created only when the element is rotated; with res_alpha
            // zero, both the node and the local plane passed below stay null.
            if (element.res_alpha != 0)
                localSystemOrientation = new Objects.Structural.Geometry.Node(
                    beamAxis.PointAtStart.ToSpeckle(),
                    null,
                    null,
                    axis,
                    null,
                    null,
                    null);
            if (localSystemOrientation != null)
                localSystemOrientation.applicationId = Utilities.CreateApplicationID(typeof(Quadaria.Geometry.Plane3));

            // The name is "Beam-" plus the index when id is empty; otherwise id and index are
            // joined with no separator, so id "B" with index 12 gives "B12".
            var element1D = new Element1D(
                  speckleAxis,
                  null,
                  type1D,
                  string.IsNullOrEmpty(element.id) ? "Beam-" + element.ind.ToString() : element.id + element.ind,
                  restraintStart,
                  restraintEnd,
                  speckleOffset,
                  speckleOffset,
                  element.res_alpha != 0 ? localSystemPlane : null);
            element1D.orientationNode = localSystemOrientation;
            // Example: res_alpha = π/2 gives 90 degrees.
            element1D.orientationAngle = element.res_alpha * 180 / Math.PI; // radiants -> degree
            element1D.units = Quadaria.Utilities.IniConfigData.IniConfig.UnitLength;

            element1D.applicationId = Utilities.CreateApplicationID(element.GetType(), element.ind.ToString());
            // Index and id are also stored as dynamic entries so that they travel with the Speckle
            // object.
            element1D["ElemIndex"] = element.ind;
            element1D[Utilities.ElemIdKey] = element.id;

            return element1D;
        }

        /// <summary>
        /// Builds a Speckle shell with the mesh as display value; nodes must be Speckle nodes
        /// carrying an "Index" entry so edge nodes can be matched to Quadaria node indices.
        /// </summary>
        public static Element2D Convert(Model model, ModelMembrane element, List<Base> nodes, Quadaria.Utilities.MessageLogger logger)
        {
            var element2D = new Element2D();
            // Example: index 3 gives "Shell-3" when there is no id, or "W-3" when the id is "W".
            element2D.name = string.IsNullOrEmpty(element.id) ? "Shell-" + element.ind.ToString() : $"{element.id}-{element.ind}";
            element2D.type = Objects.Structural.Geometry.ElementType2D.Shell;
            element2D.units = Quadaria.Utilities.IniConfigData.IniConfig.UnitLength;
            element2D.displayValue = new() { element.mesh.ToSpeckle() };
            element2D.applicationId = Utilities.CreateApplicationID(element.GetType(), element.ind.ToString());
            element2D["Index"] = element.ind;
            element2D[Utilities.ElemIdKey] = element.id;

            // Edge and topology data are added after the base fields; the nodes list must already
            // hold converted Speckle nodes.
            Element2DFromSurface(model, element, element2D, nodes, logger);
            return element2D;
        }

        /// <summary>
        /// Splits the joint props into start and end halves of six and encodes each half as a
        /// Restraint code with matching stiffness values. Agents and joint lines yield null, which
        /// leaves the element without restraints.
        /// </summary>
        private static Restraint[] Convert(Quadaria.Joints.Joint joint)
        {
            if (joint is Quadaria.Joints.JointAgent || joint is Quadaria.Joints.JointLine) return null; // agents are handled via element axis, joint-lines are not yet supported in quadaria
            var relVecs = new List<double?[]>
        {
            joint.props.Skip(0).Take(6).ToArray(),
            joint.props.Skip(6).Take(6).ToArray()
        };

            var res = new Restraint[2];
            for (int jointEnd = 0; jointEnd < 2; jointEnd++)
            {
                var sb = new System.Text.StringBuilder();
                double[] stiffness = new double[6];
                // For each degree of freedom, null gives F, zero gives R, and any other value
                // gives S and is copied into stiffness. Example: null,null,null,0,0,5 yields
                // "FFFRRS" with only stiffness[5] = 5. If props holds fewer than twelve entries,
                // the shorter slice leaves the later letters out and keeps their stiffness at
                // zero.
                for (int i = 0; i < relVecs[jointEnd].Length; i++)
                {
                    if (!relVecs[jointEnd][i].HasValue)
                    {
                        sb.Append("F");
                        continue;
                    }
                    if (relVecs[jointEnd][i] == 0)
                        sb.Append("R");
                    else
                    {
                        sb.Append("S");
                        stiffness[i] = relVecs[jointEnd][i].Value;
                    }
                }

                // Positions coded F or R keep a stiffness of zero from the freshly allocated
                // array.
                var tmpRes = new Objects.Structural.Geometry.Restraint(
                      sb.ToString(),
                      stiffness[0], stiffness[1], stiffness[2], stiffness[3], stiffness[4], stiffness[5]);
                // jointEnd (0 or 1) is added to the id so that the two restraints of one joint
                // differ.
                tmpRes.applicationId = Utilities.CreateApplicationID(joint.GetType(), jointEnd.ToString());
                res[jointEnd] = tmpRes;
            }

            return res;
        }

        private static void Element2DFromSurface(Model model, ModelMembrane element, Element2D speckleElement2D, List<Base> nodes, Quadaria.Utilities.MessageLogger logger)
        {
            // Without an underlying surface, only the mesh-based topology is produced.
            var surface = element.mesh.UnderlyingBrep;
            if (surface == null)
            {
                Element2DFromMesh(model, element, speckleElement2D, nodes);
                return;
            }

            // The full surface is stored before edge extraction, so it is kept even when no edge
            // data can be derived.
            speckleElement2D["Surface"] = surface.ToSpeckle();

            // convert outer edge curves
            if (!ExportUtilities.AsSurface(surface, out var outerEdgeCurve, Quadaria.Exporters.Speckle.GeomertyExport.ToleranceIsPlanar, logger))
            {
                // If the surface cannot be read as a surface within the planarity tolerance, the
                // edge data is skipped and only the topology is set.
                Element2DFromMesh(model, element, speckleElement2D, nodes);
                return;
            }

            List<Quadaria.Geometry.Point3> defPoints = null;
            List<CurveSpanType> crvTypes = null;
            List<Quadaria.Geometry.ICurve> implCircles = null;
            // The outer edge is broken down into its defining points and span types, which are
            // stored as dynamic entries.
            ExportUtilities.DeconstructEdgeCurve(outerEdgeCurve, out defPoints, out crvTypes,
                out implCircles);

            speckleElement2D["OuterEdgeDefiningPoints"] = defPoints.Select(p => p.ToSpeckle()).ToList();
            speckleElement2D["OuterEdgeTypes"] = crvTypes;

            // convert inner edge curves
            IList<Quadaria.Geometry.ICurve> innerEdgeCurves = null;
            // The openings list is created only when inner openings are found; otherwise openings
            // is not assigned here.
            if (ExportUtilities.GetInnerOpenings(surface, Quadaria.Exporters.Speckle.GeomertyExport.ToleranceIsPlanar, out innerEdgeCurves))
            {
                speckleElement2D.openings = new List<Objects.Geometry.Polycurve>();
                foreach (var innerCrv in innerEdgeCurves)
                    speckleElement2D.openings.Add(innerCrv.ToSpeckle());
            }

            // All openings are flattened into one point list and one type list, appended in curve
            // order, so these entries do not mark where one opening ends and the next begins.
            if (innerEdgeCurves != null && (innerEdgeCurves).Count > 0)
            {
                var core = new List<Quadaria.Geometry.Point3>();
                var cTs = new List<CurveSpanType>();

                foreach (var crv in innerEdgeCurves)
                {
                    ExportUtilities.DeconstructEdgeCurve(crv, out defPoints, out crvTypes,
                        out implCircles);
                    core.AddRange(defPoints);
                    cTs.AddRange(crvTypes);
                }
                speckleElement2D["InnerEdgeDefiningPoints"] = core.Select(p => p.ToSpeckle()).ToList();
                speckleElement2D["InnerEdgeTypes"] = cTs;
            }

            // The topology is filled on this path too, after the edge data.
            Element2DFromMesh(model, element, speckleElement2D, nodes);
        }

        private static void Element2DFromMesh(Model model, ModelMembrane element, Element2D element2D,
              List<Base> nodes)
        {
            // Collects both end vertices of every naked edge into a set of positions; model nodes
            // are then matched by the point type's equality on their position.
            var nakedPoints = element.mesh.NakedEdges().SelectMany(e => new int[] { e.A, e.B }).Select(vertexIndex => element.mesh.Vertices[vertexIndex]).ToHashSet();
            var nakedPointNodeInds = model.nodes.Where(n => nakedPoints.Contains(n.pos)).Select(i => i.ind).ToList();

            // The cast requires every Speckle node to carry an integer Index entry. The topology
            // follows the order of the nodes list, not the order around the boundary, and is left
            // unset when no node matches.
            var nakedNodes = nodes.Where(n => nakedPointNodeInds.Contains((int)n["Index"])).ToList();
            if (nakedNodes != null && nakedNodes.Count > 0)
                element2D.topology = nakedNodes.Select(n => (Objects.Structural.Geometry.Node)n).ToList();
        }
    }
}
