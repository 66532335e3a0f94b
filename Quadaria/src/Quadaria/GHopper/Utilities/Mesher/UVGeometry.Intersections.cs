/*
 * Finds where Rhino breps meet and relates that geometry to matching UV breps. Pairwise
 * intersection runs either over candidate pairs from an overlap tree of bounding boxes or over
 * every pair, and tags each curve and point with the indices of the two breps that produced it.
 * Missing trims are trims whose index no edge references. They are mapped into the matching UV
 * brep and sampled at nearby intersection points to build polylines. Other helpers pull user
 * curves onto each brep's first face, find the breps a point lies on, and move parameters or
 * points between curves and trims by their relative position in the domain.
 */
using Quadaria.Utilities;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static partial class UVGeometry
    {
        /// <summary>
        /// Method returns the intersection curve and points as a tuple, and the indices of the two breps that intersect together
        /// </summary>
        /// <param name="breps"></param>
        /// <param name="epsilon"></param>
        /// <returns></returns>
        public static (
            List<(Curve curve, int b1, int b2)> curves,
            List<(Point3d point, int b1, int b2)> points
            ) BrepsPairwiseIntersections(
            List<Brep> breps,
            double epsilon = 0.001)
        {
            // The boxes are built in the same order as breps, so the pair indices the tree returns
            // can index breps directly. Passing false asks for the quicker, possibly looser box.
            OverlapTree t = new OverlapTree(breps.Select(brep => brep.GetBoundingBox(false)).ToList());
            List<(int b1, int b2)> overlappingPairs = t.GetOverlappingPairs();
            List<(Curve curve, int b1, int b2)> intCurves = new List<(Curve curve, int b1, int b2)>();
            List<(Point3d point, int b1, int b2)> intPts = new List<(Point3d point, int b1, int b2)>();

            foreach ((int b1, int b2) in overlappingPairs)
            {
                // A pair for which BrepBrep returns false adds nothing. Otherwise each result
                // curve and point is stored with both brep indices, so a brep involved in several
                // pairs shows up in several entries.
                if (Intersection.BrepBrep(breps[b1],
                    breps[b2],
                    epsilon,
                    out var intersectCurves,
                    out var intersectPts))
                {
                    foreach (Curve curve in intersectCurves)
                    {
                        intCurves.Add((curve: curve, b1: b1, b2: b2));
                    }

                    foreach (Point3d point in intersectPts)
                    {
                        intPts.Add((point: point, b1: b1, b2: b2));
                    }
                }
            }

            return (intCurves, intPts);
        }

        /// <summary>
        /// Method returns the intersection curve and points as a tuple, and the indices of the two breps that intersect together
        /// </summary>
        /// <param name="breps"></param>
        /// <param name="epsilon"></param>
        /// <returns></returns>
        public static (
            List<(Curve curve, int b1, int b2)> curves,
            List<(Point3d point, int b1, int b2)> points
            ) BrepsPairwiseIntersectionsQuadratic(
            List<Brep> breps,
            double epsilon = 0.001)
        {
            List<(Curve curve, int b1, int b2)> intCurves = new List<(Curve curve, int b1, int b2)>();
            List<(Point3d point, int b1, int b2)> intPts = new List<(Point3d point, int b1, int b2)>();

            // The inner loop starts after the outer index, so each unordered pair is tested once
            // and no brep is tested against itself. For example, 4 breps give 6 calls. With zero
            // or one brep, the outer loop never runs and both lists come back empty.
            for (int b1Idx = 0; b1Idx < breps.Count - 1; b1Idx++)
            {
                for (int b2Idx = b1Idx + 1; b2Idx < breps.Count; b2Idx++)
                {
                    if (Intersection.BrepBrep(breps[b1Idx],
                        breps[b2Idx],
                        epsilon,
                        out var intersectCurves,
                        out var intersectPts))
                    {
                        foreach (Curve curve in intersectCurves)
                        {
                            intCurves.Add((curve: curve, b1: b1Idx, b2: b2Idx));
                        }

                        foreach (Point3d point in intersectPts)
                        {
                            intPts.Add((point: point, b1: b1Idx, b2: b2Idx));
                        }
                    }
                }
            }

            return (intCurves, intPts);
        }

        /// <summary>
        /// Collects every trim index referenced by any edge and returns the rest in ascending
        /// order. For example, with 5 trims and edges referencing 0, 1, 3 and 4, the result is [2].
        /// </summary>
        public static List<int> GetMissingTrimIndices(Brep brep)
        {
            HashSet<int> foundTrimIndices = brep.Edges.SelectMany(edge => edge.TrimIndices()).ToHashSet();

            return brep.Trims
                .Select((_, i) => i)
                .ToList()
                .Except(foundTrimIndices)
                .ToList();
        }

        /// <summary>
        /// breps, uvBreps and uvBrepGeometry are read in parallel by the same index b. For each
        /// brep, the result holds one polyline per missing trim, in the order of that brep's
        /// missing trim indices.
        /// </summary>
        public static List<List<Polyline>> BrepsMissingTrims(
            List<Brep> breps,
            List<Brep> uvBreps,
            List<(List<Polyline> polys, List<Point3d> points)> uvBrepGeometry)
        {
            // Each brep's missing trims are found here the same way GetMissingTrimIndices does it.
            List<List<int>> brepTrimIndices =
                breps.Select(brep => brep.Edges.SelectMany(edge => edge.TrimIndices()).ToList()).ToList();

            List<HashSet<int>> brepsFoundTrimIndices =
                brepTrimIndices.Select(trimIndices => trimIndices.ToHashSet()).ToList();
            List<List<int>> brepsMissingTrimIndices =
                breps.Select((brep, b) => brep.Trims.Select((_, i) => i).ToList().Except(brepsFoundTrimIndices[b])
                    .ToList()).ToList();

            // Each map is indexed by a trim index of breps[b] and yields the matching trim index
            // in uvBreps[b]. Any exception reported through the out parameter is discarded.
            List<List<int>> trimMapFromBrepsToUVBreps = breps.Select((fromBrep, b) =>
                MapIsomorphicBrepTrims(fromBrep, uvBreps[b], out Exception _)).ToList();

            // Turns the missing trim indices of each brep into the indices of the same trims in
            // its UV brep.
            List<List<int>> uvBrepsMissingTrimIndices = brepsMissingTrimIndices.Select((trims, b) =>
                trims.Select(i => trimMapFromBrepsToUVBreps[b][i]).ToList()).ToList();

            // for each uv surface,
            // the points that make up the intersections
            // that could define the missing trim of that surface
            // in uv space.

            return uvBrepsMissingTrimIndices
                .Select((indices, b) => indices.Select(i => uvBreps[b].Trims[i]).ToList()).ToList()
                .Select((trims, b) => trims.Select(trim =>
                {
                    // Gathers the trim parameters of polyline vertices and loose points that fall
                    // within a fixed 0.01 of this UV trim. This distance does not depend on any
                    // epsilon argument.
                    List<double> overlaps = new List<double>();

                    // add the parameter of the closest point on the trim, if the point is close enough
                    foreach (Polyline polyline in uvBrepGeometry[b].polys)
                    {
                        foreach (Point3d point in polyline)
                        {
                            trim.ClosestPoint(point, out double t);
                            if (trim.PointAt(t).DistanceTo(point) < 0.01)
                                overlaps.Add(t);
                        }
                    }

                    foreach (Point3d point in uvBrepGeometry[b].points)
                    {
                        trim.ClosestPoint(point, out double t);
                        if (trim.PointAt(t).DistanceTo(point) < 0.01)
                            overlaps.Add(t);
                    }

                    return overlaps;
                }).ToList()).ToList()
                .Select((trims, b) => trims.Select((overlaps, tidx) =>
                {
                    // tidx is a position in the missing-trim list for brep b, so it is mapped back
                    // to the actual UV trim index here.
                    int missingTrimIdx = uvBrepsMissingTrimIndices[b][tidx];
                    // Adding both domain ends makes the polyline reach the full trim even when no
                    // point fell near it. For example, a domain [0,1] with one hit at 0.4 becomes
                    // [0.4, 0, 1].
                    overlaps.Add(uvBreps[b].Trims[missingTrimIdx].Domain.T0);
                    overlaps.Add(uvBreps[b].Trims[missingTrimIdx].Domain.T1);
                    // remove duplicates
                    NumberUtils.UniqueNumbers(overlaps, 0.001);

                    return overlaps;
                }).ToList()).ToList()
                .Select((trims, b) => trims.Select((overlaps, t) => overlaps.Select(p =>
                        uvBreps[b].Trims[uvBrepsMissingTrimIndices[b][t]].PointAt(p))
                    .ToList())
                    .Select(points => new Polyline(points))
                    .ToList())
                .ToList();
        }


        public static (
            List<Curve> curves,
            List<List<int>> uBreps,
            List<int> uvBreps
            ) AssociateUserCurves(
            List<Brep> breps,
            List<Curve> inputCurves,
            double epsilon = 0.001
        )
        {
            // Null curves are dropped first, so every curve index returned refers to this filtered
            // list, not to inputCurves.
            List<Curve> curves = inputCurves.Where(crv => crv is not null).ToList();

            // Each curve is pulled onto only the first face of every brep, with a tolerance of ten
            // times epsilon (0.01 by default). The result is indexed as [curve][brep][projection].
            List<List<List<Curve>>> projectedCurves = curves.Select(curve =>
                breps.Select(brep => curve.PullToBrepFace(brep.Faces[0], epsilon * 10).ToList()).ToList()).ToList();

            // A projection is accepted only if its start, middle and end points all lie within ten
            // times epsilon of the source curve. Aggregate always has exactly three results to
            // combine.
            List<List<List<bool>>> projectedOnCurve = projectedCurves.Select((brepsProjections) =>
                brepsProjections.Select((projections) => projections.Select(curve => new Point3d[]
                {
                    curve.PointAt(curve.Domain.T0),
                    curve.PointAt(curve.Domain.Mid),
                    curve.PointAt(curve.Domain.T1)
                }).ToList()).ToList()).ToList()
                .Select((brepProjectionsTestPoints, c) => brepProjectionsTestPoints.Select(projectionsTestPoints =>
                    projectionsTestPoints.Select(testPoints => testPoints
                        .Select(point => curves[c].ClosestPoint(point, out double _, epsilon * 10))
                        .Aggregate((a, b) => a && b)).ToList()).ToList()).ToList();

            List<Curve> intCurves = new();
            List<List<int>> brepIndices = new();
            List<int> curveIndices = new();

            // i runs over curves, j over breps and k over projections. Every accepted projection
            // gets its own entry, with its brep index wrapped in a one-element list and its curve
            // index stored in the third list.
            for (int i = 0; i < projectedOnCurve.Count; i++)
            for (int j = 0; j < projectedOnCurve[i].Count; j++)
            for (int k = 0; k < projectedOnCurve[i][j].Count; k++)
                if (projectedOnCurve[i][j][k])
                {
                    intCurves.Add(projectedCurves[i][j][k]);
                    brepIndices.Add(new List<int>() { j });
                    curveIndices.Add(i);
                }

            return (intCurves, brepIndices, curveIndices);
        }

        /// <summary>
        /// Method calculates for a set of three dimensional points, the index of the trim from the given set of trims,
        /// that is the closest to the first point.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="trimIndices"></param>
        /// <param name="brep"></param>
        /// <param name="uvBrep"></param>
        /// <returns></returns>
        public static int WhichTrimDoesThisMapTo(
            List<Point3d> points,
            List<int> trimIndices,
            Brep brep,
            Brep uvBrep)
        {
            // The points are moved onto uvBrep, but the candidate trims below are taken from brep.
            // The distances therefore compare the moved points against trims of brep.
            List<Point3d> uvPoints =
                points.Select(point => PointUtils.TransferPointBetweenBreps(brep, uvBrep, point)).ToList();

            List<BrepTrim> trims = trimIndices.Select(i => brep.Trims[i]).ToList();

            // Every point is evaluated, but only the first point's result is returned. points and
            // trimIndices must both be non-empty, or the final indexing fails.
            return uvPoints.Select(point =>
            {
                List<double> distances = trims.Select(trim =>
                    {
                        trim.ClosestPoint(point, out double t);
                        return t;
                    }).Select((t, i) => trims[i].PointAt(t))
                    .Select(p => point.DistanceTo(p)).ToList();

                // The comparison is strict, so on a tie the trim listed earliest in trimIndices
                // wins.
                int closestTrimIdx = 0;
                for (int dIdx = 1; dIdx < distances.Count; dIdx++)
                    if (distances[dIdx] < distances[closestTrimIdx])
                        closestTrimIdx = dIdx;

                return trimIndices[closestTrimIdx];
            }).ToList()[0];
        }

        /// <summary>
        /// Method calculates for each point the indices of the breps the point lies on.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="breps"></param>
        /// <param name="epsilon"></param>
        /// <returns></returns>
        public static List<List<int>> MapPointsToBreps(List<Point3d> points, List<Brep> breps, double epsilon = 0.001)
        {
            // -1 marks a brep the point is not on and is filtered out. A point on no brep gets an
            // empty list, and a point on several breps, such as one on a shared boundary, gets
            // every matching index.
            return points.Select(point => breps
                .Select((brep, b) => PointUtils.IsPointOnBrep(brep, point, epsilon) ? b : -1)
                .Where(b => b != -1).ToList()
            ).ToList();
        }

        /// <summary>
        /// Map a parameter from one curve to another.
        /// </summary>
        /// <param name="fromCurve"></param>
        /// <param name="toCurve"></param>
        /// <param name="fromParameter"></param>
        /// <returns></returns>
        public static double TransferParameterBetweenCurves(Curve fromCurve, Curve toCurve, double fromParameter)
        {
            // The parameter keeps its relative place in the domain. For example, t = 2.5 on [0,10]
            // is 0.25 of the way along, which maps to 1.0 on [0,4].
            return toCurve.Domain.ParameterAt(fromCurve.Domain.NormalizedParameterAt(fromParameter));
        }


        public static Point3d TransferPointAlongTrim(Brep fromBrep, Brep toBrep, int fromTrimIndex, int toTrimIndex,
            double fromPoint
        )
        {
            // fromPoint is a parameter value, not a point. It is converted through
            // GetTrimParameter before being remapped.
            fromBrep.Trims[fromTrimIndex].GetTrimParameter(fromPoint, out double fromParameter);

            Interval fromDomain = fromBrep.Trims[fromTrimIndex].Domain;
            Interval toDomain = toBrep.Trims[toTrimIndex].Domain;

            // This is a linear remap between the two trim domains. For example, 0.5 on [0,2] is a
            // quarter of the way along, which gives 0.25 × 4 + 1 = 2 on [1,5].
            double toParameter = (fromParameter - fromDomain.T0) / fromDomain.Length * toDomain.Length + toDomain.T0;

            return toBrep.Trims[toTrimIndex].PointAt(toParameter);
        }
    }
}
