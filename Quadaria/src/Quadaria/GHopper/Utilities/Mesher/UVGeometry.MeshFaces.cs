/*
 * Builds sample points for meshing the first face of each brep: a regular interior grid in
 * normalized UV, plus samples along the four parametric edges of the face. An interior grid point
 * is kept only if it matches one of that brep's inclusion points and lies farther than cullDist
 * from every boundary and coplanar curve. An edge sample is kept only if the face classifies it as
 * on its trim boundary and it lies farther than cullDist from the boundary curves. When mMode is
 * nonzero, interior points are reduced through a k-d tree ordering. The output is parallel
 * per-brep lists of 3D points and normalized UV pairs, with interior points first and then edge
 * points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static partial class UVGeometry
    {
        /// <summary>
        /// Sorts in place and then drops any point that equals its sorted successor within 1e-5 per
        /// coordinate; i does not advance after a removal, so a run of near-equal neighbours
        /// collapses to its last member, e.g. (0,0,0),(0,0,0.000001),(1,0,0) leaves
        /// (0,0,0.000001),(1,0,0).
        /// </summary>
        static void MakePoint3dListUnique(List<Point3d> points)
        {
            points.Sort();
            int i = 0;
            while (i < points.Count - 1)
            {
                if (points[i].EpsilonEquals(points[i + 1], 1e-5))
                    points.RemoveAt(i);
                else
                    ++i;
            }
        }
        /// <summary>
        /// Projects the point to the face's closest UV, then requires both a 3D gap below epsilon
        /// and an Interior trim classification, so a point lying exactly on a trim edge returns
        /// false.
        /// </summary>
        static bool IsPointOnFace(Point3d point, BrepFace face, double epsilon)
        {
            face.ClosestPoint(point, out double u, out double v);

            Point3d facePoint = face.PointAt(u, v);
            return facePoint.DistanceTo(point) < epsilon && face.IsPointOnFace(u, v) == PointFaceRelation.Interior;
        }
        /// <summary>
        /// Arithmetic mean of three UV pairs, e.g. (0,0),(1,0),(0,1) gives (1/3,1/3).
        /// </summary>
        static (double u, double v) UVTriangleCenter((double u, double v) a, (double u, double v) b, (double u, double v) c)
        {
            double third = 1.0 / 3.0;
            return (a.u * third + b.u * third + c.u * third, a.v * third + b.v * third + c.v * third);
        }

        /// <summary>
        /// Returns indexes into points as produced by the tree's order at tolerance LTol; callers
        /// use them to pick from parallel lists. Empty input returns an empty list without building
        /// a tree.
        /// </summary>
        static List<int> UniqueVertexIndexes(List<Point3d> points, double LTol)
        {
            if (points.Count == 0)
                return new List<int>();

            feb.NKDTree kdTree = new feb.NKDTree(points.Count);
            foreach(var point in points)
                kdTree.insert(point.X, point.Y, point.Z);

            feb.VectIndexes vectIndexes = kdTree.order(LTol);
            List<int> vertexIndexes = new List<int>(vectIndexes.Count);
            vertexIndexes.AddRange(vectIndexes);
            return vertexIndexes;
        }

        /// <summary>
        /// Only Faces[0] of each brep is sampled; the three per-brep input lists are indexed in
        /// step with breps, so each needs at least breps.Count entries.
        /// </summary>
        private static void PopulateMeshFaces(
            System.Threading.CancellationToken cancellationToken,
            List<Brep> breps,
            List<List<Point3d>> brepsInclusionPoints,
            List<List<Curve>> brepsBoundaryCurves,
            List<List<Curve>> brepsCoplanarCurves,
            double mResolution,
            int mMode,
            double cullDist,
            out List<List<Point3d>> brepsInteriorPoints,
            out List<List<(double u, double v)>> uvBrepsInteriorPoints)
        {
            // Scratch outputs for GetSurfaceSize inside the query below.
            double u = 0, v = 0;
            brepsInteriorPoints = new List<List<Point3d>>();
            uvBrepsInteriorPoints = new List<List<(double u, double v)>>();

            // Per brep, numU = max(ceil(size.u / mResolution), 2) and the parameters are k/numU
            // for k = 1..numU-1, which excludes 0 and 1. For example, size 10 with resolution 3
            // gives ceil(3.33) = 4, so 0.25, 0.5, 0.75; a zero size still gives the single
            // parameter 0.5.
            var uvParams =
                (from size in
                     (from brep in breps
                      let hasSize = brep.Faces[0].GetSurfaceSize(out u, out v)
                      select (u: u, v: v)).ToList()
                 let numU = Math.Max(Math.Ceiling(size.u / mResolution), 2.0)
                 let numV = Math.Max(Math.Ceiling(size.v / mResolution), 2.0)
                 let uPars = Enumerable.Range(1, (int)numU - 1).Select(k => k / numU).ToList()
                 let vPars = Enumerable.Range(1, (int)numV - 1).Select(k => k / numV).ToList()
                 select (uPars: uPars, vPars: vPars))
                .ToList();

            // Cancellation is checked between stages; a return before the final assignments leaves
            // the out lists empty, and the last check leaves only the 3D list filled.
            if (cancellationToken.IsCancellationRequested)
                return;

            // Cartesian product of the u and v parameters, u-major: uPars 0.25, 0.5, 0.75 with
            // vPars 0.5 gives (0.25,0.5), (0.5,0.5), (0.75,0.5).
            var allUVParams =
                breps
                    .Zip(uvParams, (l, r) => (brep: l, pars: r))
                    .Select(tuple => tuple.pars.uPars.SelectMany(
                        uPar => tuple.pars.vPars,
                        (uPar, vPar) => (u: uPar, v: vPar)).ToList())
                    .ToList();

            if (cancellationToken.IsCancellationRequested)
                return;

            // Maps the normalized pairs into the face domain with ParameterAt and evaluates them,
            // keeping the same order so indexes match allUVParams.
            var allUVPoints =
                breps
                    .Zip(allUVParams, (br, uv) => (brep: br, uvPars: uv))
                    .Select(tuple => tuple.uvPars.Select(uvPar => tuple.brep.Faces[0].PointAt(
                        tuple.brep.Faces[0].Domain(0).ParameterAt(uvPar.u),
                        tuple.brep.Faces[0].Domain(1).ParameterAt(uvPar.v))).ToList())
                    .ToList();

            if (cancellationToken.IsCancellationRequested)
                return;

            // A grid point counts as inside only if some inclusion point for that brep lies within
            // 1e-5 of it; an empty inclusion list rejects every grid point.
            var allUVPointsInclusionValid =
                allUVPoints
                    .Select((uvPts, index) => uvPts.Select(uvPt => brepsInclusionPoints[index].Any(inclPt => (inclPt - uvPt).Length < 1e-5)).ToList())
                    .ToList();

            if (cancellationToken.IsCancellationRequested)
                return;

            // True means the point is clear of every boundary and coplanar curve by at least
            // cullDist; a curve whose ClosestPoint fails does not reject the point.
            var allUVPointsBoundaryOverlapInvalid =
                allUVPoints
                    .Select((uvPts, index) => uvPts.Select(uvPt => !brepsBoundaryCurves[index]
                        .Concat(brepsCoplanarCurves[index])
                        .Any(bCurve => bCurve.ClosestPoint(uvPt, out double t) && uvPt.DistanceTo(bCurve.PointAt(t)) < cullDist)).ToList())
                    .ToList();

            if (cancellationToken.IsCancellationRequested)
                return;

            List<List<bool>> workBrepInteriorPointsValid =
                allUVPointsInclusionValid
                    .Zip(allUVPointsBoundaryOverlapInvalid, (l, r) => l.Zip(r, (inside, offBoundary) => inside && offBoundary).ToList())
                    .ToList();
            // The 3D and UV lists are filtered with the same mask so they stay aligned index by
            // index.
            List<List<Point3d>> brepEvalPointsMid =
                allUVPoints
                    .Select((uvPts, index) => uvPts.Where((uvPt, k) => workBrepInteriorPointsValid[index][k]).ToList())
                    .ToList();
            List<List<(double u, double v)>> brepUVPointsMid =
                allUVParams
                    .Select((uvPars, index) => uvPars.Where((uvPar, k) => workBrepInteriorPointsValid[index][k]))
                    .Select(uvPars => uvPars.ToList())
                    .ToList();

            // Fallback parameters replace the grid parameters on an edge that has collapsed to a
            // point; the sample parameters test that collapse at the start, middle and end.
            List<double> edgeFallbackParams = new List<double> { 0.25, 0.5, 0.75 };
            List<double> edgeSampleParams = new List<double> { 0.0, 0.5, 1.0 };

            if (cancellationToken.IsCancellationRequested)
                return;

            List<List<Point3d>> brepsEdgePoints = new List<List<Point3d>>();
            List<List<(double u, double v)>> uvBrepsEdgePoints = new List<List<(double u, double v)>>();
            // Naming: u0 and u1 run along u at v = Min and v = Max; v0 and v1 run along v at u =
            // Min and u = Max.
            for (int i = 0; i < breps.Count; ++i)
            {
                BrepFace face = breps[i].Faces[0];

                List<Point3d> u0Samples = edgeSampleParams.Select(par => face.PointAt(face.Domain(0).ParameterAt(par), face.Domain(1).Min)).ToList();
                List<Point3d> u1Samples = edgeSampleParams.Select(par => face.PointAt(face.Domain(0).ParameterAt(par), face.Domain(1).Max)).ToList();
                List<Point3d> v0Samples = edgeSampleParams.Select(par => face.PointAt(face.Domain(0).Min, face.Domain(1).ParameterAt(par))).ToList();
                List<Point3d> v1Samples = edgeSampleParams.Select(par => face.PointAt(face.Domain(0).Max, face.Domain(1).ParameterAt(par))).ToList();

                // An edge is valid if either half spans more than 0.0001; a collapsed edge has all
                // three samples coinciding.
                bool u0EdgeValid = u0Samples[0].DistanceTo(u0Samples[1]) > 0.0001 || u0Samples[1].DistanceTo(u0Samples[2]) > 0.0001;
                bool u1EdgeValid = u1Samples[0].DistanceTo(u1Samples[1]) > 0.0001 || u1Samples[1].DistanceTo(u1Samples[2]) > 0.0001;
                bool v0EdgeValid = v0Samples[0].DistanceTo(v0Samples[1]) > 0.0001 || v0Samples[1].DistanceTo(v0Samples[2]) > 0.0001;
                bool v1EdgeValid = v1Samples[0].DistanceTo(v1Samples[1]) > 0.0001 || v1Samples[1].DistanceTo(v1Samples[2]) > 0.0001;

                // Valid edges reuse the grid's interior parameters, so edge samples line up with
                // grid columns and rows.
                List<double> u0Pars = u0EdgeValid ? uvParams[i].uPars : edgeFallbackParams;
                List<double> u1Pars = u1EdgeValid ? uvParams[i].uPars : edgeFallbackParams;
                List<double> v0Pars = v0EdgeValid ? uvParams[i].vPars : edgeFallbackParams;
                List<double> v1Pars = v1EdgeValid ? uvParams[i].vPars : edgeFallbackParams;

                // Normalized UV pairs on the domain boundary: u0 at v = 0, u1 at v = 1, v0 at u =
                // 0, v1 at u = 1.
                List<(double u, double v)> u0EdgeUVs = u0Pars.Select(par => (u: par, v: 0.0)).ToList();
                List<(double u, double v)> u1EdgeUVs = u1Pars.Select(par => (u: par, v: 1.0)).ToList();
                List<(double u, double v)> v0EdgeUVs = v0Pars.Select(par => (u: 0.0, v: par)).ToList();
                List<(double u, double v)> v1EdgeUVs = v1Pars.Select(par => (u: 1.0, v: par)).ToList();

                List<Point3d> u0EdgePoints = u0EdgeUVs.Select(uv => face.PointAt(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v))).ToList();
                List<Point3d> u1EdgePoints = u1EdgeUVs.Select(uv => face.PointAt(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v))).ToList();
                List<Point3d> v0EdgePoints = v0EdgeUVs.Select(uv => face.PointAt(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v))).ToList();
                List<Point3d> v1EdgePoints = v1EdgeUVs.Select(uv => face.PointAt(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v))).ToList();

                // Only samples the face classifies as Boundary are kept, so stretches of the
                // untrimmed edge that fall inside or outside the trims are dropped.
                List<bool> u0EdgePointsOnBoundary = u0EdgeUVs.Select(uv => face.IsPointOnFace(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v)) == PointFaceRelation.Boundary).ToList();
                List<bool> u1EdgePointsOnBoundary = u1EdgeUVs.Select(uv => face.IsPointOnFace(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v)) == PointFaceRelation.Boundary).ToList();
                List<bool> v0EdgePointsOnBoundary = v0EdgeUVs.Select(uv => face.IsPointOnFace(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v)) == PointFaceRelation.Boundary).ToList();
                List<bool> v1EdgePointsOnBoundary = v1EdgeUVs.Select(uv => face.IsPointOnFace(face.Domain(0).ParameterAt(uv.u), face.Domain(1).ParameterAt(uv.v)) == PointFaceRelation.Boundary).ToList();

                List<Point3d> edgePoints = new List<Point3d>();
                List<(double u, double v)> uvEdgePoints = new List<(double u, double v)>();
                // Points and UV pairs are appended in the same edge order with the same masks, so
                // the two lists remain parallel.
                edgePoints.AddRange(u0EdgePoints.Where((pt, index) => u0EdgePointsOnBoundary[index]));
                edgePoints.AddRange(u1EdgePoints.Where((pt, index) => u1EdgePointsOnBoundary[index]));
                edgePoints.AddRange(v0EdgePoints.Where((pt, index) => v0EdgePointsOnBoundary[index]));
                edgePoints.AddRange(v1EdgePoints.Where((pt, index) => v1EdgePointsOnBoundary[index]));
                uvEdgePoints.AddRange(u0EdgeUVs.Select(uv => (u: uv.u, v: uv.v)).Where((uv, index) => u0EdgePointsOnBoundary[index]));
                uvEdgePoints.AddRange(u1EdgeUVs.Select(uv => (u: uv.u, v: uv.v)).Where((uv, index) => u1EdgePointsOnBoundary[index]));
                uvEdgePoints.AddRange(v0EdgeUVs.Select(uv => (u: uv.u, v: uv.v)).Where((uv, index) => v0EdgePointsOnBoundary[index]));
                uvEdgePoints.AddRange(v1EdgeUVs.Select(uv => (u: uv.u, v: uv.v)).Where((uv, index) => v1EdgePointsOnBoundary[index]));

                if (cancellationToken.IsCancellationRequested)
                    return;

                // Unlike interior points, edge samples are tested only against boundary curves,
                // not coplanar ones.
                List<bool> evalPointsNotOnNakedEdge = edgePoints
                    .Select(pt => !brepsBoundaryCurves[i].Any(bCurve => bCurve.ClosestPoint(pt, out double t) && pt.DistanceTo(bCurve.PointAt(t)) < cullDist))
                    .ToList();
                edgePoints = edgePoints.Where((pt, index) => evalPointsNotOnNakedEdge[index]).ToList();
                uvEdgePoints = uvEdgePoints.Where((uv, index) => evalPointsNotOnNakedEdge[index]).ToList();
                brepsEdgePoints.Add(edgePoints);
                uvBrepsEdgePoints.Add(uvEdgePoints);
            }

            if (cancellationToken.IsCancellationRequested)
                return;

            // Only interior grid points are merged; edge points pass through untouched.
            // uniqueIndexes stays empty when merging is off and is not read then.
            bool mergePoints = mMode != 0;
            List<List<int>> uniqueIndexes = mergePoints
                ? brepEvalPointsMid.Select(points => UniqueVertexIndexes(points, cullDist)).ToList()
                : new List<List<int>>();
            // The same index lists are applied to both the 3D and UV lists, keeping them aligned
            // in the order the tree returned.
            brepEvalPointsMid = mergePoints
                ? uniqueIndexes.Select((indexes, index) => indexes.Select(k => brepEvalPointsMid[index][k]).ToList()).ToList()
                : brepEvalPointsMid;
            brepUVPointsMid = mergePoints
                ? uniqueIndexes.Select((indexes, index) => indexes.Select(k => brepUVPointsMid[index][k]).ToList()).ToList()
                : brepUVPointsMid;

            if (cancellationToken.IsCancellationRequested)
                return;

            // Per brep, interior points followed by edge points.
            brepsInteriorPoints = brepEvalPointsMid
                .Zip(brepsEdgePoints, (l, r) => new[] { l, r })
                .Select(arr => arr.SelectMany(points => points).ToList())
                .ToList();

            if (cancellationToken.IsCancellationRequested)
                return;

            // Same concatenation for the UV pairs, so the k-th pair belongs to the k-th 3D point.
            // These values are normalized to 0..1, not face domain parameters.
            uvBrepsInteriorPoints = brepUVPointsMid
                .Zip(uvBrepsEdgePoints, (l, r) => new[] { l, r })
                .Select(arr => arr.SelectMany(uvPoints => uvPoints).ToList())
                .ToList();
        }
    }
}
