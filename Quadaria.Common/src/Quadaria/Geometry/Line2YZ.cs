using Quadaria.Utilities;

namespace Quadaria.Geometry
{
    public class Line2YZ
    {
        public Line2YZ(Point2YZ p0, Point2YZ p1)
        {
            Start = p0;
            End = p1;
        }

        public Point2YZ Start { get; private set; }

        public Point2YZ End { get; private set; }

        public Vector2YZ Direction => End - Start;

        public double Length => Direction.Length();

        public double SquaredLength => Direction.SquaredLength();

        /// <summary>
        /// This is a segment test in Y and Z: both parameters must lie in [0,1], endpoints
        /// included. intersection remains NaN unless a single crossing point is found. A collinear
        /// overlap can return true while it is still NaN.
        /// </summary>
        public static bool Intersect(Line2YZ l0, Line2YZ l1, out Point2YZ intersection,
            bool considerCollinearOverlapAsIntersect = false)
        {
            Point2YZ p = l0.Start, q = l0.End, r = l1.Start, s = l1.End;
            intersection = new Point2YZ(double.NaN, double.NaN);

            Vector2YZ D1 = q - p;
            Vector2YZ D2 = s - r;
            double rxs = D1.Cross(D2);
            // Zero here means r lies on the line through p and q.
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
