/*
 * Splits a set of Rhino curves where they cross, then breaks groups of overlapping collinear
 * curves into pieces that no longer overlap. SmartShatterCurves drives the path: it finds
 * intersections with IntersectAllCurves, splits curves at point hits with SplitAndMapCurves,
 * intersects the pieces again, and groups real overlaps into BFS trees with
 * MakeConnectedComponentLookup and MinimumSpanningTrees. ShatterOverlappingCollinearCurves then
 * handles each tree. It orients every curve against the tree root, orders curve endpoints with a
 * directed graph and TopologicalSort, clusters coincident endpoints, and cuts one curve per span
 * between clusters. Endpoints share one signed encoding: c means curve c at Domain.T0 and ~c
 * (always negative) means it at Domain.T1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Geometry.Intersect;

namespace Quadaria.GHopper.Utilities.Mesher
{
    /// <summary>
    /// Stateless helpers; every method works only on its arguments, and curves are referred to by
    /// their index in the list passed in.
    /// </summary>
    public static class ShatterCurves
    {
        #region exceptions
        /// <summary>
        /// Builds the edge list whose topological order gives the order of all endpoints of one
        /// overlap tree along the root curve's direction. It adds, in turn: each curve's own
        /// start-before-end edge, edges for every overlapping pair, edges between partners that do
        /// not overlap each other, and finally end-to-start edges between curves that come one
        /// after the other without overlapping. curveDirection must hold an entry for every index
        /// in the tree.
        /// </summary>
        public static List<(int, int)> MakeDirectedEdges(List<Curve> curves, List<List<BFTreeNode>> tree, List<(IntersectionEvent intersection, int indexA, int indexB)> intersections, Dictionary<int, bool> curveDirection, out string info)
        {
            info = string.Empty;
            // Sorting only makes the order in which edges are added the same from run to run.
            var uniqueIndices = tree.SelectMany(row => row.Select(node => node.index)).ToList();
            uniqueIndices.Sort();
            var overlaps = intersections.Where(el => el.intersection.IsOverlap).ToList();
            // Keeps only overlap events whose two curves both belong to this tree.
            var curvesInTree = IntersectionsSubset(uniqueIndices, overlaps);
            var intersectionsLookup = MakeIntersectionLookup(curvesInTree);

            // list of edges that construct a DAG (directed acyclic graph)
            // edges between endpoints (not inner nodes)
            var directedEdges = new List<(int, int)>();
            // add each curve's direction, endpoint _to_ ~endpoint
            uniqueIndices.Where(c => curveDirection[c] == true)
                .ToList()
                .ForEach(c => directedEdges.Add((c, ~c)));
            // A curve running with the root (true) puts T0 (c) before T1 (~c); a reversed curve
            // meets T1 first along the root direction, so its edge is (~c, c). Example: curve 3
            // reversed gives (-4, 3).
            uniqueIndices.Where(c => curveDirection[c] == false)
                .ToList()
                .ForEach(c => directedEdges.Add((~c, c)));
           
            // find edge cases, go through every pairs and add proper directed edges
            foreach (var el in curvesInTree)
            {
                var (inter, curveAIndex, curveBIndex) = el;
                var directionMatch = curveDirection[curveAIndex] == curveDirection[curveBIndex];
                // Each curve of an overlapping pair must begin before the other ends.
                directedEdges.AddRange(MakeOverlappingPairOppositeEndpointEdges(curveAIndex, curveBIndex, directionMatch, curveDirection[curveAIndex]));
                // Orders the two starts and the two ends, judged by which of them lie inside the
                // overlap interval.
                directedEdges.AddRange(MakeOverlappingPairSimilarEndpointEdges(curveAIndex, curveBIndex, curveDirection[curveAIndex], curveDirection[curveBIndex], curves[curveAIndex].Domain, curves[curveBIndex].Domain, inter.OverlapA, inter.OverlapB, out var found));
                if (found)
                {
                    // Set when both starts or both ends lie outside the overlap; the message is
                    // appended to info.
                    info += "\nWARNING: rare exception found. two overlapping curves gradually diverge.\n";
                }
            }
            
            // get curves that have more than one connection/intersection to other curves
            var tempLookup = new Dictionary<int, List<(IntersectionEvent intersection, int indexA, int indexB)>>();
            foreach (var c in uniqueIndices)
            {
                // Collects every overlap that involves curve c; a curve with two or more partners
                // may need those partners ordered along it.
                var el = curvesInTree.Where(inter => inter.indexA == c || inter.indexB == c).ToList(); 
                if (el.Count > 1)
                {
                    tempLookup.Add(c, el);
                }
            }

            // create edges for each multi-intersein curve
            var othersLookup = new Dictionary<int, List<int>>();
            var othersIntervalsLookup = new Dictionary<int, List<Interval>>();
            foreach (var el in tempLookup)
            {
                // For each such curve, the partner indices and, in the same order, the overlap
                // interval measured on this curve's own parameter.
                othersLookup.Add(el.Key, el.Value.Select(inter => inter.indexA == el.Key ? inter.indexB : inter.indexA).ToList());
                othersIntervalsLookup.Add(el.Key, el.Value.Select(inter => inter.indexA == el.Key ? inter.intersection.OverlapA : inter.intersection.OverlapB).ToList());
            }
            foreach (var el in tempLookup.Keys)
            {
                // for each multi-intersect curve (of current overlapping tree)
                var currOthers = othersLookup[el];
                var currOthersIntervals = othersIntervalsLookup[el];
                // Visits each unordered pair (i, j) of partners once.
                for (int i = 0; i < currOthersIntervals.Count - 1; i++)
                {
                    var index1 = currOthers[i];
                    for (var j = i + 1; j < currOthersIntervals.Count; j++)
                    {
                        var index2 = currOthers[j];
                        // if the intersections between these two curves don't belong to the same curve
                        if (!intersectionsLookup.ContainsKey($"{index1} {index2}"))
                        {
                            // Partners that overlap each other are already ordered by their own
                            // pair edges, so only disjoint partners get here.
                            var len1 = currOthersIntervals[i];
                            var len2 = currOthersIntervals[j];
                            // Compares where each overlap begins on the shared curve. Example:
                            // partner 5 covers [0,2] and partner 8 covers [3,6] on a forward
                            // curve, so order1 is true and the four edges 5→8, 5→~8, ~5→8 and
                            // ~5→~8 put every endpoint of 5 before every endpoint of 8.
                            var order1 = len1.T0 < len2.T0;
                            if (curveDirection[el] == true)
                            {
                                directedEdges.Add(order1 ? (index1, index2) : (index2, index1));
                                directedEdges.Add(order1 ? (index1, ~index2) : (~index2, index1));
                                directedEdges.Add(order1 ? (~index1, index2) : (index2, ~index1));
                                directedEdges.Add(order1 ? (~index1, ~index2) : (~index2, ~index1));
                            }
                            else
                            {
                                // On a reversed curve, increasing parameter runs against the root
                                // direction, so the same comparison yields the opposite order.
                                directedEdges.Add(order1 ? (index2, index1) : (index1, index2));
                                directedEdges.Add(order1 ? (index2, ~index1) : (~index1, index2));
                                directedEdges.Add(order1 ? (~index2, index1) : (index1, ~index2));
                                directedEdges.Add(order1 ? (~index2, ~index1) : (~index1, ~index2));
                            }
                        }
                    }
                }
            }
            
            // get the sorting + any info about problems w/ stupid edge cases
            var sorting = TopologicalSort(directedEdges)
                .Where(n => n < 0 ? !curveDirection[~n] : curveDirection[n]) // only take oriented points
                .Select(n => n < 0 ? ~n : n) // revert to single indices
                .ToList();

            // connect each curve's end to the start of every later curve that doesn't overlap it
            for (int i = 0; i < sorting.Count - 1; i++)
            {
                // The sort above keeps only each curve's start along the root direction (c if
                // forward, ~c if reversed) and turns it back into a plain index, which gives the
                // curves in order of their start. This loop then takes each curve in that order
                // together with every curve sorted after it.
                var current = sorting[i];
                var currentDirection = curveDirection[current];
                var nonOverlapping = new List<int>();
                for (var j = i + 1; j < sorting.Count; j++)
                {
                    var later = sorting[j];
                    if (!intersectionsLookup.ContainsKey($"{current} {later}"))
                    {
                        nonOverlapping.Add(later);
                    }
                }
                // The node at which the current curve ends along the root direction: ~current when
                // forward, current when reversed.
                var from = currentDirection ? ~current : current;
                // Makes each later non-overlapping curve start after the current one ends, which
                // keeps endpoints of disjoint runs from interleaving.
                var newEdges = nonOverlapping.Select(b => curveDirection[b] ? b : ~b).ToList()
                    .Select(to => (from, to))
                    .ToList();
                directedEdges.AddRange(newEdges);
            }

            // The caller sorts this list again, now including the end-to-start edges added above.
            return directedEdges;
        }
        # endregion
        /// <summary>
        /// Groups consecutive entries of an already ordered endpoint list that lie on the same
        /// spot. The test is greedy and compares only against the first point of the current
        /// cluster. The threshold is 2 * epsilon, and a cluster never holds two endpoints of the
        /// same curve.
        /// </summary>
        public static List<List<int>> ClusterSimilarEndpoints(List<Curve> curves, List<int> endpoints, double epsilon = 0.001)
        {
            // Turns each signed endpoint into its 3D point: c reads Domain.T0 and ~c reads
            // Domain.T1.
            var pts = endpoints.Select(e => { var index = e < 0 ? ~e : e; var time = e < 0 ? curves[index].Domain.T1 : curves[index].Domain.T0; return curves[index].PointAt(time); }).ToList();
            var indices = endpoints.Select(e => e < 0 ? ~e : e).ToList();

            // cluster all endpoints which are within distance epsilon of each other while also not being friends with OR equal to each other
            var clusters = new List<List<int>>();
            var currentIndex = 0;
            while (currentIndex < pts.Count)
            {
                // Each cluster is seeded by the next unclaimed endpoint.
                var cluster = new List<int>() { endpoints[currentIndex] };
                var currPt = pts[currentIndex];
                // Tracks the curves already in this cluster, so a very short curve cannot have its
                // start and end merged into one cluster.
                var currClusterIndices = new HashSet<int>() { indices[currentIndex]};
                currentIndex++;
                // Example: ordered endpoints [2, 5, ~2] where 2 and 5 are 0.0005 apart with
                // epsilon 0.001 give clusters [[2, 5], [~2]].
                while (currentIndex < pts.Count && !currClusterIndices.Contains(indices[currentIndex]) && currPt.DistanceTo(pts[currentIndex]) < epsilon * 2)
                {
                    cluster.Add(endpoints[currentIndex]);
                    currClusterIndices.Add(indices[currentIndex]);
                    currentIndex++;
                }
                clusters.Add(cluster);
            }

            return clusters;
        }

        /// <summary>
        /// Turns ordered endpoint clusters into the set of curves that are present between each
        /// cluster and the next. Returns one list per gap between clusters, so n clusters give n -
        /// 1 lists, and fewer than two clusters give none.
        /// </summary>
        public static List<List<int>> GetCurvesBetweenEndpoints(List<List<int>> endpointClusters)
        {
            if (endpointClusters.Count < 2)
                return new List<List<int>>();
            // A curve index toggles: its first appearance (its start) adds it, and its second (its
            // end) removes it. This relies on every curve appearing exactly twice overall.
            var activeIndices = new HashSet<int>();
            var endpointClustersUnsigned = endpointClusters.Select(cluster => cluster.Select(c => c < 0 ? ~c : c).ToList()).ToList();
            var result = new List<List<int>>();
            foreach (var cluster in endpointClustersUnsigned)
            {
                foreach (var index in cluster)
                {
                    if (!activeIndices.Contains(index))
                    {
                        activeIndices.Add(index);
                    }
                    else
                    {
                        activeIndices.Remove(index);
                    }
                }
                // Example: clusters [[0,1],[~0],[~1]] become [[0,1],[0],[1]], so the snapshots are
                // {0,1}, {1} and {}.
                result.Add(activeIndices.ToList());
            }

            // After the last cluster every curve must have ended; a curve still open means the
            // endpoint data were inconsistent.
            if (result[result.Count - 1].Count != 0)
                throw new Exception("bad data, curve began with no ending");
            // The final empty snapshot describes nothing after the last endpoint, so it is
            // dropped.
            result.RemoveAt(result.Count - 1);
            return result;
        }

        /// <summary>
        /// Returns the two edges that make each curve of an overlapping pair begin before the other
        /// one ends. "Begin" and "end" are taken along the root direction, so which signed node
        /// stands for each depends on the two orientations.
        /// </summary>
        public static List<(int, int)> MakeOverlappingPairOppositeEndpointEdges(int a, int b, bool directionMatch, bool directionA)
        {
            // Both run the same way: when forward, starts are a and b and ends are ~a and ~b; when
            // reversed, these swap.
            if (directionMatch)
            {
                if (!directionA)
                    return new List<(int, int)>()
                    {
                        (~b, a),
                        (~a, b)
                    };
                return new List<(int, int)>()
                {
                    (a, ~b),
                    (b, ~a)
                };
            }
            // Orientations differ. If a is reversed, a starts at ~a and ends at a while b starts
            // at b and ends at ~b, so the edges are b before a and ~a before ~b.
            if (!directionA)
                return new List<(int, int)>()
                {
                    (b, a),
                    (~a, ~b)
                };
            return new List<(int, int)>()
            {
                (a, b),
                (~b, ~a)
            };
        }

        /// <summary>
        /// Orders the two starts against each other and the two ends against each other. An
        /// endpoint that lies inside its curve's overlap interval is met no sooner than the other
        /// curve's matching endpoint. edgeCaseFound reports pairs where neither start, or neither
        /// end, lies in the overlap.
        /// </summary>
        public static List<(int, int)> MakeOverlappingPairSimilarEndpointEdges(int a, int b, bool directionA, bool directionB, Interval domainA, Interval domainB, Interval overlapA, Interval overlapB, out bool edgeCaseFound)
        {
            // Parameters of each curve's start and end along the root direction; for a reversed
            // curve the start is Domain.T1.
            var (rangeAstart, rangeAend) = directionA == true ? (domainA.T0, domainA.T1) : (domainA.T1, domainA.T0)  ;
            var (rangeBstart, rangeBend) = directionB == true ? (domainB.T0, domainB.T1) : (domainB.T1, domainB.T0);

            // Signed nodes for those same start (minus) and end (plus) positions.
            var (aminus, aplus) = directionA == true ? (a, ~a) : (~a, a);
            var (bminus, bplus) = directionB == true ? (b, ~b) : (~b, b);

            var (aInRangeMinus, aInRangePlus) = (overlapA.IncludesParameter(rangeAstart), overlapA.IncludesParameter(rangeAend));
            var (bInRangeMinus, bInRangePlus) = (overlapB.IncludesParameter(rangeBstart), overlapB.IncludesParameter(rangeBend));

            var edges = new List<(int, int)>();

            // Only b's start lies inside the overlap, so a began earlier and its start must come
            // before b's.
            if (!aInRangeMinus && bInRangeMinus) // will never be run in the case of equal parameterization
                edges.Add((aminus, bminus));
            if (aInRangeMinus && !bInRangeMinus) // will never be run in the case of equal parameterization
                edges.Add((bminus, aminus));

            if (aInRangePlus && !bInRangePlus)  // will never be run in the case of equal parameterization
                edges.Add((aplus, bplus));
            if (!aInRangePlus && bInRangePlus) // will never be run in the case of equal parameterization
                edges.Add((bplus, aplus));

            // Both starts inside the overlap means they coincide, so edges go both ways;
            // TopologicalSort marks a node visited before it recurses, so this two-node cycle does
            // not recurse forever.
            if (aInRangeMinus && bInRangeMinus)
            {
                edges.Add((aminus, bminus));
                edges.Add((bminus, aminus));
            }
            if (aInRangePlus && bInRangePlus)
            {
                edges.Add((aplus, bplus));
                edges.Add((bplus, aplus));
            }
            
            // When both starts, or both ends, fall outside the overlap, no edge orders them here.
            edgeCaseFound = (!aInRangeMinus && !bInRangeMinus) || (!aInRangePlus && !bInRangePlus);

            return edges;
        }

        /// <summary>
        /// Filters intersections to those whose two curve indices are both in indices; a HashSet
        /// keeps each membership test constant-time.
        /// </summary>
        public static List<(IntersectionEvent intersection, int indexA, int indexB)> IntersectionsSubset(List<int> indices, List<(IntersectionEvent intersection, int indexA, int indexB)> intersections)
        {
            var indexHash = new HashSet<int>();
            foreach (int index in indices)
            {
                indexHash.Add(index);
            }

            return intersections.Where(el => indexHash.Contains(el.indexA) && indexHash.Contains(el.indexB)).ToList();
        }

        /// <summary>
        /// intersection endpoints (where intersectionEvent.ParameterA refers to overlap from index A's ParameterB to somewhere along index B)
        /// is useful for determining direction from one curve to the other (in the case of overlaps, where the order of overlaps across both curves is different)
        /// this is nasty hacky code, due to how the key is required to always be of the smaller index's value first
        /// </summary>
        public static Dictionary<string, (IntersectionEvent intersection, int indexA, int indexB)> MakeIntersectionLookup(List<(IntersectionEvent intersection, int indexA, int indexB)> intersections)
        {
            // Keys are "a b" strings and are stored in both orders, so a lookup works whichever
            // curve was indexA. When a pair has several events, the last one in the list is the
            // one kept.
            var lookup = new Dictionary<string, (IntersectionEvent intersection, int indexA, int indexB)>();
            intersections.ForEach(el =>
            {
                lookup[$"{el.indexA} {el.indexB}"] = el;
            });
            intersections.ForEach((el) =>
            {
                lookup[$"{el.indexB} {el.indexA}"] = el;
            });
            return lookup;
        }

        // uses OverlapTree class to find only potentially overlapping pairs instead of trying every pair
        public static List<(IntersectionEvent intersection, int indexA, int indexB)> IntersectAllCurves(List<Curve> curves, List<List<int>> curvesBreps, double epsilon = 0.001)
        {
            // The OverlapTree broad phase returns only pairs of curves whose bounding boxes meet,
            // so exact intersection runs on fewer pairs than all n·(n−1)/2.
            var overlappingPairs = new OverlapTree(curves.Select(obj => obj.GetBoundingBox(false)).ToList()).GetOverlappingPairs();
            var intersections = new List<(IntersectionEvent, int, int)>();
            // An empty curve list yields no intersections.
            if (curves.Count == 0)
                return intersections;
            foreach (var (c, d) in overlappingPairs)
            {
                // GetType compares exact runtime types, so this check applies only when both
                // curves are BrepEdge objects.
                if (curves[c].GetType() == typeof(BrepEdge) && curves[d].GetType() == typeof(BrepEdge))
                {
                    // Pairs are skipped only when curvesBreps has entries for both indices and the
                    // two index lists share a value.
                    if (curvesBreps.Count > Math.Max(c, d))
                    {
                        var brepsCurveC = curvesBreps[c];
                        var brepsCurveD = curvesBreps[d];
                        var sharedBreps = brepsCurveC.Intersect(brepsCurveD);
                        if (sharedBreps.Any())
                        {
                            continue;
                        }
                    }
                }
                // Uses epsilon as the intersection tolerance and ten times epsilon as the overlap
                // tolerance; every event found is stored with the pair's indices.
                var intersect = Intersection.CurveCurve(curves[c], curves[d], epsilon, epsilon * 10);
                if (intersect != null)
                {
                    foreach (var inter in intersect)
                    {
                        intersections.Add((inter, c, d));
                    }
                }
            }

            return intersections;
        }

        /// <summary>
        /// Same result shape as IntersectAllCurves, but it tests every pair i &lt; j directly with
        /// no bounding-box pruning.
        /// </summary>
        public static List<(IntersectionEvent, int, int)> IntersectAllCurvesBackup(List<Curve> curves, List<List<int>> curvesBreps, double epsilon = 0.001)
        {
            var intersections = new List<(IntersectionEvent, int, int)>();
            if (curves.Count == 0)
                return intersections;
            for (int i = 0; i < curves.Count - 1; i++)
            {
                for (int j = i + 1; j < curves.Count; j++)
                {
                    if ((curves[i].GetType() == typeof(BrepEdge)) && (curves[j].GetType() == typeof(BrepEdge)))
                    {
                        if (curvesBreps.Count > Math.Max(i, j))
                        {
                            var brepsCurveC = curvesBreps[i];
                            var brepsCurveD = curvesBreps[j];
                            var sharedBreps = brepsCurveC.Intersect(brepsCurveD);
                            if (sharedBreps.Any())
                            {
                                continue;
                            }
                        }
                    }
                    var intersect = Intersection.CurveCurve(curves[i], curves[j], epsilon, epsilon * 10);
                    if (intersect != null)
                    {
                        foreach (var inter in intersect)
                        {
                            intersections.Add((inter, i, j));
                        }
                    }
                }
            }

            return intersections;
        }

        /// <summary>
        /// Builds one curve per span from GetCurvesBetweenEndpoints, handing SliceCurve the curve
        /// sets of the spans on both sides.
        /// </summary>
        public static List<Curve> MakeCurvesOutOfSegments(List<Curve> curves, Dictionary<int, bool> curveDirection, Dictionary<string, (IntersectionEvent interseciton, int indexA, int indexB)> intersectionsLookup, List<List<int>> segments)
        {
            var curvesResult = new List<Curve>();
            for (int i = 0; i < segments.Count; i++)
            {
                // The first span has no previous span and the last has no next one, so empty lists
                // stand in for them.
                var prev = i == 0 ? new List<int>() : segments[i - 1];
                var curr = segments[i];
                var next = i == segments.Count - 1 ? new List<int>() : segments[i + 1];

                curvesResult.Add(SliceCurve(curves, curveDirection, intersectionsLookup, prev, curr, next));
                
            }

            return curvesResult;
        }

        /// <summary>
        /// Handles one overlap tree: it orients its curves, orders their endpoints, and returns the
        /// pieces that cover each span between coincident endpoints, paired with the curve indices
        /// present in each span.
        /// </summary>
        public static (List<Curve>, List<List<int>>) ShatterOverlappingCollinearCurves(List<Curve> curves, List<List<BFTreeNode>> tree, List<(IntersectionEvent intersection, int indexA, int indexB)> intersections, out string info, double epsilon = 0.001)
        {
            info = string.Empty;
            var uniqueIndices = tree.SelectMany(row => row.Select(node => node.index)).ToList();

            // With fewer than two curves nothing can overlap, so each curve is returned whole with
            // its own index.
            if (uniqueIndices.Count < 2)
            {
                return (uniqueIndices.Select(c => curves[c]).ToList(), uniqueIndices.Select(c => new List<int>() { c }).ToList());
            }

            // Attaches to each tree node the index of the intersection that links it to its
            // parent, which TreeCurvesGlobalDirection needs.
            var overlapTree = TreeToOverlapTree(tree, intersections);
            var overlaps = intersections.Where(el => el.intersection.IsOverlap).ToList();
            var intersectionsLookup = MakeIntersectionLookup(IntersectionsSubset(uniqueIndices, overlaps));
            // true marks curves that run the same way as the tree root.
            var curveDirection = TreeCurvesGlobalDirection(overlapTree, intersections);
            var directedEdges = MakeDirectedEdges(curves, tree, intersections, curveDirection, out _);
            // Sorts all signed endpoints of the tree into their order along the root direction.
            var sorting = TopologicalSort(directedEdges);
            // Clusters endpoints that coincide in space, then lists the curves present between
            // each pair of consecutive clusters.
            var realSegments = GetCurvesBetweenEndpoints(ClusterSimilarEndpoints(curves, sorting, epsilon));
            var resultCurves = MakeCurvesOutOfSegments(curves, curveDirection, intersectionsLookup, realSegments); 
            return (resultCurves, realSegments);
        }
        
        /// <summary>
        /// Entry point. Returns the shattered curves together with, for each result, the list of
        /// original input indices it came from. Results that remain a single plain piece map to a
        /// one-element list.
        /// </summary>
        public static (List<Curve>, List<List<int>>) SmartShatterCurves(List<Curve> inputCurves, List<List<int>> curvesBreps, double epsilon = 0.001)
        {
            // With no intersections at all, every input is returned unchanged with its own index.
            var allIntersections = IntersectAllCurves(inputCurves, curvesBreps, epsilon);

            if (allIntersections.Count == 0)
                return (inputCurves, inputCurves.Select((_, i) => new List<int>() { i }).ToList());
            // Only point hits are split points; overlaps are handled later by the overlap trees.
            var intersectionPoints = allIntersections.Where(el => el.intersection.IsPoint).ToList();

            var (curves, splitCurvesMap) = SplitAndMapCurves(inputCurves, intersectionPoints);

            // Each piece inherits the brep list of the input curve it came from, or an empty list
            // when curvesBreps is shorter.
            var pieceBreps = splitCurvesMap.Select(n => n < curvesBreps.Count ? curvesBreps[n] : new List<int>()).ToList();
            // Pieces are intersected again because splitting changes parameters and overlaps must
            // now be stated per piece.
            var collinears = IntersectAllCurves(curves, pieceBreps, epsilon);
            // Drops overlaps whose interval on either curve has ends judged equal by
            // NumberUtils.EpsilonEquals, so touching pieces are not grouped as overlapping.
            var kept = collinears.Where(el => el.intersection.IsOverlap).Where(el => !NumberUtils.EpsilonEquals(el.intersection.OverlapA.T0, el.intersection.OverlapA.T1, epsilon) &&
                                                                                     !NumberUtils.EpsilonEquals(el.intersection.OverlapB.T0, el.intersection.OverlapB.T1, epsilon)).ToList();

            // Builds an adjacency map of overlapping pieces, from which MinimumSpanningTrees makes
            // one BFS tree per connected group.
            var components = MakeConnectedComponentLookup(kept.Where(el => el.intersection.IsOverlap).Select(el => (el.indexA, el.indexB)).ToList());

            var trees = MinimumSpanningTrees(components);

            // No overlaps left: the pieces are returned, each mapped to the input curve it came
            // from.
            if (trees.Count == 0)
            {
                return (curves, curves.Select((_, i) => new List<int>() { splitCurvesMap[i] }).ToList());
            }
            
            var tempMergeInfo = string.Empty;
            // Each tree is shattered on its own, and Aggregate joins the curve lists and the index
            // lists of all trees in order; trees is non-empty here, which Aggregate without a seed
            // requires.
            var shatteredCurves = trees.Select(tree =>
            {
                var stupidShit = ShatterOverlappingCollinearCurves(curves, tree, kept, out var info, epsilon);
                tempMergeInfo += info;
                return stupidShit;
            }).Aggregate((prev, curr) => (prev.Item1.Concat(curr.Item1).ToList(), prev.Item2.Concat(curr.Item2).ToList()));
            // Pieces that belong to no tree never overlapped anything and are appended unchanged
            // with their own piece index.
            var allTreesCurveIndices = trees.SelectMany(tree => tree.SelectMany(row => row.Select(node => node.index))).ToHashSet();
            var missingCurveIndices = curves.Select((_, i) => i).Where(c => !allTreesCurveIndices.Contains(c)).ToList();
            missingCurveIndices.ForEach(c => shatteredCurves.Item1.Add(curves[c]));
            missingCurveIndices.ForEach(c => shatteredCurves.Item2.Add(new List<int>() { c }));
            // remap the indices only of the unaltered curves and the undocumented curve segments
            shatteredCurves.Item2 = shatteredCurves.Item2.Select(indices => indices.Select(n => splitCurvesMap[n]).ToList()).ToList();
            return shatteredCurves;
        }

        /// <summary>
        /// Returns the part of one curve covering the span whose curves are curr, given the spans
        /// before (prev) and after (next). It picks the first curve of curr and finds its start and
        /// end parameters from where curves join or leave at the span's two boundaries.
        /// </summary>
        public static Curve SliceCurve(List<Curve> curves, Dictionary<int, bool> curveDirection, Dictionary<string, (IntersectionEvent, int, int)> intersectionsLookup, List<int> prev, List<int> curr, List<int> next)
        {
            // helper method for easier access
            double GetIntervalEnd(int curve, int otherCurve, bool whichEnd)
            {
                // Throws KeyNotFoundException when the two curves have no overlap entry in the
                // lookup.
                var (inter, index1, index2) = intersectionsLookup[$"{curve} {otherCurve}"];
                // The overlap interval expressed in this curve's own parameter.
                var overlap = index1 == curve ? inter.OverlapA : inter.OverlapB;
                bool sameOrientation = inter.OverlapA.IsIncreasing == inter.OverlapB.IsIncreasing;
                // The interval ends are first swapped when this curve was indexB and the two
                // overlap intervals run in opposite directions.
                var og = index2 == curve && !sameOrientation ? (overlap.T1, overlap.T0) : (overlap.T0, overlap.T1);
                // Reversed curves swap again, so the first item is the end met first along the
                // root direction; whichEnd true returns it and false returns the other.
                var intervalRanges = curveDirection[curve] ? og : (og.Item2, og.Item1);
                return whichEnd ? intervalRanges.Item1 : intervalRanges.Item2;
            }
            
            // A curve present only in this span both starts and ends at its boundaries, so it
            // already covers the whole span and is returned untrimmed.
            var onlyCurrent = curr.Except(prev).Except(next).ToList();
            if (onlyCurrent.Count > 0)
            {
                return curves[onlyCurrent[0]];
            }

            var newlyIntroduced = curr.Except(prev).ToList(); // curves currently overlapping, but not previously
            var unsettled = curr.Except(next).ToList(); // curves currently overlapping, but not later
            
            var announceDeparture = prev.Except(curr).ToList(); // curves previously overlapping, but aren't anymore
            var newlyArrived = next.Except(curr).ToList(); // curves not currently overlapping, but are later
            
            // In every other case the first listed curve is trimmed to the span.
            var firstCurve = curr[0];
            double start;
            // The chosen curve starts in this span, so the span starts at its own start along the
            // root direction.
            if (newlyIntroduced.Contains(firstCurve)) // if this curve is the one making its debut (at least in this group)
            {
                start = curveDirection[firstCurve] ? curves[firstCurve].Domain.T0 : curves[firstCurve].Domain.T1;
            }
            else if (announceDeparture.Count > 0)
            {
                // Otherwise the span begins where a departing curve's overlap with the chosen
                // curve ends.
                start = GetIntervalEnd(firstCurve, announceDeparture[0], false);
            }
            else if (newlyIntroduced.Count > 0)
            {
                // Otherwise it begins where a newly joined curve's overlap with the chosen curve
                // starts.
                start = GetIntervalEnd(firstCurve, newlyIntroduced[0], true);
            }
            else
                throw new Exception("unexpected");
            double end;
            // The chosen curve ends in this span, so the span ends at its own end along the root
            // direction.
            if (unsettled.Contains(firstCurve)) // if this curve is still overlapping with a curve when it ends (at least in this group)
            {
                end = curveDirection[firstCurve] ? curves[firstCurve].Domain.T1 : curves[firstCurve].Domain.T0;
            } 
            else if (newlyArrived.Count > 0)
            {
                // Otherwise the span ends where the next span's new curve starts to overlap the
                // chosen curve.
                end = GetIntervalEnd(firstCurve, newlyArrived[0], true);
            }
            else if (unsettled.Count > 0)
            {
                // Otherwise it ends where an ending curve's overlap with the chosen curve stops.
                end = GetIntervalEnd(firstCurve, unsettled[0], false);
            }
            //may occur d/t strange floating point error which deserves curve splitting before all else
            else
                { throw new Exception("unexpected"); }
            // Min and Max let Trim get an increasing pair even when the chosen curve is reversed.
            return curves[firstCurve].Trim(Math.Min(start, end), Math.Max(start, end));
        }

        /// <summary>
        /// Splits every curve at its point-intersection parameters and returns the pieces in one
        /// flat list, with a parallel list giving the source curve index of each piece.
        /// </summary>
        public static (List<Curve>, List<int>) SplitAndMapCurves(List<Curve> curves, List<(IntersectionEvent intersection, int indexA, int indexB)> intersections)
        {
            // For curve c, takes ParameterA from events where it is indexA and ParameterB where it
            // is indexB.
            var curvesSplitParams = curves.Select((_, c) =>
            {
                var curveInters = intersections.Where(el => el.indexA == c || el.indexB == c).ToList();
                return curveInters.Select(el => el.indexA == c ? el.intersection.ParameterA : el.intersection.ParameterB).ToList();
            }).Select((curveParams, c) => curves[c].IsClosed ? curveParams.Concat(new[] { curves[c].Domain.T0 }).ToList() : curveParams).ToList();
            
            foreach (var splitParams in curvesSplitParams)
            {
                // Called with a fixed tolerance of 0.001, not with the epsilon the other methods
                // receive.
                NumberUtils.UniqueNumbers(splitParams, 0.001);
            }
            // Closed curves also get Domain.T0 among their split parameters (added just above), so
            // their seam becomes a split point.
            var curvesParts = curves.Select((curve, i) => CurveUtils.SplitSafe(curve, curvesSplitParams[i]).ToList()).ToList();
            // Example: curve 0 split into three pieces and curve 1 left whole give the map [0, 0,
            // 0, 1].
            var curvesIndexMap = curvesParts.SelectMany((curveCurves, c) => curveCurves.Select(_ => c).ToList()).ToList();

            return (curvesParts.SelectMany(a => a).ToList(), curvesIndexMap);
        }

        /// <summary>
        /// Copies a BFS tree into OverlapTreeNode form, adding to each node the index in
        /// intersections of the event linking it to its parent.
        /// </summary>
        public static List<List<OverlapTreeNode>> TreeToOverlapTree(List<List<BFTreeNode>> tree, List<(IntersectionEvent intersection, int indexA, int indexB)> intersections)
        {
            // Both key orders point to the same position; for repeated pairs the later position
            // wins.
            var intersectionsLookup = new Dictionary<string, int>();
            for (var i = 0; i < intersections.Count; i++)
            {
                var intersectionKey = intersections[i];
                var forwardsKey = $"{intersectionKey.indexA} {intersectionKey.indexB}";
                var backwardsKey = $"{intersectionKey.indexB} {intersectionKey.indexA}";
                intersectionsLookup[forwardsKey] = i;
                intersectionsLookup[backwardsKey] = i;
            }

            // Roots (parent -1) get intersectIndex -1; every other node needs its parent pair in
            // the lookup, or the indexer throws.
            return tree.Select(nodes =>
                nodes.Select(node => new OverlapTreeNode()
                {
                    parent = node.parent,
                    index = node.index,
                    intersectIndex = node.parent == -1 ? -1 : intersectionsLookup[$"{node.parent} {node.index}"]
                }).ToList()
            ).ToList();
        }

        /// <summary>
        /// determines relative direction of every curve in a single BFS tree
        /// </summary>
        public static Dictionary<int, bool> TreeCurvesGlobalDirection(List<List<OverlapTreeNode>> tree,
            List<(IntersectionEvent intersection, int indexA, int indexB)> intersections)
        {
            // A node matches its parent when the two overlap intervals of their linking event are
            // both increasing or both decreasing; the root counts as matching.
            var overlapMatchesMap = new Dictionary<int, bool>();
            foreach (var row in tree)
            foreach (var node in row)
                overlapMatchesMap[node.index] = node.parent == -1 ||
                                                intersections[node.intersectIndex].intersection.OverlapA.IsIncreasing ==
                                                intersections[node.intersectIndex].intersection
                                                    .OverlapB.IsIncreasing;
            // Rows are in BFS order, so a parent's value is set before its children are read.
            // Example: root 4 is true, a child 7 with mismatched overlap becomes false, and a
            // mismatched grandchild 2 of 7 becomes true again.
            var sameDirectionAsAllSeedEdgesMap = new Dictionary<int, bool>();
            foreach (var row in tree)
            foreach (var node in row)
                sameDirectionAsAllSeedEdgesMap[node.index] = node.parent == -1 ||
                                                             (overlapMatchesMap[node.index]
                                                                 ? sameDirectionAsAllSeedEdgesMap[node.parent]
                                                                 : !sameDirectionAsAllSeedEdgesMap[node.parent]);

            return sameDirectionAsAllSeedEdgesMap;
        }

        /// <summary>
        /// Builds one breadth-first spanning tree per connected component of the adjacency map.
        /// Each tree is a list of levels, and every node records its parent, with -1 for the root.
        /// An empty map gives no trees.
        /// </summary>
        public static List<List<List<BFTreeNode>>> MinimumSpanningTrees(Dictionary<int, HashSet<int>> components)
        {
            var BFSTrees = new List<List<List<BFTreeNode>>>();

            if (components.Count == 0)
                return BFSTrees;

            // indicies to use as roots
            var unvisited = new HashSet<int>();
            // Select is lazy; ToList forces it to run, and that is what actually fills unvisited.
            components.Select(el => unvisited.Add(el.Key)).ToList(); // populate unvisited

            do
            {
                // The root is whichever unvisited node the HashSet enumerates first.
                var root = unvisited.ToList().First();
                unvisited.Remove(root);
                var tree = new List<List<BFTreeNode>>();
                var curr = new List<BFTreeNode>() {new BFTreeNode() {index = root, parent = -1}};

                do
                {
                    tree.Add(curr);

                    // Candidates for the next level are the unvisited neighbours of all nodes in
                    // this level, so a node next to two nodes of the level appears twice.
                    var next = curr.SelectMany(current => components[current.index].Where(i => unvisited.Contains(i))
                            .Select(index => new BFTreeNode() {index = index, parent = current.index})
                            .ToList())
                        .ToList();
                    // double counting exists d/t double counting in connected component dict bc ideally it'll be used to find multiple connected vertices of edges
                    var duplicates = new HashSet<int>();
                    // The first copy claims the node and removes it from unvisited; any later copy
                    // is no longer unvisited and is flagged to be dropped.
                    for (int i = 0; i < next.Count; i++)
                    {
                        if (!unvisited.Contains(next[i].index))
                            duplicates.Add(i);

                        unvisited.Remove(next[i].index);
                    }

                    // The loop ends once a level adds no new nodes, so every stored level is
                    // non-empty.
                    curr = next.Where((el, i) => !duplicates.Contains(i)).ToList();
                } while (curr.Count > 0);

                // Components are repeated until every node in the map has been placed in some
                // tree.
                BFSTrees.Add(tree);
            } while (unvisited.Count() > 0);

            return BFSTrees;
        }

        /// <summary>
        /// assumes and requires no duplicates
        /// </summary>
        public static List<List<List<BFTreeNode>>> MinimumSpanningTreesFromArrays(List<List<int>> components)
        {
            // Same breadth-first forest as MinimumSpanningTrees, except nodes are list positions,
            // so every index from 0 to Count − 1 is a node and an isolated one becomes a
            // single-node tree. Neighbour indices must be below Count.
            var BFSTrees = new List<List<List<BFTreeNode>>>();

            if (components.Count == 0)
                return BFSTrees;

            // indicies to use as roots
            var unvisited = new HashSet<int>();
            // ToList again forces the lazy Select so unvisited is filled.
            components.Select((_, i) => unvisited.Add(i)).ToList(); // populate unvisited

            do
            {
                var root = unvisited.ToList().First();
                unvisited.Remove(root);
                var tree = new List<List<BFTreeNode>>();
                var curr = new List<BFTreeNode>() {new BFTreeNode() {index = root, parent = -1}};

                do
                {
                    tree.Add(curr);

                    var next = curr.SelectMany(current => components[current.index].Where(i => unvisited.Contains(i))
                            .Select(index => new BFTreeNode() {index = index, parent = current.index})
                            .ToList())
                        .ToList();
                    // duplicates exist d/t double counting in connected component dict bc ideally it'll be used to find multiple connected vertices of edges
                    var duplicates = new HashSet<int>();
                    for (int i = 0; i < next.Count; i++)
                    {
                        if (!unvisited.Contains(next[i].index))
                            duplicates.Add(i);

                        unvisited.Remove(next[i].index);
                    }

                    curr = next.Where((el, i) => !duplicates.Contains(i)).ToList();
                } while (curr.Count > 0);

                BFSTrees.Add(tree);
            } while (unvisited.Count() > 0);

            return BFSTrees;
        }
        /// <summary>
        /// represent a graph indexed dictionary with its connected components' indices stored in a hashset
        /// </summary>
        /// <param name="components">pairs of connected curves</param>
        public static Dictionary<int, HashSet<int>> MakeConnectedComponentLookup(
            List<(int, int)> components)
        {
            // Every endpoint's set is created in passes before any set is filled, so a later
            // assignment cannot wipe neighbours already added; repeated pairs collapse inside the
            // sets.
            var hash = new Dictionary<int, HashSet<int>>();
            components.ForEach((el) => { hash[el.Item1] = new HashSet<int>(); });
            components.ForEach((el) => { hash[el.Item2] = new HashSet<int>(); });
            // Links are added in both directions, so the map is undirected.
            components.ForEach((el) => { hash[el.Item1].Add(el.Item2); });
            components.ForEach((el) => { hash[el.Item2].Add(el.Item1); });
            return hash;
        }

        /// <summary>
        /// represent a graph with a list of (to, from) pairs into a list of lists with constant indexes (basically sorts the (to, from) pairs and removes the "to" values
        /// </summary>
        public static List<List<int>> MakeConnectedComponentLookupArray(List<(int, int)> components)
        {
            // Empty input gives an empty list rather than a call to Max on an empty sequence.
            if (components.Count == 0)
            {
                return new List<List<int>>();
            }
            // The list is sized by the largest index, so indices with no pairs get empty lists; a
            // negative index would fail. Example: [(0, 2)] gives [[2], [], [0]].
            int maxIndex = components.SelectMany((el) => new[] {el.Item1, el.Item2}).Max() + 1;
            var adjacencyList = Enumerable.Range(0, maxIndex).Select(_ => new HashSet<int>()).ToList();
            
            components.ForEach((el) => { adjacencyList[el.Item1].Add(el.Item2); });
            components.ForEach((el) => { adjacencyList[el.Item2].Add(el.Item1); });
            return adjacencyList.Select(el => el.ToList()).ToList();
        }

        /// <summary>
        /// topological sorting algorithm. assumes graph has no cycles
        /// </summary>
        public static List<int> TopologicalSort(List<(int, int)> edges)
        {
            // Maps each node to the nodes that have an edge into it.
            var nodesParents = new Dictionary<int, List<int>>();
            var visited = new HashSet<int>();
            var sorting = new List<int>();

            // Only nodes that appear in some edge are sorted.
            var uniqueIndices = new HashSet<int>(edges.SelectMany(el => new int[] { el.Item1, el.Item2 }));
            uniqueIndices.ToList().ForEach((n) => { nodesParents.Add(n, new List<int>()); });
            edges.ForEach(edge => { nodesParents[edge.Item2].Add(edge.Item1); });

            // Depth-first over predecessors: a node is appended only after all its predecessors,
            // so in an acyclic graph every edge's source precedes its target. Marking the node
            // visited before recursing stops cycles from recursing forever, though nodes on a
            // cycle then come out in no guaranteed order.
            void visit(int index)
            {
                if (visited.Contains(index))
                    return;
                visited.Add(index);
                nodesParents[index].ForEach((visit));
                sorting.Add(index);
            }
            
            // Order between nodes that have no path between them follows HashSet enumeration.
            uniqueIndices.ToList().ForEach(visit);
            return sorting;
        }

        /// <summary>
        /// produces an adjacency matrix based on two elements being in the same inner list
        /// </summary>
        public static List<List<int>> ConnectedComponents(List<List<int>> components)
        {
            // Treats components as an adjacency list indexed by node and returns the nodes of each
            // connected group, found breadth-first from the lowest index not yet visited.
            // Neighbour indices must be below Count.
            List<List<int>> result = new List<List<int>>();
            var visited = new HashSet<int>();
            int i = 0;
            while (i < components.Count)
            {
                // The seed is marked visited first, so it is never expanded a second time.
                visited.Add(i);
                var nominee = new HashSet<int>() { i };
                var connections = new List<int>(components[i]);
                // Every reached index joins the group, but only unvisited ones have their
                // neighbours queued.
                while (connections.Count > 0)
                {
                    var index = connections[0];
                    connections.RemoveAt(0);
                    nominee.Add(index);
                    if (!visited.Contains(index))
                    {
                        visited.Add(index);
                        connections.AddRange(components[index]);
                    }
                }

                result.Add(nominee.ToList());
                // Skips indices already placed in a group; it may run past Count, which ends the
                // outer loop.
                do
                {
                    i++;
                } while (visited.Contains(i));
            }

            return result;
        }
        
        /// <summary>
        /// One BFS tree node: index is a curve index and parent is the curve it was reached from.
        /// </summary>
        public struct BFTreeNode
        {
            /// <summary>
            /// -1 for a tree root.
            /// </summary>
            public int parent;
            public int index;
        }

        /// <summary>
        /// BFS tree node that also carries the intersection linking it to its parent.
        /// </summary>
        public struct OverlapTreeNode
        {
            public int parent;
            public int index;
            /// <summary>
            /// Position in the intersection list given to TreeToOverlapTree; -1 for the root.
            /// </summary>
            public int intersectIndex;
        }
    }
}
