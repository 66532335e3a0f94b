using System;
using System.Globalization;

namespace Quadaria.Geometry
{
    /// <summary>
    /// Represents a geometric arc.
    /// </summary>
    public class Arc3
    {
        /// <summary>
        /// The u-domain of an arc is it's angle.
        /// If Angle.T0 == 0, then the arc family contains asymptotes.
        /// http://en.wikipedia.org/wiki/Asymptote
        /// </summary>
        private Interval3 _angleDomain;

        /// <summary>
        /// Coordinate system of the arc.
        /// </summary>
        private Plane3 _plane;

        /// <summary>
        /// Arc's radius.
        /// </summary>
        private double _radius;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plane">Coordinate system of the new arc.</param>
        /// <param name="center">Center point of the new arc.</param>
        /// <param name="radius">Radius of the new arc.</param>
        /// <param name="angleRadians">Angle of the new arc.</param>
        public Arc3(Plane3 plane, Point3 center, double radius, double angleRadians)
        {
            // Set properties.
            Plane = new Plane3(plane);
            // Center is set after Plane, because it writes into the plane's origin and would be
            // overwritten otherwise.
            Center = center;
            Radius = radius;
            // The angle domain always starts at zero, so the start point lies on the plane's first
            // axis at the given radius.
            AngleDomain = new Interval3(0.0, angleRadians);
        }

        /// <summary>
        /// Gets the start point of the arc.
        /// </summary>
        public Point3 StartPoint
        {
            get { return PointAt(AngleDomain.T0); }
        }

        /// <summary>
        /// Gets the end point of the arc.
        /// </summary>
        public Point3 EndPoint
        {
            get { return PointAt(AngleDomain.T1); }
        }

        /// <summary>
        /// Gets the midpoint of the arc.
        /// </summary>
        public Point3 MidPoint
        {
            get { return PointAt(AngleDomain.Mid); }
        }

        /// <summary>
        /// Gets or sets the center of the arc.
        /// </summary>
        public Point3 Center
        {
            get { return _plane.Origin; }
            set { _plane.Origin = value; }
        }

        /// <summary>
        /// Gets or sets the coordinate system of the arc.
        /// </summary>
        public Plane3 Plane
        {
            get { return _plane; }
            set { _plane = value; }
        }

        /// <summary>
        /// Gets or sets the radius of the arc.
        /// </summary>
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// Gets or sets the u-domain of the arc.
        /// </summary>
        public Interval3 AngleDomain
        {
            get { return _angleDomain; }
            set { _angleDomain = value; }
        }

        /// <summary>
        /// Gets the point at the given angle in radians.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Point3 PointAt(double t)
        {
            // Angle t is measured in the plane from its first axis towards its second, e.g. t =
            // pi/2 gives the point one radius along the second axis.
            return Plane.PointAt(Math.Cos(t) * Radius, Math.Sin(t) * Radius);
        }

        /// <summary>
        /// Gets a string containing the arc information.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("(Plane: {0}; Radius: {1}; Angle domain: {2})",
                                 Plane.ToString(),
                                 Radius.ToString(CultureInfo.InvariantCulture),
                                 AngleDomain.ToString());
        }
    }
}
