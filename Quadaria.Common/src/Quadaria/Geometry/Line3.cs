/*
 * Represents a straight segment in 3D between two points, with its direction, length, an
 * axis-aligned bounding box and a parameter that runs from 0 at the start to 1 at the end. Split
 * turns the segment into a polyline through the points at the given parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry.Intersection;
using Quadaria.Utilities;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     simple 3d line class with a storage of 4 (for homogeneous coords) * 8 (for doubles)
    /// </summary>
    [Serializable]
    public struct Line3 : IEquatable<Line3>, IIntersectableCurve, IHasBoundingBox, ICurveCutter
    {
        public Line3(Point3 pointAtStart, Point3 pointAtEnd)
        {
            PointAtStart = pointAtStart;
            PointAtEnd = pointAtEnd;
        }

        public Line3(IReadOnlyList<Point3> points)
        {
            // Only the first and last points are used; a list with fewer than two points gives
            // both ends the default Point3.
            if (points.Count > 1)
            {
                PointAtStart = points[0];
                PointAtEnd = points[points.Count - 1];
            }
            else
            {
                PointAtStart = new Point3();
                PointAtEnd = new Point3();
            }
        }

        [Obsolete("Use GetBoundingBox() instead. This will be removed in the next major version.")]
        public BoundingBox3 boundingBox
        {
            get
            {
                return GetBoundingBox();
            }
        }

        public BoundingBox3 GetBoundingBox()
        {
            // The box takes the componentwise minimum and maximum of the two ends.
            return new BoundingBox3(
                Math.Min(PointAtStart.X, PointAtEnd.X),
                Math.Min(PointAtStart.Y, PointAtEnd.Y),
                Math.Min(PointAtStart.Z, PointAtEnd.Z),
                Math.Max(PointAtStart.X, PointAtEnd.X),
                Math.Max(PointAtStart.Y, PointAtEnd.Y),
                Math.Max(PointAtStart.Z, PointAtEnd.Z)
            );
        }

        public double Length => Direction.Length;

        public double SquaredLength => Direction.SquaredLength;

        public Point3 PointAtStart { get; set; }

        public Point3 PointAtEnd { get; set; }

        public Vector3 Tangent => new Vector3(PointAtEnd - PointAtStart);

        public Vector3 Direction => PointAtEnd - PointAtStart;

        public static bool operator ==(Line3 a, Line3 b)
        {
            // Equality depends on direction: a line from A to B does not equal the line from B to
            // A, and the hash also weights the start and end differently.
            return a.PointAtStart == b.PointAtStart && a.PointAtEnd == b.PointAtEnd;
        }

        public static bool operator !=(Line3 a, Line3 b)
        {
            return !(a == b);
        }

        public bool Equals(Line3 other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Line3 && Equals((Line3)obj);
        }

        public override int GetHashCode()
        {
            return PointAtStart.GetHashCode() * 31 + PointAtEnd.GetHashCode();
        }

        public Point3 PointAt(double param)
        {
            return PointAtStart + Tangent * param.ClampNormalized();
        }

        public IIntersectableCurve Split(IEnumerable<double> parameter, double tolerance = 1e-6)
        {
            // With no parameters, the line itself is returned rather than a polyline.
            if (parameter == null || parameter.Count() == 0)
                return this;

            var parameters = parameter.ToList();
            parameters.Sort();

            var polyline = new PolyLine3(new[] { PointAtStart });

            foreach (var tempT in parameters)
            {
                var t = tempT.ClampNormalized();
                // Parameters within tolerance of either end are skipped, so no vertex nearly
                // duplicates the start or end point. The parameters are sorted first so the
                // vertices follow the line's direction; for example, 0.75 and 0.25 give start,
                // PointAt(0.25), PointAt(0.75), end.
                if (t <= tolerance || t >= 1.0 - tolerance) continue;

                polyline.Add(PointAt(t));
            }

            polyline.Add(PointAtEnd);

            return polyline;
        }

        public override string ToString()
        {
            return $"{PointAtStart} to {PointAtEnd}";
        }
    }
}
