/*
 * Computes a mesh density value for any 3D point from a baseline density and a set of point and
 * curve refinement features. Each feature measures its distance to the query point and
 * interpolates from its own density at innerRadius to the baseline at radius, clamped between the
 * two. MeshRefinement takes the minimum over all feature values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public struct MeshRefinementPoint
    {
        public Point3d point;
        public double density;
        public double radius;
        public double innerRadius;
        public double DensityAt(Point3d reference, double baselineDensity)
        {
            double distance = reference.DistanceTo(point);
            // Worked example: innerRadius 1, radius 3, density 0.2, baseline 1 and distance 2 give
            // (2-1)/(3-1)*(1-0.2)+0.2 = 0.6.
            double value = Lerp(distance, innerRadius, radius, density, baselineDensity);
            // The clamp keeps the result between the feature density and the baseline whichever is
            // larger. With the numbers above, distance 0 gives -0.2, which is raised to 0.2, and
            // distance 5 gives 1.8, which is lowered to 1.
            return density < baselineDensity ? Math.Max(Math.Min(value, baselineDensity), density) : Math.Max(Math.Min(value, density), baselineDensity);
        }

        public override string ToString()
        {
            return string.Format("MeshRefinement Point: ({0}), Density: {1}, Radius: {2}, InnerRadius: {3}", point, density, radius, innerRadius);
        }

        double Lerp(double x, double r1, double r2, double d1, double d2)
        {
            return ((x - r1)/(r2-r1))*(d2-d1) + d1;
        }
    }

    public struct MeshRefinementCurve
    {
        public Curve curve;
        public double density;
        public double radius;
        public double innerRadius;
        public double DensityAt(Point3d reference, double baselineDensity)
        {
            double closestParameter = 0;
            // Distance is measured to the nearest point on the curve, so the blend band runs along
            // the whole curve.
            curve.ClosestPoint(reference, out closestParameter);
            Point3d closestReference = curve.PointAt(closestParameter);
            double distance = reference.DistanceTo(closestReference);
            double value = Lerp(distance, innerRadius, radius, density, baselineDensity);
            return density < baselineDensity ? Math.Max(Math.Min(value, baselineDensity), density) : Math.Max(Math.Min(value, density), baselineDensity);
        }

        public override string ToString()
        {
            return string.Format("MeshRefinement Curve: {0}, Density: {1}, Radius: {2}, InnerRadius: {3}", curve, density, radius, innerRadius);
        }

        double Lerp(double x, double r1, double r2, double d1, double d2)
        {
            return ((x - r1) / (r2 - r1)) * (d2 - d1) + d1;
        }
    }

    public class MeshRefinement
    {
        public double density = 1.0;
        public List<MeshRefinementPoint> points = new List<MeshRefinementPoint>();
        public List<MeshRefinementCurve> curves = new List<MeshRefinementCurve>();
        public uint iterations = 1;
        public bool IsValid { get => true; }

        public double GetValueAt(Point3d reference)
        {
            // An empty list falls back to the baseline, because LINQ Min throws on an empty
            // sequence. Otherwise the smallest value wins, so the finest feature governs where
            // features overlap.
            double pointValue = (points.Count == 0) ? density : points.Select(point => point.DensityAt(reference, density)).Min();
            double curveValue = (curves.Count == 0) ? density : curves.Select(curve => curve.DensityAt(reference, density)).Min();

            return Math.Min(pointValue, curveValue);
        }

        public override string ToString()
        {
            // The header line is followed by one line per point and then one line per curve.
            var res = string.Format("MeshRefinement: Density: {0}, Points: {1}, Curves: {2}, Iterations: {3} \n", density, points.Count, curves.Count, iterations);

            res += "Points: \n";
            res = points.Aggregate(res, (current, point) => current + (point.ToString() + "\n"));

            res += "Curves: \n";
            res = curves.Aggregate(res, (current, curve) => current + (curve.ToString() + "\n"));


            return res;
        }
    }
}
