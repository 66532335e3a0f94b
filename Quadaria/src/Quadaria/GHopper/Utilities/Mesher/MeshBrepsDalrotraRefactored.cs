/*
 * Turns brep faces into triangle meshes. Each face is sampled, the samples are triangulated in a
 * flat copy of the face's parameter space, and only triangles inside the trimmed region are kept.
 * solve first calls SingularizeBreps, which makes single-face breps with unit domains and matching
 * flat rectangles that carry the same trims. It then gathers boundary samples, inclusion points
 * and corner points, and gets interior and side points from PopulateMeshFaces. It triangulates the
 * UV positions with Grasshopper's Delaunay solver, culls triangles by centroid and area, then
 * welds, orients and, if asked, smooths each mesh with SmoothMesh. All per-face lists stay
 * index-aligned, and each face's point and UV lists keep one order, because triangle indices
 * address both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using feb;
using Grasshopper.Kernel.Geometry;
using Grasshopper.Kernel.Geometry.Delaunay;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Mesh = Rhino.Geometry.Mesh;
using Point3d = Rhino.Geometry.Point3d;

namespace Quadaria.GHopper.Utilities.Mesher
{
    /// <summary>
    /// Meshes brep faces by sampling points in the UV domain of each face, triangulating them
    /// and keeping only the triangles that lie inside the trimmed face.
    /// </summary>
    public static class MeshBrepsDalrotraRefactored
    {
        /// <summary>
        /// Returns one mesh per face of the non-null input breps, in face order. It returns an
        /// empty list as soon as cancellation is seen between stages. Every per-face list below is
        /// index-aligned with breps. Within a face, the 3D point list and the UV list are kept in
        /// the same order, because triangle indices from the Delaunay step address both at once.
        /// warning holds only the last validation message, and info receives the summary only when
        /// a run completes.
        /// </summary>
        public static List<Mesh> solve(
            List<Brep> inputBreps,
            List<Point3d> inputInclusionPoints,
            out string warning,
            out string info,
            Action<double> reportProgress,
            CancellationToken cancellationToken,
            double mResolution = 1.0,
            int mMode = 0,
            double refineEdgeResFactor = 2.0 / 3.0,
            double cullDist = 0.5,
            double tolerance = 1e-3,
            double smooth = 0.5,
            int steps = 0
        )
        {
            // Both outputs start empty, so every early return leaves them defined.
            warning = string.Empty;
            info = string.Empty;

            // Edges and faces are reparameterized to [0,1], so normalized parameters and UV values
            // from different curves and faces can be compared and mirrored directly.
            Interval unitInterval = new Interval(0, 1);
            // Trimming interior edges to 0.002..0.998 removes their ends. An interior edge that
            // only ends on a naked edge then does not report that shared endpoint as an
            // intersection; only crossings inside the edge count.
            Interval exclusiveUnitInterval = new Interval(0.002, 0.998);

            // These are shared out targets written inside lambdas. Reading them in the next Select
            // works only because LINQ streams each element through the whole chain before the next
            // one, so u, v or t still hold the values just written for that element. Materializing
            // the list between the two steps would break this.
            double t = 0, u = 0, v = 0;

            // Out-of-range smoothing and step values only produce a warning and are clamped below.
            // When both are invalid, the step-count message replaces the first one.
            if (smooth < 0 || smooth > 1)
            {
                warning = "Invalid Input. Mesh Smoothing Steps must be between 0 and 1";
            }

            if (steps < 0)
            {
                warning = "Invalid Input. Mesh Smoothing Step Count must be larger or equal to 0";
            }

            // Only an exact zero is rejected here. Both values are later used as divisors for edge
            // lengths and surface sizes.
            if (mResolution == 0 || refineEdgeResFactor == 0)
            {
                throw new Exception("mesh and edge resolutions must be greater than 0");
            }

            smooth = Math.Max(0, Math.Min(1, smooth));
            steps = Math.Max(0, steps);

            // breps holds one single-face brep per input face, with unit UV domains.
            // singularizedInputBreps holds the matching flat rectangles with the same trims, at
            // the same indices.
            var (breps, singularizedInputBreps) = SingularizeBreps(inputBreps);

            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }

            // For each face, copies the edges that have one trim, which are its outer and inner
            // trim loops.
            List<List<Curve>> brepsBoundaryCurves = breps
                .Select(
                    (brep) => (brep.Edges
                        .Where((edge) => edge.Valence == EdgeAdjacency.Naked)
                        .Select(
                            (edge) => edge
                                .DuplicateCurve()
                    )).ToList()
                ).ToList()
            ;
            brepsBoundaryCurves.ForEach(
                (edges) => edges.ForEach(
                    (curve) => curve.Domain = unitInterval
            ));
            
            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }
            
            // In a single-face brep, an edge that is not naked is used twice by the same face, as
            // along the seam of a closed surface. So these lists hold seam edges.
            List<List<Curve>> brepsInteriorCurves = breps
                .Select(
                    (brep) => (brep.Edges
                        .Where((edge) => edge.Valence != EdgeAdjacency.Naked)
                        .Select(
                            (edge) => edge
                                .DuplicateCurve()
                        )).ToList()
                ).ToList()
            ;
            brepsInteriorCurves.ForEach(
                (edges) => edges.ForEach(
                    (curve) => curve.Domain = unitInterval
            ));

            List<List<Curve>> brepsInternalCurvesTrimmed = brepsInteriorCurves.Select(
                    edges => edges.Select(
                        curve => curve.Trim(exclusiveUnitInterval)
                    ).ToList()
            ).ToList();
            
            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }
            
            // Every trimmed interior curve of every face is intersected with every boundary curve
            // of every face. For each hit, the point on the interior curve (PointA) is kept. The
            // number of intersection calls is the product of the interior and boundary curve
            // totals.
            var interiorCurveIntersectionPoints = brepsInternalCurvesTrimmed.SelectMany(
                    interiorCurves => interiorCurves,
                    (interiorCurves, interiorCurve) => (interiorCurves, interiorCurve)
                ).SelectMany(
                a => brepsBoundaryCurves, 
                (a, boundaryCurves) => (a, boundaryCurves))
                .SelectMany(ab => ab.boundaryCurves, ((ab, boundaryCurve) =>
                    Intersection.CurveCurve(ab.a.interiorCurve, boundaryCurve, 0.0001, 0.0001)
                )).SelectMany(intersections => intersections, 
                    (intersections, intersection) => intersection.PointA)
            ;

            // Caller-supplied points come first, then the computed intersection points. A null
            // input list means only the intersections are used.
            var inclusionPoints = (inputInclusionPoints is not null) 
                ? inputInclusionPoints.Concat(interiorCurveIntersectionPoints).ToList()
                : interiorCurveIntersectionPoints;

            // A point belongs to a face when it lies within 0.00001 of that single-face brep. A
            // point on a shared edge can therefore belong to several faces.
            List<List<Point3d>> brepsInclusionPoints = breps
                .Select(brep => inclusionPoints.Where(
                    point => brep.ClosestPoint(point).DistanceTo(point) < 0.00001
                ).ToList()).ToList();

            //After the inclusion points are calculated, the u,v values are calculated for the trimmed brep faces.

            List<List<(double, double)>> brepsInclusionPointsUVs = breps.Zip(brepsInclusionPoints, 
                (brep, points) => (brep, points)
            ).Select(
                zip => zip.Item2.Select(
                                point => (zip.Item1.Faces[0].ClosestPoint(point, out u, out v), (u, v))
                            ).Select(a => (u, v)).ToList()
            ).ToList();

            // Collects the vertices of all faces, then deduplicates them with
            // MakePoint3dListUnique so shared corners appear once.
            List<Point3d> trimEdgeEndpoints =
                breps.SelectMany(brep => brep.DuplicateVertices(), (brep, vertices) => vertices).ToList();
            
            MakePoint3dListUnique(trimEdgeEndpoints);
            
            /*
             * Split points is a combination of all potential points where curves must be divided (e.g. at intersections and at endpoints), as well as the inclusion points
             * so that points identified by the user and by the program are available for the construction of meshes.
             */
            List<Point3d> splitPoints = new List<Point3d>();
            // Vertices of other faces that lie on this face's naked edges split those edges too,
            // because every boundary curve is tested against every split point.
            splitPoints.AddRange(trimEdgeEndpoints);
            splitPoints.AddRange(inclusionPoints);

            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }
            
            //Split curves by all potential split points
            List<List<List<double>>> brepsBoundaryCurvesSplitParams = brepsBoundaryCurves.Select(
                boundaryCurves => boundaryCurves.Select(
                    curve => splitPoints.Select(
                        point => (point, curve.ClosestPoint(point, out t, 0.0001))
                        ).Where(a =>
                        {
                            // A parameter of exactly 0, or a point within 0.001 of either curve
                            // end, is skipped, so a curve is never split at its own ends.
                            if (t == 0) return false;
                            if (a.point.DistanceTo(curve.PointAtStart) <= 0.001)
                            {
                                return false;
                            }

                            if (a.point.DistanceTo(curve.PointAtEnd) <= 0.001)
                            {
                                return false;
                            }

                            return true;
                        }
                        ).Select(a => t).ToList()
                ).ToList()
            ).ToList();

            // Curves with collected parameters are split into pieces; the others pass through
            // whole. Indices i and j come from the parameter lists, which mirror
            // brepsBoundaryCurves one to one.
            List<List<Curve>> brepsBoundaryCurvesSplit = brepsBoundaryCurvesSplitParams.Select(
                (boundaries, i) => boundaries.SelectMany(
                    (splitParams, j) =>
                    {
                        if (splitParams.Count > 0)
                        {
                            return brepsBoundaryCurves[i][j].Split(splitParams).ToList();
                        }

                        return  new List<Curve> { brepsBoundaryCurves[i][j] };
                    }
                ).ToList()
            ).ToList();


            /*
             * Define a curve that tangentially overlaps a given trimmed brep face as a boundary curve if it overlaps with the brep face.
             * We correct until this point for boundary curves, which are outside and coincident with the brep faces. These "contributors"
             * are tangential but may or may not even touch the brep face directly. The brep face may even be set back from the contributing brep face
             * and in some cases this will result in odd tangent overlays on some contributing breps, but accurately reflect on brep faces that are coincident with the contributing brep face.
             */

            List<List<Curve>> brepsOtherCoplanarBoundaries = breps.Select((brep, i) =>
                brepsBoundaryCurvesSplit.Where((edges, j) => i != j).SelectMany(
                    edges => edges.Where(
                        edge =>
                            IsPointOnFace(edge.PointAtNormalizedLength(0.5), brep.Faces[0], 0.0001)
                        ))).Select(x => x.ToList())
                        .ToList();

            // Face i gains the split boundary pieces of every other face whose midpoint lies
            // within 0.0001 of face i and strictly inside its trim. These pieces act as extra
            // edges: they are sampled and, during smoothing, their vertices are held fixed.
            brepsBoundaryCurvesSplit = brepsBoundaryCurvesSplit.Select(
                (edges, i) => edges.Concat(brepsOtherCoplanarBoundaries[i]).ToList()).ToList();



            // Each piece is divided into max(1, round(length / (mResolution *
            // refineEdgeResFactor))) spans and sampled at every span end. For length 5, resolution
            // 1 and factor 2/3 this is round(7.5) = 8 spans, giving 9 points at 0, 0.125, ..., 1.
            // Pieces that meet contribute their shared endpoint once each.
            List<List<Point3d>> brepsBoundaryCurvePointsSplit = breps.Zip(brepsBoundaryCurvesSplit,
                (brep, edges) => (brep, edges)
            ).Select(
                zip => zip.Item2.Select(
                    edge => (edge, splitCount: Math.Max(1, Math.Round(edge.GetLength() / (mResolution * refineEdgeResFactor))))
                ).SelectMany(
                    a => Enumerable.Range(0, (int)a.splitCount + 1).Select(n => n / a.splitCount),
                    (a, step) => a.edge.PointAtNormalizedLength(step)
                ).ToList()
            ).ToList();


            // Gets the UV of each boundary sample on its own face, aligned one to one with the
            // samples above.
            List<List<(double, double)>> brepsBoundaryCurvePointsUVSplit = breps.Zip(brepsBoundaryCurvePointsSplit,
                (brep, points) => (brep, points)
            ).Select(
                zip => zip.Item2.Select(
                    point => (zip.Item1.Faces[0].ClosestPoint(point, out u, out v), (u, v))
                ).Select(a => (u, v)).ToList()
            ).ToList();

            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }
            
            #region Populate Faces

            // Adds interior grid points and side points for each face. brepsBoundaryCurves is the
            // unsplit naked-edge list. The split list, extended with other faces' coplanar pieces,
            // is passed as the coplanar input.
            PopulateMeshFaces(cancellationToken, breps, brepsInclusionPoints, brepsBoundaryCurves, brepsBoundaryCurvesSplit,
                mResolution, mMode, cullDist, out var surfacePoints, out var surfacePointUVs);
            
            #endregion
            
            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }

            // Flags each inclusion point that lies within 0.001 of a seam edge of its face.
            // IndexOf(true) != -1 means at least one edge matched.
            List<List<bool>> breps_inner_points_edges = brepsInclusionPoints.Select((points, i) =>
                points.Select(
                    point => brepsInteriorCurves[i].Select(
                        edge => edge.ClosestPoint(point, out double edgeT) &&
                                edge.PointAt(edgeT).DistanceTo(point) < 0.001
                    ).ToList().IndexOf(true) != -1
                    ).ToList()
                ).ToList();

            /*
             * Inclusion points on interior edges that lie on a side of the UV domain
             * are repeated with the UV value of the opposite side.
             */
            for (int i = 0; i < breps.Count; i++)
            {
                // Cancellation is also checked inside the loop, so a long face list can stop
                // between faces.
                if (cancellationToken.IsCancellationRequested)
                {  
                    return new List<Mesh>();
                }

                // New twins are collected apart from the lists being scanned, so those lists do
                // not grow while they are being iterated.
                var face_pts = new List<Point3d>();
                var face_pt_uv = new List<(double, double)>();

                for (var j = 0; j < brepsInclusionPoints[i].Count; j++)
                {
                    // Only points flagged as lying on a seam edge are mirrored.
                    if (!breps_inner_points_edges[i][j]) continue;

                    // b0 and b2 test whether u is at 0 or 1, and b1 and b3 test whether v is at 0
                    // or 1, each within 0.0001.
                    var pt = brepsInclusionPointsUVs[i][j];
                    bool b0 = Math.Abs(pt.Item1) < 0.0001;
                    bool b2 = Math.Abs(1 - pt.Item1) < 0.0001;
                    bool b1 = Math.Abs(pt.Item2) < 0.0001;
                    bool b3 = Math.Abs(1 - pt.Item2) < 0.0001;
                    var point = new Point3d(brepsInclusionPoints[i][j]);

                    // A point on one side of the UV square, but not at a corner, gets a twin on
                    // the opposite side with the same other coordinate. For example, UV (0, 0.4)
                    // adds (1, 0.4) with the same 3D point. Corner points, where both coordinates
                    // are extreme, get no twin.
                    if (b0 && !b1 && !b3)
                    {
                        face_pt_uv.Add((1.0, pt.Item2));
                        face_pts.Add(point);
                    }
                    if (b2 && !b1 && !b3)
                    {
                        face_pt_uv.Add((0.0, pt.Item2));
                        face_pts.Add(point);
                    }
                    if (b1 && !b0 && !b2)
                    {
                        face_pt_uv.Add((pt.Item1, 1.0));
                        face_pts.Add(point);
                    }
                    if (b3 && !b0 && !b2)
                    {
                        face_pt_uv.Add((pt.Item1, 0.0));
                        face_pts.Add(point);
                    }
                }
                
                // Each twin added one entry to both lists, so appending them keeps points and UVs
                // index-aligned.
                brepsInclusionPoints[i].AddRange(face_pts);
                brepsInclusionPointsUVs[i].AddRange(face_pt_uv);
            }

            /*
             * The corners of the UV breps are mapped onto the brep faces.
             */
            List<List<(double, double)>> brepsCornerUVs = singularizedInputBreps.Select(
                brep => brep.DuplicateVertices().Select(
                    point => (point, brep.Faces[0].ClosestPoint(point, out u, out v))
                ).Select(a => (u, v)).ToList()
            ).ToList();

            // Corner UVs come from the vertices of the flat trimmed rectangles and are then
            // evaluated on the real face. This relies on both faces having unit domains and the
            // same trims, so a UV found on one names the matching spot on the other.
            List<List<Point3d>> brepsCornerPoints = breps.Zip(brepsCornerUVs,
                (brep, corners) => (brep, corners)
            ).Select(
                zip => zip.corners.Select(
                    p => zip.brep.Faces[0].PointAt(p.Item1, p.Item2)
                ).ToList()
            ).ToList();
            
            /*
             * Actually making the mesh faces
             */
            var allPtPerFace = new List<List<Point3d>>();
            // For each face, points and UVs are appended in the same order: grid and side points,
            // boundary samples, inclusion points, then corners. Index k therefore names the same
            // vertex in both lists.
            var allUVPerFace = new List<List<(double, double)>>();

            for (int i = 0; i < breps.Count; i++)
            {
                var points = new List<Point3d>();
                var uvs = new List<(double, double)>();
                
                points.AddRange(surfacePoints[i]);
                points.AddRange(brepsBoundaryCurvePointsSplit[i]);
                points.AddRange(brepsInclusionPoints[i]);
                points.AddRange(brepsCornerPoints[i]);
                
                uvs.AddRange(surfacePointUVs[i]);
                uvs.AddRange(brepsBoundaryCurvePointsUVSplit[i]);
                uvs.AddRange(brepsInclusionPointsUVs[i]);
                uvs.AddRange(brepsCornerUVs[i]);
                
                allPtPerFace.Add(points);
                allUVPerFace.Add(uvs);
            }
            
            // Every face needs at least three UV samples; otherwise the whole run throws instead
            // of returning partial meshes.
            if (!allUVPerFace.Select(face => face.Count >= 3).Aggregate(true, ((a, b) => a && b)))
            {
                throw new Exception("Insufficient points for triangulation"); 
            }

            // Meshes start with vertices only, in the same order as the UV list, so Delaunay
            // indices can be used directly as vertex indices.
            var allMeshes = allPtPerFace.Select(MakeNewMeshWithVertices).ToList();

            /*Below, we take uvs and project these points on the UV surfaces.*/
            var uvNodeLists = singularizedInputBreps.Zip(allUVPerFace, (brep, uvs) => (brep, uvs)).Select(
                zip => zip.uvs.Select(
                    uv => (uv, point: zip.brep.Faces[0].PointAt(uv.Item1, uv.Item2))
                        ).Select(a => new Node2(a.point.X, a.point.Y)).ToList()
                    ).Select(MakeNode2ListFromListOfNode2).ToList()
            ; 

            // UVs are evaluated on the flat rectangle, whose sides equal the face's surface size.
            // A 10 by 2 face is therefore triangulated in a 10 by 2 plane, not in the unit square.
            // Solve_Faces triangulates these X,Y nodes in list order with a tolerance of 0.1 *
            // tolerance.
            var delaunayFaces =
                uvNodeLists.Select(uvNodes => Solver.Solve_Faces(uvNodes, 0.1*tolerance)).ToList();

            // Triangle corners A, B and C are node indices, and therefore vertex indices.
            var meshFacesList = delaunayFaces.Select(
                faces => faces.Select(face => new MeshFace(face.A, face.B, face.C)).ToList()
            ).ToList();

            // Each triangle's UV centroid is tested against the trimmed flat face just below. A
            // triangle whose centroid falls in a hole or outside the trim is dropped.
            var uvFacesPts = delaunayFaces.Select((faces, i) => 
                faces.Select(face =>UVTriangleCenter(allUVPerFace[i][face.A], allUVPerFace[i][face.B], allUVPerFace[i][face.C])
                ).ToList()
            ).ToList();
            
            /*Check to see if resulting UV is on the surface*/

            var uvFacesPtsOnSurface = singularizedInputBreps.Zip(uvFacesPts, (brep, points) => (brep, points)).Select(
                zip => zip.Item2.Select(
                    point => zip.Item1.Faces[0].IsPointOnFace(point.Item1, point.Item2) == PointFaceRelation.Interior
                ).ToList()
            ).ToList();

            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }
            
            /*Degenerate faces*/
            /*The following does the area check*/
            var uvFacesNotDegenerate = delaunayFaces.Select((faces, i) => faces.Select(
                    face =>
                    {
                        // The area is computed from the real 3D vertices, so triangles that look
                        // fine in UV but collapse on the surface are caught too.
                        var a = new Vector3d(allPtPerFace[i][face.A]);
                        var b = new Vector3d(allPtPerFace[i][face.B]);
                        var c = new Vector3d(allPtPerFace[i][face.C]);
					
                        // Half the cross product length is the triangle area. For a=(0,0,0),
                        // b=(1e-4,0,0) and c=(0,1e-4,0) it is 5e-9, which is below 1e-8, so that
                        // face is dropped.
                        var ar = (0.5 * Vector3d.CrossProduct( a - b, a - c)).Length;

                        return ar > 1e-08;
                    }
                ).ToList()
            ).ToList();
            
            // A face survives only if its centroid is interior and its area exceeds 1e-8. j
            // follows Delaunay face order in both flag lists.
            var brepMeshFaceIsValid = uvFacesPtsOnSurface.Select(
                (interiors, i) => interiors.Select((interior, j) => interior && uvFacesNotDegenerate[i][j]).ToList()
            ).ToList();
            
            /*The below applies the cull condition*/

            var meshFacesValid = meshFacesList.Select(
                (faces, i) => faces.Where(
                    (face, j) => brepMeshFaceIsValid[i][j]
                    ).ToList()
            ).ToList();

            // Adds the kept faces to each face's mesh. Vertices that no kept face uses remain in
            // the vertex list.
            allMeshes.Zip(meshFacesValid, (mesh, faces) => (mesh, faces)).ToList().ForEach(
                zip => zip.mesh.Faces.AddFaces(zip.faces)
            );

            allMeshes.ForEach(mesh =>
                {
                    // 180 degrees is the widest angle, so no crease is kept because of the angle
                    // between faces.
                    mesh.Weld(Rhino.RhinoMath.ToRadians(180));
                }
                
            );

            allMeshes.ForEach(
                mesh =>
                {
                    // Normals are recomputed after welding, so they match the merged vertices.
                    mesh.Normals.ComputeNormals();
                }
            );
            
            // Meshes whose face is reversed within its brep are flipped, so mesh normals agree
            // with the face. The Where index i matches the brep index because allMeshes is aligned
            // with breps.
            allMeshes.Where((mesh, i) => breps[i].Faces.Count > 0 && breps[i].Faces[0].OrientationIsReversed
            ).ToList().ForEach(
                mesh =>
                {
                    mesh.Flip(true, true, true);
                }
            );

            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }
            
            // Smoothing runs only when both the factor and the step count are positive after
            // clamping.
            if (smooth > 0 && steps > 0)
            {
                for (int i = 0; i < breps.Count; i++)
                {
                    // Each mesh is smoothed with its own inclusion points and the coplanar pieces
                    // from other faces held as fixed features.
                    SmoothMesh(allMeshes[i], breps[i], brepsInclusionPoints[i], brepsOtherCoplanarBoundaries[i], steps, smooth, mResolution);
                }
            }

            if (cancellationToken.IsCancellationRequested)
            {  
                return new List<Mesh>();
            }

            allMeshes.Zip(breps, (mesh, brep) => (mesh, brep)).ToList().ForEach(
                zip =>
                {
                    // Passes each mesh, together with the brep that owns its face, to
                    // ToRhino.SetUnderlyingBrep.
                    ToRhino.SetUnderlyingBrep(zip.mesh, zip.brep.Faces[0].Brep);
                }
            );

            // The summary is built only after a full run; early returns leave info empty.
            info = MakeSummary(mMode, mResolution, refineEdgeResFactor, breps);
            return allMeshes;

        }
        
        /// <summary>
        /// Splits every face of every non-null brep into its own brep with unit U and V domains.
        /// For each, it builds a flat XY rectangle sized by GetSurfaceSize that carries copies of
        /// the face's trim curves. It returns the duplicated faces and the rectangles as two
        /// index-aligned lists, and faces whose rectangle could not be built are dropped from both.
        /// </summary>
        static (List<Brep>, List<Brep>) SingularizeBreps(List<Brep> inputBrep, double EPSILON = 0.0001)
       {
           /*
            * Instead of factoring the reprocessing and reallocation of applying trim edges to surfaces, we tell a lie in the
            * form of saying "all breps planar" now. This introduces another failure condition but the failure condition should be rare.
            */

           double u = 0, v = 0;

           Interval unitInterval = new Interval(0, 1.0);

           // Null input breps are skipped. Every face of the rest becomes a separate single-face
           // brep.
           List<Brep> allBreps = inputBrep.Where(brep => brep is not null).SelectMany(
               brep => brep.Faces, 
               (brep, face) => face.DuplicateFace(true)).ToList()
               ;

           // Unit domains make UVs interchangeable between a face and its rectangle.
           foreach (Brep b in allBreps)
           {
               b.Faces[0].SetDomain(0, unitInterval);
               b.Faces[0].SetDomain(1, unitInterval);
           }

           // Rectangle corners (0,0), (u,0), (u,v) and (0,v) use the approximate width u and
           // height v of the surface. The first Select writes u and v, and the second reads them
           // for the same element.
           List<NurbsSurface> allUVSurfaces = allBreps.Select(
               b => (b, b.Faces[0].GetSurfaceSize(out u, out v))
               ).Select(
                   (_) => NurbsSurface.CreateFromCorners
                    (
                        Point3d.Origin, 
                        new Point3d(u, 0, 0),
                        new Point3d(u, v, 0),
                        new Point3d(0, v, 0)
                    )
               ).ToList();

           // Keeps the indices of rectangles that were created. Breps and rectangles are then
           // selected by the same indices, so they stay paired.
           var validInterPlanes = allUVSurfaces.Select(
               (surf, i) => surf is not null ? i : -1
           ).Where(
               (i) => i != -1
           ).ToList();

           var validBreps = validInterPlanes.Select((i) => allBreps[i]).ToList();

           var validPlanes = validInterPlanes.Select((i) => allUVSurfaces[i]).ToList();
           
           // The rectangle gets the same unit domain as the face, so trims copied in face UVs land
           // correctly.
           foreach (NurbsSurface np in validPlanes)
           {
               np.SetDomain(0, unitInterval);
               np.SetDomain(1, unitInterval);
           }

           /*
            * Zip the source Breps and output NurbsSurface objects into Brep objects.
            */
           var uvBreps = validBreps.Zip(validPlanes, (brep, surface) => (brep, surface)).Select(
               zip =>
               {
                   // Copies the face's trim loops onto the rectangle within EPSILON. The result is
                   // a flat brep whose trimmed region matches the face in UV.
                   return Rhino.Geometry.Brep.CopyTrimCurves(zip.brep.Faces[0], zip.surface, EPSILON);
               }).ToList()
               ;
           
           return (validBreps, uvBreps);
       }

       /// <summary>
       /// Builds the info text: a face count, the resolution and edge factor rounded to two places,
       /// and mode lines for mMode 0, 1 or 2. Other modes add no mode line, and an empty face list
       /// gives a fixed message.
       /// </summary>
       private static string MakeSummary(int mMode, double mResolution, double refineEdgeResFactor, List<Brep> breps)
       {
           if (breps.Count == 0)
           {
               return "No Breps loaded...";
           }
           
           List<string> infoList = new List<string>
           {
               "Creating Meshes for " + breps.Count.ToString() + " BrepFaces",
               "Target Mesh Resolution: " + Math.Round(mResolution,2).ToString(),
               "Edges are refined with: " + Math.Round(refineEdgeResFactor, 2).ToString() + " x Mesh Resolution"
           };
           
           switch (mMode)
           {
               case 0:
                   infoList.Add("No Point Reduction (check Cull Mode)");
                   break;
               case 1:
                   infoList.Add("Point Reduction is set to 'Leave One'");
                   infoList.Add("Culling Points at distance < 0.5 * Mesh Resolution");
                   break;
               case 2:
                   infoList.Add("Point Reduction is set to 'Average'");
                   infoList.Add("Culling Points at distance < 0.5 * Mesh Resolution");
                   break;
           }
           
           return string.Join("\n", infoList.ToArray());
       }

       /// <summary>
       /// Returns indices into points chosen by the kd-tree's order call with tolerance LTol;
       /// PopulateMeshFaces keeps only the points at these indices. Points are inserted in list
       /// order, so tree indices match list positions. An empty list returns at once without
       /// building a tree.
       /// </summary>
       static List<int> UniqueVertexIndexes(List<Point3d> points, double LTol)
       {
           if (points.Count == 0)
           {
               return new List<int>();
           }
           
           NKDTree kdTree = new NKDTree(points.Count);
            
           foreach (Point3d point in points)
           {
             kdTree.insert(point.X, point.Y, point.Z);
           }

           VectIndexes uniqueIndices = kdTree.order(LTol);
           
           var outputList = new List<int>(uniqueIndices.Count);
           
           outputList.AddRange(uniqueIndices);
           
           return outputList; 
       }

       /// <summary>
       /// True when the face's closest point is within epsilon of the point and that UV lies
       /// strictly inside the trim. A point on the trim boundary returns false.
       /// </summary>
       static bool IsPointOnFace(Point3d point, BrepFace face, double epsilon)
       {
           face.ClosestPoint(point, out double u, out double v);
           return face.PointAt(u, v).DistanceTo(point) < epsilon && face.IsPointOnFace(u, v) == PointFaceRelation.Interior;
       }

       /// <summary>
       /// Averages the three UVs. For example, corners (0,0), (0.3,0) and (0,0.6) give (0.1,0.2).
       /// </summary>
       static (double, double) UVTriangleCenter((double, double) a, (double, double) b, (double, double) c)
       {
           var coefficient = 1.0 / 3;
           return (a.Item1 * coefficient + b.Item1 * coefficient + c.Item1 * coefficient,
               a.Item2 * coefficient + b.Item2 * coefficient + c.Item2 * coefficient);
       }
       
       /// <summary>
       /// Sorts the points, then removes the earlier point of each adjacent pair whose coordinates
       /// all agree within 1e-05. Only neighbours in sorted order are compared.
       /// </summary>
       static void MakePoint3dListUnique(List<Point3d> points)
       {
           points.Sort();
           
           for (var i = 0; i < points.Count - 1;)
           {
               if (points[i].EpsilonEquals(points[i + 1], 1e-05))
               {
                   // The index is not advanced after a removal, so the surviving point is compared
                   // with its new neighbour. For [a, a', b], a is removed, then a' is compared
                   // with b.
                   points.RemoveAt(i);
               }
               else
               {
                   i++;
               }
           }
       }

       /// <summary>
       /// Creates a mesh with vertices only; faces are added later, once the triangulation has been
       /// filtered.
       /// </summary>
       static Mesh MakeNewMeshWithVertices(List<Point3d> vertices)
       {
           var mesh = new Mesh();
           
           mesh.Vertices.AddVertices(vertices);
           
           return mesh;
       }

       /// <summary>
       /// Copies the nodes in order, keeping the index correspondence with the UV list.
       /// </summary>
       static Node2List MakeNode2ListFromListOfNode2(List<Node2> nodes)
       {
           var nodeList = new Node2List();
           nodes.ForEach(node => nodeList.Append(node));
           return nodeList;
       }

       /// <summary>
       /// Produces, for each face, interior sample points and their UVs. First comes a regular grid
       /// inside the trim, thinned near inclusion points and constraint curves and optionally
       /// culled by distance. Then come points on untrimmed sides of the UV square that lie away
       /// from naked edges. Both out lists are index-aligned with breps and with each other. On
       /// cancellation the method returns early and the out lists stay empty.
       /// </summary>
       static void PopulateMeshFaces(
           CancellationToken cancellationToken,
           List<Brep> breps, 
           List<List<Point3d>> brepsInclusionPoints,
           List<List<Curve>> brepsBoundaryCurves,
           List<List<Curve>> brepsCoplanarCurves,
           double mResolution,
           int mMode, 
           double cullDist,  
           out List<List<Point3d>> brepsInteriorPoints,
           out List<List<(double, double)>> uvBrepsInteriorPoints
           )
       {
           double u = 0, v = 0;

           brepsInteriorPoints = new List<List<Point3d>>();
           uvBrepsInteriorPoints = new List<List<(double, double)>>();

           //Determine range of U and V values for each brep face. 
           List<(double, double)> brepRanges = breps.Select(b => (b, b.Faces[0].GetSurfaceSize(out u, out v))).Select(_ => (u, v)).ToList();

           //Interior parameters of each face in U and V, spaced by the mesh resolution.
           List<(List<double>, List<double>)> brepSteps = brepRanges
               .Select(size => (size, uSteps: Math.Round(Math.Max(size.Item1 / mResolution, 2), 0)))
               .Select(a => (a.size, a.uSteps, vSteps: Math.Round(Math.Max(a.size.Item2 / mResolution, 2), 0)))
               .Select(a => (
                   Enumerable.Range(1, (int)a.uSteps - 1).Select(n => n / a.uSteps).ToList(),
                   Enumerable.Range(1, (int)a.vSteps - 1).Select(n => n / a.vSteps).ToList()
               ))
               .ToList();

           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }  
           
           // The grid crosses the u and v step lists built above, which exclude 0 and 1. A side 10
           // long at resolution 1 gives round(10) = 10 steps and parameters 0.1 to 0.9. A side 1
           // long is raised to 2 steps, giving only 0.5. Math.Round rounds halves to even, so 2.5
           // gives 2. Only pairs strictly inside the trim are kept.
           List<List<(double, double)>> brepsEvalPoints = breps.Zip(brepSteps, (brep, ranges) =>
               (brep, ranges)
           ).Select(
               (zip) => ( zip.Item2.Item1.SelectMany(
                       uRange => zip.Item2.Item2, 
                       (uRange, vRange) => (uRange, vRange)).Where(
                           a => zip.Item1.Faces[0].IsPointOnFace(a.uRange, a.vRange) == PointFaceRelation.Interior
                       ).Select( a => (a.uRange, a.vRange)).ToList())
           ).ToList();

           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }  

           // Evaluates each kept UV on the real face; the order matches brepsEvalPoints.
           List<List<Point3d>> brepsTopFacePointsMid = breps.Zip(brepsEvalPoints,
               (brep, brepUVs) => (brep, brepUVs)).Select(
               zip => zip.Item2.Select(
                   UV => zip.Item1.Faces[0].PointAt(UV.Item1, UV.Item2)
                   ).ToList()
           ).ToList()
           ;
            
           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }  

           // A grid point is dropped if any inclusion point is closer than 0.8 * mResolution. At
           // resolution 1, a point 0.7 away is removed and one 0.9 away stays.
           List<List<bool>> workBrepInteriorPointsValid = brepsTopFacePointsMid
               .Select(
                   (points, i) => points.Select(
                       point => brepsInclusionPoints[i].Select(
                           b => b.DistanceTo(point) < mResolution * 0.8
                       ).ToList().IndexOf(true) == -1).ToList())
               .ToList();

           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           } 
           
           // Also drops grid points within 0.8 * mResolution of any curve passed as
           // brepsCoplanarCurves. The caller fills this with the face's split boundary pieces and
           // other faces' coplanar pieces.
           List<List<bool>> workBrepInteriorPointsNotCoplanar = brepsTopFacePointsMid.Select(
               (points, i) => points.Select(
                   point => brepsCoplanarCurves[i].Select(
                           edge =>
                           {
                               edge.ClosestPoint(point, out double _t);
                               return edge.PointAt(_t).DistanceTo(point) < mResolution * 0.8;
                           }
                       ).ToList().IndexOf(true) == -1
           ).ToList()).ToList();

           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }

           // A grid point is kept only if it passes both tests.
           workBrepInteriorPointsValid = workBrepInteriorPointsValid.Zip(
               workBrepInteriorPointsNotCoplanar, 
               (validPoints, notCoplanarPoints) => validPoints.Select(
                   (valid, i) => valid && notCoplanarPoints[i]
               ).ToList()
           ).ToList();

           // The same flags filter the 3D points and the UVs, so the two lists stay aligned.
           List<List<Point3d>> brepEvalPointsMid = brepsTopFacePointsMid.Select(
               (points, i) => points.Where((_, j) => workBrepInteriorPointsValid[i][j]).ToList()
           ).ToList();

           List<List<(double, double)>> brepUVPointsMid = brepsEvalPoints.Select(
               (points, i) => points.Where((_, j) => workBrepInteriorPointsValid[i][j]).ToList()
           ).ToList();

           // Edges2D samples 0, 0.5 and 1 along each side of the UV square to detect a side
           // collapsed to one point. Edge1D supplies three interior samples used on such a side
           // instead of the grid steps.
           List<double> Edge1D = new List<double> { 0.25, 0.50, 0.75 };
           List<double> Edges2D = new List<double> { 0.00, 0.50, 1.00 };
           
           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }
           List<List<Point3d>> brepsPointSet = new List<List<Point3d>>();
           List<List<(double, double)>> brepsUVSet = new List<List<(double, double)>>();

           for (int i = 0; i < breps.Count; i++)
           {
               BrepFace face = breps[i].Faces[0];

               List<Point3d> u0EvalPoints = Edges2D.Select(t => face.PointAt(t, 0)).ToList();
               List<Point3d> u1EvalPoints = Edges2D.Select(t => face.PointAt(t, 1)).ToList();
               List<Point3d> v0EvalPoints = Edges2D.Select(t => face.PointAt(0, t)).ToList();
               List<Point3d> v1EvalPoints = Edges2D.Select(t => face.PointAt(1, t)).ToList();

               // A side counts as extended when either half, start to middle or middle to end, is
               // longer than 0.0001. A side that maps to a single point fails this test and uses
               // Edge1D.
               bool u0EvalPointsForNaked = u0EvalPoints[0].DistanceTo(u0EvalPoints[1]) > 0.0001 || u0EvalPoints[1].DistanceTo(u0EvalPoints[2]) > 0.0001;
               bool u1EvalPointsForNaked = u1EvalPoints[0].DistanceTo(u1EvalPoints[1]) > 0.0001 || u1EvalPoints[1].DistanceTo(u1EvalPoints[2]) > 0.0001;
               bool v0EvalPointsForNaked = v0EvalPoints[0].DistanceTo(v0EvalPoints[1]) > 0.0001 || v0EvalPoints[1].DistanceTo(v0EvalPoints[2]) > 0.0001;
               bool v1EvalPointsForNaked = v1EvalPoints[0].DistanceTo(v1EvalPoints[1]) > 0.0001 || v1EvalPoints[1].DistanceTo(v1EvalPoints[2]) > 0.0001;

               var byU0EvalPoints = u0EvalPointsForNaked ? brepSteps[i].Item1 : Edge1D; 
               var byU1EvalPoints = u1EvalPointsForNaked ? brepSteps[i].Item1 : Edge1D; 
               var byV0EvalPoints = v0EvalPointsForNaked ? brepSteps[i].Item2 : Edge1D; 
               var byV1EvalPoints = v1EvalPointsForNaked ? brepSteps[i].Item2 : Edge1D; 

               // u0 and u1 are the sides v = 0 and v = 1, with u varying. v0 and v1 are the sides
               // u = 0 and u = 1, with v varying.
               List<(double, double)> u0EvalPointsUV = byU0EvalPoints.Select(n => (n, 0.0)).ToList();
               List<(double, double)> u1EvalPointsUV = byU1EvalPoints.Select(n => (n, 1.0)).ToList();
               List<(double, double)> v0EvalPointsUV =  byV0EvalPoints.Select(n => (0.0, n)).ToList();
               List<(double, double)> v1EvalPointsUV =  byV1EvalPoints.Select(n => (1.0, n)).ToList();

               List<Point3d> u0EvalPoints3D = u0EvalPointsUV.Select(uv => face.PointAt(uv.Item1, uv.Item2)).ToList();
               List<Point3d> u1EvalPoints3D = u1EvalPointsUV.Select(uv => face.PointAt(uv.Item1, uv.Item2)).ToList();
               List<Point3d> v0EvalPoints3D = v0EvalPointsUV.Select(uv => face.PointAt(uv.Item1, uv.Item2)).ToList();
               List<Point3d> v1EvalPoints3D = v1EvalPointsUV.Select(uv => face.PointAt(uv.Item1, uv.Item2)).ToList();
               
               // Only samples that the face classifies as lying on its trim boundary are kept, so
               // sides cut away by trimming contribute nothing.
               List<bool> u0EdgePointsOnBoundary = u0EvalPointsUV.Select(uv => face.IsPointOnFace(uv.Item1, uv.Item2) == PointFaceRelation.Boundary).ToList();
               List<bool> u1EdgePointsOnBoundary = u1EvalPointsUV.Select(uv => face.IsPointOnFace(uv.Item1, uv.Item2) == PointFaceRelation.Boundary).ToList();
               List<bool> v0EdgePointsOnBoundary = v0EvalPointsUV.Select(uv => face.IsPointOnFace(uv.Item1, uv.Item2) == PointFaceRelation.Boundary).ToList();
               List<bool> v1EdgePointsOnBoundary = v1EvalPointsUV.Select(uv => face.IsPointOnFace(uv.Item1, uv.Item2) == PointFaceRelation.Boundary).ToList();

               List<Point3d> edgeEval3D = new List<Point3d>();
               List<(double, double)> edgeEvalUV = new List<(double, double)>();
               
               edgeEval3D.AddRange(
                   u0EvalPoints3D.Where((_, j) => u0EdgePointsOnBoundary[j])
               );
               edgeEval3D.AddRange(
                   u1EvalPoints3D.Where((_, j) => u1EdgePointsOnBoundary[j])
               );
               edgeEval3D.AddRange(
                   v0EvalPoints3D.Where((_, j) => v0EdgePointsOnBoundary[j])
               );
               edgeEval3D.AddRange(
                   v1EvalPoints3D.Where((_, j) => v1EdgePointsOnBoundary[j])
               );

               edgeEvalUV.AddRange(
                   u0EvalPointsUV
                       .Where( (_, j) => u0EdgePointsOnBoundary[j])
                       .ToList()
                   );
               edgeEvalUV.AddRange(
                   u1EvalPointsUV
                   .Where((_, j) => u1EdgePointsOnBoundary[j])
                   .ToList());
               edgeEvalUV.AddRange(
                   v0EvalPointsUV
                   .Where((_, j) => v0EdgePointsOnBoundary[j])
                   .ToList());
               edgeEvalUV.AddRange(
                   v1EvalPointsUV
                   .Where((_, j) => v1EdgePointsOnBoundary[j])
                   .ToList());

               if (cancellationToken.IsCancellationRequested)
               {  
                   return;
               }
               
               // Side samples within 0.2 * mResolution of any naked edge are dropped, because
               // those edges are sampled separately. The samples that remain lie on boundary
               // stretches away from naked edges, such as along a seam edge.
               List<bool> evalPointsNotOnNakedEdge = edgeEval3D.Select(a => brepsBoundaryCurves[i].Select(
                         curve =>
                         {
                             curve.ClosestPoint(a, out double curveT);
                             
                             return curve.PointAt(curveT).DistanceTo(a) < mResolution * 0.2;
                         }
                     ).ToList().IndexOf(true) == -1
               ).ToList();

               // The 3D and UV side lists are filtered by the same flags.
               edgeEval3D = edgeEval3D.Where((_, j) => evalPointsNotOnNakedEdge[j]).ToList();
               edgeEvalUV = edgeEvalUV.Where( (_, j) => evalPointsNotOnNakedEdge[j]).ToList();

               brepsPointSet.Add(edgeEval3D);
               brepsUVSet.Add(edgeEvalUV);
           }

           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }

           // Any nonzero mMode enables culling with cullDist; modes 1 and 2 take the same path
           // here.
           var resolvePointDensity = mMode != 0;
           
           var uniqueIndices = resolvePointDensity
               ? brepEvalPointsMid.Select(points => UniqueVertexIndexes(points, cullDist)).ToList()
               : new List<List<int>>(); 
            
           // Points and UVs are re-picked by the same index lists, so they stay paired. With
           // culling off, both lists pass through unchanged.
           brepEvalPointsMid = resolvePointDensity ? uniqueIndices.Select(
               (indices, i) =>
                   indices.Select(
                       (index) => brepEvalPointsMid[i][index]
                   ).ToList()
           ).ToList() : brepEvalPointsMid;
            
           brepUVPointsMid = resolvePointDensity ? uniqueIndices.Select(
               (indices, i) =>
                   indices.Select(
                       (index) => brepUVPointsMid[i][index]
                   ).ToList()
           ).ToList() : brepUVPointsMid;

           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }
            
           // Grid points come first, then side points, in both out lists.
           brepsInteriorPoints = brepEvalPointsMid.Zip(brepsPointSet, (mid, edge) => new []{ mid, edge }).Select(
               zip => zip[0].Concat(zip[1]).ToList()).ToList();
           
           if (cancellationToken.IsCancellationRequested)
           {  
               return;
           }
            
           uvBrepsInteriorPoints = brepUVPointsMid.Zip(brepsUVSet, (mid, edge) => new []{ mid, edge }).Select(
               zip => zip[0].Concat(zip[1]).ToList()).ToList();
       }
       
       /// <summary>
       /// Relaxes interior vertices toward the average of their connected vertices for the given
       /// number of steps. It then writes each moved vertex back, projected onto the brep. Vertices
       /// on naked mesh edges, within 0.001 of an inclusion point, or within 0.1 * resolution of an
       /// include curve stay fixed. The method always returns true.
       /// </summary>
       static bool SmoothMesh(
           Mesh mesh,
           Brep meshBrep,
           List<Point3d> includePoints, 
           List<Curve> includeCurves,
           int steps, 
           double smooth, 
           double resolution
       )
       {
           // Neighbour lists and fixed flags are computed once from the starting mesh; positions
           // change, but the connectivity is not re-read.
           List<List<int>> meshConnectedVertices = new List<List<int>>();
           List<Point3d> meshPoints = new List<Point3d>(mesh.Vertices.ToPoint3dArray());
            
           List<bool> nakedEdgePoints = new List<bool>(mesh.GetNakedEdgePointStatus());
            
           List<bool> includePointsBool = new List<bool>();
            
           for (int i = 0; i < meshPoints.Count; i++)
           {
               List<int> connectedVertices = new List<int>(mesh.Vertices.GetConnectedVertices(i));
               meshConnectedVertices.Add(connectedVertices);

               bool didInclude = false;
               foreach (Point3d point in includePoints)
               {
                   if (meshPoints[i].DistanceTo(point) <= 1e-3)
                   {
                       didInclude = true;                  
                   }
               }

               if (includeCurves.Count > 0)
               {
                   foreach (Curve curve in includeCurves)
                   {
                       curve.ClosestPoint(meshPoints[i], out double _t);

                       if (curve.PointAt(_t).DistanceTo(meshPoints[i]) < resolution * 0.1)
                       {
                           didInclude = true;
                       }
                   }
               }

               includePointsBool.Add(didInclude);
           }

           for (int j = 0; j < steps; j++)
           {
                for (int i = 0; i < meshPoints.Count; i++)
                {
                    // Fixed vertices are skipped in every step, so they keep their original
                    // positions and are never reprojected.
                    if (nakedEdgePoints[i] || includePointsBool[i]) continue;

                    var totalVector = new Vector3d(0,0,0);
                    
                    for (int k = 0; k < meshConnectedVertices[i].Count; k++)
                    {
                        // Summing (p - q) / n * smooth over the n listed vertices and subtracting
                        // the total moves p a fraction smooth toward their average. For p at the
                        // origin, listed vertices (2,0,0) and (0,2,0), and smooth 0.5, p moves to
                        // (0.5,0.5,0).
                        totalVector += new Vector3d((meshPoints[i] - meshPoints[meshConnectedVertices[i][k]]) / meshConnectedVertices[i].Count) * smooth;
                    }
                    
                    // meshPoints is updated in place, so vertices visited later in the same step
                    // already see moved neighbours.
                    meshPoints[i] -= totalVector;

                    // Only on the last step is the position written to the mesh, snapped to the
                    // closest brep point; earlier steps move unprojected positions.
                    if (j == steps - 1)
                    {
                        mesh.Vertices.SetVertex(i, meshBrep.ClosestPoint(meshPoints[i]));
                    }
                }
           }
           return true;
       }
    }
}
