/*
 * Axis-aligned 2D rectangle held as a lower and an upper corner, which the constructor requires to
 * be strictly ordered on both axes. It gives the center, the corner-to-corner length and a
 * four-corner loop.
 */
using System;
using System.Collections.Generic;

namespace Quadaria.Geometry
{
    public class AxisAlignedBoundingBox2
    {
        public AxisAlignedBoundingBox2(Point2 lower, Point2 upper)
        {
            // Both tests are strict, so a box with zero width or zero height is rejected as well
            // as an inverted one.
            if ((lower.X < upper.X) && (lower.Y < upper.Y))
            {
                Lower = lower;
                Upper = upper;
            }
            else
                throw new Exception("error in construction of axis-aligned bounding box: lower is beyond upper.");
        }

        public Point2 Lower { get; set; }
        public Point2 Upper { get; set; }

        public Point2 Center() {
            // Halving each coordinate before adding keeps the sum finite even when both values lie
            // near double.MaxValue.
            return new Point2(Lower.X/2+Upper.X/2, Lower.Y/2+Upper.Y/2);
        }

        public double Diameter()
        {
            return (Upper - Lower).Length();
        }

        public SimpleLoop2 ToLoop2()
        {
            // Corners run lower-left, lower-right, upper-right, upper-left, which is
            // counterclockwise when y points up.
            List<Point2> pts = new List<Point2>
            {
                Lower,
                new Point2(Upper.X, Lower.Y),
                Upper,
                new Point2(Lower.X, Upper.Y)
            };

            return new SimpleLoop2(pts);
        }
    }
}
