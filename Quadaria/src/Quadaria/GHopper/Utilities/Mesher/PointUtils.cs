/*
 * Point helpers for Rhino geometry: moving a point between breps through surface parameters,
 * tolerance tests for lying on a brep or curve, filtering out points that lie on any curve, and
 * grouping nearby points. Clustering sorts indices by X and grows each cluster from the lowest-X
 * unclustered point. It scans forward along X while a padded box around the cluster's most recent
 * members can still admit points.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static class PointUtils
    {
        public static Point3d TransferPointBetweenBreps(Brep from, Brep to, Point3d point)
        {
            // Only the first face of each brep is used, and the u,v of the nearest point on from
            // are evaluated unchanged on to.
            from.Faces[0].ClosestPoint(point, out var u, out var v);
            return to.Faces[0].PointAt(u, v);
        }

        public static bool IsPointOnBrep(Brep brep, Point3d point, double epsilon = 0.001) =>
            brep.ClosestPoint(point).DistanceTo(point) < epsilon;

        public static bool IsPointOnCurve(Curve curve, Point3d point, double epsilon = 0.001)
        {
            if (curve == null)
                return false;
            // Distance to the evaluated parameter decides the result, with epsilon as a strict
            // upper bound.
            curve.ClosestPoint(point, out var t);
            return curve.PointAt(t).DistanceTo(point) < epsilon;
        }

        // Fetches the points that are not on any of the input curves
        public static List<Point3d> GetCurveIsolatedPoints(List<Point3d> points, List<Curve> curves) =>
            points.Where(point =>
            {
                // Null curves return false from IsPointOnCurve, so they never exclude a point.
                foreach (var curve in curves)
                    if (IsPointOnCurve(curve, point))
                        return false;
                return true;
            }).ToList();

        public static List<List<int>> GetPointClusters(List<Point3d> points, double epsilon = 0.001)
        {
            var clusters = new List<List<int>>();
            if (points.Count == 0)
                return clusters;

            var clusteredIds = new List<int>();
            // Pairs each original index with its X coordinate, so indices can be sorted by X
            // without reordering the points.
            var sortedPointIds = points.Select((point, i) => (i, point[0])).ToList();
            sortedPointIds.Sort((a, b) => a.Item2.CompareTo(b.Item2));
            var nonClusteredIds = sortedPointIds.Select(a => a.Item1).ToList();

            var rangeStart = 0;
            (double, double) xRange = (0, 0), yRange = (0, 0), zRange = (0, 0);

            // The loop
            while (clusteredIds.Count != points.Count)
            {
                var cluster = new List<int>();
                // Every pass removes at least this seed, so the outer loop ends.
                var index = nonClusteredIds[0];
                nonClusteredIds.RemoveAt(0);
                cluster.Add(index);
                clusteredIds.Add(index);

                // Initialize the range and rangeStart for the current cluster

                // Find y & z range
                rangeStart = 0;
                UpdateRanges(cluster);

                // Search nonClusteredIds for points that belong in a cluster
                var i = 0;
                // Later entries are sorted at or beyond the current one, so the scan stops at the
                // first X reaching the upper bound; that bound is re-read because UpdateRanges
                // widens it.
                while (i < nonClusteredIds.Count && points[nonClusteredIds[i]][0] < xRange.Item2)
                {
                    if (IsInRange(nonClusteredIds[i]))
                    {
                        var index2 = nonClusteredIds[i];
                        // The index is not advanced, so the next entry slides into this slot;
                        // points rejected on Y or Z stay for later clusters.
                        nonClusteredIds.RemoveAt(i);
                        cluster.Add(index2);
                        clusteredIds.Add(index2);

                        UpdateRanges(cluster);
                    }
                    else
                        i++;
                }

                clusters.Add(cluster);
            }

            // ----------- Local functions -----------
            bool IsInRange(int index) =>
                points[index][0] > xRange.Item1 && points[index][0] < xRange.Item2 &&
                points[index][1] > yRange.Item1 && points[index][1] < yRange.Item2 &&
                points[index][2] > zRange.Item1 && points[index][2] < zRange.Item2;

            // Members arrive in increasing X, so the window from rangeStart holds those within
            // epsilon in X of the newest point. With epsilon 0.001 and X values 0, 0.0005, 0.0012,
            // adding 0.0005 gives X range (-0.001, 0.0015), which admits 0.0012. Then the window
            // drops 0 and the range becomes (-0.0005, 0.0022), so chains of close points keep
            // extending the cluster.
            void UpdateRanges(List<int> cluster)
            {
                var lastPointIndex = cluster[cluster.Count - 1];

                while (points[lastPointIndex][0] - points[cluster[rangeStart]][0] > epsilon)
                    rangeStart++;

                var currentPoints = cluster.GetRange(rangeStart, cluster.Count - rangeStart)
                    .Select(v => points[v]).ToList();

                var yNumbers = currentPoints.Select(p => p[1]);
                var zNumbers = currentPoints.Select(p => p[2]);
                xRange = (currentPoints[0][0] - epsilon, currentPoints[currentPoints.Count - 1][0] + epsilon);
                yRange = (yNumbers.Min() - epsilon, yNumbers.Max() + epsilon);
                zRange = (zNumbers.Min() - epsilon, zNumbers.Max() + epsilon);
            }
            // ---------- Local functions end ---------

            return clusters;
        }
    }
}
