/*
 * Stores a 2D line as y = Slope·x + Intercept.
 */
namespace Quadaria.Geometry
{
    public class InfiniteLine2
    {
        public InfiniteLine2(double slope, double intercept)
        {
            Slope = slope;
            Intercept = intercept;
        }

        public InfiniteLine2(Point2 p1, Point2 p2)
        {
            // Points (0, 1) and (2, 5) give slope 2 and intercept 1; points with equal X divide by
            // zero.
            Slope = (p2.Y - p1.Y) / (p2.X - p1.X);
            Intercept = p1.Y - (p2.Y - p1.Y) / (p2.X - p1.X) * p1.X;
        }

        public InfiniteLine2(double x1, double y1, double x2, double y2)
        {
            Slope = (y2 - y1) / (x2 - x1);
            Intercept = y1 - (y2 - y1) / (x2 - x1) * x1;
        }

        public double Slope { get; set; }
        public double Intercept { get; set; }
    }
}
