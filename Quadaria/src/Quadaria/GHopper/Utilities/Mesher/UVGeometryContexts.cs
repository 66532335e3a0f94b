using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static partial class UVGeometry
    {
        /// <summary>
        /// The working lists of BrepsUVCurves and BrepsUVCurvesBackup (single-face breps, their
        /// UV breps, base and split curves) and the per-item steps that read them.
        /// </summary>
        internal class UVResources
        {
            public MeshRefinement refinement;
            public List<Brep> breps;
            public List<Brep> uvBreps;
            public List<List<int>> baseCurvesBreps;
            public List<List<int>> baseCurvesTrimIndices;
            public List<Curve> splitCurves;
            public List<List<int>> splitCurvesBaseCurves;
            public List<List<Point3d>> brepsIsolatedPoints2D;
            public List<int> userBaseCurvesIndices;

            /// <summary>
            /// The points of brep b moved to its UV brep.
            /// </summary>
            public List<Point3d> BrepPointsToUV(List<Point3d> points, int b) =>
                points.Select(p => PointUtils.TransferPointBetweenBreps(breps[b], uvBreps[b], p)).ToList();

            /// <summary>
            /// The breps of the base curves a split curve came from (with repeats).
            /// </summary>
            public List<int> SplitCurveBreps(List<int> baseCurves) =>
                baseCurves.SelectMany(bc => baseCurvesBreps[bc]).ToList();

            /// <summary>
            /// The (brep, trim) pairs of split curve c on the given breps: the trims of its base
            /// curves that lie on one of them.
            /// </summary>
            public List<(int brepIndex, int trimIndex)> CurveBrepsTrims(List<int> brepIndices, int c) =>
                splitCurvesBaseCurves[c]
                    .SelectMany(bc => baseCurvesBreps[bc].Where(brepIndices.Contains)
                        .SelectMany(b => baseCurvesTrimIndices[bc].Select(t => (b, t))))
                    .ToList();

            /// <summary>
            /// The parameters at which a curve is sampled: divided by the mesh refinement.
            /// </summary>
            public List<double> CurveParameters(Curve curve) => CurveUtils.DivideCurveByRefinement(curve, refinement);

            /// <summary>
            /// The outlines of brep b with its isolated UV points.
            /// </summary>
            public (List<Polyline> outlines, List<Point3d> openPoints) OutlinesWithIsolatedPoints(List<Polyline> outlines, int b) =>
                (outlines, brepsIsolatedPoints2D[b]);

            /// <summary>
            /// The base-curve index of user curve u.
            /// </summary>
            public int UserCurveSplitIndex(int inputIndex, int u) => userBaseCurvesIndices[u];
        }

        /// <summary>
        /// One split curve of a UVResources, by index.
        /// </summary>
        internal class SplitCurveResources
        {
            public UVResources resources;
            public int index;

            public Point3d PointAt(double t) => resources.splitCurves[index].PointAt(t);
        }

        /// <summary>
        /// The lists MakeUVBrepPolylinesSimple fills: the sampled points of each split curve and the
        /// UV polylines of each brep.
        /// </summary>
        internal class PolylineBuildContext
        {
            public List<Curve> splitCurves;
            public List<Brep> breps;
            public List<Brep> uvBreps;
            public List<List<Point3d>> splitCurvesPolylinePoints;
            public List<List<Polyline>> uvBrepPolylines;

            public List<Point3d> PolylinePointsAtParams(List<double> ts, int c) =>
                ts.Select(t => splitCurves[c].PointAt(t)).ToList();
        }

        /// <summary>
        /// One split curve of a PolylineBuildContext, by index.
        /// </summary>
        internal class SplitCurveContext
        {
            public PolylineBuildContext Context;
            public int CurveIndex;

            /// <summary>
            /// Adds the curve's points, moved to the UV brep, as a polyline of that brep.
            /// </summary>
            public void AddBrepPolyline(IndexedValue<int, int> brep)
            {
                int b = brep.Value;
                Context.uvBrepPolylines[b].Add(new Polyline(Context.splitCurvesPolylinePoints[CurveIndex]
                    .Select(p => PointUtils.TransferPointBetweenBreps(Context.breps[b], Context.uvBreps[b], p))));
            }
        }

        /// <summary>
        /// A value with its position in the list it came from.
        /// </summary>
        internal struct IndexedValue<TValue, TIndex>
        {
            public IndexedValue(TValue value, TIndex index) { Value = value; Index = index; }
            public TValue Value { get; }
            public TIndex Index { get; }
        }
    }
}
