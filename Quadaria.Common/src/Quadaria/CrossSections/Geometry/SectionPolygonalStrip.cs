/*
 * Strip section made of two polylines, side A and side B, stored in one array with A first and B
 * reversed in the second half, so the segment count is half the length minus one. EmitVertices
 * adds one section's vertices to a mesh as interleaved A/B pairs, subdividing each segment by the
 * minimum edge length. For an open strip it also appends copies of the four end points. Sweep
 * joins consecutive sections with quads and Cap closes the first and last sections. Both recompute
 * the per-section vertex count from GetCumulativePointCount, which must agree with what
 * EmitVertices added, or the face indices land in the wrong section.
 */
namespace Quadaria.CrossSections.Geometry;

using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Elements.Geometry;

public sealed class SectionPolygonalStrip : SectionPolygonal
{
    internal SectionPolygonalStrip(int maxEdgeCount, Point2[] uvCoordinates, Topology topology, bool isClosed)
        : base(maxEdgeCount, uvCoordinates, topology, isClosed)
    {
    }

    public ReadOnlySpan<Point2> UvCoordinatesA => _uvCoordinates.AsSpan(0, SegmentCount + 1);
    /// <summary>
    /// Holds B in reversed order; GetUvCoordinateB reads from the array's end to return B's point
    /// for a column in B's own order.
    /// </summary>
    public ReadOnlySpan<Point2> UvCoordinatesB => _uvCoordinates.AsSpan(SegmentCount + 1);

    public override int SegmentCount => _uvCoordinates.Length / 2 - 1;

    public override void Cap(ElementMesh mesh, double minEdgeLength, bool startCap = true, bool endCap = true)
    {
        int[] cumulativePointCount = GetCumulativePointCount(minEdgeLength);
        int sectionSegmentCount = cumulativePointCount.Length;

        // section duplicates start and end points for edges longer then one.
        int sectionPointCount = (cumulativePointCount[sectionSegmentCount - 1] + sectionSegmentCount) * 2;

        // non-closed section has extra 4 points without complimentary UV point from topology.
        if (!IsClosed)
        {
            // These four are the copies of A0, B0, An and Bn that EmitVertices appends for an open
            // strip.
            sectionPointCount += 4;
        }

        // Start of the last section's vertices, found by counting back from the end of the mesh.
        // It is taken before any cap runs, because capping duplicates vertices and grows the mesh.
        // The start cap uses index 0, so the first section must occupy the first vertices of the
        // mesh.
        int endJPt = mesh.Vertices.Count - sectionPointCount;

        // When the topology carries cap panels, those are used and the strip capping below is
        // skipped.
        if (_topology.CapPanels != null)
        {
            if (startCap)
            {
                CapWithTopology(mesh, 0, cumulativePointCount, flipNormals: false);
            }

            if (endCap)
            {
                CapWithTopology(mesh, endJPt, cumulativePointCount, flipNormals: true);
            }

            return;
        }

        if (startCap)
        {
            CapStrip(mesh, 0, cumulativePointCount, IsClosed);
        }

        if (endCap)
        {
            CapStrip(mesh, endJPt, cumulativePointCount, IsClosed, true);
        }
    }

    /// <summary>
    /// Fills the band between sides A and B of one section with faces. It first lists the vertex
    /// pairs to use, skipping each segment's repeated start pair and, for a closed ring, the last
    /// pair, which repeats the first. It then joins each pair to the next one. Example: cumulative
    /// counts {2, 3} on an open strip take pairs 0, 1 and 2 for the first segment, then skip pair 3
    /// and take pair 4, so ids are 0, 1, 2, 4.
    /// </summary>
    protected static void CapStrip(ElementMesh mesh,
        int startIndex,
        int[] segmentPointCount,
        bool closeRing,
        bool flipNormals = false)
    {
        int segmentCount = segmentPointCount.Length;

        if (segmentCount < 1)
        {
            return;
        }

        List<int> ids = new();
        int vertexId = 0;

        for (int segI = 0; segI < segmentCount; segI++)
        {
            int prevVal = segI == 0 ? 0 : segmentPointCount[segI - 1];
            int addedPts = segmentPointCount[segI] - prevVal;
            int vIdEnd = vertexId + addedPts;

            int start = segI == 0 ? vertexId : vertexId + 1;
            int end = segI == segmentCount - 1 && closeRing
                ? vIdEnd
                : vIdEnd + 1;

            for (int k = start; k < end; k++)
            {
                ids.Add(k);
            }

            vertexId = vIdEnd + 1;
        }

        if (ids.Count < 2)
        {
            return;
        }

        // An open strip stops at the last pair; a closed ring also joins the last pair back to the
        // first through the modulo below.
        int loopEnd = closeRing ? ids.Count : ids.Count - 1;

        for (int i = 0; i < loopEnd; i++)
        {
            int vIndA = ids[i];
            int vIndB = ids[(i + 1) % ids.Count];

            // Pair k has its A vertex at startIndex + 2k and its B vertex at startIndex + 2k + 1.
            int iA = startIndex + vIndA * 2;
            int iB = startIndex + vIndA * 2 + 1;
            int iC = startIndex + vIndB * 2 + 1;
            int iD = startIndex + vIndB * 2;

            bool isDegenerate1 = mesh.Vertices[iA] == mesh.Vertices[iD];
            bool isDegenerate2 = mesh.Vertices[iB] == mesh.Vertices[iC];

            // Where both sides collapse to a point no face is made; one collapsed side gives a
            // triangle, and none gives a quad. Face corners are fresh copies from
            // DuplicateVertexAndValue, not the section vertices themselves.
            if (isDegenerate1 && isDegenerate2)
            {
                continue;
            }

            int jA = mesh.DuplicateVertexAndValue(iA);
            int jB = mesh.DuplicateVertexAndValue(iB);

            if (isDegenerate2)
            {
                int jD = mesh.DuplicateVertexAndValue(iD);
                mesh.AddTriFace(jA, jB, jD, flipNormals);
            }
            else
            {
                int jC = mesh.DuplicateVertexAndValue(iC);

                if (isDegenerate1)
                {
                    mesh.AddTriFace(jA, jB, jC, flipNormals);
                }
                else
                {
                    int jD = mesh.DuplicateVertexAndValue(iD);
                    mesh.AddQuadFace(jA, jB, jC, jD, flipNormals);
                }
            }
        }
    }

    /// <summary>
    /// Each segment adds its start pair, iSegDiv - 1 interior pairs and its end pair, so every
    /// joint between segments appears twice. The next segment reuses the end point already computed
    /// instead of recomputing it. Interior points interpolate u and v linearly along each side; for
    /// example, iSegDiv 3 places them at 1/3 and 2/3.
    /// </summary>
    public override void EmitVertices(ElementMesh mesh, Point3 origin, Vector3 uDir, Vector3 vDir, double minEdgelength = 1.0)
    {
        Point3? nextPtA = null;
        Point3? nextPtB = null;

        for (int colI = 0; colI < SegmentCount; colI++)
        {
            Point2 uvA = UvCoordinatesA[colI];
            Point2 uvAB = UvCoordinatesA[colI + 1];
            Point2 uvB = GetUvCoordinateB(colI);
            Point2 uvBA = GetUvCoordinateB(colI + 1);

            Point3 ptA = nextPtA ?? GetPoint(uvA, origin, uDir, vDir);
            Point3 ptB = nextPtB ?? GetPoint(uvB, origin, uDir, vDir);

            mesh.AddVertex(ptA);
            mesh.AddVertex(ptB);

            int iSegDiv = GetSegmentSubdivisionCount(colI, minEdgelength);

            if (iSegDiv > 1)
            {
                double dUa = uvAB.X - uvA.X;
                double dUb = uvAB.Y - uvA.Y;
                double dVa = uvBA.X - uvB.X;
                double dVb = uvBA.Y - uvB.Y;
                for (int j = 1; j < iSegDiv; j++)
                {
                    double frac = j / (double)iSegDiv;
                    ptA = GetPoint(uvA.X + dUa * frac, uvA.Y + dUb * frac, origin, uDir, vDir);
                    ptB = GetPoint(uvB.X + dVa * frac, uvB.Y + dVb * frac, origin, uDir, vDir);
                    mesh.AddVertex(ptA);
                    mesh.AddVertex(ptB);
                }
            }

            nextPtA = GetPoint(uvAB, origin, uDir, vDir);
            nextPtB = GetPoint(uvBA, origin, uDir, vDir);

            mesh.AddVertex(nextPtA.Value);
            mesh.AddVertex(nextPtB.Value);
        }

        if (IsClosed)
        {
            return;
        }

        // For an open strip, the first and last points of both sides are emitted again as the four
        // extra vertices that Sweep uses for its end walls.
        Point2 uvA0 = UvCoordinatesA[0];
        Point2 uvB0 = GetUvCoordinateB(0);
        Point2 uvAn = UvCoordinatesA[SegmentCount];
        Point2 uvBm = GetUvCoordinateB(SegmentCount);

        // Add duplicate of each extra vertex
        mesh.AddVertex(GetPoint(uvA0, origin, uDir, vDir));
        mesh.AddVertex(GetPoint(uvB0, origin, uDir, vDir));
        mesh.AddVertex(GetPoint(uvAn, origin, uDir, vDir));
        mesh.AddVertex(GetPoint(uvBm, origin, uDir, vDir));
    }

    public override void Sweep(ElementMesh mesh,
        int startIndex,
        int sectionCount,
        double minEdgeLength,
        bool flipNormals = false)
    {
        int[] cumulativePointCount = GetCumulativePointCount(minEdgeLength);
        int columnCount = cumulativePointCount.Length;
        // Same per-section vertex count as in Cap; it is the stride between consecutive sections
        // in the mesh.
        int rowCount = cumulativePointCount[columnCount - 1] + columnCount;

        rowCount = IsClosed ? rowCount * 2 : rowCount * 2 + 4;

        for (int sectionI = 0; sectionI < sectionCount - 1; sectionI++)
        {
            int range = 0;
            int sectionOffset = startIndex + sectionI * rowCount;

            for (int colI = 0; colI < columnCount; colI++)
            {
                int prevVal = colI == 0 ? 0 : cumulativePointCount[colI - 1];
                int addedPts = cumulativePointCount[colI] - prevVal;
                int end = range + addedPts;

                // A side whose two segment end points coincide gets no quads, while the other side
                // still does.
                bool isDegenerate1 = UvCoordinatesA[colI] == UvCoordinatesA[colI + 1];
                bool isDegenerate2 = GetUvCoordinateB(colI) == GetUvCoordinateB(colI + 1);

                int iA,
                    iB,
                    iC,
                    iD;

                // Each subdivision gives one quad per side between this section and the next,
                // which starts rowCount further on. Side B uses the opposite winding to side A.
                // Afterwards range jumps past the repeated start pair of the next segment.
                for (int vertI = range; vertI < end; vertI++)
                {
                    int vertI1 = vertI + 1;

                    if (!isDegenerate1)
                    {
                        iA = sectionOffset + vertI * 2;
                        iB = sectionOffset + vertI1 * 2;
                        iC = sectionOffset + vertI1 * 2 + rowCount;
                        iD = sectionOffset + vertI * 2 + rowCount;

                        mesh.AddQuadFace(iA, iB, iC, iD, flipNormals);
                    }

                    if (!isDegenerate2)
                    {
                        iA = sectionOffset + vertI * 2 + 1;
                        iB = sectionOffset + vertI1 * 2 + 1;
                        iC = sectionOffset + vertI1 * 2 + 1 + rowCount;
                        iD = sectionOffset + vertI * 2 + 1 + rowCount;

                        mesh.AddQuadFace(iA, iB, iC, iD, !flipNormals);
                    }
                }

                range = end + 1;
            }

            // An open strip also gets two walls from the four trailing vertices: one joining A0 to
            // B0 and one joining An to Bn across the two sections.
            if (!IsClosed)
            {
                int iI = sectionOffset + rowCount - 4;

                int iIA = iI;
                int iIB = iI + 1;
                int iIC = iI + 1 + rowCount;
                int iID = iI + rowCount;

                mesh.AddQuadFace(iIA, iIB, iIC, iID, !flipNormals);

                int iJ = iI + 2;

                int iJA = iJ;
                int iJB = iJ + 1;
                int iJC = iJ + 1 + rowCount;
                int iJD = iJ + rowCount;

                mesh.AddQuadFace(iJA, iJB, iJC, iJD, flipNormals);
            }
        }
    }

    public override IEnumerable<ICurveGeometry> GetOutlines(Point3 origin, Vector3 uDir, Vector3 vDir)
    {
        // A closed strip yields two separate closed outlines, one per side. An open strip yields a
        // single closed polyline over the whole array, which runs along A and back along reversed
        // B.
        if (IsClosed)
        {
            yield return new PolyLine3(GetPointsA(origin, uDir, vDir)) { IsClosed = true };
            yield return new PolyLine3(GetPointsB(origin, uDir, vDir)) { IsClosed = true };
            yield break;
        }

        PolyLine3 pl = new(GetPoints(origin, uDir, vDir)) { IsClosed = true };
        yield return pl;
    }

    public override IReadOnlyList<Point3> GetPoints(Point3 origin, Vector3 uDir, Vector3 vDir)
    {
        return GetPoints(UvCoordinates, origin, uDir, vDir, true);
    }

    public IReadOnlyList<Point3> GetPointsA(in Point3 origin, in Vector3 uDir, in Vector3 vDir)
    {
        return GetPoints(UvCoordinatesA, origin, uDir, vDir, false);
    }

    public IReadOnlyList<Point3> GetPointsB(in Point3 origin, in Vector3 uDir, in Vector3 vDir)
    {
        return GetPoints(UvCoordinatesB, origin, uDir, vDir, false);
    }

    protected override int GetCornerColumn(int startIndex, int[] segmentPointCount, int cornerIndex)
    {
        // Maps the base column into the interleaved layout by doubling it and adding one for a
        // corner in the B half. With SegmentCount 3, half is 4, so corner 5 gives startIndex + 2c
        // + 1.
        int originalC = base.GetCornerColumn(startIndex, segmentPointCount, cornerIndex) - startIndex;

        int half = SegmentCount + 1;

        bool isSecondHalf = cornerIndex >= half;

        return startIndex + originalC * 2
            + (isSecondHalf ? 1 : 0);
    }

    private Point2 GetUvCoordinateB(int column)
    {
        return _uvCoordinates[_uvCoordinates.Length - 1 - column];
    }
}
