/*
 * Turns a list of breps, plus optional user points, into per-brep sample points, each paired with
 * a UV parameter, and returns those points evaluated on flattened copies of the breps in the XY
 * plane. Each brep is paired with its flattened copy, and every per-brep list in the method is
 * index-aligned with both. Points come from four sources: refinement samples along split boundary
 * edges, interior points from PopulateMeshFaces, user and edge-intersection points (with seam
 * copies), and surface corners. The UVs measured on one brep are evaluated on its partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rd=Rhino.Display;
using Rg = Rhino.Geometry;
using Grasshopper.Kernel;
using System.Linq;

namespace Quadaria.GHopper.Utilities.Mesher
{
	public static partial class UVGeometry
    {
        //
        // static methods
        //

        public static List<(
            List<Rg.Polyline> userCurvesPolylines, 
            List<Rg.Point3d> userPoints)> BrepsUVPoints(
                List<Rg.Brep> inputBreps,
                List<Rg.Curve> inputCurves,
                List<Rg.Point3d> inputPoints,
                MeshRefinement refinement,
                out List<Rg.Brep> breps3D,
                out List<Rg.Brep> breps2D,
                out List<List<Rg.Polyline>> userCurvesPolylines,
                out List<Rg.Curve> baseCurves3D,
                out List<List<int>> baseCurvesBrepsIndices,
                out List<Rg.Curve> curves3D,
                out List<Rg.Curve> shatterCurves3D,
                out List<List<Rg.Point3d>> shatterCurvesPoints3D,
                out string info,
                UVProjectionMethod uvProjectionMethod = UVProjectionMethod.Project,
                bool intersectBreps = true,
                bool stitchSeams = true,
                double epsilon = 0.001)
        {
            // No cancellation is possible from here, because this token is only handed to
            // PopulateMeshFaces.
            System.Threading.CancellationToken cancellationToken = 
                System.Threading.CancellationToken.None;

            //
            // Flatten input breps to planar faces
            //

            (List<Rg.Brep> inBreps, 
             List<Rg.Brep> flattenedBreps) 
                = SingleFaceBrepList(
                    inputBreps, 
                    uvProjectionMethod, 
                    epsilon);

            //
            // Clip and collect boundary curves and points on new 2d breps
            //

            Rg.Interval unitInterval 
                = new Rg.Interval(0.0, 1.0);

            // Trimming interior edges to this range cuts off their ends, so the vertices they
            // share with boundary edges do not come back as intersections; only crossings away
            // from the ends remain.
            Rg.Interval exclusiveUnitInterval 
                = new Rg.Interval(0.002, 0.998);

            // Scratch variables that ClosestPoint writes through out parameters inside the lambdas
            // below; the next Select or Where reads them. This works because LINQ pulls each
            // element through the whole chain before the next one.
            double t = 0.0;
            double u = 0.0;
            double v = 0.0;

            // A naked edge has only one adjacent face, so these are each brep's open boundary. The
            // edges are duplicated, so changing the domain does not touch the brep.
            List<List<Rg.Curve>> brepsBoundaryCurves
                = inBreps
                .Select(brep => brep
                    .Edges
                    .Where(edge => edge.Valence == Rg.EdgeAdjacency.Naked)
                    .Select(edge => edge.DuplicateCurve())
                .ToList()).ToList();

            // Reparameterizing to [0,1] makes the trim interval and the split parameters fractions
            // of each curve's domain rather than absolute values.
            brepsBoundaryCurves.ForEach(edges =>
                edges.ForEach(curve => curve.Domain = unitInterval));

            // Every edge that is not naked counts as interior here, including non-manifold edges.
            List<List<Rg.Curve>> brepsInteriorCurves 
                = inBreps
                .Select(brep => brep
                    .Edges
                    .Where(edge => !(edge.Valence == Rg.EdgeAdjacency.Naked))
                    .Select(edge => edge.DuplicateCurve())
                .ToList()).ToList();

            brepsInteriorCurves.ForEach(edges =>
                edges.ForEach(curve => curve.Domain = unitInterval));

            // Tests every interior edge of every brep against every boundary edge of every brep,
            // not just its own, at 0.0001 tolerance. It keeps PointA, the hit on the interior
            // curve.
            IEnumerable<Rg.Point3d> interiorCurvesIntersectionPoints =
                brepsInteriorCurves
                .Select(edges => edges
                    .Select(curve => curve.Trim(exclusiveUnitInterval))
                    .ToList())
                .SelectMany(interiorCurves => interiorCurves, 
                    (interiorCurves, interiorCurve) => (interiorCurves, interiorCurve))
                .SelectMany(a => brepsBoundaryCurves,
                    (a, boundaryCurves) => (a.interiorCurves, a.interiorCurve, boundaryCurves))
                .SelectMany(a => a.boundaryCurves,
                    (a, boundaryCurve) => Rg.Intersect.Intersection.CurveCurve(
                        a.interiorCurve,
                        boundaryCurve,
                        0.0001,
                        0.0001))
                .SelectMany(intersections => intersections,
                    (intersections, intersection) => intersection.PointA);

            // User points come first; when there are none, only the intersection points are used.
            IEnumerable<Rg.Point3d> inclusionPoints = inputPoints != null
                ? inputPoints.Concat(interiorCurvesIntersectionPoints).ToList()
                : interiorCurvesIntersectionPoints;

            //
            // Mesh and collect points on new 2d breps
            //

            List<List<Rg.Point3d>> brepsMeshPoints 
                = inBreps.Select (brep => inclusionPoints
                .Where (point => brep.ClosestPoint(point).DistanceTo(point) < 1e-05)
                .ToList())
                .ToList();

            // Each point in brepsMeshPoints lies within 1e-05 of its brep, so a point on a shared
            // edge appears in every brep it touches. The face's ClosestPoint result is discarded;
            // only the u and v it writes are kept, in point order.
            List<List<(double, double)>> brepsMeshUVs 
                = inBreps
                .Zip(brepsMeshPoints, (brep, points) => (brep, points))
                .Select(zip => zip
                    .points
                    .Select(point => (point, zip.brep.Faces[0].ClosestPoint(point, out u, out v)))
                    .Select(__ => (u, v))
                    .ToList())
                .ToList();

            // Vertices from all breps go into one list, which is handed to MakePoint3dListUnique
            // before being copied into splitPoints.
            List<Rg.Point3d> brepsVertexPoints 
                = inBreps
                .SelectMany(brep => brep.DuplicateVertices(), 
                    (brep, vertices) => vertices)
                .ToList();
            MakePoint3dListUnique(brepsVertexPoints);

            // Boundary edges are split at brep vertices and at inclusion points, so that
            // refinement samples fall on those locations.
            List<Rg.Point3d> splitPoints = new List<Rg.Point3d>();
            splitPoints.AddRange(brepsVertexPoints);
            splitPoints.AddRange(inclusionPoints);

            // For each boundary curve, a split point gives a parameter only when t is nonzero and
            // the point is more than 0.001 from both curve ends. For example, a vertex sitting at
            // a curve's start is dropped, so Split never gets a parameter at an end.
            List<List<List<double>>> brepsBoundariesSplitParams 
                = brepsBoundaryCurves
                .Select(boundaryCurves => boundaryCurves
                    .Select(curve => splitPoints
                        .Select(point => (point, curve.ClosestPoint(point, out t, 0.0001)))
                        .Where(a => t != 0 
                            && a.point.DistanceTo(curve.PointAtStart) > 0.001
                            && a.point.DistanceTo(curve.PointAtEnd) > 0.001)
                        .Select(a => t)
                        .ToList())
                    .ToList())
                .ToList();

            // The indices i and j match brepsBoundaryCurves, so a curve with no parameters is kept
            // whole, and the others are replaced by their pieces.
            List<List<Rg.Curve>> brepsBoundaryCurvesSplit 
                = brepsBoundariesSplitParams.Select(
                        (boundaries, i) => boundaries.SelectMany(
                            (splitParams, j) => (splitParams.Count > 0)
                                ? brepsBoundaryCurves[i][j].Split(splitParams).ToList()
                                : new List<Rg.Curve> { brepsBoundaryCurves[i][j] })
                        .ToList())
                .ToList();

            // Add boundaries from breps lying in the same plane coincinding with a 
            // loose boundary edge as in-plane boundary of the new 2d breps
            List<List<Rg.Curve>> brepsOtherCoplanarBoundaries 
                = inBreps.Select((brep, i) => brepsBoundaryCurvesSplit
                .Where((edges, j) => !(i == j))
                .SelectMany(edges => edges.Where(edge => IsPointOnFace(edge.PointAtNormalizedLength(0.5), brep.Faces[0], 0.0001)))
                .ToList()).ToList();

            // Each brep's own split boundary is followed by the other breps' boundary pieces whose
            // midpoints lie on its face.
            List<List<Rg.Curve>> brepsBoundaryCurvesCombined 
                = brepsBoundaryCurvesSplit
                .Select((edges, i) => edges
                .Concat(brepsOtherCoplanarBoundaries[i]).ToList())
                .ToList();

            // Each edge gets max(1, round(length / density)) segments and one more point than
            // that, ends included. For example, length 10 and density 3 give 3 segments and points
            // at 0, 1/3, 2/3 and 1; length 1 gives 1 segment, so only the two ends.
            List<List<Rg.Point3d>> brepsBoundaryRefinementPoints 
                = inBreps
                .Zip(brepsBoundaryCurvesCombined, (brep, edges) => (brep, edges))
                .Select(zip => zip
                    .edges
                    .Select(edge => (edge, Math.Max(1.0, Math.Round(edge.GetLength() / refinement.density))))
                    .SelectMany(
                        a => Enumerable
                        .Range(0, (int)a.Item2 + 1).Select(i => i / a.Item2), 
                        (a, step) => a.edge.PointAtNormalizedLength(step))
                    .ToList())
                .ToList();

            List<List<(double, double)>> brepsBoundaryRefinementUVs 
                = inBreps
                .Zip(brepsBoundaryRefinementPoints, 
                    (brep, points) => (brep, points))
                .Select(zip => zip
                    .points
                    .Select(point => (point, zip.brep.Faces[0].ClosestPoint(point, out u, out v)))
                    .Select(__ => (u, v))
                .ToList())
                .ToList();

            // Populate 2d breps with new inner mesh points
            List<List<Rg.Point3d>> brepsNewInnerPoints = new List<List<Rg.Point3d>>();
            // PopulateMeshFaces receives both the raw and the combined boundary lists and fills
            // these two lists through out parameters.
            List<List<(double, double)>> brepsNewInnerUVs = new List<List<(double, double)>>();
            PopulateMeshFaces(cancellationToken, inBreps, 
                              brepsMeshPoints,
                              brepsBoundaryCurves,
                              brepsBoundaryCurvesCombined,
                              refinement.density, 0, 0.5,
                              out brepsNewInnerPoints,
                              out brepsNewInnerUVs);

            // Mark inner mesh points coinciding with interior curve parameters
            List<List<bool>> brepsInteriorParamFlags
                = brepsMeshPoints.Select((points, i) => points
                .Select(point => brepsInteriorCurves[i]
                .Select(curve => curve.ClosestPoint(point, out t) ? 
                        curve.PointAt(t).DistanceTo(point) < 0.001
                      : false)
                .Any(b => b == true))
                .ToList()).ToList();

            // Duplicate points lying on interior seams to the opposite side
            // of the unit parameter domain
            for (int i = 0; i < inBreps.Count; i++)
            {
                // Seam copies are collected separately and appended after the inner loop. This
                // keeps brepsMeshPoints[i].Count fixed while j runs and keeps the flags aligned
                // with the original points.
                List<Rg.Point3d> seamPoints = new List<Rg.Point3d>();
                List<(double, double)> seamUVs = new List<(double, double)>();
                for (int j = 0; j < brepsMeshPoints[i].Count; j++)
                {
                    // The flags were computed before any seam points were appended, so index j
                    // refers to an original mesh point.
                    if (brepsInteriorParamFlags[i][j])
                    {
                        double pointU = brepsMeshUVs[i][j].Item1;
                        double pointV = brepsMeshUVs[i][j].Item2;
                        // A parameter counts as being on an edge of the unit domain when it is
                        // within 0.0001 of 0 or 1.
                        bool atUStart = Math.Abs(pointU) < 0.0001;
                        bool atUEnd = Math.Abs(1.0 - pointU) < 0.0001;
                        bool atVStart = Math.Abs(pointV) < 0.0001;
                        bool atVEnd = Math.Abs(1.0 - pointV) < 0.0001;
                        // The copy keeps the same 3D location; only its UV moves to the opposite
                        // side.
                        Rg.Point3d seamPoint = new Rg.Point3d(brepsMeshPoints[i][j]);

                        // A point on a u edge but not at a v end is mirrored across u. For
                        // example, UV (0.00005, 0.4) gets a partner at (1.0, 0.4). Corner UVs
                        // match no case, since corners are added separately below.
                        if (atUStart && !atVStart && !atVEnd)
                        {
                            seamUVs.Add((1.0, pointV));
                            seamPoints.Add(seamPoint);
                        }
                        if (atUEnd && !atVStart && !atVEnd)
                        {
                            seamUVs.Add((0.0, pointV));
                            seamPoints.Add(seamPoint);
                        }
                        // The same rule applies along v: (0.3, 0.99995) gets a partner at (0.3,
                        // 0.0).
                        if (atVStart && !atUStart && !atUEnd)
                        {
                            seamUVs.Add((pointU, 1.0));
                            seamPoints.Add(seamPoint);
                        }
                        if (atVEnd && !atUStart && !atUEnd)
                        {
                            seamUVs.Add((pointU, 0.0));
                            seamPoints.Add(seamPoint);
                        }
                    }
                }
                // Points and UVs are appended in the same order, so they stay paired by index.
                brepsMeshPoints[i].AddRange(seamPoints);
                brepsMeshUVs[i].AddRange(seamUVs);
            }

            // Calculates point parameter tuples for surface corners as they need to be
            // the part of the mesh.
            List<List<(double, double)>> brepsCornerUVs 
                = flattenedBreps.Select(brep => brep
                .DuplicateVertices()
                .Select(point => (point, brep.Faces[0].ClosestPoint(point, out u, out v)))
                .Select(__ => (u, v))
                .ToList()).ToList();

            // UVs measured on the flattened breps are used directly as parameters on the matching
            // input brep's face. This relies on the two lists being index-aligned, with faces
            // whose parameters correspond.
            List<List<Rg.Point3d>> brepsCornerPoints 
                = inBreps
                .Zip(brepsCornerUVs, (brep, corners) => (brep, corners))
                .Select(zip => zip
                    .corners
                    .Select(p => zip.brep.Faces[0].PointAt(p.Item1, p.Item2))
                    .ToList())
                .ToList();

            // Concatenate inner, boundary, mesh and corner points per brep
            List<List<Rg.Point3d>> brepsPoints = new List<List<Rg.Point3d>>();
            // Points and UVs are added in the same source order, so index k of brepsPoints[i]
            // matches index k of brepsUVs[i].
            List<List<(double, double)>> brepsUVs = new List<List<(double, double)>>();
            for (int i = 0; i < inBreps.Count; i++)
            {
                List<Rg.Point3d> points = new List<Rg.Point3d>();
                List<(double, double)> uvs = new List<(double, double)>();
                points.AddRange(brepsNewInnerPoints[i]);
                points.AddRange(brepsBoundaryRefinementPoints[i]);
                points.AddRange(brepsMeshPoints[i]);
                points.AddRange(brepsCornerPoints[i]);
                uvs.AddRange(brepsNewInnerUVs[i]);
                uvs.AddRange(brepsBoundaryRefinementUVs[i]);
                uvs.AddRange(brepsMeshUVs[i]);
                uvs.AddRange(brepsCornerUVs[i]);
                brepsPoints.Add(points);
                brepsUVs.Add(uvs);
            }

            // Evaluate parameters on the flattened breps as points in the XY plane
            List<(List<Rg.Polyline>, List<Rg.Point3d>)> brepsUVPoints
                = flattenedBreps
                .Zip(brepsUVs, (brep, uvs) => (brep, uvs))
                .Select(zip => zip
                    .uvs
                    .Select(uv => (uv, point: zip.brep.Faces[0].PointAt(uv.Item1, uv.Item2)))
                    .Select(a => new Rg.Point3d(a.point.X, a.point.Y, 0.0))
                    .ToList())
                .ToList()
                .Select(points => (new List<Rg.Polyline>(), points))
                .ToList();

            // The output lists not filled by this method are returned empty. breps3D and breps2D
            // return the same brep lists used throughout.
            shatterCurves3D = new List<Rg.Curve>();
            shatterCurvesPoints3D = new List<List<Rg.Point3d>>();
            curves3D = new List<Rg.Curve>();
            baseCurvesBrepsIndices = new List<List<int>>();
            baseCurves3D = new List<Rg.Curve>();
            breps3D = inBreps;
            breps2D = flattenedBreps;
            userCurvesPolylines = new List<List<Rg.Polyline>>();
            info = string.Empty;
            // Each returned tuple pairs an empty polyline list with one brep's flattened points.
            // The points follow the order of breps3D and breps2D, and their Z is set to zero after
            // the UVs are evaluated on the flattened face.
            return brepsUVPoints;
		}
    }
}
