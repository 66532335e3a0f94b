/*
 * Converts split curves into polylines and groups them by brep index. Each curve is sampled at its
 * given parameters. The sampled points are moved from each brep onto its UV counterpart, and each
 * result is appended to that brep's polyline list. A curve that lies on a brep seam also gets
 * polylines built from its points without that move: one per seam entry, plus one per trim index
 * in the entry. Seam edges and end-point projections are gathered from the edge and seam tables
 * first. The sampled 3D points are also handed back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Security.AccessControl;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Geometry.Intersect;
using Rhino.UI;


namespace Quadaria.GHopper.Utilities.Mesher
{
    public static partial class UVGeometry
    {
        /// <summary>
        /// Any brep index in splitCurvesBreps or splitCurvesSeams must be below breps.Count,
        /// because it indexes uvBrepPolylines, breps and uvBreps. A curve with at least one brep
        /// needs a non-empty parameter list, because its first and last points are read.
        /// </summary>
        public static List<List<Polyline>> MakeUVBrepPolylines(
            List<Brep> breps,
            List<Brep> uvBreps,
            List<BrepEdge> brepEdgesCurves,
            List<List<int>> brepEdgesTrimIndices,
            List<List<int>> brepEdgesBreps,
            List<Curve> splitCurves,
            List<List<int>> splitCurvesBreps,
            List<List<(int, int)>> splitCurvesBrepsTrims,
            List<List<(int, List<int>)>> splitCurvesSeams,
            List<List<double>> splitCurvesPolylinePointParams,
            out List<List<Point3d>> outSplitCurvesPolylinePoints
        )
        {
            // For brep i with n faces this builds n copies of i; for example, brep 2 with 3 faces
            // gives [2, 2, 2].
            var trimMapFromBrepsToUVBreps = breps.Select((b, i) => Enumerable.Range(0, b.Faces.Count).Select(j => i).ToList())
                .ToList();

            // The set of brep indices named by any seam entry of any split curve.
            var seamBreps = splitCurvesSeams
                .SelectMany(a => a)
                .Select(brepTrims => brepTrims.Item1)
                .ToHashSet();

            var splitCurvesIsSeam = splitCurvesSeams
                .Select(seamList => seamList.Count > 0)
                .ToList();

            // Keeps the indices of curves that have seam entries; for example, seams [[], [x], []]
            // give [1].
            var seamSplitCurvesIndices = splitCurvesSeams
                .Select((seamList, c) => seamList.Count > 0 ? c : -1)
                .Where(c => c != -1).ToList();

            // Create a mapping from synthetic breps to the trim indices of each syntheticb rep that
            // lie along brep seams
            var syntheticBrepsSeamEdgeTrimsMap = new Dictionary<int, List<(int, BrepEdge, List<int>)>>();

            // Only these breps get a list, so the TryGetValue lookup below matches edges on seam
            // breps alone.
            foreach (var seamBrep in seamBreps)
            {
                syntheticBrepsSeamEdgeTrimsMap.Add(seamBrep, new List<(int, BrepEdge, List<int>)>());
            }

            for (var i = 0; i < brepEdgesCurves.Count; i++)
            {
                // An edge shared by more than one trim is treated as a seam edge. Edges whose first
                // brep is not one of the seam breps collected above are skipped.
                if (brepEdgesTrimIndices[i].Count > 1 &&
                    syntheticBrepsSeamEdgeTrimsMap.TryGetValue(brepEdgesBreps[i][0], out var seamEdgeTrims))
                {
                    seamEdgeTrims
                        .Add((i, brepEdgesCurves[i], brepEdgesTrimIndices[i]));
                }
            }

            // Flattens the map into (brep, edge index, edge, trims) tuples, in the dictionary's
            // enumeration order.
            var brepsSeamCurves = new List<(int, int, BrepEdge, List<int>)>();
            foreach (var kv in syntheticBrepsSeamEdgeTrimsMap){
                foreach (var ed in kv.Value){
                    int edgeIndex = ed.Item1;
                    BrepEdge brepEdge = ed.Item2;
                    List<int> edgeTrims = ed.Item3;
                    brepsSeamCurves.Add((kv.Key, edgeIndex, brepEdge, edgeTrims));
                }
            }

            // The 3D points of each split curve at its parameters; this is also what the out
            // parameter returns.
            var splitCurvesPolylinePoints = splitCurvesPolylinePointParams
                .Select((ps, c) => ps.Select(p => splitCurves[c].PointAt(p)).ToList())
                .ToList();

            // For each curve, a lazily evaluated sequence that pairs the curve index with every
            // seam edge's position, edge and trims.
            var splitCurvesPoints0OnSeams = splitCurvesPolylinePoints
                .Select((_, c) => brepsSeamCurves.Select((brepEdge, brepEdgeIndex) => (c, brepEdgeIndex, brepEdge.Item3,
                    brepEdge.Item4)))
                .ToList();

            // Built the same way as the sequence above.
            var splitCurvesPointsNOnSeams = splitCurvesPolylinePoints
                .Select((_, c) => brepsSeamCurves.Select((brepEdge, brepEdgeIndex) => (c, brepEdgeIndex, brepEdge.Item3,
                    brepEdge.Item4)))
                .ToList();

            // Takes the first trim index of each seam entry, so an entry with an empty trim list
            // throws here.
            var splitCurvesSeamsDefaultTrim = splitCurvesSeams
                .Select((splitCurveBrepTrims, c) => splitCurveBrepTrims.Select(brepTrims => brepTrims.Item2[0]).ToList())
                .ToList();

            var splitCurvesBrepsFaces = splitCurvesSeams
                .Select((splitCurveBrepTrims, c) => splitCurveBrepTrims.Select(brepTrims => brepTrims.Item2).ToList())
                .ToList();

            // Compute Projections for End Points
            var splitCurvesBrepsPoints0AllProjections = splitCurvesBreps
                .Select((bs, c) => bs.Select(uvb => Intersection.ProjectPointsToBreps(
                    new List<Brep>() { uvBreps[uvb] },
                    new List<Point3d>() { splitCurvesPolylinePoints[c][0] },
                    Vector3d.ZAxis, 1000d).ToList()).ToList()
                ).ToList();

            // Same as above, for the last sampled point of each curve.
            var splitCurvesBrepsPointsNAllProjections = splitCurvesBreps
                .Select((bs, c) => bs.Select(uvb => Intersection.ProjectPointsToBreps(
                    new List<Brep>() { uvBreps[uvb] },
                    new List<Point3d>() { splitCurvesPolylinePoints[c][splitCurvesPolylinePoints[c].Count - 1] },
                    Vector3d.ZAxis, 1000d).ToList()).ToList()
                ).ToList();

            // One empty list per input brep, which is filled through the brep index.
            var uvBrepPolylines = breps.Select(_ => new List<Polyline>()).ToList();

            // For each splitCurve
            for (var c = 0; c < splitCurves.Count; c++)
            {
                var splitCurveProjectionBreps = splitCurvesBreps[c];
                var splitCurveIsSeam = splitCurvesIsSeam[c];
                if (splitCurveIsSeam)
                {
                    // For seam curves, these three lists line up index by index: entry i, its
                    // first trim and its full trim list.
                    var splitCurveSeamBrepTrims = splitCurvesSeams[c];
                    var splitCurveSeamBrepTrimUsed = splitCurvesSeamsDefaultTrim[c];
                    var splitCurveSeamsFaces = splitCurvesBrepsFaces[c];
                    for (var i = 0; i < splitCurveSeamBrepTrims.Count; i++)
                    {
                        var defaultTrim = splitCurveSeamBrepTrimUsed[i];
                        var brep = splitCurveSeamBrepTrims[i].Item1;
                        // These points stay in the curve's own space and are not moved to the UV
                        // brep.
                        var splitCurvePolylinePoints = splitCurvesPolylinePointParams[c]
                            .Select(p => p)
                            .ToList()
                            .Select(p => splitCurves[c].PointAt(p))
                            .ToList();

                        uvBrepPolylines[brep].Add(new Polyline(splitCurvePolylinePoints));
                        
                        // Adds one more polyline per trim index in the entry, built from the same
                        // parameters, so an entry with k trims yields k + 1 polylines in total.
                        foreach (var trim in splitCurveSeamsFaces[i])
                        {
                            var splitCurvePolylinePointsShifted = splitCurvesPolylinePointParams[c]
                                .Select(p => p)
                                .ToList()
                                .Select(p => splitCurves[c].PointAt(p))
                                .ToList();

                            var shiftedPolyline = new Polyline(splitCurvePolylinePointsShifted);
                        
                            uvBrepPolylines[brep].Add(shiftedPolyline);
                        }
                    }
                }

                // Every curve, seam or not, then adds one moved polyline per brep it is listed
                // for.
                splitCurvesBreps[c]
                    .Select((b, i) => new { b, i })
                    .ToList()
                    .ForEach(bi =>
                    {
                        // The index picks 0 for even c and 1 for odd c; for example, c = 3 gives
                        // 1.
                        UVMeshAdder(bi.b, new int[] { 0, 1 }[c % 2]);

                    });

                // Local function that captures the loop's c, so it reads the current curve.
                void UVMeshAdder(int brep, int endIndex)
                {
                    TrimAddPolylineFromCurve(brep, splitCurves[c],
                        splitCurvesPolylinePointParams[c].Select(p => p).ToList());
                }

                // The curve's points at the parameters, moved to the UV brep, as a polyline of it.
                void TrimAddPolylineFromCurve(int brep, Curve curve, List<double> ts) =>
                    uvBrepPolylines[brep].Add(new Polyline(ts.Select(t =>
                        PointUtils.TransferPointBetweenBreps(breps[brep], uvBreps[brep], curve.PointAt(t)))));
            }

            // The out points are the unmoved 3D samples, not the UV-space ones.
            outSplitCurvesPolylinePoints = splitCurvesPolylinePoints;
            return uvBrepPolylines;
        }
    }
}
