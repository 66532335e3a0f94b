using Quadaria.Utilities;

namespace Quadaria.Geometry
{
    public class Line2
    {
        public Line2(Point2 p0, Point2 p1)
        {
            Start = p0;
            End = p1;
        }

        public Point2 Start { get; private set; }

        public Point2 End { get; private set; }

        public Vector2 Direction => End - Start;

        public double Length => Direction.Length();

        public double SquaredLength => Direction.SquaredLength();

        /// <summary>
        /// This tests segments, not infinite lines: t and u must both lie in [0,1], endpoints
        /// included. intersection stays NaN unless one crossing point is found, including when a
        /// collinear overlap returns true.
        /// </summary>
        public static bool Intersect(Line2 l0, Line2 l1, out Point2 intersection,
            bool considerCollinearOverlapAsIntersect = false)
        {
            Point2 p = l0.Start, q = l0.End, r = l1.Start, s = l1.End;
            intersection = new Point2(double.NaN, double.NaN);

            Vector2 D1 = q - p;
            Vector2 D2 = s - r;
            double rxs = D1.Cross(D2);
            // Zero means r lies on the line through p and q.
            double qpxr = (r - p).Cross(D1);

            // If r x s = 0 and (q - p) x r = 0, then the two lines are collinear.
            if (rxs.IsZero() && qpxr.IsZero())
            {
                if (considerCollinearOverlapAsIntersect)
                    if ((r - p) * D1 >= 0 && (r - p) * D1 <= D1 * D1 || (p - r) * D2 >= 0 && (p - r) * D2 <= D2 * D2)
                        return true;
                return false;
            }

            // If r x s = 0 and (q - p) x r != 0, then the two lines are parallel and non-intersecting.
            if (rxs.IsZero() && !qpxr.IsZero())
                return false;

            // t = (q - p) x s / (r x s)
            double t = (r - p).Cross(D2) / rxs;

            // u = (q - p) x r / (r x s)

            double u = (r - p).Cross(D1) / rxs;

            // If r x s != 0 and 0 <= t <= 1 and 0 <= u <= 1
            // the two line segments meet at the point p + t r = q + u s.
            if (!rxs.IsZero() && t >= 0d && t <= 1d && u >= 0d && u <= 1d)
            {
                // We can calculate the intersection point using either t or u.
                intersection = p + t * D1;

                // An intersection was found.
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            return $"{Start} to {End}";
        }
    }
}
