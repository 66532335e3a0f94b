/*
 * Turns breps, curves and points into UV-space outline polylines per face for meshing, and returns
 * the 3D and 2D intermediates as out parameters. Breps become single-face breps. Their edges,
 * optional pairwise intersection curves and user curves are pooled into one base-curve list with
 * parallel brep and trim index lists, then shattered into split curves. A shared UVResources
 * object holds these lists, and its fields are filled step by step before its methods are used as
 * selectors later on. The split curves are grouped by brep and trim, sampled and made into UV
 * polylines, then isolated points and missing trims are attached. The polylines of user curves are
 * also sent back, one list per input curve.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static partial class UVGeometry
    {
        /// <summary>
        /// Returns one (outlines, openPoints) entry per outline group built for the single-face
        /// breps. The out lists expose the intermediate geometry, and curves3D and shatterCurves3D
        /// are the same list.
        /// </summary>
        public static List<(List<Polyline> outlines, List<Point3d> openPoints)> BrepsUVCurves(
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
            double epsilon = 1E-3)
        {
            var resources = new UVResources();
            resources.refinement = refinement;
            info = String.Empty;
            // A zero or negative density throws here, before any geometry is processed.
            if (resources.refinement.density <= 0)
                throw new Exception("mesh resolution must be greater than 0");

            (resources.breps, resources.uvBreps) = SingleFaceBrepList(inputBreps, uvProjectionMethod, epsilon);

            List<(Curve curve, int brepIndexA, int brepIndexB)> breps_breps_curves;
            // With intersection off, an empty list keeps the concatenations below valid, with no
            // intersection curves among the base curves.
            if (!intersectBreps)
                breps_breps_curves = new List<(Curve curve, int brepIndexA, int brepIndexB)>();
            else
            {
                (breps_breps_curves, _) = BrepsPairwiseIntersections(resources.breps, epsilon);
            }


            // Edges are flattened in brep order, so an edge's position here is also its base-curve
            // index.
            List<BrepEdge> breps_breps_edges = resources.breps.SelectMany(brep => brep.Edges).ToList();

            //  these are the indices of Breps_Faces that each BrepEdge belongs to
            var breps_edges_brep = resources.breps.SelectMany((brep, i) => brep.Edges.Select(_ => new List<int>() { i }).ToList()).ToList();

            //  For every BrepEdge give the indices of its trims
            var breps_edges_trims = breps_breps_edges.Select(edge => edge.TrimIndices().ToList()).ToList();


            //  The user curves are results of the pairwise intersection of breps; they carry no trim indices
            var (breps_breps_ucurves, breps_breps_ucurves_breps, breps_breps_ucurves_trims) = (
                breps_breps_curves.Select(e => e.curve).ToList(),
                breps_breps_curves.Select(e => new List<int>() { e.brepIndexA, e.brepIndexB }).ToList(),
                breps_breps_curves.Select(_ => new List<int>()).ToList()
                );

            //  User created curves that may be open, the Breps_Faces they are associated to and the index of their input curve
            var (curves3Dbase, curves3D_breps, curves3D_inputIndices) = AssociateUserCurves(resources.breps, inputCurves, 0.001);

            //  User created curves carry no trim indices
            var userCurvesMap = curves3Dbase.Select(_ => new List<int>()).ToList();


            //  results from all curves: single face and regular curves
            var baseCurves = breps_breps_edges.Concat(breps_breps_ucurves).Concat(curves3Dbase).ToList();
            // The three parallel lists are concatenated in the same order (edges, intersection
            // curves, user curves), so base-curve index k means the same curve in each. User
            // curves come last, which the index range below depends on.
            resources.baseCurvesBreps = breps_edges_brep.Concat(breps_breps_ucurves_breps).Concat(curves3D_breps).ToList();
            resources.baseCurvesTrimIndices = breps_edges_trims.Concat(breps_breps_ucurves_trims).Concat(userCurvesMap).ToList();


            // Each split curve comes back with the list of base-curve indices it was cut from.
            var (splitCurves, splitCurvesBaseCurves) = ShatterCurves.SmartShatterCurves(baseCurves, resources.baseCurvesBreps, epsilon);

            resources.splitCurves = splitCurves;
            resources.splitCurvesBaseCurves = splitCurvesBaseCurves;


            // Isolated points are taken from the input points with respect to the split curves.
            var isolatedPoints = PointUtils.GetCurveIsolatedPoints(inputPoints, resources.splitCurves);

            //  maps each point's index to the list of breps 
            var point3Ds_breps = MapPointsToBreps(isolatedPoints, resources.breps, 1.0E-3);
            // Inverts the point-to-breps mapping into a per-brep point list; a point mapped to
            // several breps is added to each of them.
            var breps_point3Ds = resources.breps.Select(_ => new List<Point3d>()).ToList();
            for (int i = 0; i < point3Ds_breps.Count; i++)
            {
                foreach (int u in point3Ds_breps[i])
                {
                    breps_point3Ds[u].Add(isolatedPoints[i]);
                }
            }
            resources.brepsIsolatedPoints2D = breps_point3Ds.Select(resources.BrepPointsToUV).ToList();


            // One split curve can come from several base curves on the same brep, such as an edge
            // and an intersection curve, so the brep indices are made distinct.
            var breps_curvesHash = resources.splitCurvesBaseCurves.Select(resources.SplitCurveBreps)
                .Select(brepIndices => brepIndices.ToHashSet().ToList()).ToList();

            // Per split curve, the distinct (brep, trim) pairs it touches.
            var breps_curvesBrepsTrims = breps_curvesHash.Select(resources.CurveBrepsTrims)
                .Select(curveBrepTrims => new HashSet<(int brepIndex, int trimIndex)>(curveBrepTrims).ToList()).ToList();



            // Keeps only the breps that meet this split curve through more than one trim. Because
            // the pairs are distinct, a repeated brep always means distinct trims. For example,
            // pairs (0,3), (0,5) and (1,2) give [(0,[3,5])], and a curve that meets each brep
            // through a single trim gives an empty list.
            var breps_curveTrims_breps = breps_curvesBrepsTrims.Select(curveBrepsTrims =>
            {
                HashSet<int> repeated = new HashSet<int>();
                HashSet<int> seen = new HashSet<int>();
                foreach ((int brepIndex, _) in curveBrepsTrims)
                {
                    if (seen.Contains(brepIndex))
                    {
                        repeated.Add(brepIndex);
                    }
                    seen.Add(brepIndex);
                }
                var brepsAndTrims = new Dictionary<int, HashSet<int>>();
                repeated.ToList().ForEach(b => brepsAndTrims.Add(b, new HashSet<int>()));

                foreach(var (brepIndex, trimIndex) in curveBrepsTrims)
                {
                    if(repeated.Contains(brepIndex))
                        brepsAndTrims[brepIndex].Add(trimIndex);
                }

                var result = new List<(int brepIndex, List<int> trimIndices)>();
                foreach(KeyValuePair<int, HashSet<int>> entry in brepsAndTrims)
                {
                    result.Add(
                        (entry.Key, entry.Value.ToList())
                        );
                }
                return result;
            }).ToList();


            // One set of sample parameters per split curve. It is used both for the UV outlines
            // and for the user-curve polylines, so both share the same sampling.
            var curveParameters = resources.splitCurves.Select(resources.CurveParameters).ToList();

            // Only one of these two lists is filled, depending on stitchSeams; the other stays
            // empty.
            List<List<Point3d>> bru_shatterCurvesPoints3d = new List<List<Point3d>>();
            List<List<Point3d>> shatterCurvesPoints3d = new List<List<Point3d>>();
            //  build the polygons in the brep's UV space
            List<List<Polyline>> trimsOutlines = stitchSeams
                ? Mesher.UVGeometry.MakeUVBrepPolylines(resources.breps, resources.uvBreps,
                    breps_breps_edges,
                    breps_edges_trims,
                    breps_edges_brep,
                    resources.splitCurves,
                    breps_curvesHash,
                    breps_curvesBrepsTrims,
                    breps_curveTrims_breps,
                    curveParameters,
                    out bru_shatterCurvesPoints3d)
                : Mesher.UVGeometry.MakeUVBrepPolylinesSimple(resources.breps, resources.uvBreps,
                            resources.splitCurves,
                            breps_curvesHash,
                            curveParameters,
                            out shatterCurvesPoints3d);

            
            List<List<Point3d>> shatterCurvePoints3d =
                stitchSeams ? bru_shatterCurvesPoints3d : shatterCurvesPoints3d;

            // Pairs each outline group with its open points, giving the (outlines, openPoints)
            // tuples that are returned.
            var brep2DsOutlinesOpenP3d = trimsOutlines.Select(resources.OutlinesWithIsolatedPoints).ToList();



            // User curves occupy the tail of baseCurves. With 10 edges, 2 intersection curves and
            // 3 user curves there are 15 base curves, so this gives 12, 13 and 14, and the map
            // below sends them to 0, 1 and 2.
            resources.userBaseCurvesIndices = Enumerable.Range(baseCurves.Count - curves3Dbase.Count, curves3Dbase.Count).ToList<int>();
            var baseCurvesMap = new Dictionary<int, int>();
            for (int i = 0; i < resources.userBaseCurvesIndices.Count; i++)
            {
                baseCurvesMap.Add(resources.userBaseCurvesIndices[i], i);
            }
            var userCurvesBaseCurvesIndicesSet = new HashSet<int>(resources.userBaseCurvesIndices);


            var splitCurvesMap = curves3D_inputIndices.Select(resources.UserCurveSplitIndex).ToList();

            //  parallel list to inputCurves emtpry lists of UVPolylines
            userCurvesPolylines = inputCurves.Select(_ => new List<Polyline>()).ToList();
            {
                var splitCurve = new SplitCurveResources();
                splitCurve.resources = resources;
                // The loop counter is the index field of splitCurve itself, so the object used by
                // PointAt carries the current split-curve index while the polyline is built.
                for (splitCurve.index = 0; splitCurve.index < splitCurve.resources.splitCurves.Count; splitCurve.index++)
                {

                    // A non-empty intersection means this split piece was cut from at least one
                    // user curve.
                    List<int> userIndexList = userCurvesBaseCurvesIndicesSet.Intersect<int>(splitCurve.resources.splitCurvesBaseCurves[splitCurve.index]).ToList();
                    if (userIndexList.Any())
                    {
                        // One polyline instance is built from the shared sample parameters and
                        // added to every matching input curve's list.
                        Polyline userMeshingPolyline = new Polyline(
                            curveParameters[splitCurve.index].Select(splitCurve.PointAt)
                            );
                        foreach (int baseCurveIndex in userIndexList)
                        {
                            int baseCurveSplitIndex = baseCurvesMap[baseCurveIndex];
                            // The base index is turned into a position among the user curves, and
                            // that position is turned into the index of the input curve. Several
                            // pieces of one input curve all end up in that curve's list.
                            int userIndex = curves3D_inputIndices[baseCurveSplitIndex];
                            userCurvesPolylines[userIndex].Add(userMeshingPolyline);
                        }
                    }
                }
            }

            // The missing trims for brep i are appended to outline group i. The missing-trims list
            // must not be longer than the outline list.
            var breps3D_missingTrims = Mesher.UVGeometry.BrepsMissingTrims(resources.breps, resources.uvBreps, brep2DsOutlinesOpenP3d);
            for(int i=0; i< breps3D_missingTrims.Count; i++)
            {
                brep2DsOutlinesOpenP3d[i].outlines.AddRange(breps3D_missingTrims[i]);
            }


            //  outputs and input for the caseing methods
            shatterCurves3D = curves3D = resources.splitCurves;
            // These outputs are the lists held by resources, not copies, so changes made through
            // one output show in the other outputs that share the list.
            shatterCurvesPoints3D = shatterCurvePoints3d;

            baseCurvesBrepsIndices = resources.baseCurvesBreps;

            baseCurves3D = baseCurves;

            // breps3D and breps2D are parallel: entry i of breps2D is the UV counterpart of the
            // single-face brep i.
            breps3D = resources.breps;
            breps2D = resources.uvBreps;

            // Each entry now holds the UV outlines, any appended missing trims and the isolated
            // points of its group.
            return brep2DsOutlinesOpenP3d;
        }
    }
}
