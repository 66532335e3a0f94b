/*
 * Gathers intersection results found on each segment of a segmented curve into one result for the
 * whole curve, converting each local segment parameter to the global parameter of that curve by
 * segment index.
 */
using System.Linq;

#nullable enable

namespace Quadaria.Geometry.Intersection;

internal sealed class CurveIntersectorResultCollection : CurveIntersectorResult
{
    internal CurveIntersectorResultCollection(SegmentedCurve collection) : base(collection) { }

    public int Count => SegmentedCurve.Count;

    internal SegmentedCurve SegmentedCurve => (SegmentedCurve)Curve;

    internal void Add(CurveIntersectorResult result, int segmentIndex)
    {
        // Zip pairs each parameter with its point and stops at the shorter of the two sequences.
        foreach ((double localParam, Point3 pt) in result.Parameter.Zip(result.Points, (Param, Pt) => (Param, Pt)))
        {
            double globalParam = SegmentedCurve.GlobalParameterAt(localParam, segmentIndex);
            AddParameter(globalParam, pt);
        }
    }
}
