/*
 * Computes cross-section properties of polygons in the Y-Z plane: area, centroid, second moments,
 * principal axes, and elastic and plastic section moduli. crosecProperties sums edge terms over
 * each closed polyline. solve calls it, then uses MoveAndRotate to shift the section to its
 * centroid and turn it onto its principal axes, MinMaxZ for the extreme fibres, and
 * RemoveLowerPart with Rotate90 to isolate the half above each principal axis. X coordinates are
 * ignored and produced as 0 throughout.
 */
using Quadaria.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities
{
    public static class CroSecProperties
    {
        /// <summary>
        /// Each polyline is closed by repeating its first point. Each edge adds its cross term
        /// y_i*z_(i+1) - y_(i+1)*z_i times a moment factor, giving shoelace sums for area and first
        /// and second moments. A loop traversed the opposite way adds negative area, so summing all
        /// polylines subtracts such loops. Example: the unit square (0,0),(1,0),(1,1),(0,1) in
        /// (Y,Z) gives A = 1, Sy = 0.5 and raw Iyy = 1/3, which Steiner reduces to 1/12.
        /// </summary>
        public static CrossSectionProperties crosecProperties(List<PolyLine3> plines)
        {
            double A = 0;
            double Sy = 0;
            double Sz = 0;
            double Iyy = 0;
            double Izz = 0;
            double Iyz = 0;
            foreach (PolyLine3 pline in plines)
            {
                if (pline.Points.Any())
                {
                    List<Point3> points = pline.Points.ToList();
                    points.Add(pline.Points.First());
                    for (int i = 0; i < points.Count - 1; i++)
                    {
                        double tmp = ((points[i].Y * points[i + 1].Z) - (points[i + 1].Y * points[i].Z));
                        A += tmp;
                        Sy += tmp * (points[i].Z + points[i + 1].Z);
                        Sz += tmp * (points[i].Y + points[i + 1].Y);
                        // (z_i + z_(i+1))² - z_i*z_(i+1) equals z_i² + z_i*z_(i+1) + z_(i+1)², the
                        // usual second-moment edge factor; the Iyz line expands likewise to
                        // 2*y_i*z_i + 2*y_(i+1)*z_(i+1) + y_i*z_(i+1) + y_(i+1)*z_i over 24.
                        Iyy += tmp * (Math.Pow((points[i].Z + points[i + 1].Z), 2) - points[i].Z * (points[i + 1].Z));
                        Izz += tmp * (Math.Pow((points[i].Y + points[i + 1].Y), 2) - points[i].Y * (points[i + 1].Y));
                        Iyz += tmp * ((points[i].Y + points[i + 1].Y) * (points[i].Z + points[i + 1].Z) - 0.5
                                    * (points[i].Y * points[i + 1].Z + points[i].Z * points[i + 1].Y));
                    }
                }
            }
            A /= 2;
            Sy /= 6;
            Sz /= 6;
            Iyy /= 12;
            Izz /= 12;
            Iyz /= 12;
            // Steiner
            double eta0 = Sy / A;
            // eta0 is the centroid Z and zeta0 the centroid Y, which is why cog is built as (0,
            // zeta0, eta0). With no points A stays 0 and both become NaN.
            double zeta0 = Sz / A;
            Iyy -= eta0 * eta0 * A;
            Izz -= zeta0 * zeta0 * A;
            Iyz -= eta0 * zeta0 * A;

            return new CrossSectionProperties()
            {
                A = A,
                cog = new Point3(0, zeta0, eta0),
                inertia = new Vector3(Iyy, Izz, Iyz)
            };
        }


        /// <summary>
        /// Returns where segment p0-p1 crosses Z = 0, or null unless one end is strictly below and
        /// the other strictly above. Example: (0,0,-1) to (0,2,1) gives Y = 0 - (-1)*2/2 = 1, so
        /// the result is (0,1,0).
        /// </summary>
        public static Point3? intersectXY(Point3 p0, Point3 p1) {
            if (( p0.Z <= 0.0 && p1.Z <= 0.0) || (p0.Z >= 0.0 && p1.Z >= 0.0))
            {
                return null;
            }
            double dz = p1.Y - p0.Y;
            double y = (dz != 0) ? p0.Y - p0.Z * dz / (p1.Z - p0.Z) : p0.Y;
            return new Point3(0, y, 0);
        }

        /// <summary>
        /// Scans every point of every polyline; with no points the result stays (double.MaxValue,
        /// double.MinValue).
        /// </summary>
        public static (double, double) MinMaxZ(List<PolyLine3> plines)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (PolyLine3 pline in plines)
            {
                foreach (Point3 p in pline.Points) {
                    min = (min < p.Z) ? min : p.Z;
                    max = (max > p.Z) ? max : p.Z;
                }
            }
            return (min, max);
        }

        /// <summary>
        /// Translates each point by t, then rotates it by angle in radians in the Y-Z plane, from
        /// +Y toward +Z, keeping IsClosed. Example: a shifted point Y=1, Z=0 with angle π/2 becomes
        /// Y=0, Z=1.
        /// </summary>
        public static List<PolyLine3> MoveAndRotate(List<PolyLine3> plines, Vector3 t, double angle)
        {
            List<PolyLine3> moved_plines = new List<PolyLine3>();
            var sa = Math.Sin(angle);
            var ca = Math.Cos(angle);
            foreach (PolyLine3 pline in plines)
            {
                var pts = new List<Point3>();
                foreach (Point3 p in pline.Points)
                {
                    var moved_p = new Point3(p + t);
                    pts.Add(new Point3(0, moved_p.Y * ca - moved_p.Z * sa, moved_p.Y * sa + moved_p.Z * ca));
                }
                moved_plines.Add(new PolyLine3(pts) { IsClosed = pline.IsClosed });
            }
            return moved_plines;
        }

        /// <summary>
        /// Clips each closed polyline to its part with Z &gt;= 0, walking every edge including the
        /// closing one. Edges entirely at or below zero are dropped, except for an end point lying
        /// exactly on Z = 0. An edge crossing zero contributes its intersectXY point next to its
        /// upper end. Any vertex this repeats adds zero to every sum in crosecProperties.
        /// </summary>
        public static List<PolyLine3> RemoveLowerPart(List<PolyLine3> plines)
        {
            var new_plines = new List<PolyLine3>();
            foreach (var pline in plines)
            {
                if (!pline.Points.Any()) { continue; }

                var pts = pline.Points.ToList();
                pts.Add(pts[0]);
                var new_pts = new List<Point3>();
                for (int i = 0; i < pts.Count() - 1; i++)
                {
                    var pt0 = pts[i];
                    var pt1 = pts[i + 1];

                    if (pt0.Z <= 0.0 && pt1.Z <= 0.0)
                    {
                        if (pt1.Z == 0.0) { new_pts.Add(pt1); }
                        continue;
                    }

                    if (pt0.Z < 0.0 && pt1.Z > 0.0)
                    {
                        var inter = intersectXY(pt0, pt1);
                        if (inter != null) { new_pts.Add(inter.Value); }
                        new_pts.Add(pt1);
                        continue;
                    }

                    if (pt0.Z > 0.0 && pt1.Z < 0.0)
                    {
                        new_pts.Add(pt0);
                        var inter = intersectXY(pt0, pt1);
                        if (inter != null) { new_pts.Add(inter.Value); }
                        continue;
                    }

                    new_pts.Add(pt1);
                }

                new_plines.Add(new PolyLine3(new_pts) { IsClosed = pline.IsClosed });
            }

            return new_plines;
        }

        /// <summary>
        /// Rotates each point +90° in the Y-Z plane, (Y, Z) -&gt; (-Z, Y), so the former Y axis
        /// becomes the Z axis that MinMaxZ and RemoveLowerPart work on.
        /// </summary>
        public static List<PolyLine3> Rotate90(List<PolyLine3> plines)
        {
            var new_plines = new List<PolyLine3>();

            foreach (var pline in plines)
            {
                var new_pts = new List<Point3>();

                foreach (var p in pline.Points)
                {
                    new_pts.Add(new Point3(0, -p.Z, p.Y));
                }

                new_plines.Add(new PolyLine3(new_pts) { IsClosed = pline.IsClosed });
            }

            return new_plines;
        }

        public static CrossSectionProperties solve(List<PolyLine3> plines)
        {
            var res = crosecProperties(plines);
            var I1 = res.inertia;

            // The principal angle is 0.5*atan2(2*Iyz, Iyy - Izz). It is forced to 0 when Iyy
            // equals Izz and Iyz vanishes, both within a relative 1e-10 of the larger of Iyy and
            // Izz (floored at 1e-10), as for a square, where every axis is principal.
            if (Math.Abs(I1.X - I1.Y) / Math.Max(Math.Max(I1.X, I1.Y), 1e-10) > 1e-10
                || Math.Abs(I1.Z) / Math.Max(Math.Max(I1.X, I1.Y), 1e-10) > 1e-10)
                res.alpha = Math.Atan2(2.0 * I1.Z, I1.X - I1.Y) * 0.5;
            else
                res.alpha = 0.0;

            // Moves the centroid to the origin and rotates by alpha, so the recomputed inertia is
            // about the principal axes.
            var moved_plines = MoveAndRotate(plines, -new Vector3(res.cog), res.alpha);
            var res_princ = crosecProperties(moved_plines);

            res.inertia_princ = res_princ.inertia;

            var I2 = res_princ.inertia;
            var (min, max) = MinMaxZ(moved_plines);
            // Elastic moduli divide the principal inertia by the extreme fibre coordinates. Since
            // min is normally negative, Wely_z_neg comes out negative and Wely_z_pos positive,
            // while the pair for the other axis below carries the opposite signs.
            res.Wely_z_neg = I2.X / min;
            res.Wely_z_pos = I2.X / max;

            var res_upper = crosecProperties(RemoveLowerPart(moved_plines));
            // Twice the first moment of the part above the centroidal axis, taken as its area
            // times its centroid Z.
            res.Wply = res_upper.A * res_upper.cog.Z * 2.0;

            // The second axis reuses the same steps on the section turned by 90°, whose Z now
            // holds the former Y.
            var rotated_plines = Rotate90(moved_plines);
            (min, max) = MinMaxZ(rotated_plines);
            res.Welz_y_neg = -I2.Y / min;
            res.Welz_y_pos = -I2.Y / max;

            res_upper = crosecProperties(RemoveLowerPart(rotated_plines));
            res.Wplz = res_upper.A * res_upper.cog.Z * 2.0;

            return res;
        }
    }
}
