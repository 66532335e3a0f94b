/*
 * Base for cross-section shapes that can return their outlines in 3D and be moved within their
 * plane. Topology stores the length of each segment between consecutive uv points, plus optional
 * cap panels, and turns a segment length into a subdivision count. The factory methods check their
 * input and build polygonal sections or strips. The strip factories first merge the two sides into
 * one array, A in order followed by B reversed. GetPoint maps a uv pair into 3D as origin + u·uDir
 * + v·vDir.
 */
namespace Quadaria.CrossSections.Geometry;

using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Elements.Geometry;

public abstract class SectionShape
{
    protected double _minEdgeLengthLocal;
    protected double _maxSectionLengthLocal;

    public abstract IEnumerable<ICurveGeometry> GetOutlines(Point3 origin, Vector3 uDir, Vector3 vDir);

    public abstract void Transform(Vector2 translation, double rotation);

    // ---- Nested Types ----

    internal readonly struct Topology
    {
        private readonly double[] _segmentLength;
        private readonly Face3[] _capPanels;

        /// <summary>
        /// Max throws InvalidOperationException when there are no segments, as happens for a single
        /// uv point.
        /// </summary>
        public double MaxSegmentLength => _segmentLength.Max();

        internal Topology(Point2[] uvCoordinates, Face3[] capPanels = null)
        {
            _segmentLength = null;
            _capPanels = null;
            _capPanels = capPanels;

            // For a merged strip, this also measures the step from the last A point to the last B
            // point.
            _segmentLength = new double[uvCoordinates.Length - 1];

            for (int i = 0; i < uvCoordinates.Length - 1; i++)
            {
                _segmentLength[i] = uvCoordinates[i].DistanceTo(uvCoordinates[i + 1]);
            }
        }

        public ReadOnlySpan<Face3> CapPanels => _capPanels;

        /// <summary>
        /// Splits a segment into pieces no longer than minEdgelength: a length of 2.5 with
        /// minEdgelength 1 gives ceil(2.5) = 3 pieces of about 0.83. A zero-length segment or a
        /// non-positive minEdgelength gives 1.
        /// </summary>
        public int GetSegmentSubdivisionCount(int segmentIndex, double minEdgelength)
        {
            if (_segmentLength[segmentIndex] <= 0 || minEdgelength <= 0)
            {
                return 1;
            }
            return Math.Max(1, (int)Math.Ceiling(_segmentLength[segmentIndex] / minEdgelength));
        }
    }

    public double MinEdgeLengthLocal => _minEdgeLengthLocal;
    public double MaxSectionLengthLocal => _maxSectionLengthLocal;

    // ---- Factory Methods ----

    internal static SectionPolygonal Polygonal(int maxEdgeCount,
        Point2[] uvCoordinates)
    {
        // A single point counts as closed, since first and last are the same element; it is then
        // rejected by the length check below.
        bool isClosed = uvCoordinates[0] == uvCoordinates[uvCoordinates.Length - 1];
        return Polygonal(maxEdgeCount, uvCoordinates, new(uvCoordinates), isClosed);
    }

    internal static SectionPolygonal Polygonal(int maxEdgeCount,
        Point2[] uvCoordinates,
        bool isClosed)
    {
        return Polygonal(maxEdgeCount, uvCoordinates, new(uvCoordinates), isClosed);
    }

    internal static SectionPolygonal Polygonal(int maxEdgeCount,
        Point2[] uvCoordinates,
        Topology topology,
        bool isClosed)
    {
        if (uvCoordinates == null || uvCoordinates.Length < 2)
        {
            throw new ArgumentException("Section outline needs at least two points.", nameof(uvCoordinates));
        }

        return new SectionPolygonal(maxEdgeCount, uvCoordinates, topology, isClosed);
    }

    /// <summary>
    /// Expects an array already in the merged layout.
    /// </summary>
    internal static SectionPolygonalStrip PolygonalStrip(int maxEdgeCount,
        Point2[] uvCoordinates,
        bool isClosed)
    {
        return PolygonalStrip(maxEdgeCount, uvCoordinates, new Topology(uvCoordinates), isClosed);
    }

    internal static SectionPolygonalStrip PolygonalStrip(int maxEdgeCount,
        Point2[] uvCoordinatesA,
        Point2[] uvCoordinatesB)
    {
        Point2[] merge = MergeStripCoords(uvCoordinatesA, uvCoordinatesB);
        return PolygonalStrip(maxEdgeCount, merge, new Topology(merge), IsClosed(merge));
    }

    internal static SectionPolygonalStrip PolygonalStrip(int maxEdgeCount,
        Point2[] uvCoordinatesA,
        Point2[] uvCoordinatesB,
        bool isClosed)
    {
        Point2[] merge = MergeStripCoords(uvCoordinatesA, uvCoordinatesB);
        return PolygonalStrip(maxEdgeCount, merge, new Topology(merge), isClosed);
    }

    internal static SectionPolygonalStrip PolygonalStrip(int maxEdgeLength,
        Point2[] uvCoordinates,
        Topology topology,
        bool isClosed)
    {
        // Strips need an even count because the two halves are the two sides; an odd count throws
        // ArgumentException.
        if (uvCoordinates.Length % 2 != 0)
        {
            throw new ArgumentException("UV coordinate array must have an even number of points.");
        }

        return new SectionPolygonalStrip(maxEdgeLength,
            uvCoordinates,
            topology,
            isClosed);
    }

    // ---- Private Helpers ----

    private static bool IsClosed(Point2[] uvCoordinates)
    {
        // On a merged strip A fills the first half and B the second half reversed, so each side's
        // own first and last points are compared.
        int half = uvCoordinates.Length / 2;
        // Example: for [a0, a1, a2, b2, b1, b0] half is 3, so index 0 is compared with index 2 and
        // index 3 with index 5.
        return uvCoordinates[0] == uvCoordinates[half - 1]
            && uvCoordinates[half] == uvCoordinates[uvCoordinates.Length - 1];
    }

    /// <summary>
    /// Example: A = [a0, a1, a2] and B = [b0, b1, b2] merge to [a0, a1, a2, b2, b1, b0]. A null B
    /// or sides of different length throw ArgumentException.
    /// </summary>
    private static Point2[] MergeStripCoords(Point2[] uvCoordinatesA, Point2[] uvCoordinatesB)
    {
        if (uvCoordinatesB == null || uvCoordinatesA.Length != uvCoordinatesB.Length)
        {
            throw new ArgumentException("Outer and inner UV coordinate arrays must have the same length.");
        }

        Point2[] uvCoordinates = new Point2[uvCoordinatesA.Length + uvCoordinatesB.Length];
        uvCoordinatesA.CopyTo(uvCoordinates.AsSpan());

        for (int i = 0; i < uvCoordinatesB.Length; i++)
        {
            uvCoordinates[uvCoordinates.Length - 1 - i] = uvCoordinatesB[i];
        }

        return uvCoordinates;
    }
    
    public static Point3 GetPoint(Point2 uvCoord,
        in Point3 origin,
        in Vector3 uDir,
        in Vector3 vDir)
    {
        return GetPoint(uvCoord.X, uvCoord.Y, origin, uDir, vDir);
    }

    public static Point3 GetPoint(double u,
        double v,
        in Point3 origin,
        in Vector3 uDir,
        in Vector3 vDir)
    {
        // Example: u 2 and v 1, with the origin at zero, uDir along x and vDir along y, give (2,
        // 1, 0).
        return origin + uDir * u + vDir * v;
    }
}
