/*
 * Builds extruded section meshes along a line. The section's vertices are emitted once at each
 * position in order, the shape's Sweep connects the emitted sections, and Cap optionally closes
 * the ends. Composite sections are meshed one component at a time over the same positions and
 * merged with Append, which rebases face indices. Positions come either as explicit frames (base
 * point, extrusion direction, forward vector) or as parameters along a straight 1D element. In the
 * second case a value-type result writer emits each section. An unsupported shape gives null from
 * the frame-based overload and an exception from the element-based one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections.Geometry;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results.Writer;
using Quadaria.Utilities;

namespace Quadaria.Elements.Geometry
{
    public static class ElementMesher
    {
        public static ElementMesh BuildMesh(SectionShape sectionShape,
            IReadOnlyList<(Point3 basePoint, Vector3 extrusionDirection, Vector3 extrusionForward)> positions, bool cap)
        {
            // A null shape returns null before MinEdgeLengthLocal is read; otherwise that value
            // becomes the edge length limit.
            return sectionShape == null ? null : BuildMesh(sectionShape, positions, cap, sectionShape.MinEdgeLengthLocal);
        }


        public static ElementMesh BuildMesh(SectionShape sectionShape, 
            IReadOnlyList<(Point3 basePoint, Vector3 extrusionDirection, Vector3 extrusionForward)> positions, bool cap, double minEdgeLength)
        {
            if (sectionShape == null || positions.Count == 0)
                return null;

            // Components that give null are skipped, so a composite whose parts all fail yields an
            // empty mesh rather than null.
            if (sectionShape is SectionComposite composite)
            {
                ElementMesh totalMesh = new ElementMesh();
                foreach (var compShape in composite.SectionShapes)
                {
                    ElementMesh partMesh = BuildMesh(compShape, positions, cap, minEdgeLength);
                    if (partMesh != null)
                        totalMesh.Append(partMesh);
                }

                return totalMesh;
            }

            if (sectionShape is ISweepableShape sweepShape)
            {
                ElementMesh totalMesh = new ElementMesh();
                // All positions are emitted before Sweep, in list order, because Sweep is then
                // told to join sections 0 up to positions.Count in the mesh it is given.
                for (int i = 0; i < positions.Count; i++)
                {
                    var pos = positions[i];
                    sweepShape.EmitVertices(totalMesh, pos.basePoint, pos.extrusionDirection, pos.extrusionForward, minEdgeLength);
                }

                sweepShape.Sweep(totalMesh, 0, positions.Count, minEdgeLength);
                if (cap)
                    sweepShape.Cap(totalMesh, minEdgeLength);
                return totalMesh;
            }

            return null;
        }

        public static ElementMesh BuildMesh<TResultWriter>(Model model, ModelElementStraightLine element1D, SectionShape sectionShape,
            in TResultWriter resultWriter, bool cap, double minEdgeLength)
            where TResultWriter : struct, IElement1DResultWriter
        {
            var feElement = model.febmodel.element(element1D.fe_id);
            int minSegmentCount = model.dp.beam.elementSectNumber;
            double maxSegmentLength = model.dp.basic.maxSectLength;

            // The range from 0 to the element's length is split using the model's maximum section
            // length and minimum section count; the resulting values are the positions along the
            // element where sections are written.
            var positionParams = Interval3.Create(0, element1D.elementLength(feElement))
                .Split(maxSegmentLength, minSegmentCount);

            return BuildMesh(model, element1D, sectionShape, resultWriter, positionParams, minEdgeLength, cap);
        }

        public static ElementMesh BuildMesh<TResultWriter>(Model model, ModelElementStraightLine element1D, SectionShape sectionShape,
            in TResultWriter resultWriter, bool cap)
            where TResultWriter : struct, IElement1DResultWriter
        {
            // Same null handling as the frame-based shortcut: a null shape returns null, otherwise
            // its MinEdgeLengthLocal is used.
            return sectionShape == null ? null : BuildMesh(model, element1D, sectionShape, resultWriter, cap, sectionShape.MinEdgeLengthLocal);
        }

        /// <summary>
        /// Builds a section mesh along a beam and returns a mesh and an associated result value mapping
        /// </summary>
        public static ElementMesh BuildMesh<TResultWriter>(Model model, ModelElementStraightLine element1D, SectionShape sectionShape, 
            in TResultWriter resultWriter, IEnumerable<double> positionParams, double minEdgeLength, bool cap)
            where TResultWriter : struct, IElement1DResultWriter
        {
            // The checks run in order: composite, sweepable, null; any other non-null shape throws
            // instead of returning null.
            if (sectionShape is SectionComposite composite)
                return ConstructComposite(model, element1D, composite, resultWriter, positionParams, minEdgeLength, cap);
            if (sectionShape is ISweepableShape sweepShape)
                return ConstructSweepable(model, element1D, sweepShape, resultWriter, positionParams, minEdgeLength, cap);
            if (sectionShape is null)
                return null;

            throw new NotImplementedException("Meshing not implemented for sectionShape");
        }

        private static ElementMesh ConstructComposite<TResultWriter>(Model model,
            ModelElementStraightLine element1D, 
            SectionComposite composite, 
            in TResultWriter resultWriter, 
            IEnumerable<double> positionParams, 
            double minEdgeLength, 
            bool cap)
            where TResultWriter : struct, IElement1DResultWriter
        {
            ElementMesh totalMesh = new ElementMesh();
            foreach (SectionShape component in composite.SectionShapes)
            {
                // A position sequence that is not an IList is copied into a new list for each
                // component call; an IList is passed through as is.
                ElementMesh partMesh = BuildMesh(model, element1D, component, resultWriter, 
                    positionParams as IList<double> ?? positionParams.ToList(), minEdgeLength, cap);

                if (partMesh != null)
                    totalMesh.Append(partMesh);
            }

            return totalMesh;
        }

        private static ElementMesh ConstructSweepable<TResultWriter>(Model model,
            ModelElementStraightLine element1D, 
            ISweepableShape sweepSection, 
            in TResultWriter resultWriter, 
            IEnumerable<double> positionParams,
            double minEdgeLength, 
            bool cap)
            where TResultWriter : struct, IElement1DResultWriter
        {
            ElementMesh totalMesh = new ElementMesh();

            int emitCount = 0;
            foreach (double posPar in positionParams)
            {
                // Each position starts from a fresh copy of the caller's writer, so any state
                // WriteSection changes on the copy carries over neither to the next position nor
                // back to the caller.
                var writer = resultWriter;

                writer.WriteSection(model, element1D, sweepSection, totalMesh, posPar, minEdgeLength);
                emitCount++;
            }

            // An empty position sequence produces no sections, so null is returned instead of an
            // empty mesh.
            if (emitCount == 0)
                return null;

            // The section count passed to Sweep is the number of WriteSection calls, counted from
            // the mesh's start.
            sweepSection.Sweep(totalMesh, 0, emitCount, minEdgeLength);
            if (cap)
                sweepSection.Cap(totalMesh, minEdgeLength);
            return totalMesh;
        }

    }
}
