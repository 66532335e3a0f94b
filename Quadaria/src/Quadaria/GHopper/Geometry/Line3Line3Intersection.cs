using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Geometry
{
    /// <summary>
    /// Splits lines where they meet other lines: two lines meet where their closest points lie
    /// nearer than the limit distance, within the limit distance beyond their ends; parallel lines
    /// meet only at shared end points. Pieces shorter than the limit distance are dropped.
    /// </summary>
    public static class Line3Line3Intersection
    {
        /// <summary>
        /// Every line is split where it meets any other; one list of pieces per line, and the two
        /// closest points of each meeting.
        /// </summary>
        public static Tuple<List<List<Line3>>, List<Point3>> solve(List<Line3> lines, double limitDist)
        {
            return split(lines, lines, limitDist);
        }

        /// <summary>
        /// With one list, as above; with two, the lines of the second list are split where the
        /// lines of the first (the cutting lines) meet them.
        /// </summary>
        public static Tuple<List<List<Line3>>, List<Point3>> solve(List<List<Line3>> lines, double limitDist)
        {
            return lines.Count == 1 ? solve(lines[0], limitDist) : split(lines[0], lines[1], limitDist);
        }

        private static Tuple<List<List<Line3>>, List<Point3>> split(List<Line3> cutting, List<Line3> toCut, double limitDist)
        {
            double ltol = Math.Abs(limitDist);
            bool mutual = ReferenceEquals(cutting, toCut);
            var points = new List<Point3>();
            var lineParams = toCut.Select(_ => new List<double>()).ToList();
            for (int i = 0; i < toCut.Count; i++)
            {
                for (int j = mutual ? i + 1 : 0; j < cutting.Count; j++)
                {
                    if (!meet(toCut[i], cutting[j], ltol, out double s, out double t)) continue;
                    lineParams[i].Add(s);
                    if (mutual) lineParams[j].Add(t);
                    points.Add(toCut[i].PointAtStart + toCut[i].Direction * s);
                    points.Add(cutting[j].PointAtStart + cutting[j].Direction * t);
                }
            }

            var pieces = new List<List<Line3>>();
            for (int i = 0; i < toCut.Count; i++)
            {
                Line3 line = toCut[i];
                var linePieces = new List<Line3>();
                if (lineParams[i].Count == 0)
                {
                    linePieces.Add(line);
                }
                else
                {
                    // Pieces between the sorted meeting points; a piece shorter than the limit
                    // distance is dropped (so are repeated meeting points).
                    Point3 start = line.PointAtStart;
                    foreach (double p in lineParams[i].OrderBy(p => p).Append(1.0))
                    {
                        Point3 end = line.PointAtStart + line.Direction * p;
                        if (start.DistanceTo(end) >= ltol) linePieces.Add(new Line3(start, end));
                        start = end;
                    }
                }
                pieces.Add(linePieces);
            }
            return Tuple.Create(pieces, points);
        }

        /// <summary>
        /// The parameters s on a and t on b (0 at the start, 1 at the end) where the two lines meet.
        /// </summary>
        private static bool meet(Line3 a, Line3 b, double ltol, out double s, out double t)
        {
            s = t = 0.0;
            double la = a.Length, lb = b.Length;
            if (la < ltol || lb < ltol) return false;
            Vector3 v0 = a.Direction, v1 = b.Direction, w = a.PointAtStart - b.PointAtStart;
            double v0v0 = v0 * v0, v1v1 = v1 * v1, v0v1 = v0 * v1, wv0 = w * v0, wv1 = w * v1;
            double d = v0v0 * v1v1 - v0v1 * v0v1;
            if (Math.Abs(d) < 1e-6 * v0v0 * v1v1)
            {
                // Parallel: only shared end points count.
                var ends = new[] { (0.0, 0.0), (0.0, 1.0), (1.0, 0.0), (1.0, 1.0) };
                foreach (var (es, et) in ends)
                {
                    if ((a.PointAtStart + v0 * es).DistanceTo(b.PointAtStart + v1 * et) < ltol)
                    {
                        s = es; t = et;
                        return true;
                    }
                }
                return false;
            }
            s = (wv1 * v0v1 - wv0 * v1v1) / d;
            t = (wv1 + v0v1 * s) / v1v1;
            if (s < -ltol / la || s > 1 + ltol / la || t < -ltol / lb || t > 1 + ltol / lb) return false;
            return (a.PointAtStart + v0 * s).DistanceTo(b.PointAtStart + v1 * t) < ltol;
        }
    }
}
