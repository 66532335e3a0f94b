using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     Polyline in the YZ plane, e.g. a cross-section outline. A closed polyline also has the
    ///     segment from its last point back to its first.
    /// </summary>
    [Serializable]
    public class PolyLine2 : IEnumerable<Point2YZ>
    {
        private readonly List<Point2YZ> _points;

        public PolyLine2()
        {
            _points = new List<Point2YZ>();
        }

        public PolyLine2(IEnumerable<Point2YZ> points)
        {
            _points = new List<Point2YZ>(points);
        }

        public PolyLine2(PolyLine2 other) : this(other._points)
        {
            IsClosed = other.IsClosed;
        }

        public List<Point2YZ> Points => _points;

        public IEnumerator<Point2YZ> GetEnumerator() => _points.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public int PointCount => _points.Count;

        public bool IsClosed { get; set; }

        public Point2YZ this[int index]
        {
            get => _points[index];
            set => _points[index] = value;
        }

        public List<Line2YZ> Segments
        {
            get
            {
                var segments = new List<Line2YZ>();
                for (int i = 1; i < _points.Count; i++)
                    segments.Add(new Line2YZ(_points[i - 1], _points[i]));
                if (IsClosed && _points.Count > 2 && !_points[0].Equals(_points[_points.Count - 1]))
                    segments.Add(new Line2YZ(_points[_points.Count - 1], _points[0]));
                return segments;
            }
        }

        public int SegmentCount => Segments.Count;

        public double Length => Segments.Sum(s => s.Length);

        /// <summary>
        /// Rotates every point counterclockwise about the origin (see <see cref="Point2YZ.rotate(double, double)"/>).
        /// </summary>
        public PolyLine2 rotate(double angleSin, double angleCos)
        {
            return new PolyLine2(_points.Select(p => p.rotate(angleSin, angleCos))) { IsClosed = IsClosed };
        }

        /// <summary>
        /// Scales the Y coordinates about <paramref name="center"/>.
        /// </summary>
        public PolyLine2 ScaleY(Point2YZ center, double factor)
        {
            return new PolyLine2(_points.Select(p => new Point2YZ(center.Y + (p.Y - center.Y) * factor, p.Z)))
                { IsClosed = IsClosed };
        }

        /// <summary>
        /// Scales the Z coordinates about <paramref name="center"/>.
        /// </summary>
        public PolyLine2 ScaleZ(Point2YZ center, double factor)
        {
            return new PolyLine2(_points.Select(p => new Point2YZ(p.Y, center.Z + (p.Z - center.Z) * factor)))
                { IsClosed = IsClosed };
        }

        /// <summary>
        /// The points as "{y, z}" items separated by spaces; <see cref="FromString"/> reads it back.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", _points);
        }

        public static PolyLine2 FromString(string input)
        {
            return new PolyLine2(Regex.Matches(input, @"\{[^{}]*\}").Cast<Match>()
                .Select(m => Point2YZ.FromString(m.Value)));
        }
    }
}
