/*
 * Splits a curve into indexed segments, each owning a sub-interval of the whole curve's normalized
 * parameter range, and uses those intervals to map between local and global parameters. When built
 * from a polyline, each edge becomes a segment with an equal share of the range. The other
 * constructor accepts any curve with caller-supplied pieces and domains. Splitting a polyline
 * merges its vertices and the new points into one list ordered by rounded global parameter, so the
 * result stays a single polyline. Other curves split themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry.Intersection;
using Quadaria.Utilities;

namespace Quadaria.Geometry;

public sealed class SegmentedCurve : IIntersectableCurve, IHasBoundingBox
{
    /// <summary>
    /// The whole curve; length, bounding box and non-polyline splitting all delegate to it.
    /// </summary>
    private IIntersectableCurve isectCurve;
    private IIntersectableCurve[] segments;
    /// <summary>
    /// Global parameter interval of each segment, matched by index with segments.
    /// </summary>
    private readonly Interval3[] segmentDomains;

    public SegmentedCurve(PolyLine3 polyline)
    {
        isectCurve = polyline;

        IList<Line3> polylineSegments = polyline.GetSegments();
        int segmentCount = polylineSegments.Count;
        segments = new IIntersectableCurve[segmentCount];
        segmentDomains = new Interval3[segmentCount];

        for (int index = 0; index < segmentCount; ++index)
        {
            segments[index] = polylineSegments[index];
        }

        // With no edges, both arrays stay empty and no domains are computed.
        if (segmentCount == 0)
        {
            return;
        }

        // calculate segment domains
        double unitDomain = 1.0 / segmentCount;
        for (int index = 0; index < segmentCount; ++index)
        {
            double start = index * unitDomain;
            // For 4 segments the domains are [0,0.25], [0.25,0.5], [0.5,0.75] and [0.75,1].
            // Forcing the last end to exactly 1 keeps floating-point error in the step from
            // leaving it short of 1.
            double end = index == segmentCount - 1 ? 1.0 : (index + 1) * unitDomain;
            segmentDomains[index] = new Interval3(start, end);
        }
    }

    public SegmentedCurve(IIntersectableCurve curve, IEnumerable<IIntersectableCurve> segments, IEnumerable<Interval3> segmentDomains)
    {
        isectCurve = curve;
        this.segments = segments.ToArray();
        this.segmentDomains = segmentDomains.ToArray();

        // Lengths must match because segment i is located through segmentDomains[i].
        if (this.segmentDomains != null && this.segments.Length != this.segmentDomains.Length)
        {
            throw new ArgumentException("Number of segments and number of domains must be equal.");
        }
    }

    public IIntersectableCurve this[int index]
    {
        get => segments[index];
        // Replaces only the segment; its domain and the owning curve stay as they were.
        set => segments[index] = value;
    }

    public int Count => segments.Length;

    public double Length => isectCurve.Length;

    public IIntersectableCurve Owner => isectCurve;

    public BoundingBox3 GetBoundingBox()
    {
        return isectCurve.GetBoundingBox();
    }

    /// <summary>
    /// Converts parameter from segment local domain to curve (global) domain.
    /// </summary>
    /// <param name="segmentParam">Normalized parameter in segment domain [0,1].</param>
    /// <param name="segmentIndex">Index of segment parameter belongs to.</param>
    /// <returns><paramref name="segmentParam"/> in curve domain.</returns>
    /// <exception cref="IndexOutOfRangeException"></exception>
    public double GlobalParameterAt(double segmentParam, int segmentIndex)
    {
        // An index outside the array throws here, before any mapping.
        Interval3 domain = segmentDomains[segmentIndex];
        double globalParam = Utils.ClampNormalized(segmentParam);
        return domain.ParameterAt(globalParam);
    }

    public IIntersectableCurve Split(IEnumerable<double> parameter, double tolerance = 1e-06)
    {
        // Without parameters or segments, the underlying curve instance is returned unsplit.
        if (parameter == null || segments.Length == 0)
        {
            return isectCurve;
        }

        if (isectCurve is PolyLine3 polyline)
        {
            return SplitPolyline(polyline, parameter, tolerance);
        }

        return isectCurve.Split(parameter, tolerance);
    }

    private IIntersectableCurve SplitPolyline(
        PolyLine3 polyline, IEnumerable<double> parameter, double tolerance = 1e-06)
    {
        // Keyed by rounded global parameter, so enumerating the values yields points in order
        // along the curve, and equal rounded keys collapse into one point.
        var outputPoints = new SortedDictionary<double, Point3>();
        double key = 0.0;
        
        // populate original points
        for (int index = 0; index < segments.Length; ++index)
        {
            // include first point of segment
            key = CurveIntersector.RoundParameter(segmentDomains[index].Min);
            // Vertex i starts segment i, so it is keyed by that segment's domain minimum.
            outputPoints[key] = polyline[index];
        }
        // include last original point
        int lastIndex = segments.Length - 1;
        key = CurveIntersector.RoundParameter(segmentDomains[lastIndex].Max);
        // The final vertex closes the last segment and takes its domain maximum, which is 1 for a
        // polyline-built curve.
        outputPoints[key] = polyline[lastIndex + 1];

        // insert points
        foreach (double param in parameter)
        {
            double globalParam = Utils.ClampNormalized(param);
            // Parameters within tolerance of either end are dropped, as the end vertices already
            // exist.
            if (globalParam <= tolerance || globalParam >= 1.0 - tolerance)
            {
                continue;
            }

            key = CurveIntersector.RoundParameter(globalParam);
            // A parameter that rounds onto an existing vertex or an earlier inserted point adds
            // nothing.
            if (outputPoints.ContainsKey(key))
            {
                continue;
            }

            int segIndex = SegmentIndexAt(globalParam);
            double localParam = Utils.ClampNormalized(segmentDomains[segIndex].NormalizedParameterAt(globalParam));
            // Relies on the segments being Line3, as the polyline constructor sets them.
            Line3 segment = (Line3)segments[segIndex];
            outputPoints[key] = segment.PointAt(localParam);
        }

        // Closedness is copied from the input, so a closed polyline stays closed after splitting.
        return new PolyLine3(outputPoints.Values)
        {
            IsClosed = polyline.IsClosed
        };
    }

    /// <summary>
    /// Searches index of segment which passes given global curve parameter.
    /// </summary>
    /// <param name="globalParam">Normalized global parameter.</param>
    /// <returns>Index of segment which passes parameter <paramref name="globalParam"/>.</returns>
    private int SegmentIndexAt(double globalParam)
    {
        for (int index = 0; index < segmentDomains.Length; ++index)
        {
            // Domains are checked in order, so a parameter on a shared boundary belongs to the
            // earlier segment. With four equal domains, 0.5 returns index 1, not 2.
            if (globalParam <= segmentDomains[index].Max)
            {
                return index;
            }
        }

        // Reached only when the parameter exceeds every domain maximum.
        return segmentDomains.Length - 1;
    }
}
