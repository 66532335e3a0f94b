using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.Geometry;
using Quadaria.Geometry;

namespace Quadaria.CrossSections.Geometry
{
    /// <summary>
    /// Represents a circular or hollow-circular cross-section in a 2D coordinate system.  
    /// This class specializes <see cref="SectionShape"/> by defining a cross-section that is radially symmetric 
    /// and supports both solid and hollow configurations. It integrates radial vertex generation, mesh capping,
    /// and sweeping logic to produce high-fidelity finite element geometry.
    /// </summary>
    public sealed class SectionCircular : SectionShape, ISweepableShape
    {

        /// <summary>
        /// Initial subdivision count for circle tessellation.  
        /// Even number ensures symmetric layout; must be > 2 to create a closed ring of vertices.
        /// </summary>
        public const int SegmentBaseCount = 10;

        /// <summary>
        /// Outer radius of the circular section in the same units as the 2D coordinate system.  
        /// Determines the maximum extent of the section in radial direction and influences mesh density.  
        /// Must be strictly greater than zero.
        /// </summary>
        public readonly double Radius;

        /// <summary>
        /// Inner radius for hollow circular sections; defaults to zero meaning the section is solid.  
        /// Used by <see cref="Sweep(ElementMesh, int, int, double, bool)"/> and <see cref="Cap(ElementMesh, double, bool, bool)"/>
        /// to emit two concentric vertex rings (outer and inner) and form annular cross-sections.
        /// </summary>
        public readonly double InnerRadius;

        /// <summary>
        /// Impose a divider for a minimum edge length of a mesh element.
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="maxEdgeCount"></param>
        /// <returns></returns>
        private static double minEdgelength(double radius, int maxEdgeCount)
        {
            // Spreads the circumference over maxEdgeCount * SegmentBaseCount pieces, e.g. radius
            // 1, maxEdgeCount 4 gives 2π / 4 / 10 ≈ 0.157. A zero maxEdgeCount divides by zero and
            // yields infinity, not an exception.
            return (Math.PI * 2.0 * radius) / maxEdgeCount / SegmentBaseCount;
        }

        /// <summary>
        /// Creates a circular cross-section with the specified maximum edge count and radius.  
        /// This factory initializes internal size-related fields, such as 
        /// <see cref="SectionShape._maxSectionLengthLocal"/> and <see cref="SectionShape._minEdgeLengthLocal"/>, 
        /// which inform the mesh generation routines.
        /// </summary>
        /// <param name="maxEdgeCount">Preferred upper limit of edges used when discretizing the boundary arc (affects <c>_minEdgeLengthLocal</c>).</param>
        /// <param name="radius">Outer radius of the circle; determines circumferential length <c>2πR</c> subject to splitting.</param>
        /// <param name="innerRadius">Inner radius for hollow shapes (pipes); default 0 for solid circles with <see cref="IsHollow"/> == false.</param>
        internal SectionCircular(int maxEdgeCount, double radius, double innerRadius = 0.0)
        {
            // The full circumference is the largest section length; a composite takes the maximum
            // of these across its parts.
            _maxSectionLengthLocal = Math.PI * 2.0 * radius;
            // This divides by maxEdgeCount and also by SegmentBaseCount, so a circle gets a finer
            // edge length than a polygon with the same maxEdgeCount.
            _minEdgeLengthLocal = SectionCircular.minEdgelength(radius, maxEdgeCount);
            Radius = radius;
            InnerRadius = innerRadius;
            // Without an explicit origin the circle is centred on the local UV origin until
            // Transform moves it.
            Origin = Point2.Default;
        }

        /// <summary>
        /// Creates a circular cross-section with an explicit 2D placement within the section's local plane.
        /// </summary>
        /// <param name="maxEdgeCount">Maximum number of edges influencing the minimum edge length.</param>
        /// <param name="radius">Outer radius of the circle.</param>
        /// <param name="origin">
        /// Translation of the circle center in local UV coordinates. The circle will be centered at this point
        /// when emitted and transformed into world and parent-section coordinates.
        /// </param>
        /// <remarks>
        /// The specified origin affects vertex emission, outline extraction, and any subsequent transformations
        /// applied via <see cref="Transform(Vector2, double)"/>. Cap/Sweep routines operate on the
        /// resulting vertex loop and thus inherit the same placement.
        /// </remarks>
        internal SectionCircular(int maxEdgeCount, double radius, Point2 origin)
        {
            _maxSectionLengthLocal = Math.PI * 2.0 * radius;
            _minEdgeLengthLocal = SectionCircular.minEdgelength(radius, maxEdgeCount);
            Radius = radius;
            // InnerRadius keeps its default of zero here, so this overload always builds a solid
            // circle.
            Origin = origin;
        }

        /// <summary>
        /// Creates a circular cross-section with explicit 2D placement and optional hollow configuration.
        /// </summary>
        /// <remarks>
        /// Use this constructor for a hollow circle with an off-center placement. For solid circles, prefer
        /// the origin-only overload or leave <paramref name="innerRadius"/> at its default.
        /// </remarks>
        /// <param name="maxEdgeCount">Maximum number of edges influencing the minimum edge length.</param>
        /// <param name="radius">Outer radius of the circle.</param>
        /// <param name="innerRadius">
        /// Inner radius for hollow shapes (pipes). A value greater than zero switches the cross-section to hollow mode,
        /// enabling both outer and inner rings during emission and capping. Set to zero for solid circles.
        /// </param>
        /// <param name="origin">
        /// Translation of the circle center in local UV coordinates. The circle will be centered at this point
        /// when emitted and transformed into world and parent-section coordinates.
        /// </param>
        internal SectionCircular(int maxEdgeCount, double radius, double innerRadius, Point2 origin)
        {
            _maxSectionLengthLocal = Math.PI * 2.0 * radius;
            _minEdgeLengthLocal = SectionCircular.minEdgelength(radius, maxEdgeCount);
            Radius = radius;
            InnerRadius = innerRadius;
            Origin = origin;
        }

        /// <summary>Indicates whether the section is hollow (i.e., has a positive inner radius) instead of solid.</summary>
        private bool IsHollow => InnerRadius > 0.0;

        public Point2 Origin { get; private set; }

        /// <summary>
        /// Adds cap polygons to close both ends of a circular section along its profile direction.
        /// </summary>
        /// <remarks>
        /// For hollow sections each cap is formed by creating quadrilateral faces between adjacent outer and inner vertices on the
        /// start and end rings. For solid sections the boundary ring is closed by quadrilateral strips.
        /// The method accounts for both rings when offsetting column indices, assuming
        /// that outer and inner vertices are contiguous per segment.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> receiving duplicated vertex values and face connectivity.</param>
        /// <param name="minEdgeLength">
        /// Minimum chord length constraint used to determine the effective segment count from the radius
        /// and to decide how densly the outer and inner rings are represented.
        /// </param>
        /// <param name="startCap">If true, caps the start end; otherwise leaves it open.</param>
        /// <param name="endCap">If true, caps the end end; otherwise leaves it open.</param>
        public void Cap(ElementMesh mesh, double minEdgeLength, bool startCap = true, bool endCap = true)
        {
            // Must use the same minEdgeLength as EmitVertices and Sweep, or the ring size computed
            // here will not match the vertices actually emitted.
            int segmentPointCount = GetSegmentCount(minEdgeLength);
            // A hollow ring interleaves an outer and an inner vertex per segment, so it holds
            // twice the segment count.
            int pointCount = IsHollow ? segmentPointCount * 2 : segmentPointCount;
            // The end ring is taken to be the last pointCount vertices, so Cap must run after all
            // rings are emitted and before anything else is added; cap duplicates appended by the
            // start cap would shift it, which is why it is computed before any capping.
            int endStartIndex = mesh.Vertices.Count - pointCount;

            if (IsHollow)
            {
                if (startCap)
                {
                    // The start ring is taken to sit at index 0, so this mesh is expected to hold
                    // only this section's rings.
                    CapHollow(mesh, 0, segmentPointCount);
                }

                if (endCap)
                {
                    // The end cap is wound the other way so both caps face outward.
                    CapHollow(mesh, endStartIndex, segmentPointCount, true);
                }
            }
            else
            {
                if (startCap)
                {
                    CapSolid(mesh, 0, segmentPointCount);
                }

                if (endCap)
                {
                    CapSolid(mesh, endStartIndex, segmentPointCount, true);
                }
            }
        }

        /// <summary>
        /// Tessellates a circular cross-section into boundary vertices based on the specified minimum edge length.
        /// </summary>
        /// <remarks>
        /// Emits one vertex per segment on the outer circle and, for hollow sections, one vertex on the inner
        /// circle directly after it. The circle center is offset by <see cref="Origin"/> along the local axes.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> receiving the generated vertices.</param>
        /// <param name="origin">3D origin of the cross-section placement; determines how local UV coordinates map into world space.</param>
        /// <param name="uDir">Horizontal direction axis of the local cross-section plane (u-direction).</param>
        /// <param name="vDir">Vertical direction axis of the local cross-section plane (v-direction).</param>
        /// <param name="minEdgeLength">Minimum allowable edge length used to determine the segment count.</param>
        public void EmitVertices(ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir, double minEdgeLength)
        {
            // Segment count is recomputed from minEdgeLength; Cap and Sweep derive the same count,
            // so all three calls must use one value.
            int segmentCount = GetSegmentCount(minEdgeLength);

            double angle = (Math.PI * 2) / segmentCount;
            // Shifts the placement by this circle's own Origin so that composite parts sit at
            // their offsets.
            origin = SectionShape.GetPoint(Origin, origin, uDir, vDir);

            for (int i = 0; i < segmentCount; i++)
            {
                double a = i * angle;
                double cos = Math.Cos(a); double sin = Math.Sin(a);

                // Angle 0 lies on uDir and angles grow towards vDir, so each ring starts at the
                // same place and stays aligned with the next ring.
                mesh.AddVertex(SectionShape.GetPoint(cos * Radius, sin * Radius, origin, uDir, vDir));

                // The inner vertex follows its outer partner directly; CapHollow and SweepHollow
                // rely on outer at even and inner at odd offsets.
                if (IsHollow)
                    mesh.AddVertex(SectionShape.GetPoint(cos * InnerRadius, sin * InnerRadius, origin, uDir, vDir));
            }
        }

        /// <summary>
        /// Tessellates a circular cross-section into boundary vertices based on the specified minimum edge length.
        /// </summary>
        /// <remarks>
        /// Emits one vertex per segment on the outer circle and, for hollow sections, one vertex on the inner
        /// circle directly after it. Each vertex receives the value of <paramref name="sectionField"/> evaluated
        /// at its local coordinates relative to the circle center. The circle center is offset by
        /// <see cref="Origin"/> along the local axes.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> receiving the generated vertices and corresponding scalar field values.</param>
        /// <param name="origin">3D origin of the cross-section placement; determines how local UV coordinates map into world space.</param>
        /// <param name="uDir">Horizontal direction axis of the local cross-section plane (u-direction).</param>
        /// <param name="vDir">Vertical direction axis of the local cross-section plane (v-direction).</param>
        /// <param name="minEdgeLength">
        /// Minimum allowable edge length used to determine the segment count of the circle.
        /// </param>
        /// <param name="sectionField">Scalar field evaluated at the local coordinates u,v of each vertex.</param>
        public void EmitVertices<TField2d>(ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir, double minEdgeLength, 
            in TField2d sectionField)
                where TField2d : IScalarField2d
        {
            int segmentCount = GetSegmentCount(minEdgeLength);

            double angle = (Math.PI * 2) / segmentCount;
            // Same Origin offset as the non-field overload, written inline.
            origin = origin + (uDir * Origin.X) + (vDir * Origin.Y);

            for (int i = 0; i < segmentCount; i++)
            {
                double a = i * angle;
                double cos = Math.Cos(a); double sin = Math.Sin(a);

                mesh.AddVertexAndValue(
                    SectionShape.GetPoint(cos * Radius, sin * Radius, origin, uDir, vDir),
                    sectionField.Evaluate(cos * Radius, sin * Radius));

                if (IsHollow)
                    mesh.AddVertexAndValue(
                        SectionShape.GetPoint(cos * InnerRadius, sin * InnerRadius, origin, uDir, vDir),
                        sectionField.Evaluate(cos * InnerRadius, sin * InnerRadius));
            }
        }

        /// <summary>
        /// Generates connection faces between cross-section vertex rings along the length of a circular profile.
        /// </summary>
        /// <remarks>
        /// This method interprets the vertex cloud as a series of closed cross-sections. Each section consists of a
        /// fixed number of vertices, either all on the outer radius (if <c>InnerRadius</c> is not set) or alternating
        /// between outer and inner radii for hollow sections (determined by GetSegmentCount()). Face orientation can be reversed using 
        /// <paramref name="flipNormals"/>.
        /// For solid shapes, each quad connects adjacent vertices along segment arcs; for hollow shapes, additional
        /// wall faces connect the inner loops.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive the generated connectivity faces.</param>
        /// <param name="startIndex">Index of the first vertex of the cross-section chain in <see cref="ElementMesh.Vertices"/>.</param>
        /// <param name="sectionCount">Total number of consecutive cross-section rings along the profile length.</param>
        /// <param name="minEdgeLength">
        /// Minimum edge length constraint used to determine the segment subdivision granularity for closed curve
        /// discretization; ring arrangement within each section depends on this value.
        /// </param>
        /// <param name="flipNormals">If <see langword="true"/>, reverses the vertex winding order of generated faces.</param>
        public void Sweep(ElementMesh mesh, int startIndex, int sectionCount, double minEdgeLength, bool flipNormals = false)
        {
            // Count must match the one used by EmitVertices so ring strides line up.
            int segmentCount = GetSegmentCount(minEdgeLength);

            if (IsHollow)
            {
                SweepHollow(mesh, startIndex, sectionCount, segmentCount, flipNormals);
                return;
            }

            SweepSolid(mesh, startIndex, sectionCount, segmentCount, flipNormals);
        }

        /// <summary>
        /// Computes the cumulative number of points per segment for the given minimum edge length.
        /// </summary>
        /// <param name="minEdgeLength">Minimum allowable edge length for subdivision.</param>
        /// <returns>
        /// Array with one entry per segment of the circular loop; entry i holds i + 1.
        /// </returns>
        public int[] GetCumulativePointCount(double minEdgeLength)
        {
            // Each entry is i + 1, so the last entry equals the segment count; this keeps the same
            // layout as the polygon version, where every segment adds points.
            var segmentCount = GetSegmentCount(minEdgeLength);
            var startIndices = new int[segmentCount];

            for (int i = 0; i < startIndices.Length; i++)
            {
                startIndices[i] = i + 1;
            }

            return startIndices;
        }

        /// <summary>
        /// Returns the outer circle boundary, and inner circular boundary when the section is hollow as curve geometry.
        /// </summary>
        /// <param name="origin">
        /// The origin of the cross-section. This point defines the position where the section attaches to or interacts with other geometry. 
        /// The result is the parameter of the <see cref="Plane3"/> constructor where the plane's origin is the cross-section origin.
        /// </param>
        /// <param name="uDir">
        /// The local U-direction of the cross-section, represented as a <see cref="Vector3"/>. 
        /// The result is the parameter of the <see cref="Plane3"/> constructor where the plane's first dimension direction is the cross-section U-direction.
        /// </param>
        /// <param name="vDir">
        /// The local V-direction of the cross-section, represented as a <see cref="Vector3"/>. The third parameter of the <see cref="Plane3"/> constructor is
        /// cross-section V-direction.
        /// </param>
        /// <returns>
        /// A collection of <see cref="ICurveGeometry"/> objects representing the outline of the cross-section.
        /// </returns>
        public override IEnumerable<ICurveGeometry> GetOutlines(Point3 origin, Vector3 uDir, Vector3 vDir)
        {
            // The plane is moved by Origin along uDir and vDir so outlines match the emitted
            // vertices.
            Plane3 plane = new Plane3(origin, uDir, vDir);
            plane.Origin += uDir * Origin.X;
            plane.Origin += vDir * Origin.Y;

            yield return new Circle3(plane, Radius);

            // Both circles share the same plane and centre, so the inner outline is concentric.
            if (IsHollow)
                yield return new Circle3(plane, InnerRadius);
        }

        /// <summary>
        /// Determine the number of segments emitted for a circular cross-section
        /// at the given minimum edge length.
        /// </summary>
        /// <remarks>
        /// Derived from circumference divided by minimum edge length. Grows with radius and shrinks with finer meshing.
        /// </remarks>
        /// <param name="minEdgeLength">Minimum edge length constraint used during mesh generation.</param>
        /// <returns>
        /// Even segment count for the circular loop. Ensures symmetry and aligns evenly for
        /// outer and inner boundaries after subdivision.
        /// </returns>
        private int GetSegmentCount(double minEdgeLength)
        {
            // Example: radius 1 with minEdgeLength 0.5 gives 12.57, ceiling 13, then rounded up to
            // 14.
            var circumference = Math.PI * 2.0 * Radius;
            var count = circumference / minEdgeLength;

            // At least SegmentBaseCount segments, so tiny circles or a large minEdgeLength still
            // give a closed ring of 10.
            var pointCount = Math.Max(SegmentBaseCount, (int)Math.Ceiling(count));

            // Adds one when odd so the count is always even; CapSolid pairs vertices from both
            // ends of the ring and needs an even count.
            return pointCount + (pointCount % 2);
        }

        /// <summary>
        /// Only Origin is rotated about the local origin and then translated; the circle itself is
        /// rotationally symmetric, so no vertex data changes.
        /// </summary>
        public override void Transform(Vector2 translation, double rotation)
        {
            double sin = Math.Sin(rotation);
            double cos = Math.Cos(rotation);

            double x = Origin.X;
            double y = Origin.Y;
            Origin = new Point2( x * cos - y * sin + translation.X
                               , x * sin + y * cos + translation.Y);
        }

        /// <summary>
        /// Adds quad faces to close the perimeter for solid sections.
        /// </summary>
        /// <remarks>
        /// For solid profiles each cap loop contains boundary vertices only. Caps are generated by iterating
        /// over paired indices (left-to-right, right-to-left) and duplicating vertex values into four-column 
        /// quad faces via AddQuadFace(). Loop stops before full ring is complete to avoid duplicating boundary pairs.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive the generated cap faces.</param>
        /// <param name="startIndex">Index of the first vertex of the cross-section row in <see cref="ElementMesh.Vertices"/>.</param>
        /// <param name="pointCount">Total number of vertices in the circular loop (boundary for solids).</param>
        /// <param name="flipNormals">If <see langword="true"/>, reverses the winding order of the generated quad faces.</param>
        private static void CapSolid(ElementMesh mesh, int startIndex, int pointCount, bool flipNormals = false)
        {
            // Strips run across the disc between vertex i and its mirror pointCount - 1 - i. With
            // 10 points that is 4 quads joining pairs (0,9)-(1,8) through (3,6)-(4,5), which
            // covers the disc without a centre vertex.
            for (int i = 0, pointCountIndex = (pointCount / 2) - 1; i < pointCountIndex; i++)
            {
                // Vertices are duplicated so cap faces get their own copies and do not share
                // vertices with the swept wall faces.
                int axisIndex = mesh.DuplicateVertexAndValue(startIndex + i);
                int endAxisIndex = mesh.DuplicateVertexAndValue(startIndex + pointCount - 1 - i);
                int endMantleIndex = mesh.DuplicateVertexAndValue(startIndex + pointCount - 2 - i);
                int mantleIndex = mesh.DuplicateVertexAndValue(startIndex + i + 1);
                mesh.AddQuadFace(axisIndex, endAxisIndex, endMantleIndex, mantleIndex, flipNormals);
            }
        }

        /// <summary>
        /// Generates end cap quads for a hollow circle by connecting alternating outer and inner vertices.
        /// </summary>
        /// <remarks>
        /// Each quad connects: outer vertex i, inner vertex i, inner vertex i+1 and outer vertex i+1,
        /// wrapping around at the end of the ring. Nothing is generated if the ring has fewer than three
        /// points or the index range lies outside the mesh vertices.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive generated face connectivity.</param>
        /// <param name="startIndex">
        /// Index segments formed by pairs of outer and inner vertices. Must account for interleaved outer/inner grouping.
        /// </param>
        /// <param name="pointCount">Number of segments in each of the outer and inner rings of the hollow cross-section.</param>
        /// <param name="flipNormals">If <see langword="true"/>, reverses the vertex winding order of the generated quads.</param>
        private static void CapHollow(ElementMesh mesh, int startIndex, int pointCount, bool flipNormals = false)
        {
            int columnCount = pointCount * 2;
            var points = mesh.Vertices;

            // Guards against rings too small to close and index ranges that run past the current
            // vertex list; in those cases no cap is added.
            if (pointCount < 3 || startIndex < 0 || ((startIndex + columnCount) > points.Count))
                return;

            for (int i = 0; i < pointCount; i++)
            {
                // Wraps the last segment back to segment 0 to close the annulus.
                int sp0 = (i + 1) % pointCount;
                int oaIndex = mesh.DuplicateVertexAndValue(startIndex + i * 2);
                int oiIndex = mesh.DuplicateVertexAndValue(startIndex + i * 2 + 1);
                int eiIndex = mesh.DuplicateVertexAndValue(startIndex + sp0 * 2 + 1);
                int eaIndex = mesh.DuplicateVertexAndValue(startIndex + sp0 * 2);
                mesh.AddQuadFace(oaIndex, oiIndex, eiIndex, eaIndex, flipNormals);
            }
        }


        /// <summary>
        /// Generates connectivity between solid cross-section rings by building quad faces for each segment.
        /// </summary>
        /// <remarks>
        /// For a solid circle, each section contains boundary vertices only. For a given section loop with 
        /// <paramref name="sectionPointCount"/> points, the next loop begins 
        /// at <c>StartIndex + SectionPointCount</c>. Quad faces are generated by connecting:
        /// current index, next index, next ring's next index, and next ring's current index in winding order,
        /// with <paramref name="flipNormals"/> applied as needed.
        /// Loops are cyclic: after the last vertex of a loop, connectivity wraps to that loop’s first vertex.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive the generated solid mesh faces.</param>
        /// <param name="startIndex">
        /// Index of the first vertex in the cross-section ring that begins the sequence of cross-section loops.
        /// </param>
        /// <param name="sectionCount">
        /// Number of cross-section loops contributed to the sequence of closed cross-sections.
        /// </param>
        /// <param name="sectionPointCount">
        /// Vertex count of one cross-section loop (used to index subsequent loops).
        /// </param>
        /// <param name="flipNormals">If <see langword="true"/>, reverses the vertex winding order of the generated quads.</param>
        private static void SweepSolid(ElementMesh mesh, int startIndex, int sectionCount, int sectionPointCount, bool flipNormals)
        {
            // The last ring has no successor, so sectionCount - 1 bands are built; a count of 0 or
            // 1 gives no faces.
            for (int i = 0, p0, p1, p2, p3; i < sectionCount - 1; i++)
            {
                p3 = startIndex + i * sectionPointCount;

                for (p2 = 0; p2 < sectionPointCount; p2++)
                {
                    // The modulo joins the last vertex back to the first, closing the loop.
                    p1 = (p2 + 1) % sectionPointCount;
                    p0 = p3 + p2;
                    int _p1 = p3 + p1;

                    // The same position on the next ring lies exactly one ring stride later, so
                    // rings must be emitted back to back with no vertices in between.
                    int _p2 = p3 + p2 + sectionPointCount;
                    int _p3 = p3 + p1 + sectionPointCount;

                    mesh.AddQuadFace(p0, _p1, _p3, _p2, flipNormals);
                }
            }
        }

        /// <summary>
        /// Generates connectivity between hollow cross-section rings by building quad faces from paired outer and inner vertices.
        /// </summary>
        /// <remarks>
        /// Hollow section loops contain alternating outer (even offset) and inner (odd offset) vertices. For each
        /// loop, outer segments connect outer vertices with next outer (offset +2) and next ring’s outer (offset + 2 * segmentCount),
        /// while inner segments connect inner vertices with next inner (offset +2) and next ring’s inner (offset + 1 + 2 * segmentCount)
        /// using reversed winding.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive generated face connectivity.</param>
        /// <param name="startIndex">Index of the first vertex in the cross-section ring that begins the sequence of cross-section rings.</param>
        /// <param name="sectionCount">Number of cross-section rings contributed to the closed cross-sections.</param>
        /// <param name="segmentCount">Number of segments per ring; each ring holds segmentCount * 2 interleaved vertices.</param>
        /// <param name="flipNormals">If <see langword="true"/>, reverses the vertex winding order of the generated quads.</param>
        private static void SweepHollow(ElementMesh mesh, int startIndex, int sectionCount, int segmentCount, bool flipNormals)
        {
            // Ring stride is two vertices per segment because of the outer/inner interleave.
            int pointCount = segmentCount * 2;

            for (int i = 0, p0, p1, p2, p3, p4; i < sectionCount - 1; i++)
            {
                p4 = startIndex + i * pointCount;

                for (int j = 0; j < segmentCount; j++)
                {
                    // The next segment index wraps to 0 so the tube closes.
                    p3 = (j + 1) % (segmentCount);
                    p0 = p4 + j * 2;
                    p1 = p4 + p3 * 2;
                    p2 = p4 + p3 * 2 + pointCount;
                    int _p0 = p4 + j * 2 + pointCount;

                    mesh.AddQuadFace(p0, p1, p2, _p0, flipNormals);

                    p0 = p4 + j * 2 + 1;
                    p1 = p4 + p3 * 2 + 1;
                    p2 = p4 + p3 * 2 + 1 + pointCount;
                    _p0 = p4 + j * 2 + 1 + pointCount;

                    // The inner wall takes the opposite winding so its normals face into the hole,
                    // away from the material, as the outer wall's face outward.
                    mesh.AddQuadFace(p0, p1, p2, _p0, !flipNormals);
                }
            }
        }

        void ISweepableShape.EmitVertices<TField2d>(ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir, double minEdgeLength, in TField2d field) 
            => this.EmitVertices(mesh, origin, uDir, vDir, minEdgeLength, in field);
    }
}
