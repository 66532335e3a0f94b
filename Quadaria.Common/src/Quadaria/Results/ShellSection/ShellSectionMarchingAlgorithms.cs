using Quadaria.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using feb;

namespace Quadaria.Results.ShellSection
{
    public static class ShellSectionMarchingAlgorithms
    {
        /// <summary>
        /// Samples the segment coarse to fine by halving: k = 0.5, then 0.25 and 0.75, then 0.125,
        /// 0.375 and so on. Each pass tests only the odd multiples of the step, so no point is
        /// tested twice. It returns the first sample whose projection ray hits the mesh. Sampling
        /// stops once the step reaches info.Delta, so smaller hits can be missed.
        /// </summary>
        static public bool FindStartingPointOnSegment(Line3 line, MarchingInfo info, out Point3 pointOnLine, out RayMeshIntersection rayMeshIntersection)
        {
            // NaN marks "no point found" for callers that ignore the return value.
            pointOnLine = new Point3(double.NaN, double.NaN, double.NaN);
            //dividing until reach some tolerance. It is a general way for facing every mesh and every internal geometries.
            for (double n_div = 0.5; n_div > info.Delta; n_div /= 2)
                for (double k = n_div; k < 1; k += 2 * n_div)
                {
                    // Linear interpolation between the two ends of the line, where k in (0,1) is
                    // the fraction along it.
                    Point3 pt1 = ((1 - k) * line.PointAtStart + k * line.PointAtEnd);
                    rayMeshIntersection = RayAabbTreeIntersections(pt1, info.ProjectionVector, info.ShellSectionGeometry.AabbTree);
                    if (rayMeshIntersection != null)
                    {
                        pointOnLine = pt1;
                        return true;
                    }
                }
            // Both outs are always assigned on the failure path, as the out parameters require.
            rayMeshIntersection = null;
            return false;
        }

        /// <summary>
        /// This really long and complicated function takes as input a polyline with n_p points and perform a parallel projection on the mesh of its n_p-1 segments.
        /// </summary>
        /// <param name="marchingInfo">structure containing all the parameters necessary for the marching algorithm.</param>
        /// <param name="allPolylines">
        /// allPolyline are the segment drawn by the parallel projection on the mesh's faces.
        /// </param>
        /// <param name="allCrossedFaces">
        /// is an output containing a list of all the indexes of the faces crossed by the projection of each segment. Where there is no projection is the resulting polyline a point. 
        /// </param>
        static public void MarchingAlgorithm(MarchingInfo marchingInfo, out IList<PolyLine3> allPolylines, out IList<IList<int>> allCrossedFaces)
        {
            allPolylines = new List<PolyLine3>();
            allCrossedFaces = new List<IList<int>>();
            bool exit = false;
            // Each march consumes at least one segment of the input polyline. So with n points
            // there can be at most n-1 marches, and this is the guard for the loop below.
            int maxNumberOfMarches = marchingInfo.InputPolyline.PointCount-1;
            int actualNumberOfMarches = 0;
            // Begins as the degenerate sub-polyline holding only point 0. FindNextSubPoly grows it
            // from there.
            SubPolyline3 currentSubPoly = new SubPolyline3(marchingInfo.InputPolyline, 0, 0);
            // Projects only the first input point. Later vertices are projected lazily as
            // sub-polylines are built.
            SubPolyVerticesIntersection prevProjVertices = InitialSubPolyVerticesIntersectionFactory(marchingInfo, currentSubPoly);
            while (!exit)
            {
                // Exit here if the marching reached the end pt
                if (currentSubPoly.IsLastPointEqualPolylineEnd())break;
                // Prevent infinite loop, in normal condition should never press the if
                if (++actualNumberOfMarches > maxNumberOfMarches)throw new Exception("The number of sub-poly for marching exceed the number of polyline segment");
                // March on the next sub-poly
                FindNextSubPoly(marchingInfo, ref currentSubPoly, ref prevProjVertices);
                // Without vertex projections there is no vertex to start from. The march then has
                // to look for a hit point inside the segment instead.
                CrossedSection currentCrossSection;
                if (prevProjVertices.IsEmpty())currentCrossSection = MarchOnSubPolylineEmptyIntersection(currentSubPoly, marchingInfo);
                else currentCrossSection = MarchOnSubPolyline(currentSubPoly, prevProjVertices, marchingInfo);
                // A null result means the sub-polyline has no part on the mesh. Nothing is added,
                // and the loop only moves on or exits.
                if (currentCrossSection == null)
                {
                    // Exit if the marching on the sub-poly didn't find any intersection with the mesh
                    if (currentSubPoly.IsLastPointEqualPolylineEnd())
                        exit = true;
                }
                else
                {
                    // Polylines and face lists are added in pairs, so index i of one output always
                    // matches index i of the other.
                    allPolylines.Add(currentCrossSection.Polyline);
                    allCrossedFaces.Add(currentCrossSection.FaceIndexes);
                    if (currentSubPoly.IsLastPointEqualPolylineEnd())exit = true;
                }
            }
        }

        /// <summary>
        /// Calculate the intersection between an edge and a plane. Tolerance is only working for the planeNormal direction. This calculation is only working for edges in 3D!. For 2 dimensional the method is working but returning NAN
        /// </summary>
        /// <param name="v1">Start of the edge 3d ponit.</param>
        /// <param name="v2">End of the edge 3d ponit.</param>
        /// <param name="planeNormal">Normal to the plane</param>
        /// <param name="pointOnPlane">A 3d point lying on the plane.</param>
        /// <param name="tol">Tolearance lenght.</param>
        /// <param name="x">Return the 3d point of the Intersection if there is no intersection it is Point3(NAN,NAN,NAN).</param>
        /// <returns>
        /// INTERSECTION_V1_V2 = 3
        /// INTERSECTION_V2 = 2, 
        /// INTERSECTION_V1 = 1, 
        /// NO_INTERSECTION = -3, 
        /// INTERSECTION_SEGMENT = -2, 
        /// NOT_CALCULATED = 0
        /// </returns>
        static public int PlaneEdgeIntersection(Point3 v1, Point3 v2, Vector3 planeNormal, Point3 pointOnPlane, double tol, out Point3 x)
        {
            x = new Point3(double.NaN, double.NaN, double.NaN);

            // Intersection with a segment on the plane
            if (Math.Abs(planeNormal * (v1 - v2)) < tol)return -2;

            // t is the edge parameter where the plane is crossed: 0 at v1 and 1 at v2. Example: v1
            // at distance 2 from the plane and v2 at distance -2 gives t = 0.5.
            double t = (planeNormal * (v1 - pointOnPlane)) / (planeNormal * (v1 - v2));
            // Here tol is compared against the dimensionless t, not a length. Outside [-tol,
            // 1+tol] the line crosses the plane beyond the edge.
            if (t < 0 - tol || t > 1 + tol)
            {
                // Even on a miss, x holds the crossing point on the extended line.
                x = (1 - t) * v1 + t * v2;
                return -3; //No intersection
            }
            else if (t > (0 - tol) && t < tol)
            {
                // A hit within tol of an end snaps exactly to that vertex, so callers can detect
                // vertex crossings through the return code.
                x = new Point3(v1);
                return 1; //Intersection V1
            }
            else if (t > 1 - tol && t < 1 + tol)
            {
                x = new Point3(v2);
                return 2; //Intersection V2
            }
            else
            {
                x = (1 - t) * v1 + t * v2;
                return 3; //Intersection on the segment V1-V2
            }
        }
        /// <summary>
        /// Calculate ray tree intersections.
        /// </summary>
        /// <param name="point">Origin of the ray.</param>
        /// <param name="dir">Direction of the ray.</param>
        /// <param name="aabbTree">Tree of the mesh to intersect.</param>
        /// <returns>The intersections of the ray with the mesh, each with the face it belongs to, or null if there is none.</returns>
        static public RayMeshIntersection RayAabbTreeIntersections(Point3 point, Vector3 dir, AABBTree aabbTree)
        {
            // A very long finite segment stands in for an infinite ray. Only hits in the +dir
            // half-line are found, never those behind the point.
            double lenght = 1.7e+100;
            Vec3d origin = new Vec3d(point.X, point.Y, point.Z);
            Vec3d end = new Vec3d(point.X + lenght * dir.X, point.Y + lenght * dir.Y, point.Z + lenght * dir.Z);
            Seg3d seg = new Seg3d(origin, end);

            VectVec3dpoi pPoi = new VectVec3dpoi();
            VectIndexes pIndxs = new VectIndexes();

            aabbTree.intersect(seg, pPoi, pIndxs);
            // An empty result is reported as null, never as an empty collection. Callers test for
            // null.
            if (pPoi.Count == 0)
                return null;

            // Any failure while collecting the hits is also turned into null, the same as having
            // no intersection.
            try
            {
                RayMeshIntersection result = new RayMeshIntersection();
                for (int inters = 0; inters < pPoi.Count; inters++)
                {
                    // pIndxs is read in parallel with pPoi, so the two vectors are expected to
                    // have the same length.
                    result.Add(pIndxs[inters], new Point3(pPoi[inters]));
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Find for each of the three edges of a face the first face sharing that edge.
        /// </summary>
        /// <param name="mesh"></param>
        /// <returns>indexes of the neighbor faces, one per edge</returns>
        /// <exception cref="Exception">The edge shared by the face is naked or mesh is malformed</exception>
        static int[] FindAllNeighborFaces(ShellMesh mesh, int faceIndices)
        {
            // Edge j runs from vertex j to vertex (j+1)%3, so result[j] is the neighbour across
            // that edge.
            int[] result = new int[3];
            VectIndexes indexes = mesh.vertexIndexesOfFace(faceIndices);
            for (int j = 0; j < 3; j++)
            {
                int j_next = (j + 1) % 3;
                int[] vertexIndx = new int[] { indexes[j], indexes[j_next] };
                // First() throws when the edge has no other face, so a naked edge raises an
                // exception here.
                result[j] = FindNeighborFacesIndices(mesh, faceIndices, vertexIndx).First();
            }
            return result;
        }

        /// <summary>
        /// Find the mesh-face indexes of the mesh-faces sharing a specified edge with a specified face.
        /// </summary>
        /// <param name="mesh">the mesh containing the face</param>
        /// <param name="faceIndex">index of the input face</param>
        /// <param name="edge">two vertex indexes describing the edge</param>
        /// <returns>array of indexes of the mesh-faces die sharing the edge</returns>
        static int[] FindNeighborFacesIndices(ShellMesh mesh, int faceIndex, int[] edge)
        {
            // Excludes the face itself, so the result is empty on a naked edge and has more than
            // one entry on a non-manifold edge.
            return mesh.facesOfEdge(edge[0], edge[1]).Where(index => index != faceIndex).ToArray<int>();
        }

        /// <summary>
        /// Builds the next sub-polyline. It starts where the previous one ended and extends over
        /// the following vertices as long as each one projects onto the mesh. LastIndx stops at the
        /// first vertex that misses. That vertex is still included, with a null projection.
        /// </summary>
        static void FindNextSubPoly(MarchingInfo info, ref SubPolyline3 subPoly, ref SubPolyVerticesIntersection projection)
        {
            // The previous last vertex's projection has to be kept before the next intersections
            // are collected, because it becomes the first entry.
            projection.SaveLastAndInitialize();
            subPoly.BecomesItsComplement();
            // If the first vertex did not project, marching has to start from the next vertex.
            if (projection[subPoly.FirstIndx] == null)
                subPoly.MarchStartingIndx = subPoly.FirstIndx + 1;
            int index = subPoly.FirstIndx + 1;
            // A non-null placeholder so that the while condition passes on the first iteration.
            RayMeshIntersection rayInt = new RayMeshIntersection(); // for initializing the for loop
            while (index <= subPoly.LastIndx && rayInt != null)
            {
                rayInt = RayAabbTreeIntersections(subPoly[index], info.ProjectionVector, info.ShellSectionGeometry.AabbTree);
                projection.Add(index, rayInt);
                index++;
            }
            // index went one past the last vertex tested, whether the loop stopped at LastIndx or
            // at a miss.
            subPoly.LastIndx = index - 1;
        }

        /// <summary>
        /// Find the edge of the triangle composed by the face's vertex which are different then the vertex input.
        /// </summary>
        /// <param name="faceIndex">face index of the triangle face on which the opposite edge is found.</param>
        /// <param name="vertexIndex">Vertex index opposite to the edge to be found.</param>
        /// <param name="edgeIndex">Return the indexes of the vertices composing the edge.</param>
        /// <param name="edge">Returning the 3d points forming the edge</param>
        /// <returns> Return -1 if face is degenerate </returns>
        static int FindOppositeEdge(ShellMesh mesh, int faceIndex, int vertexIndex, out List<int> edgeIndex, out List<Point3> edge)
        {
            // Collects the face vertices other than vertexIndex. For a triangle that holds the
            // vertex, these are the two ends of the opposite edge.
            edgeIndex = new List<int>(2);
            edge = new List<Point3>(2);
            VectIndexes indexes = mesh.vertexIndexesOfFace(faceIndex);
            foreach (int i in indexes)
            {
                if (i == vertexIndex)
                {
                    continue;
                }
                edgeIndex.Add(i);
                edge.Add(new Point3(mesh.vertex(i).x(), mesh.vertex(i).y(), mesh.vertex(i).z()));
            }
            // Only the empty case is reported. A face that lacks vertexIndex returns three
            // entries.
            if (edge.Count == 0)
            {
                return -1; //l'edge non c'è -> teoricamente impossibile(mesh degenerata)
            }
            return 1;

        }
        /// <summary>
        /// Find the points where the mesh face intersect with the segment in the direction of the cutting plane and is the nearest to the starting point of the segment in the cutting plane wrt the other points.
        /// </summary>
        /// <param name="meshGroup">The mesh where ther is the face to cut</param>
        /// <param name="faceIndex">The face which is intersecting the segments</param>
        /// <param name="segment">The hypotetical plane of intersection, fixed by a segment and a cutting direction</param>
        /// <param name="cuttingDirection">The hypotetical plane of intersection, fixed by a segment and a cutting direction</param>
        /// <param name="tolerance">Tolerance length.</param>
        /// <param name="edge">return the subordinate edge of the face where the ptPosition is lying</param>
        /// <param name="ptPosition">return the position of the intersection point</param>
        static void FindStartingPositionOnEdge(ShellMesh meshGroup, int faceIndex, Line3 segment, Vector3 cuttingDirection, double tolerance, out Edge3ShellMesh edge, out Point3 ptPosition)
        {
            ptPosition = Point3.Unset;
            edge = null;
            // Every accepted projection is greater than -tolerance, so starting at -1 is meant to
            // let the first crossing win.
            double max = -1;
            // perp1 is the normal of the section plane, which is spanned by the segment and the
            // cutting direction. perp2 lies in that plane, perpendicular to the cutting direction.
            Vector3 perp1 = Vector3.CrossProduct(segment.Direction, cuttingDirection);
            Vector3 perp2 = Vector3.CrossProduct(cuttingDirection, perp1);
            VectIndexes facesIndx = meshGroup.vertexIndexesOfFace(faceIndex);
            for (int j = 0; j < 3; j++)
            {
                int j_next = (j + 1) % 3;
                int currentIndex = facesIndx[j];
                int nextIndex = facesIndx[j_next];

                feb.Vertex vertex = meshGroup.vertex(currentIndex);
                Point3 A = new Point3(vertex.x(), vertex.y(), vertex.z());
                vertex = meshGroup.vertex(nextIndex);
                Point3 B = new Point3(vertex.x(), vertex.y(), vertex.z());
                Point3 intersectionPoint;
                int intersectionState = PlaneEdgeIntersection(A, B, perp1, segment.PointAtStart, tolerance, out intersectionPoint);
                // Return codes 1, 2 and 3 are real crossings. -2 (coplanar) and -3 (miss) are
                // skipped.
                if (intersectionState >= 0) //PlaneIntersection != NO_INTERSECTION && != NOT_CALCULATED
                {
                    double proj = perp2 * (intersectionPoint - segment.PointAtStart);
                    if (proj > -tolerance && proj > max)
                    {
                        max = proj;
                        switch (intersectionState)
                        {
                            // A crossing at a vertex is stored as a degenerate edge with A == B.
                            // MarchOnASegment uses this to switch to its vertex branch.
                            case 1:
                                {
                                    // INTERSECTION_V1
                                    edge = new Edge3ShellMesh(currentIndex, currentIndex, meshGroup);
                                    ptPosition = intersectionPoint;
                                    break;
                                }
                            case 2:
                                {
                                    // INTERSECTION_V2
                                    edge = new Edge3ShellMesh(nextIndex, nextIndex, meshGroup);
                                    ptPosition = intersectionPoint;
                                    break;
                                }
                            case 3:
                                {
                                    // INTERSECTION_V1_V2
                                    edge = new Edge3ShellMesh(currentIndex, nextIndex, meshGroup);
                                    ptPosition = intersectionPoint;
                                    break;
                                }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Create the vertex intersections of the initial sub-polyline, projecting the first point of the input polyline on the mesh.
        /// </summary>
        /// <param name="info">is all the parameters of the marching algorithm.</param>
        /// <param name="initialSubPolyline">the initial sub-polyline.</param>
        /// <returns>the vertex intersections of the initial sub-polyline</returns>
        static SubPolyVerticesIntersection InitialSubPolyVerticesIntersectionFactory(MarchingInfo info, SubPolyline3 initialSubPolyline)
        {
            SubPolyVerticesIntersection projectionVertices = new SubPolyVerticesIntersection(initialSubPolyline);
            RayMeshIntersection rayInt = RayAabbTreeIntersections(info.InputPolyline[0], info.ProjectionVector, info.ShellSectionGeometry.AabbTree);
            projectionVertices.Add(0, rayInt);
            return projectionVertices;
        }

        /// <summary>
        /// March along a segment on a mesh until reach a point on the mesh, a naked edge/one shared by no more then one face or an the initial point on the mesh.
        /// </summary>
        /// <param name="bc"> information about starting point, previous and current face, direction and next face(will changed throughout the march).</param>
        /// <param name="segment">is the line segment on which the parallel projection is perfomerd. This line has to be oriented and the first point has to be projectable on the mesh.</param>
        /// <param name="info"> is all the parameters of the marching algorithm.</param>
        /// <param name="crossSection"> will give as output the list of all the face index of the faces crossed and the points of the march.</param>
        /// <returns>The function returns the code describing why the march on the segment stopped.</returns>
        static MarchExitCodes MarchOnASegment(MarchingBC bc, Line3 segment,
            MarchingInfo info, out CrossedSection crossSection)
        {
            crossSection = new CrossedSection();

            // The section plane contains the segment and the projection direction.
            // The arbitrary direction  is the direction of the segment projected in the plane whose normal is the
            // projection direction
            Vector3 temp3 = segment.PointAtEnd - segment.PointAtStart;
            // The section plane holds both the segment and the projection direction, so its normal
            // is their cross product. A segment parallel to the projection gives a zero normal.
            temp3 = Vector3.CrossProduct(temp3.Unitized, info.ProjectionVector);
            Vector3 sectionPlaneNormal = temp3.Unitized;
            temp3 = Vector3.CrossProduct(info.ProjectionVector, sectionPlaneNormal);
            // arbDir is the segment direction with its component along the projection removed. It
            // is the direction in which progress of the march is measured.
            Vector3 arbDir = temp3.Unitized;

            // A fresh edge is built because the edge is changed in place while marching, and
            // bc.StartingEdge must stay as it was.
            Edge3ShellMesh startingEdge = new Edge3ShellMesh(bc.StartingEdge.A, bc.StartingEdge.B, info.ShellSectionGeometry.MeshGroup);
            Point3 startingPositionOnEdge = bc.StartingPositionOnEdge;

            // No march crosses more faces than the mesh has, so exceeding the face count means the
            // march is looping.
            int maxNumberOfIterations = info.ShellSectionGeometry.MeshGroup.mesh().numberOfFaces();
            int iterations = 0;
            while (true)
            {
                iterations += 1;
                if (iterations > maxNumberOfIterations)
                    throw new Exception("Marching algorithm cannot reach an exit point.");

                // Exit condition
                double endPointArbDistance = arbDir * (startingPositionOnEdge - segment.PointAtEnd);
                // Once the position has moved past the segment end along arbDir, the march has to
                // stop on the end vertex's projection.
                if (endPointArbDistance > info.Tolerance)
                {
                    // Null end intersections occur only when the segment end does not project onto
                    // the mesh. Such marches have to end on an edge or back at the start, never
                    // here.
                    if (bc.SegmentEndIntersections == null)
                        throw new Exception($"The polyline vertex {segment.PointAtEnd} has no projection in the given direction on the mesh.");

                    // If it strikes the current face the vertex has been found
                    Point3 position;
                    bool contains = bc.SegmentEndIntersections.TryGetPoint(bc.CurrentFaceIndex, out position);
                    if (contains)
                    {
                        crossSection.AddPoint(position);
                        return MarchExitCodes.EndPointReached;
                    }

                    // Graze angle case
                    foreach (int faceIndx in bc.SegmentEndIntersections.FaceIndexes)
                    {
                        int[] neighFaces = FindAllNeighborFaces(info.ShellSectionGeometry.MeshGroup, faceIndx);
                        foreach (int neigh in neighFaces)
                            if (bc.CurrentFaceIndex == neigh)
                            {
                                crossSection.AddPoint(bc.SegmentEndIntersections[faceIndx]);
                                return MarchExitCodes.EndPointReached;
                            }
                    }
                    throw new Exception($"The polyline vertex {segment.PointAtEnd} has no projection on face {bc.CurrentFaceIndex}.");
                }
                else if (endPointArbDistance < -info.Tolerance)
                    crossSection.AddPoint(startingPositionOnEdge);
                else
                {
                    // Within tolerance of the end along arbDir, the current position counts as the
                    // end point.
                    crossSection.AddPoint(startingPositionOnEdge);
                    return MarchExitCodes.EndPointReached;
                }

                // Of course startingEdge.A == startingEdge.B indicates that startingPositionOnEdge is actually on startingEdge.A
                if (startingEdge.A == startingEdge.B)
                {
                    // The edge will be recreated in the following if statement
                    Point3 nextPositionOnMesh = Point3.Unset;

                    // -10 is a sentinel that matches no case of the switch below.
                    int PlaneIntersection = -10;

                    List<int> edgeIndex = new List<int>(2);
                    List<Point3> edge = new List<Point3>(2);

                    // It is the first starting position of the initialization.

                    if (startingPositionOnEdge == bc.StartingPositionOnEdge)
                    {
                        List<Point3> otherUsabblePoints = new List<Point3>(2);
                        List<int> otherUsabblePointsFacesIndx = new List<int>(2);
                        // This loop inspect each face having a vertex in
                        // start_pt_on_edge and find the edge against the
                        // vertex. The edge is crossed against the section
                        // plane, which contains the segment and the
                        // projection direction. Along the arbitrary direction
                        // one can orientate the edge in the correct
                        // half-region. Points lying in the opposite direction
                        // are deferred and used only if no other point is
                        // found.
                        foreach (int index in info.ShellSectionGeometry.MeshGroup.facesOfVertex(startingEdge.A))
                        {
                            FindOppositeEdge(info.ShellSectionGeometry.MeshGroup, index, startingEdge.A, out edgeIndex, out edge);
                            Point3 tempPointToCheck;
                            PlaneIntersection = PlaneEdgeIntersection(edge[0], edge[1],
                                sectionPlaneNormal, segment.PointAtStart, info.Tolerance, out tempPointToCheck);
                            if (PlaneIntersection >= 0)
                            {
                                // Rejects the crossing the march came from, so that it does not
                                // step back across the previous edge.
                                if (bc.PreviousPositionOnMesh.IsNaN || !tempPointToCheck.Equals(bc.PreviousPositionOnMesh, info.Tolerance))
                                {
                                    // Discard opposite direction edges, defer
                                    // it if it is on the line, otherwise defer
                                    // it at the end if it is not found in a
                                    // correct way
                                    if (arbDir * (tempPointToCheck - startingPositionOnEdge) < - info.Tolerance)
                                    {
                                        otherUsabblePoints.Add(tempPointToCheck);
                                        otherUsabblePointsFacesIndx.Add(index);
                                    }
                                    else
                                    {
                                        nextPositionOnMesh = tempPointToCheck;
                                        bc.CurrentFaceIndex = index;
                                        // In the first position always pick the first edge possible
                                        break;
                                    }
                                }
                            }
                        }
                        // Only when no forward crossing exists does the march take a backward one.
                        // With the switch active, that inverts the marching direction.
                        if (nextPositionOnMesh.IsNaN && otherUsabblePoints.Count != 0)
                        {
                            nextPositionOnMesh = otherUsabblePoints[0];
                            bc.CurrentFaceIndex = otherUsabblePointsFacesIndx[0];
                            if (bc.IsSwitchActive)
                                return MarchExitCodes.MarchDirectionInverted;
                            FindOppositeEdge(info.ShellSectionGeometry.MeshGroup, bc.CurrentFaceIndex, startingEdge.A, out edgeIndex, out edge);
                            PlaneIntersection = PlaneEdgeIntersection(edge[0], edge[1],
                                sectionPlaneNormal, segment.PointAtStart, info.Tolerance, out nextPositionOnMesh);
                        }
                    }
                    else
                    // This loop inspect each face having a vertex in
                    // start_pt_on_edge and find the edge against the vertex.
                    // The edge is orientate to point the arbitrary_dir and is
                    // crossed against the section plane.
                    //
                    // In case the intersected subordinate edge is the one
                    // comprehending the point one has to take in consideration
                    // only the edge crossing the section plane on the positive
                    // side of the arbitrary_dir. If going through the edge in
                    // the arbitrary_dir the point will fall back in the mesh,
                    // it means that the edge passed is incorrect, the edge is
                    // skipped.
                    {
                        foreach (int index in info.ShellSectionGeometry.MeshGroup.facesOfVertex(startingEdge.A))
                        {
                            FindOppositeEdge(info.ShellSectionGeometry.MeshGroup, index, startingEdge.A, out edgeIndex, out edge);
                            Point3 tempPointToCheck;
                            PlaneIntersection = PlaneEdgeIntersection(edge[0], edge[1],
                                sectionPlaneNormal, segment.PointAtStart, info.Tolerance, out tempPointToCheck);
                            if (PlaneIntersection >= 0)
                            {
                                if (bc.PreviousPositionOnMesh.IsNaN || !tempPointToCheck.Equals(bc.PreviousPositionOnMesh, info.Tolerance))
                                {
                                    bc.CurrentFaceIndex = index;
                                    if (arbDir * (tempPointToCheck - startingPositionOnEdge) < - info.Tolerance)
                                    {
                                        if (bc.IsSwitchActive)
                                            return MarchExitCodes.MarchDirectionInverted;
                                    }
                                    else
                                    {
                                        nextPositionOnMesh = tempPointToCheck;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // No usable opposite edge crosses the section plane around this vertex, so the
                    // boundary has been reached.
                    if (nextPositionOnMesh.IsNaN)
                        return MarchExitCodes.NakedEdgeReached;
                    // Returning to the start point means the section closed on itself.
                    if (nextPositionOnMesh.Equals(bc.InitialPositionOnMesh, info.Tolerance))
                    {
                        crossSection.AddFaceIndx(bc.CurrentFaceIndex);
                        crossSection.AddPoint(new Point3(nextPositionOnMesh));
                        return MarchExitCodes.InitialPositionOnMeshReached;
                    }
                    // PlaneIntersection and edgeIndex still hold the values from the iteration
                    // that set nextPositionOnMesh, because the loop broke right after.
                    switch (PlaneIntersection)
                    {
                        case 1:
                            startingEdge.ChangeEdge(edgeIndex[0], edgeIndex[0], edge[0], edge[0]);
                            break;
                        case 2:
                            startingEdge.ChangeEdge(edgeIndex[1], edgeIndex[1], edge[1], edge[1]);
                            break;
                        case 3:
                            startingEdge.ChangeEdge(edgeIndex[0], edgeIndex[1], edge[0], edge[1]);
                            break;
                    }
                    bc.PreviousPositionOnMesh = startingPositionOnEdge;
                    startingPositionOnEdge = nextPositionOnMesh;
                    crossSection.AddFaceIndx(bc.CurrentFaceIndex);
                    continue;
                }
                // This is the main else, if the projection is not on a vertex.
                int[] adjacentFaces = FindNeighborFacesIndices(info.ShellSectionGeometry.MeshGroup, bc.CurrentFaceIndex, new int[] { startingEdge.A, startingEdge.B });
                // An edge with no other face is naked, so the march ends at the boundary.
                if (!adjacentFaces.Any())
                    return MarchExitCodes.NakedEdgeReached;
                // More than one other face means a non-manifold edge. The path cannot be followed
                // uniquely.
                if (adjacentFaces.Length > 1)
                {
                    // This should in principle be an handled exception / a ray-mesh intersections
                    return MarchExitCodes.EdgeSharedByMoreThen2FacesReached;
                }
                bc.CurrentFaceIndex = adjacentFaces.First(); // only one element

                // Find the vertex opposite to the cutting edge on the current face
                int oppositeVertexIndex = -1;
                Point3 oppositeVertex = default(Point3);
                foreach (int i in info.ShellSectionGeometry.MeshGroup.vertexIndexesOfFace(bc.CurrentFaceIndex))
                    if (i != startingEdge.A && i != startingEdge.B)
                    {
                        oppositeVertexIndex = i;
                        feb.Vertex vertex = info.ShellSectionGeometry.MeshGroup.vertex(oppositeVertexIndex);
                        oppositeVertex = new Point3(vertex.x(), vertex.y(), vertex.z());
                        break; // starting position in 3D
                    }

                // Check if the edge spanned from the opposite vertex crosses the section plane (foward or backward)
                if (sectionPlaneNormal * (startingEdge.PointA - segment.PointAtEnd) < - info.Tolerance)
                    startingEdge = startingEdge.Opposite();
                // The width previous ifs every face will be treated as if arbdir is the primarry direction of propagation where to intersect the edges.
                double oppoDistance = sectionPlaneNormal * (oppositeVertex - segment.PointAtEnd);

                Point3 intersectionPoint;
                if (oppoDistance > info.Tolerance)
                {
                    startingEdge.ChangeEdge(oppositeVertexIndex, startingEdge.B, oppositeVertex, startingEdge.PointB);
                    PlaneEdgeIntersection(startingEdge.PointA, startingEdge.PointB, sectionPlaneNormal, segment.PointAtStart, info.Tolerance, out intersectionPoint);
                }
                else if (oppoDistance < - info.Tolerance)
                {
                    startingEdge.ChangeEdge(startingEdge.A, oppositeVertexIndex, startingEdge.PointA, oppositeVertex);
                    PlaneEdgeIntersection(startingEdge.PointA, startingEdge.PointB, sectionPlaneNormal, segment.PointAtStart, info.Tolerance, out intersectionPoint);
                }
                else
                {
                    // The plane runs through the opposite vertex, so the next step starts from a
                    // vertex, as a degenerate edge.
                    startingEdge.ChangeEdge(oppositeVertexIndex, oppositeVertexIndex, oppositeVertex, oppositeVertex);
                    intersectionPoint = oppositeVertex;
                }

                // A step that goes backward along arbDir means the section turns back on itself.
                // With the switch active, the caller handles this by marching the other way.
                if( bc.IsSwitchActive && arbDir * (intersectionPoint - startingPositionOnEdge) <  - info.Tolerance )
                    return MarchExitCodes.MarchDirectionInverted;

                if (intersectionPoint.Equals(bc.InitialPositionOnMesh, info.Tolerance))
                {
                    crossSection.AddFaceIndx(bc.CurrentFaceIndex);
                    crossSection.AddPoint(new Point3(intersectionPoint));
                    return MarchExitCodes.InitialPositionOnMeshReached;
                }

                bc.PreviousPositionOnMesh = startingPositionOnEdge;
                // The two branches give the same result, because intersectionPoint already equals
                // oppositeVertex in the vertex case.
                if (oppoDistance > info.Tolerance || oppoDistance < -info.Tolerance)
                {
                    startingPositionOnEdge = intersectionPoint;
                }
                else
                {
                    startingPositionOnEdge = oppositeVertex;
                }
                crossSection.AddFaceIndx(bc.CurrentFaceIndex);
            }
        }
        /// <summary>
        /// March on all the points of a sub-polyline with non-zero intersections with the mesh composed by MINIMUM 2 points
        /// and, as initial condition, on the point which reported the best confidence of being projected on the mesh. It has the obligation to start back-marching if the back-march was initialized and not terminated for the previous sub-polyline.
        /// </summary>
        static CrossedSection MarchOnSubPolyline(SubPolyline3 subPolyline, SubPolyVerticesIntersection subPolylineVerticesIntersections, MarchingInfo marchingInfo)
        {
            MarchingBC bc = new MarchingBC();
            CrossedSection crossSection = new CrossedSection();

            // Becomes false if the initial position is reached, then no march in the prev direction is needed
            bool exit = true;

            #region // Setting March initial position on mesh
            // Initialize start
            try
            {
                // Any failure, such as a missing projection at the start vertex, is reported as a
                // single exception.
                KeyValuePair<int, Point3> temp = subPolylineVerticesIntersections[subPolyline.MarchStartingIndx].GetClosestIntersection(subPolyline.MarchStartingPt);
                bc.InitialFaceIndex = temp.Key;
                bc.InitialPositionOnMesh = temp.Value;
                // Lets MarchOnASegment return MarchDirectionInverted so the loop below can flip
                // the index step.
                bc.IsSwitchActive = true; //switch marching direction
            }
            catch (Exception)
            {
                throw new Exception("March starting point has no projection on the mesh");
            }
            #endregion

            crossSection.AddPoint(bc.InitialPositionOnMesh);
            crossSection.AddFaceIndx(bc.InitialFaceIndex);

            #region // Marching in the next direction
            //----------------------Marching in the next direction-------------
            //(With next is intended the increasing index of the vertex of the polyline) 
            if (subPolyline.MarchStartingIndx != subPolyline.LastIndx)
            {
                CrossedSection crossSectionNext = new CrossedSection();

                // Set the next marching the current initial  
                bc.CurrentFaceIndex = bc.InitialFaceIndex;
                int tempMarchingIndx = subPolyline.MarchStartingIndx;
                int increment = 1;

                bool continueMarching = false;
                bool inverted = false;
                while (!continueMarching)
                {
                    // Setting starting edge
                    Line3 segment = new Line3(subPolyline[tempMarchingIndx], subPolyline[tempMarchingIndx + increment]);
                    Edge3ShellMesh edge;
                    Point3 startPosition;
                    FindStartingPositionOnEdge(marchingInfo.ShellSectionGeometry.MeshGroup, bc.CurrentFaceIndex,
                        segment, marchingInfo.ProjectionVector, marchingInfo.Tolerance,
                        out edge, out startPosition);
                    bc.StartingEdge = edge;
                    bc.StartingPositionOnEdge = startPosition;

                    // The first segment's face was already added at the initial position. Adding
                    // it again would duplicate it.
                    if (tempMarchingIndx != subPolyline.MarchStartingIndx || inverted)
                    {
                        crossSectionNext.AddFaceIndx(bc.CurrentFaceIndex);
                    }

                    bc.SegmentEndIntersections = subPolylineVerticesIntersections[tempMarchingIndx + increment];

                    // The last point so far stops the segment march from immediately stepping back
                    // over it.
                    bc.PreviousPositionOnMesh = crossSection.PointCount > 1
                        ? new Point3(crossSection.Polyline.Points.Last()) : Point3.Unset;

                    MarchExitCodes exitCode;
                    CrossedSection crossSectionSegment;
                    exitCode = MarchOnASegment(bc, segment, marchingInfo, out crossSectionSegment);
                    #region // Exit_code
                    // Reaching the start position again takes priority over whatever other exit
                    // code was returned.
                    if (crossSectionSegment.Polyline[crossSectionSegment.PointCount - 1].Equals(
                        bc.InitialPositionOnMesh, marchingInfo.Tolerance))
                        exitCode = MarchExitCodes.InitialPositionOnMeshReached;



                    switch (exitCode)
                    {
                        case MarchExitCodes.EndPointReached:
                            {
                                crossSectionNext.AddCrossedSection(crossSectionSegment);
                                tempMarchingIndx += increment;
                                break;
                            }
                        case MarchExitCodes.NakedEdgeReached:
                        case MarchExitCodes.EdgeSharedByMoreThen2FacesReached:
                            {
                                crossSectionNext.AddCrossedSection(crossSectionSegment);
                                continueMarching = true;
                                break;
                            }
                        case MarchExitCodes.InitialPositionOnMeshReached:
                            {
                                crossSectionNext.AddCrossedSection(crossSectionSegment);
                                continueMarching = true;
                                exit = false;
                                break;
                            }
                        case MarchExitCodes.MarchDirectionInverted:
                            {
                                crossSectionNext.AddCrossedSection(crossSectionSegment);
                                increment *= -1;
                                // Undoes the coming step. With increment now -1, the index goes up
                                // by one, so the next segment runs from the far vertex back toward
                                // this one.
                                tempMarchingIndx -= increment; //Overstep 
                                inverted = true;
                                break;
                            }
                    }
                    #endregion
                    // Exit from the march on sub_spline condition
                    if (increment > 0)
                    {
                        if (tempMarchingIndx + increment > subPolyline.LastIndx)
                        {
                            continueMarching = true;
                        }
                    }
                    else
                    {
                        if (tempMarchingIndx + increment < subPolyline.FirstIndx)
                        {
                            continueMarching = true;
                        }
                    }
                }
                // Runs from the start vertex up to the end, after the initial point, in polyline
                // order.
                crossSection.AddCrossedSection(crossSectionNext);
            }
            #endregion

            #region // Marching in the prev direction
            //----------------------Marching in the prec direction-------------
            //(With prev is intended the decreasing index of the vertex of the polyline) 
            if (subPolyline.MarchStartingIndx != subPolyline.FirstIndx && exit)
            {
                CrossedSection crossSectionPrev = new CrossedSection();

                // Set the next marching the current initial  
                bc.CurrentFaceIndex = bc.InitialFaceIndex;
                int tempMarchingIndx = subPolyline.MarchStartingIndx;
                int increment = -1;

                bool continueMarching = false;
                while (!continueMarching)
                {
                    // Setting starting edge
                    Line3 segment = new Line3(subPolyline[tempMarchingIndx], subPolyline[tempMarchingIndx + increment]);
                    Edge3ShellMesh edge;
                    Point3 startPosition;
                    FindStartingPositionOnEdge(marchingInfo.ShellSectionGeometry.MeshGroup, bc.CurrentFaceIndex,
                        segment, marchingInfo.ProjectionVector, marchingInfo.Tolerance,
                        out edge, out startPosition);
                    bc.StartingEdge = edge;
                    bc.StartingPositionOnEdge = startPosition;

                    if (tempMarchingIndx != subPolyline.LastIndx)
                    {
                        crossSectionPrev.AddFaceIndx(bc.CurrentFaceIndex);
                    }

                    bc.SegmentEndIntersections = subPolylineVerticesIntersections[tempMarchingIndx + increment];

                    bc.PreviousPositionOnMesh = crossSection.PointCount > 1
                        ? new Point3(crossSection.Polyline.Points.Last()) : Point3.Unset;

                    MarchExitCodes exitCode;
                    CrossedSection crossSectionSegment;
                    exitCode = MarchOnASegment(bc, segment, marchingInfo, out crossSectionSegment);

                    switch (exitCode)
                    {
                        case MarchExitCodes.EndPointReached:
                            {
                                crossSectionPrev.AddCrossedSection(crossSectionSegment);
                                tempMarchingIndx += increment;
                                break;
                            }
                        case MarchExitCodes.NakedEdgeReached:
                        case MarchExitCodes.EdgeSharedByMoreThen2FacesReached:
                            {
                                crossSectionPrev.AddCrossedSection(crossSectionSegment);
                                continueMarching = true;
                                break;
                            }
                        case MarchExitCodes.InitialPositionOnMeshReached:
                            {
                                // A closed section should already have been found by the
                                // next-direction march.
                                throw new Exception("For a polyline the initial_pt_on_edge cannot be reached in prev_direction. Should have been in next direction");
                            }
                        case MarchExitCodes.MarchDirectionInverted:
                            {
                                crossSectionPrev.AddCrossedSection(crossSectionSegment);
                                increment *= -1;
                                tempMarchingIndx -= increment; //Overstep 
                                break;
                            }
                    }
                    // Exit from the march on sub_spline condition
                    if (increment > 0)
                    {
                        if (tempMarchingIndx + increment > subPolyline.LastIndx)
                        {
                            continueMarching = true;
                        }
                    }
                    else
                    {
                        if (tempMarchingIndx + increment < subPolyline.FirstIndx)
                        {
                            continueMarching = true;
                        }
                    }
                }
                #endregion

                // Prev points were collected moving away from the start, so they are reversed and
                // put in front to keep polyline order.
                crossSectionPrev.Reverse();
                crossSection.AddCrossedSectionAt(0, crossSectionPrev);
            }
            return crossSection;
        }

        /// <summary>
        /// Set the projection of the SubPolyline only on the closest point to the segment.
        /// </summary>
        /// It will exit even if the second element of the sub_polyline IS NOT intersected by this projection. Could happen that the second point of this segment get intersected by the next segment of the polyline so no need to report its intersection.
        static CrossedSection MarchOnSubPolylineEmptyIntersection(SubPolyline3 subPolyline, MarchingInfo marchingInfo)
        {
            // This path only handles a single segment, made of the two points around a vertex that
            // does not project.
            if (subPolyline.Count > 2)
            {
                throw new Exception("SubPolyline3 is composed by more then 2 points");
            }

            // 1) Find a starting point on the segment 

            MarchingBC bc = new MarchingBC();

            Point3 pointOnLine;
            RayMeshIntersection rayMeshIntersection = null;
            FindStartingPointOnSegment(new Line3(subPolyline.FirstPoint, subPolyline.LastPoint), marchingInfo, out pointOnLine, out rayMeshIntersection);

            // No sample point on the segment hit the mesh, so this sub-polyline adds nothing.
            if(rayMeshIntersection == null)return null;

            KeyValuePair<int, Point3> closest = rayMeshIntersection.GetClosestIntersection(pointOnLine);
            bc.InitialFaceIndex = closest.Key;
            CrossedSection crossSectionFirstPart = new CrossedSection();
            crossSectionFirstPart.AddFaceIndx(bc.InitialFaceIndex);

            // 2) Start marching to the end ()
            //Take as initial position the closest point to the segment end

            #region // Marching in the next direction
            Line3 mainSegment = new Line3(pointOnLine, subPolyline.LastPoint);
            // Skipped when the sample point is already the segment end.
            if (mainSegment.PointAtStart != mainSegment.PointAtEnd)
            {
                // Set the next marching the current initial  
                bc.CurrentFaceIndex = bc.InitialFaceIndex;
                // Setting starting edge
                Edge3ShellMesh edge;
                Point3 startPosition;
                FindStartingPositionOnEdge(marchingInfo.ShellSectionGeometry.MeshGroup, bc.CurrentFaceIndex,
                    mainSegment, marchingInfo.ProjectionVector, marchingInfo.Tolerance,
                    out edge, out startPosition);
                bc.StartingEdge = edge;
                bc.StartingPositionOnEdge = startPosition;
                bc.PreviousPositionOnMesh = Point3.Unset;
                // Null end intersections make MarchOnASegment throw if it reaches the segment end,
                // since that end is known not to project.
                bc.SegmentEndIntersections = null; 
                // The march's own start stands in as its initial position. Returning to it means
                // the section closed inside this segment.
                bc.InitialPositionOnMesh = bc.StartingPositionOnEdge;
                MarchExitCodes exitCode;
                CrossedSection crossSectionSegment;
                exitCode = MarchOnASegment(bc, mainSegment, marchingInfo, out crossSectionSegment);
                switch (exitCode)
                {
                    case MarchExitCodes.EndPointReached:
                        {
                            throw new Exception("The end pt cannot be reached since is not projecting on the mesh");
                        }
                    case MarchExitCodes.NakedEdgeReached:
                    case MarchExitCodes.EdgeSharedByMoreThen2FacesReached:
                        {
                            crossSectionFirstPart.AddCrossedSection(crossSectionSegment);
                            break;
                        }
                    case MarchExitCodes.InitialPositionOnMeshReached:
                        {
                            crossSectionFirstPart.AddCrossedSection(crossSectionSegment);
                            // A closed loop ends on the face it started from, so the leading copy
                            // is removed to avoid listing that face twice.
                            if (crossSectionFirstPart.FaceIndexes.First() == crossSectionFirstPart.FaceIndexes.Last())
                            {
                                crossSectionFirstPart.FaceIndexes.RemoveAt(0);
                            }
                            return crossSectionFirstPart;
                        }
                    case MarchExitCodes.MarchDirectionInverted:
                        {
                            throw new Exception("Inversion of direction when the switch control is off");
                        }
                }
                #endregion
            }

            Line3 segment2 = new Line3(pointOnLine, subPolyline.FirstPoint);
            #region // Marching in the prev direction
            //---------------March in the prev direction--------
            if (segment2.PointAtStart != segment2.PointAtEnd)
            {
                // Set the next marching the current initial  
                bc.CurrentFaceIndex = bc.InitialFaceIndex;
                // Setting starting edge
                Edge3ShellMesh edge;
                Point3 startPosition;
                FindStartingPositionOnEdge(marchingInfo.ShellSectionGeometry.MeshGroup, bc.CurrentFaceIndex,
                    segment2, marchingInfo.ProjectionVector, marchingInfo.Tolerance,
                    out edge, out startPosition);
                bc.StartingEdge = edge;
                bc.StartingPositionOnEdge = startPosition;
                bc.PreviousPositionOnMesh = Point3.Unset;
                bc.SegmentEndIntersections = null; 
                bc.InitialPositionOnMesh = bc.StartingPositionOnEdge;
                MarchExitCodes exitCode;
                CrossedSection crossSectionSegment;
                exitCode = MarchOnASegment(bc, segment2, marchingInfo, out crossSectionSegment);
                switch (exitCode)
                {
                    case MarchExitCodes.EndPointReached:
                        {
                            throw new Exception("The end pt cannot be reached since is not projecting on the mesh");
                        }
                    case MarchExitCodes.NakedEdgeReached:
                    case MarchExitCodes.EdgeSharedByMoreThen2FacesReached:
                        {
                            // The prev part runs from the sample point toward the first point. It
                            // is reversed so the whole section stays in polyline order.
                            crossSectionSegment.Reverse();
                            crossSectionFirstPart.AddCrossedSectionAt(0, crossSectionSegment);
                            break;
                        }
                    case MarchExitCodes.InitialPositionOnMeshReached:
                        {
                            throw new Exception("For a single line the starting_pt_on_edge cannot be reached in prev_direction");
                        }
                    case MarchExitCodes.MarchDirectionInverted:
                        {
                            throw new Exception("Inversion of direction when the switch control is off");
                        }
                }
            }
            #endregion
            return crossSectionFirstPart;
        }

    }
}
