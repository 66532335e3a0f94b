/*
 * Models a circle lying in a 3D plane. Its points are Origin + XAxis·R·cos(a) + YAxis·R·sin(a), so
 * angle 0 lies on the plane's X axis, and a curve parameter from 0 to 1 covers one full turn.
 */
using System;

namespace Quadaria.Geometry
{
    public struct Circle3 : ICurveGeometry, IHasBoundingBox
    {
        public Circle3(Plane3 plane, double radius)
        {
            plane.XAxis.Unitize();
            plane.YAxis.Unitize();
            Plane = plane;
            Radius = radius;
        }
        public Plane3 Plane { get; set; }

        public double Radius { get; set; }

        public double Diameter => 2.0 * Radius;

        public bool IsClosed => true;

        public double Length => 2.0 * Math.PI * Radius;

        public Point3 PointAtStart => Plane.Origin + Plane.XAxis * Radius;

        public Point3 PointAtEnd => PointAtStart;

        public BoundingBox3 GetBoundingBox()
        {
            // The corners of the square drawn around the circle in its plane enclose the circle
            // whatever the plane's orientation.
            var corners = new Point3[4];
            // Corners 0 and 1 use +R along X and corners 2 and 3 use -R, while the Y sign
            // alternates, so all four sign pairs are covered.
            for (int i = 0; i < 4; i++)
            {
                double sx = i < 2 ? Radius : -Radius;
                double sy = i % 2 == 0 ? Radius : -Radius;
                corners[i] = Plane.Origin + Plane.XAxis * sx + Plane.YAxis * sy;
            }
            return new BoundingBox3(corners);
        }

        public Point3[] GetPoints(int count)
        {
            var points = new Point3[count];

            for (int i = 0; i < count; i++)
            {
                // Angles step by 2π/count from 0 and stop short of 2π, so the start point is not
                // repeated; a count of 4 gives 0, π/2, π and 3π/2.
                double angle = 2 * Math.PI * i / count;
                points[i] = PointAtAngle(angle);
            }

            return points;
        }
        public Point3 PointAt(double param)
        {
            var angle = 2 * Math.PI * param;
            return PointAtAngle(angle);
        }

        public Point3 PointAtAngle(double angle)
        {
            return Plane.Origin
                   + Plane.XAxis * Radius * Math.Cos(angle)
                   + Plane.YAxis * Radius * Math.Sin(angle);
        }
    }

}
