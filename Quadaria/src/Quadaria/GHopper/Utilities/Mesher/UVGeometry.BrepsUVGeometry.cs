/*
 * Turns a set of Breps with optional guide curves and points into per-Brep UV outlines and points,
 * along with the 3D geometry behind them. The first method splits the Breps into single-face Breps
 * with UV counterparts. It then gathers edges, optional pairwise intersection curves and user
 * curves into one base-curve list with parallel Brep and trim index lists. It shatters those
 * curves, samples them into UV polylines, attaches the isolated points, and fills every out
 * parameter from a shared UVResources state. The second method chooses a curve-based or
 * point-based routine from the options and passes its outputs through.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry.Intersect;

namespace Quadaria.GHopper.Utilities.Mesher
{
    /// <summary>
    /// Methods for geting the UV geometry of Breps.
    /// </summary>
    public static partial class UVGeometry
    {
        /// <summary>
        /// Get the 3D and UV geometries of Breps.
        /// </summary>
        /// <param name="inputBreps"></param>
        /// <param name="inputCurves"></param>
        /// <param name="inputPoints"></param>
        /// <param name="refinement"></param>
        /// <param name="breps3D"></param>
        /// <param name="breps2D"></param>
        /// <param name="userCurvesPolylines"></param>
        /// <param name="baseCurves3D"></param>
        /// <param name="baseCurvesBrepsIndices"></param>
        /// <param name="curves3D"></param>
        /// <param name="shatterCurves3D"></param>
        /// <param name="shatterCurvesPoints3D"></param>
        /// <param name="info"></param>
        /// <param name="uvProjectionMethod"></param>
        /// <param name="intersectBreps"></param>
        /// <param name="stitchSeams"></param>
        /// <param name="epsilon"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static List<(List<Polyline> uvPolylines, List<Point3d> uvPoints)> 
            BrepsUVCurvesBackup
        (
            List<Brep> inputBreps,
            List<Curve> inputCurves,
            List<Point3d> inputPoints,
            MeshRefinement refinement,
            out List<Brep> breps3D,
            out List<Brep> breps2D,
            out List<List<Polyline>> userCurvesPolylines,
            out List<Curve> baseCurves3D,
            out List<List<int>> baseCurvesBrepsIndices,
            out List<Curve> curves3D,
            out List<Curve> shatterCurves3D,
            out List<List<Point3d>> shatterCurvesPoints3D,
            out string info,
            UVProjectionMethod uvProjectionMethod = UVProjectionMethod.Project,
            bool intersectBreps = true,
            bool stitchSeams = true,
            double epsilon = 0.001
        )
        {
            // Collects the Breps, UV Breps, split curves and their index maps, so that helper
            // methods such as BrepPointsToUV and SplitCurveBreps can read them after each step
            // fills them in.
            var state = new UVResources();

            state.refinement = refinement;

            info = string.Empty;
            // Checked before any geometry work, so an invalid density fails fast instead of
            // part-way through.
            if (state.refinement.density <= 0) throw new Exception("mesh resolution must be greater than 0");

            (state.breps, state.uvBreps) = SingleFaceBrepList(inputBreps, uvProjectionMethod, epsilon);
            
            /// Find 3D brep intersections
            List<(Curve, int, int)> intersectionCurves;
            // An empty list keeps the concatenations below valid, so disabling intersections only
            // drops that middle segment of the base curves.
            if (intersectBreps == false) intersectionCurves = new List<(Curve, int, int)>();
            else
            {
                (intersectionCurves, _) = BrepsPairwiseIntersections(state.breps, epsilon);
            }

            /// 1. Find 3D brep edges geometry of each brep
            List<BrepEdge> breps3DEdgesList = state.breps.SelectMany(brep => brep.Edges).ToList();
            /// Cache the brep index of each brep edge
            List<List<int>> edgesBrepIndices = state.breps.SelectMany((brep, i) => brep.Edges.Select(_ => new List<int> { i })).ToList();

            // Each edge's trim indices sit at the same position as the edge in the edge list,
            // which keeps them aligned with edgesBrepIndices.
            List<List<int>> brepEdgesTrimIndices = breps3DEdgesList.Select(edge => edge.TrimIndices().ToList()).ToList();

            List<Curve> intersectionCurves3D = intersectionCurves.Select(e => e.Item1).ToList();
            // An intersection curve belongs to both Breps of the intersecting pair, so it carries
            // two Brep indices.
            List<List<int>> intersectionCurvesBreps = intersectionCurves.Select(e => new List<int> { e.Item2, e.Item3 }).ToList();
            // Intersection curves have no trims, but each still needs an empty entry so the trim
            // list stays parallel to the base curves.
            List<List<int>> intersectionCurvesTrimIndices = intersectionCurves.Select(_ => new List<int>()).ToList();

            (List<Curve> baseCurvesUser3D,
             List<List<int>> userCurvesBreps,
             List<int> userCurveBaseCurveIndices) 
                = AssociateUserCurves(state.breps, inputCurves, 1e-3);

            // User curves have no trims either, and get empty entries for the same alignment
            // reason.
            List<List<int>> userCurvesTrimIndices = baseCurvesUser3D.Select(_ => new List<int>()).ToList();

            // The order is edges, then intersections, then user curves. The user-curve range
            // computed further down relies on user curves being the last block.
            List<Curve> baseCurves = breps3DEdgesList.Concat(intersectionCurves3D).Concat(baseCurvesUser3D).ToList();
            /// The brepindex for each base curve.
            state.baseCurvesBreps = edgesBrepIndices.Concat(intersectionCurvesBreps).Concat(userCurvesBreps).ToList();
            // Built in the same edge, intersection, user order as the base curves, so index i in
            // all three lists refers to the same curve.
            state.baseCurvesTrimIndices = brepEdgesTrimIndices.Concat(intersectionCurvesTrimIndices).Concat(userCurvesTrimIndices).ToList();

            /// 3. Shatter base curves and get base curve replacements
            (state.splitCurves, state.splitCurvesBaseCurves) = ShatterCurves.SmartShatterCurves(baseCurves, state.baseCurvesBreps, epsilon);

            
            /// 4. Calculate isolated points and their breps
            List<Point3d> isolatedPoints = PointUtils.GetCurveIsolatedPoints(inputPoints, state.splitCurves);
            
            // A point can lie on more than one Brep, so each point gets a list of Brep indices
            // within a 0.001 tolerance.
            List<List<int>> pointsInBreps = MapPointsToBreps(isolatedPoints, state.breps, 0.001);
            // One empty bucket per Brep, so Breps without points still yield an empty list.
            List<List<Point3d>> brepIsolatedPoints = state.breps.Select(_ => new List<Point3d>()).ToList();
            // Inverts the point-to-Brep mapping into a Brep-to-points mapping. A point on two
            // Breps goes into both buckets.
            for (int ip = 0; ip < pointsInBreps.Count; ip++)
            {
                foreach (int bip in pointsInBreps[ip])
                {
                    brepIsolatedPoints[bip].Add(isolatedPoints[ip]);
                }
            }

            // Converts each Brep's points into that Brep's UV space, one list per Brep in Brep
            // order.
            state.brepsIsolatedPoints2D = brepIsolatedPoints.Select(state.BrepPointsToUV).ToList();

            /// Get each curve's brep indices
            List<List<int>> brepsIndicesWithDuplicates 
                = state.splitCurvesBaseCurves.Select(state.SplitCurveBreps).ToList();
            // A split curve inherited from several base curves can list the same Brep more than
            // once. For example, [3, 3, 5] becomes the set {3, 5}.
            List<List<int>> brepIndices 
                = brepsIndicesWithDuplicates
                    .Select(indices => 
                        indices.ToHashSet().ToList()).ToList();

             
            // Pairs each of the curve's Breps with the trims it touches. The duplicates are
            // removed in the next step.
            List<List<(int brep, int trim)>> curvesBrepsTrims 
                = brepIndices.Select(state.CurveBrepsTrims).ToList();
            List<List<(int brep, int trim)>> curvesUniqueBrepsTrims 
                = curvesBrepsTrims.Select(
                    curveBrepTrims => new HashSet<(int brep, int trim)>(curveBrepTrims).ToList()).ToList();
            /// This is the list of (curve brep, list of brep trims)
            /// for the breps that a curve meets at more than one trim.
            List<List<(int Brep, List<int> trims)>> curvesBrepsUniqueTrims
                = curvesUniqueBrepsTrims.Select(curveBrepsTrims =>
                {
                    // Two passes are used. The first finds the Breps that occur more than once,
                    // and the second gathers only those Breps' trims.
                    var brepsSeen = new HashSet<int>();
                    var brepsWithDuplicates = new HashSet<int>();
                    /// Find breps that appear multiple times 
                    foreach ((int brepIndex, _) in curveBrepsTrims)
                    {
                        if (brepsSeen.Contains(brepIndex))
                        {
                            brepsWithDuplicates.Add(brepIndex);
                        }
                        brepsSeen.Add(brepIndex);
                    }

                    // Example: the pairs (2,0), (2,4), (5,1) give a duplicate set of {2}. The
                    // result is then [(2, [0, 4])], and Brep 5 is left out.
                    var brepsAndTrims = new Dictionary<int, HashSet<int>>();
                    /// Create a slot in each duplicate brep set
                    brepsWithDuplicates.ToList().ForEach(b => brepsAndTrims.Add(b, new HashSet<int>()));
                    /// Fill the slots
                    foreach ((int brepIndex, int trimIndex) in curveBrepsTrims)
                    {
                        if (brepsWithDuplicates.Contains(brepIndex))
                        {
                            brepsAndTrims[brepIndex].Add(trimIndex);
                        }
                    }

                    var result = new List<(int, List<int>)>();
                    foreach (var kv in brepsAndTrims)
                    {
                        result.Add((kv.Key, kv.Value.ToList()));
                    }
                    return result;
                }).ToList();

            /// Get the curves' lengths for deciding the number of points to sample
            List<List<double>> curveLengths = state.splitCurves.Select(state.CurveParameters).ToList();

            
            // Both are initialised because only the branch that runs assigns its out list. The
            // other list stays empty.
            var breps3DPolylinePoints = new List<List<Point3d>>();
            var breps3DStitchedPolylinePoints = new List<List<Point3d>>();
            /// Create the uv points
            var brepsPolylines = stitchSeams == true
                ? MakeUVBrepPolylines(state.breps, state.uvBreps, breps3DEdgesList, brepEdgesTrimIndices, edgesBrepIndices, 
                    state.splitCurves, brepIndices, curvesUniqueBrepsTrims, curvesBrepsUniqueTrims,
                    curveLengths, out breps3DStitchedPolylinePoints)
                : MakeUVBrepPolylinesSimple(state.breps, state.uvBreps, state.splitCurves, brepIndices, curveLengths,
                    out breps3DPolylinePoints);
            // Takes the 3D points from whichever polyline builder ran above.
            List<List<Point3d>> brepsPolylinePoints = stitchSeams == true ? breps3DStitchedPolylinePoints : breps3DPolylinePoints;
            
            // Each Brep's polylines are combined with its isolated UV points, so the result is
            // indexed by Brep in the same order as state.breps.
            List<(List<Polyline> uvPolylines, List<Point3d> uvPoints)> 
                brepsUVPolylinesAndPoints = brepsPolylines.Select(state.OutlinesWithIsolatedPoints).ToList();
            
            // User curves are the final block of base curves. For example, with 10 edges, 2
            // intersections and 3 user curves, the base-curve count is 15 and the indices are 12,
            // 13 and 14.
            state.userBaseCurvesIndices = Enumerable.Range(baseCurves.Count - baseCurvesUser3D.Count, baseCurvesUser3D.Count).ToList();

            /// Dictionary used to match user curve base curve index to user curve # and back  
            var userBaseCurvesDictionary = new Dictionary<int, int>();
            for(int i = 0; i < state.userBaseCurvesIndices.Count; i++)
            {
                // Maps a base-curve index back to its position among the user curves, for example
                // 12 to 0. The keys come from a range, so Add never sees a duplicate key.
                userBaseCurvesDictionary.Add(state.userBaseCurvesIndices[i],i);
            }

            var userBaseCurvesSet = new HashSet<int>(state.userBaseCurvesIndices);
            
            List<int> userBaseCurveBrepIndices = userCurveBaseCurveIndices.Select(state.UserCurveSplitIndex).ToList();
            
            // One list per input curve, so an input curve that produced no split pieces still has
            // an empty entry.
            userCurvesPolylines
                = inputCurves.Select(_ => new List<Polyline>())
                    .ToList();
            for(int i = 0; i < state.splitCurves.Count; i++)
            {
                // A split curve can come from several base curves. Only the ones that are user
                // curves matter here.
                List<int> intersectionIndices
                    = userBaseCurvesSet.Intersect(state.splitCurvesBaseCurves[i]).ToList();

                if(intersectionIndices.Any())
                {
                    // The 3D polyline is built once from the sampled parameters and added to every
                    // input curve the split curve came from.
                    var polyline = new Polyline(curveLengths[i].Select(t => state.splitCurves[i].PointAt(t)));

                    foreach (int ii in intersectionIndices)
                    {
                        // Example: base curve 13 gives user number 1. Then
                        // userCurveBaseCurveIndices[1] gives the input curve whose list receives
                        // the polyline.
                        int userBaseCurveNumber = userBaseCurvesDictionary[ii];
                        int inputCurveIndex = userCurveBaseCurveIndices[userBaseCurveNumber];
                        
                        userCurvesPolylines[inputCurveIndex].Add(polyline);
                    }
                }
            }

            // Returns extra UV polylines per Brep, indexed the same way as
            // brepsUVPolylinesAndPoints.
            var missingIntersectionPolylines = BrepsMissingTrims(state.breps, state.uvBreps, brepsUVPolylinesAndPoints);

            for(int bi = 0; bi < missingIntersectionPolylines.Count; bi++)
            {
                // Indexing the list returns a copy of the tuple, but that copy holds the same List
                // reference, so AddRange updates the stored result.
                brepsUVPolylinesAndPoints[bi].uvPolylines.AddRange(missingIntersectionPolylines[bi]);
            }
        
            // This output and curves3D point to the same list object.
            shatterCurves3D = state.splitCurves;
            shatterCurvesPoints3D = brepsPolylinePoints;
            curves3D = state.splitCurves;
            baseCurvesBrepsIndices = state.baseCurvesBreps;
            baseCurves3D = baseCurves;

            breps3D = state.breps;
            breps2D = state.uvBreps;

            return brepsUVPolylinesAndPoints;
        }
        public static List<(List<Polyline> uvPolylines, List<Point3d> uvPoints)> BrepsUVGeometry
        (
            List<Brep> inputBreps,
            List<Curve> inputCurves,
            List<Point3d> inputPoints,
            MeshRefinement refinement,
            MeshBreps.Options options,
            out string info,
            out List<Brep> breps3D,
            out List<Brep> breps2D,
            out List<List<Polyline>> curvesPolylines3D,
            out List<List<Point3d>> shatterCurvesPoints3D,
            out List<Curve> shatterCurves3D,
            out List<Curve> curves3D,
            out List<List<int>> baseCurvesBrepsIndices,
            out List<Curve> baseCurves)
        {
            // Receives the info string of the called routine, which is appended to info.
            info = String.Empty;
            string bi = String.Empty;
            //outputs controls
            breps3D = new List<Brep>() { };
            breps2D = new List<Brep>() { };
            curvesPolylines3D = new List<List<Polyline>>() { };
            shatterCurvesPoints3D = new List<List<Point3d>>() { };
            shatterCurves3D = new List<Curve>() { };
            curves3D = new List<Curve>() { };
            baseCurvesBrepsIndices = new List<List<int>>() { };
            baseCurves = new List<Curve>() { };

            // The input geometry type chooses between the curve-based and point-based routines.
            // Both get the same projection, intersection, stitching and epsilon options.
            switch (options.meshInputGeometryType)
            {
                case MeshInputGeometryType.PointsAndCurves:
                    var brepsPointsPolyline =
                        BrepsUVCurves(inputBreps, inputCurves, inputPoints, refinement,
                        out breps3D, out breps2D, out curvesPolylines3D, out baseCurves, out baseCurvesBrepsIndices,
                        out curves3D, out shatterCurves3D, out shatterCurvesPoints3D, out bi,
                        uvProjectionMethod: options.uvProjectionMethod, 
                        intersectBreps: options.intersectBreps, 
                        stitchSeams: options.stitchSeams, 
                        epsilon: options.epsilon);
                    info += bi;
                    return brepsPointsPolyline;
                case MeshInputGeometryType.Points:
                    var brepsPointsOnlyPolyline =
                        BrepsUVPoints(inputBreps, inputCurves, inputPoints, refinement,
                        out breps3D, out breps2D, out curvesPolylines3D, out baseCurves, out baseCurvesBrepsIndices,
                        out curves3D, out shatterCurves3D, out shatterCurvesPoints3D, out bi,
                        uvProjectionMethod: options.uvProjectionMethod, intersectBreps: options.intersectBreps,
                        stitchSeams: options.stitchSeams, epsilon: options.epsilon);
                    info += bi;
                    return brepsPointsOnlyPolyline;
            }

            // Reached only for geometry types the switch does not handle. All outputs stay at the
            // empty values set above.
            return new List<(List<Polyline> uvPolylines, List<Point3d> uvPoints)>() { };
        }
    }
}
