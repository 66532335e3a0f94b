using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.Geometry;
using Quadaria.Geometry;

namespace Quadaria.CrossSections.Geometry
{
    /// <summary>
    /// Represents a polygonal cross-section in a 2D coordinate system.
    /// This class specializes `SectionShape` by defining an explicit vertex list (`UVCoordinates`)
    /// and an implicit topology (`Topology`) that describes edge connections.
    /// It integrates vertex generation, mesh capping, and sweeping logic to produce
    /// high-fidelity finite element geometry for polygonal profiles.
    /// </summary>
    public class SectionPolygonal : SectionShape, ISweepableShape
    {
        /// <summary>
        /// Array of 2D vertex positions defining the polygon's geometric shape.
        /// Each element is a `Point2` with x and y coordinates,
        /// representing corners or intermediate points along the cross-section profile.
        /// </summary>
        protected readonly Point2[] _uvCoordinates;

        /// <summary>
        /// Defines the topological connections between vertices and edges for this polygonal shape.
        /// Supplies segment subdivision counts and optional cap panels used for mesh generation.
        /// </summary>
        internal readonly SectionShape.Topology _topology;

        /// <summary>
        /// Initializes a polygonal cross-section with explicit vertex coordinates.  
        /// The constructor stores the supplied vertices and topology, computes the geometric bounds used for mesh resolution, and sets openness/closure status.  
        /// </summary>
        /// <param name="maxEdgeCount">Maximum number of discrete segments allowed when the mesh is generated from this boundary.</param>
        /// <param name="uvCoordinates">
        /// Ordered array of local 2D vertices defining the polygonal boundary.  
        /// The order is assumed clockwise or counter‑clockwise so mesh normals can be orientated correctly.
        /// </param>
        /// <param name="topology">Topology describing how vertices connect; provides the maximum segment length.</param>
        /// <param name="isClosed">True if the polygon is intended to form a closed loop (boundary).</param>
        internal SectionPolygonal(int maxEdgeCount, Point2[] uvCoordinates, SectionShape.Topology topology, bool isClosed)
        {
            _uvCoordinates = uvCoordinates;
            _topology = topology;
            // Edge length is scaled from the longest segment in the topology, not from the full
            // perimeter.
            _maxSectionLengthLocal = _topology.MaxSegmentLength;
            _minEdgeLengthLocal = _maxSectionLengthLocal / maxEdgeCount;
            IsClosed = isClosed;
        }

        /// <summary>
        /// Gets a read-only span of the 2D coordinates that define the boundary corners of this cross-section.
        /// The points are expressed in local section space with a corresponding 3D plane defined by origin,
        /// U and V directions. These values are used both for geometric calculations and mesh 
        /// generation (see <see cref="EmitVertices(ElementMesh, Point3, Vector3, Vector3, double)"/>, <see cref="EmitVertices{TField2d}(ElementMesh, Point3, Vector3, Vector3, double, in TField2d)"/>).
        /// </summary>
        public ReadOnlySpan<Point2> UvCoordinates => _uvCoordinates;

        /// <summary>
        /// Gets a value indicating whether this polygonal cross-section forms a closed loop. When true, 
        /// vertices are connected to form a closed loop i.e polygonal profile, and end caps may be generated.
        /// </summary>
        public bool IsClosed { get; protected set; }

        /// <summary>
        /// Gets the number of boundary sections of this cross-section.
        /// This is used by <see cref="GetCumulativePointCount(double)"/> and thus by
        /// <see cref="Sweep(ElementMesh, int, int, double, bool)"/> to determine how
        /// many quadrilateral strips must be formed between consecutive boundary sections.
        /// </summary>
        public virtual int SegmentCount => _uvCoordinates.Length - 1;

        /// <summary>
        /// Adds triangujar or trapezoidal faces to close the ends of a polygonal cross-section if it is closed.
        /// If the topology provides cap panels, those are used. Otherwise this method computes the perimeter vertex
        /// indices of the start and end vertex loops, and creates a single face per end depending on the number
        /// of segments: triangles if there are exactly 3 segments, quads if there are 4.
        /// No caps are generated for non‑closed shapes.
        /// </summary>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive the generated cap face and duplicated vertex values.</param>
        /// <param name="minEdgeLength">
        /// Minimum allowable edge length for subdivision. All edges longer than this value are subdivided according
        /// to the shape’s tessellation algorithm to ensure sufficient geometric resolution.
        /// </param>
        /// <param name="startCap">If true, caps the start end; otherwise leaves it open.</param>
        /// <param name="endCap">If true, caps the end end; otherwise leaves it open.</param>
        /// <remarks>
        /// Without cap panels, triangular caps (for 3 segments) or trapezoidal caps (for 4 segments) are created by connecting
        /// corner vertices in appropriate order and duplicating vertex values.
        /// For polygons with other segment counts and no cap panels, no caps are added.
        /// </remarks>
        public virtual void Cap(ElementMesh mesh, double minEdgeLength, bool startCap = true, bool endCap = true)
        {
            // An open profile gets no caps even when startCap or endCap is true.
            if (IsClosed == false) return;

            int[] segmentPointCount = GetCumulativePointCount(minEdgeLength);
            // Each segment adds its subdivision points plus its own end vertex, so one ring is the
            // last cumulative count plus the segment count. Example: counts [2,3,5] give 5 + 3 = 8
            // vertices.
            int pointCount = segmentPointCount[segmentPointCount.Length - 1] + segmentPointCount.Length;
            // As in the circle, the end ring is taken to be the tail of the vertex list, so
            // capping must follow every emission.
            int endStartIndex = mesh.Vertices.Count - pointCount;

            if (_topology.CapPanels != null)
            {
                if (startCap)
                {
                    CapWithTopology(mesh, 0, segmentPointCount, false);
                }

                if (endCap)
                {
                    CapWithTopology(mesh, endStartIndex, segmentPointCount, true);
                }

                // Cap panels take precedence over the triangle and quad fallbacks.
                return;
            }

            if (segmentPointCount.Length == 3)
            {
                if (startCap)
                {
                    CapTriangle(mesh, 0, segmentPointCount, false);
                }

                if (endCap)
                {
                    CapTriangle(mesh, endStartIndex, segmentPointCount, true);
                }

                return;
            }

            if (segmentPointCount.Length == 4)
            {
                if (startCap)
                {
                    CapTrapezoid(mesh, 0, segmentPointCount, false);
                }

                if (endCap)
                {
                    CapTrapezoid(mesh, endStartIndex, segmentPointCount, true);
                }

                return;
            }
        }

        /// <summary>
        /// Builds one cap face per topology cap panel for complex closed polygonal sections.
        /// Each cap panel connects three or four corner vertices on the same end using the cumulative
        /// point count layout emitted by <see cref="EmitVertices(ElementMesh, Point3, Vector3, Vector3, double)"/> and <see cref="EmitVertices{TField2d}(ElementMesh, Point3, Vector3, Vector3, double, in TField2d)"/>.
        /// </summary>
        /// <remarks>
        /// The corners are mapped exactly as stored in the <see cref="Face3"/> instances of the topology's cap panels.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> that receives the generated cap faces.</param>
        /// <param name="startIndex">Index of the first vertex of the section in the vertex row.</param>
        /// <param name="segmentPointCount">
        /// Cumulative point counts as in other methods; used by
        /// <see cref="GetCornerColumn"/> to map each corner index to its column index.
        /// </param>
        /// <param name="flipNormals">If true, the winding order of the cap faces is reversed.</param>
        protected void CapWithTopology(
            ElementMesh mesh,
            int startIndex,
            int[] segmentPointCount,
            bool flipNormals)
        {
            ReadOnlySpan<Face3> capPanels = _topology.CapPanels!;

            for (int i = 0; i < capPanels.Length; i++)
            {
                Face3 cap = capPanels[i];

                // Duplicate corner columns and pass them in cap’s own orientation.
                int aIndex = mesh.DuplicateVertexAndValue(
                    GetCornerColumn(startIndex, segmentPointCount, cap.A));

                int bIndex = mesh.DuplicateVertexAndValue(
                    GetCornerColumn(startIndex, segmentPointCount, cap.B));

                int cIndex = mesh.DuplicateVertexAndValue(
                    GetCornerColumn(startIndex, segmentPointCount, cap.C));

                // Face D is only read for quad panels.
                if (cap.IsTriangle)
                {
                    mesh.AddTriFace(aIndex, bIndex, cIndex, flipNormals);
                }
                else
                {
                    int dIndex = mesh.DuplicateVertexAndValue(
                        GetCornerColumn(startIndex, segmentPointCount, cap.D));

                    mesh.AddQuadFace(aIndex, bIndex, cIndex, dIndex, flipNormals);
                }
            }
        }

        /// <summary>
        /// Closes a triangular cross-section by duplicating its three corner vertices and forming a single triangle face.  
        /// The corner vertices are located from <paramref name="startIndex"/> using the cumulative segment point counts.
        /// </summary>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive the triangular cap face and duplicated vertices.</param>
        /// <param name="startIndex">Index of the first vertex of the section in the vertex row.</param>
        /// <param name="flipNormals">If true, the cap face normal is reversed (useful for top caps).</param>
        private static void CapTriangle(ElementMesh mesh, int startIndex, int[] segmentPointCount, bool flipNormals)
        {
            // Corner 0 sits at column 0, and the other corners sit at the end columns of segments
            // 0 and 1; the order is chosen so the winding agrees with the quad fallback.
            int axisIndex = mesh.DuplicateVertexAndValue(startIndex);
            int secondIndex = mesh.DuplicateVertexAndValue(startIndex + GetSegmentEndIndex(segmentPointCount, 1));
            int nextIndex = mesh.DuplicateVertexAndValue(startIndex + GetSegmentEndIndex(segmentPointCount, 0));
            mesh.AddTriFace(axisIndex, secondIndex, nextIndex, flipNormals);
        }

        /// <summary>
        /// Closes a trapezoidal cross-section by duplicating its four corner vertices and forming a quadrilateral face.  
        /// The corner vertices are located from <paramref name="startIndex"/> using the cumulative segment point counts.
        /// </summary>
        /// <param name="mesh"><see cref="ElementMesh"/> to receive the trapezoidal cap face and duplicated vertices.</param>
        /// <param name="startIndex">Index of the first vertex of the section in the vertex row.</param>
        /// <param name="flipNormals">If true, the cap face normal is reversed (useful for top caps).</param>
        private static void CapTrapezoid(ElementMesh mesh, int startIndex, int[] segmentPointCount, bool flipNormals)
        {
            int axisIndex = mesh.DuplicateVertexAndValue(startIndex);
            // The four corners are the ring start and the ends of segments 0 to 2; the end of
            // segment 3 closes back onto corner 0 and is not used.
            int endAxisIndex = mesh.DuplicateVertexAndValue(startIndex + GetSegmentEndIndex(segmentPointCount, 2));
            int endMantleIndex = mesh.DuplicateVertexAndValue(startIndex + GetSegmentEndIndex(segmentPointCount, 1));
            int mantleIndex = mesh.DuplicateVertexAndValue(startIndex + GetSegmentEndIndex(segmentPointCount, 0));
            mesh.AddQuadFace(axisIndex, endAxisIndex, endMantleIndex, mantleIndex, flipNormals);
        }

        /// <summary>
        /// Generates the tessellated vertex cloud for a polygonal cross-section by linearly interpolating between boundary vertices.
        /// </summary>
        /// <remarks>
        /// For segments longer than the minimum edge length, intermediate subdivisions are inserted proportionally.
        /// Each segment emits its start point, its intermediate points and its end point.
        /// Vertices are transformed relative to the provided origin and local directions.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> receiving generated boundary vertices.</param>
        /// <param name="origin">3D origin of the cross-section.</param>
        /// <param name="uDir">Horizontal direction axis of the local cross-section plane (u-direction).</param>
        /// <param name="vDir">Vertical direction axis of the local cross-section plane (v-direction).</param>
        /// <param name="minEdgeLength">Minimum allowable edge length for subdivision. Limits the amount of vertices on combinations of each pairs of cross-section coordinates.</param>
        public virtual void EmitVertices(ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir, double minEdgeLength)
        {
            // Holds the last segment's end point, which is emitted again as the next segment's
            // start, so every segment carries its own start and end columns.
            Point3? firstPoint = null;

            for (int i = 0; i < _uvCoordinates.Length - 1; i++)
            {
                var origPoint = _uvCoordinates[i];
                var origNextPoint = _uvCoordinates[i + 1];

                var point = firstPoint ?? SectionShape.GetPoint(origPoint, origin, uDir, vDir);
                mesh.AddVertex(point);

                // A count of n puts n - 1 interior points evenly along the segment, at t = j / n.
                int discretePointCount = GetSegmentSubdivisionCount(i, minEdgeLength);

                if (discretePointCount > 1)
                {
                    double uStep = origNextPoint.X - origPoint.X;
                    double vStep = origNextPoint.Y - origPoint.Y;

                    for (int j = 1; j < discretePointCount; j++)
                    {
                        double t = (double)j / discretePointCount;

                        mesh.AddVertex(SectionShape.GetPoint(
                            origPoint.X + (uStep * t),
                            origPoint.Y + (vStep * t),
                            origin, uDir, vDir));
                    }
                }

                // The closing point is converted to 3D again here and reused on the next pass
                // instead of being recomputed.
                firstPoint = SectionShape.GetPoint(origNextPoint, origin, uDir, vDir);
                mesh.AddVertex((Point3)firstPoint);
            }
        }

        /// <summary>
        /// Generates boundary vertex cloud along the cross-section by subdividing linear profile segments when edges exceed minimum length. 
        /// Each vertex is transformed into 3D space and assigned a field value evaluated at its UV coordinates.
        /// </summary>
        /// <remarks>
        /// Unlike <see cref="EmitVertices(ElementMesh, Point3, Vector3, Vector3, double)"/>, this method evaluates <paramref name="field"/> at each UV point to populate vertex values.
        /// </remarks>
        /// <param name="mesh"><see cref="ElementMesh"/> to which units are emitted.</param>
        /// <param name="origin">3D origin of the cross-section.</param>
        /// <param name="uDir">Horizontal direction axis of the local cross-section plane (u-direction).</param>
        /// <param name="vDir">Vertical direction axis of the local cross-section plane (v-direction).</param>
        /// <param name="minEdgeLength">Minimum allowable edge length for subdivision. Limits the amount of vertices on combinations of each pairs of cross-section coordinates.</param>
        /// <param name="field">Scalar field evaluated at UV coordinates to produce per-vertex values.</param>
        public virtual void EmitVertices<TField2d>(ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir,
            double minEdgeLength,
            in TField2d field)
            where TField2d : IScalarField2d
        {
            double u = _uvCoordinates[0].X;
            double v = _uvCoordinates[0].Y;
            // The first start point is evaluated once before the loop; later starts reuse the
            // previous end, so vertex order matches the overload without a field.
            var (point, value) = GetVertexValue(field, u, v, origin, uDir, vDir);

            for (int i = 0; i < _uvCoordinates.Length - 1; i++)
            {
                var origNextPoint = _uvCoordinates[i + 1];

                // The start of segment i is the end of segment i - 1 emitted again; Sweep skips
                // the band between these duplicate columns.
                mesh.AddVertexAndValue(point, value);

                int discretePointCount = GetSegmentSubdivisionCount(i, minEdgeLength);

                if (discretePointCount > 1)
                {
                    var origPoint = _uvCoordinates[i];
                    double uStep = origNextPoint.X - origPoint.X;
                    double vStep = origNextPoint.Y - origPoint.Y;

                    for (int j = 1; j < discretePointCount; j++)
                    {
                        double t = (double)j / discretePointCount;

                        u = origPoint.X + (uStep * t);
                        v = origPoint.Y + (vStep * t);
                        var (_point, _value) = GetVertexValue(field, u, v, origin, uDir, vDir);

                        mesh.AddVertexAndValue(_point, _value);
                    }
                }

                u = origNextPoint.X;
                v = origNextPoint.Y;
                (point, value) = GetVertexValue(field, u, v, origin, uDir, vDir);
                // The end vertex is kept in point and value so it becomes the next segment's
                // start.
                mesh.AddVertexAndValue(point, value);
            }
        }


        /// <summary>
        /// Constructs connectivity between successive polygonal cross-sections.  
        /// The vertices are arranged section by section: each section consists of boundary points of a polygon as emitted by <see cref="EmitVertices(ElementMesh, Point3, Vector3, Vector3, double)"/> or 
        /// <see cref="EmitVertices{TField2d}(ElementMesh, Point3, Vector3, Vector3, double, in TField2d)"/>.  
        /// For every boundary segment, a quadrilateral face is formed by connecting the current and next vertices
        /// in each section, with winding order chosen to ensure useful face orientation for FE analysis.
        /// </summary>
        /// <param name="mesh"><see cref="ElementMesh"/> receiving generated face elements.</param>
        /// <param name="startIndex">
        /// Zero‑based index of the first vertex of the cross‑section vertex chain in <see cref="ElementMesh.Vertices"/>.
        /// </param>
        /// <param name="sectionCount">
        /// Number of distinct polygonal cross‑sections to join.
        /// </param>
        /// <param name="minEdgeLength"> Polygon tessellation minimum edge lengths when finite element nodes were generated. </param>
        /// <param name="flipNormals">If true, reverses the winding order of each generated quad face to correctly orient the section normals for mesh consistency.</param>
        /// <remarks>
        /// The sweep pattern follows the boundary layout: vertices are grouped by segment parts followed by section index.
        /// </remarks>
        public virtual void Sweep(ElementMesh mesh, int startIndex, int sectionCount, double minEdgeLength, bool flipNormals = false)
        {
            int[] segmentPointCount = GetCumulativePointCount(minEdgeLength);
            int sectionPointCount = segmentPointCount.Length;

            // Ring stride, the same formula Cap uses; EmitVertices must have used the same
            // minEdgeLength or rings will be misaligned.
            int pointCount = segmentPointCount[sectionPointCount - 1] + sectionPointCount;

            for (int i = 0, q0, q1, q2, q3; i < (sectionCount - 1); i++)
            {
                for (int j = 0, k = 0, segmentCount; j < sectionPointCount; j++)
                {
                    int cp0 = j == 0 ? 0 : segmentPointCount[j - 1];
                    int cp1 = segmentPointCount[j];
                    segmentCount = cp1 - cp0;
                    // Bands run from column k to the segment end, so each segment makes cp1 - cp0
                    // quads between its own start and end columns.
                    int segmentEnd = k + segmentCount;
                    q3 = startIndex + i * pointCount;

                    for (int p2 = k; p2 < segmentEnd; p2++)
                    {
                        q2 = p2 + 1;
                        q0 = q3 + p2;
                        q1 = q3 + q2;

                        // The matching column on the next ring is one stride further on.
                        int _q2 = q3 + p2 + pointCount;
                        int _q3 = q3 + q2 + pointCount;

                        mesh.AddQuadFace(q0, q1, _q3, _q2, flipNormals);
                    }
                    // Skips the start column of the next segment, which repeats this end point, so
                    // no zero-width face is made at a corner.
                    k = segmentEnd + 1;
                }
            }
        }

        /// <summary>
        /// Computes the cumulative number of vertices emitted per boundary segment for the given minimum edge length.
        /// </summary>
        /// <param name="minEdgeLength">Polygon tessellation minimum edge lengths when finite element nodes were generated. </param>
        /// <returns>
        /// Cumulative point counts, one entry per boundary segment.  
        /// Always has length equal to <see cref="SegmentCount"/>.
        /// </returns>
        public virtual int[] GetCumulativePointCount(double minEdgeLength)
        {
            int count = SegmentCount;
            var pointCounts = new int[count];
            int cumulativePointCount = 0;

            for (int i = 0; i < count; i++)
            {
                // Entry i is the total number of subdivision steps up to and including segment i;
                // column offsets add the segment index for the separate end vertices.
                cumulativePointCount += GetSegmentSubdivisionCount(i, minEdgeLength);
                pointCounts[i] = cumulativePointCount;
            }

            return pointCounts;
        }

        public override IEnumerable<ICurveGeometry> GetOutlines(Point3 origin, Vector3 uDir, Vector3 vDir)
        {
            // Passing false keeps GetPoints from adding the first point again; closure is carried
            // by the IsClosed flag instead.
            yield return new PolyLine3(GetPoints(UvCoordinates, origin, uDir, vDir, false)) { IsClosed = IsClosed };
        }

        public virtual IReadOnlyList<Point3> GetPoints(Point3 origin, Vector3 uDir, Vector3 vDir)
        {
            return GetPoints(UvCoordinates, origin, uDir, vDir, IsClosed);
        }

        public static IReadOnlyList<Point3> GetPoints(ReadOnlySpan<Point2> uvCoordinates, Point3 origin, Vector3 uDir, Vector3 vDir, bool close)
        {
            // An empty span returns an empty list rather than throwing.
            List <Point3> points = new List<Point3>(uvCoordinates.Length);

            if (uvCoordinates.IsEmpty) return points;

            var firstPoint = uvCoordinates[0];
            points.Add(SectionShape.GetPoint(firstPoint, origin, uDir, vDir));

            foreach(var point in uvCoordinates)
            {
                // Consecutive equal points are dropped, so repeated corners do not make
                // zero-length edges.
                if (point == firstPoint) continue;
                points.Add(SectionShape.GetPoint(point, origin, uDir, vDir));
                firstPoint = point;
            }

            if (close)
                points.Add(points[0]); // Close the profile

            return points;
        }

        /// <summary>
        /// Returns the starting column index of a corner (by its corner index) 
        /// in a ring that was built with **cyclic emission** (last == first).
        /// </summary>
        /// <param name="startIndex">Ring start in the mesh.</param>
        /// <param name="segmentPointCount">
        /// Cumulative point counts per **segment**
        /// where segment count == point count (cyclic).
        /// </param>
        /// <param name="cornerIndex">
        /// Corner index (0..SegmentCount).
        /// </param>
        /// <returns>The absolute column index of that corner.</returns>
        protected virtual int GetCornerColumn(int startIndex, int[] segmentPointCount, int cornerIndex)
        {
            // Start of THIS segment is the cumulative up to previous segment;
            // segment 0 starts at 0.
            return startIndex + (cornerIndex == 0
                                 ? 0
                                 : GetSegmentEndIndex(segmentPointCount, cornerIndex - 1));
        }

        /// <summary>
        /// Subdivision depends entirely on the topology, so derived shapes can override it to
        /// change tessellation.
        /// </summary>
        protected virtual int GetSegmentSubdivisionCount(int segmentIndex, double minEdgelength) => _topology.GetSegmentSubdivisionCount(segmentIndex, minEdgelength);

        /// <summary>
        /// Returns the column index of the end point of a given segment within a section's vertex row.
        /// </summary>
        /// <remarks>
        /// <paramref name="segmentPointCount"/> holds the cumulative discretization counts chosen for each segment.
        /// The segment index is added because every segment emits its end point separately.
        /// </remarks>
        /// <param name="segmentPointCount">
        /// Cumulative vertex counts per segment.
        /// Array length equals number of boundary segments.
        /// </param>
        /// <param name="segmentIndex">Segment index (0‑based) for which to compute the end column.</param>
        /// <returns>
        /// <c>segmentPointCount[segmentIndex] + segmentIndex</c>.
        /// </returns>
        protected static int GetSegmentEndIndex(int[] segmentPointCount, int segmentIndex) =>
            segmentPointCount[segmentIndex] + segmentIndex;

        protected (Point3 point, double value) GetVertexValue<TField2d>(
            in TField2d scalarField2d, double u, double v,
            Point3 origin, Vector3 uDir, Vector3 vDir)
            where TField2d : IScalarField2d
        {
            var vertexPoint = SectionShape.GetPoint(u, v, origin, uDir, vDir);
            // The field is sampled at raw section-local u,v, not at the world point.
            var value = scalarField2d.Evaluate(u, v);

            return (vertexPoint, value);
        }

        public override void Transform(Vector2 translation, double rotation)
        {
            // Transforms the stored coordinates themselves, so each call accumulates on top of
            // earlier ones.
            Point2.Transform(_uvCoordinates, translation, rotation);
        }
    }
}
