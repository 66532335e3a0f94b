using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry.Intersection;
using Quadaria.Utilities;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     3d polyline through its points. Its segments join consecutive points; IsClosed only marks a
    ///     polyline whose last point meets its first. Parameters run over [0,1] in proportion to length.
    /// </summary>
    [Serializable]
    public class PolyLine3 : IIntersectableCurve, ICurveGeometry
    {
        private readonly List<Point3> _points;

        public PolyLine3()
        {
            _points = new List<Point3>();
        }

        public PolyLine3(IEnumerable<Point3> points)
        {
            _points = new List<Point3>(points);
        }

        public PolyLine3(params Point3[] points) : this((IEnumerable<Point3>)points) { }

        public PolyLine3(PolyLine3 other) : this(other._points)
        {
            IsClosed = other.IsClosed;
        }

        public List<Point3> Points => _points;

        public int PointCount => _points.Count;

        public int SegmentCount => Math.Max(0, _points.Count - 1);

        public bool IsClosed { get; set; }

        public Point3 this[int index]
        {
            get => _points[index];
            set => _points[index] = value;
        }

        public Point3 PointAtStart => _points[0];

        public Point3 PointAtEnd => _points[_points.Count - 1];

        public double Length
        {
            get
            {
                double length = 0.0;
                for (int i = 1; i < _points.Count; i++)
                    length += _points[i].DistanceTo(_points[i - 1]);
                return length;
            }
        }

        public void Add(Point3 point)
        {
            _points.Add(point);
        }

        public IList<Line3> GetSegments()
        {
            var segments = new List<Line3>(SegmentCount);
            for (int i = 1; i < _points.Count; i++)
                segments.Add(new Line3(_points[i - 1], _points[i]));
            return segments;
        }

        /// <summary>
        /// Unit direction of segment <paramref name="index"/>. A segment shorter than
        /// <paramref name="tolerance"/> takes the direction to the next point farther away, or from
        /// the previous one at the end.
        /// </summary>
        public Vector3 Tangent(int index, double tolerance)
        {
            Point3 start = _points[index];
            for (int i = index + 1; i < _points.Count; i++)
                if (_points[i].DistanceTo(start) > tolerance)
                    return (_points[i] - start).Unitized;
            for (int i = index - 1; i >= 0; i--)
                if (start.DistanceTo(_points[i]) > tolerance)
                    return (start - _points[i]).Unitized;
            return Vector3.Zero;
        }

        /// <summary>
        /// The point at the normalized length parameter (clamped to [0,1]).
        /// </summary>
        public Point3 PointAt(double param)
        {
            if (_points.Count == 1)
                return _points[0];
            double target = param.ClampNormalized() * Length;
            double walked = 0.0;
            for (int i = 1; i < _points.Count; i++)
            {
                double segment = _points[i].DistanceTo(_points[i - 1]);
                if (walked + segment >= target && segment > 0.0)
                    return _points[i - 1] + (_points[i] - _points[i - 1]) * ((target - walked) / segment);
                walked += segment;
            }
            return PointAtEnd;
        }

        public BoundingBox3 GetBoundingBox()
        {
            return new BoundingBox3(_points);
        }

        /// <summary>
        /// Inserts the points at the given length parameters; parameters within
        /// <paramref name="tolerance"/> of either end are skipped.
        /// </summary>
        public IIntersectableCurve Split(IEnumerable<double> parameter, double tolerance = 1e-06)
        {
            if (parameter == null || !parameter.Any() || _points.Count < 2)
                return this;

            double total = Length;
            var lengths = new List<double> { 0.0 };
            for (int i = 1; i < _points.Count; i++)
                lengths.Add(lengths[i - 1] + _points[i].DistanceTo(_points[i - 1]));

            var inserted = new SortedDictionary<double, Point3>();
            for (int i = 0; i < _points.Count; i++)
                inserted[total > 0.0 ? lengths[i] / total : (double)i / (_points.Count - 1)] = _points[i];
            foreach (var t in parameter.Select(p => p.ClampNormalized()))
            {
                if (t <= tolerance || t >= 1.0 - tolerance || inserted.ContainsKey(t))
                    continue;
                inserted[t] = PointAt(t);
            }
            return new PolyLine3(inserted.Values) { IsClosed = IsClosed };
        }

        public override string ToString()
        {
            return "{" + string.Join(", ", _points) + "}";
        }

        /// <summary>
        ///     Drops repeated points and the points at which the polyline turns back along the segment it
        ///     came by, so that no stretch of it is run through twice.
        /// </summary>
        public void RemoveOverlaps(double tolerance = 1e-09)
        {
            var kept = new List<Point3>();
            foreach (var p in _points)
            {
                while (kept.Count >= 2)
                {
                    Vector3 before = kept[kept.Count - 1] - kept[kept.Count - 2], after = p - kept[kept.Count - 1];
                    if (before * after >= 0.0 || (before ^ after).Length > tolerance * before.Length * after.Length)
                        break;
                    kept.RemoveAt(kept.Count - 1);
                }
                if (kept.Count == 0 || kept[kept.Count - 1].DistanceTo(p) > tolerance)
                    kept.Add(p);
            }
            _points.Clear();
            _points.AddRange(kept);
        }
    }
}
