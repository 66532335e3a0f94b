/*
 * Builds Rhino Breps for a cross-section. The section is laid out in the plane of uDir and vDir
 * and extruded a given length along their cross product. The public BuildBrep overloads dispatch
 * on the shape's runtime type. Composites recurse through their member shapes, and each sweepable
 * type has its own builder. Polygonal builders make one flat quad per profile edge with SweepBrep,
 * add planar end caps through the CreatePlanarBreps wrappers, and join everything at the given
 * tolerance. Circular sections use Rhino cylinders instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Quadaria.CrossSections.Geometry;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Brep = Rhino.Geometry.Brep;

namespace Quadaria.CrossSections
{
    public static class ElementBrepBuilder
    {
        /// <summary>
        /// Composite is tested first so its members get expanded. A shape that is neither composite
        /// nor sweepable throws NotImplementedException.
        /// </summary>
        public static IEnumerable<Brep> BuildBrep(SectionShape sectionShape, Point3 origin, Vector3 uDir, Vector3 vDir, double length, double tolerance = 1e-6)
        {
            switch (sectionShape)
            {
                case SectionComposite composite:
                    return ConstructSectionComposite(composite, origin, uDir, vDir, length, tolerance);
                case ISweepableShape sweepableShape:
                    return BuildBrep(sweepableShape, origin, uDir, vDir, length, tolerance);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The strip case is tested before the polygonal one, so a shape that matches both patterns
        /// is built as a strip.
        /// </summary>
        public static IEnumerable<Brep> BuildBrep(ISweepableShape sweepShape, Point3 origin, Vector3 uDir, Vector3 vDir, double length, double tolerance = 1e-6)
        {
            switch (sweepShape)
            {
                case SectionCircular circular:
                    return ConstructSectionCircular(circular, origin, uDir, vDir, length, tolerance);
                case SectionPolygonalStrip polygonalStrip:
                    return ConstructSectionPolygonalStrip(polygonalStrip, origin, uDir, vDir, length, tolerance);
                case SectionPolygonal polygonal:
                    return ConstructSectionPolygonal(polygonal, origin, uDir, vDir, length, tolerance);
                default:
                    throw new NotImplementedException();
            }
        }

        private static IEnumerable<Brep> ConstructSectionComposite(SectionComposite section, Point3 origin, Vector3 uDir, Vector3 vDir, double length, double tolerance)
        {
            // Each member shape goes back through BuildBrep, so nested composites flatten into one
            // sequence. SelectMany is deferred, so members are built, and unknown types throw,
            // only when the result is enumerated.
            return section.SelectMany(shape => BuildBrep(shape, origin, uDir, vDir, length, tolerance));
        }

        private static IReadOnlyList<Brep> ConstructSectionCircular(SectionCircular section, Point3 origin, Vector3 uDir, Vector3 vDir, double length, double tolerance)
        {
            var center = origin;
            // The section's Origin is an offset in section coordinates: an Origin of (2, 3) puts
            // the center at origin + 2·uDir + 3·vDir.
            center += section.Origin.X * uDir;
            center += section.Origin.Y * vDir;
            var plane = new Plane(center.Convert(), uDir.Convert(), vDir.Convert());
            // Plane is a struct, so endPlane is an independent copy moved to the far end of the
            // member.
            Plane endPlane = plane;
            endPlane.Origin += plane.ZAxis * length;
            var cylinder = new Cylinder(new Circle(plane, section.Radius), length);
            // A positive InnerRadius gives a tube, made by joining uncapped outer and inner side
            // surfaces with ring caps. Otherwise a single capped solid cylinder is returned.
            if (section.InnerRadius > 0)
            {
                var breps = new List<Brep>(4) { cylinder.ToBrep(false,false)};
                var innerCircle = new Circle(plane, section.InnerRadius);
                var innerCylinder = new Cylinder(innerCircle, length);
                breps.Add(innerCylinder.ToBrep(false, false));
                // Both circles go into one call so that Rhino can treat the inner circle as a hole
                // in the cap.
                var startCaps = Brep.CreatePlanarBreps(new []
                    {
                        new Circle(plane, section.Radius).ToNurbsCurve(),
                        new Circle(plane, section.InnerRadius).ToNurbsCurve()
                    }, tolerance);
                var endCaps = Brep.CreatePlanarBreps(new[]
                {
                    new Circle(endPlane, section.Radius).ToNurbsCurve(),
                    new Circle(endPlane, section.InnerRadius).ToNurbsCurve()
                }, tolerance);
                if (startCaps!=null && startCaps.Length!=0)
                    breps.AddRange(startCaps);
                if (endCaps!=null && endCaps.Length!=0)
                    breps.AddRange(endCaps);
                return Brep.JoinBreps(breps,tolerance);
            }
            else
            {
                return new[] {cylinder.ToBrep(true, true)};
            }
        }

        private static IReadOnlyList<Brep> ConstructSectionPolygonal(SectionPolygonal section, Point3 origin, Vector3 uDir, Vector3 vDir, double length, double tolerance)
        {
            // The end offset is uDir × vDir scaled by length, which equals length only when uDir
            // and vDir are perpendicular unit vectors.
            Point3 endOrigin = (origin + Vector3.Cross(uDir, vDir) * length);
            // The same section is evaluated at both ends, so pts0[i] and pts1[i] are matching
            // corners for SweepBrep.
            var pts0 = section.GetPoints(origin, uDir, vDir);
            var pts1 = section.GetPoints(endOrigin, uDir, vDir);
            List<Brep> breps = new List<Brep>();
            breps.AddRange(SweepBrep(pts0, pts1, tolerance));
            var startCaps = CreatePlanarBreps(new PolylineCurve(pts0.Select(p=>p.Convert())),tolerance);
            var endCaps = CreatePlanarBreps(new PolylineCurve(pts1.Select(p => p.Convert())),tolerance);
            breps.AddRange(startCaps);
            breps.AddRange(endCaps);
            return Brep.JoinBreps(breps,tolerance);
        }


        private static IEnumerable<Brep> ConstructSectionPolygonalStrip(SectionPolygonalStrip section, Point3 origin, Vector3 uDir, Vector3 vDir, double length, double tolerance)
        {
            var breps = new List<Brep>();
            Point3 endOrigin = (origin + Vector3.Cross(uDir, vDir) * length);
            IEnumerable<Brep> startCaps;
            IEnumerable<Brep> endCaps;

            // A closed strip has two point loops, A and B, and each gets its own side faces. Both
            // loops go into one cap call so that one can bound the other.
            if (section.IsClosed)
            {
                IReadOnlyList<Point3> startPointsA = section.GetPointsA(origin, uDir, vDir);
                IReadOnlyList<Point3> startPointsB = section.GetPointsB(origin, uDir, vDir);

                IReadOnlyList<Point3> endPointsA = section.GetPointsA(endOrigin, uDir, vDir);
                IReadOnlyList<Point3> endPointsB = section.GetPointsB(endOrigin, uDir, vDir);

                breps.AddRange(SweepBrep(startPointsA, endPointsA, tolerance));
                breps.AddRange(SweepBrep(startPointsB, endPointsB, tolerance));
                startCaps = CreatePlanarBreps(new[] 
                    {new PolylineCurve(startPointsA.Select(p => p.Convert())), new PolylineCurve(startPointsB.Select(p => p.Convert())) }, tolerance);
                endCaps = CreatePlanarBreps(new[]
                    {new PolylineCurve(endPointsA.Select(p => p.Convert())), new PolylineCurve(endPointsB.Select(p => p.Convert())) }, tolerance);
            }
            else
            {
                IReadOnlyList<Point3> startPoints = section.GetPoints(origin, uDir, vDir);
                IReadOnlyList<Point3> endPoints = section.GetPoints(endOrigin, uDir, vDir);
                breps.AddRange(SweepBrep(startPoints, endPoints, tolerance));
                startCaps = CreatePlanarBreps(new PolylineCurve(startPoints.Select(p => p.Convert())), tolerance);
                endCaps = CreatePlanarBreps(new PolylineCurve(endPoints.Select(p => p.Convert())), tolerance);
            }

            if (startCaps!=null)
                breps.AddRange(startCaps);
            if (endCaps!=null)
                breps.AddRange(endCaps);
            return Brep.JoinBreps(breps, tolerance);
        }

        /// <summary>
        /// Turns a null result from Rhino into an empty sequence. As an iterator, it does its work
        /// only when enumerated.
        /// </summary>
        private static IEnumerable<Brep> CreatePlanarBreps(Curve curve, double tolerance)
        {
            var res = Brep.CreatePlanarBreps(curve, tolerance);
            if (res == null)
                yield break;
            foreach (var brep in res)
            {
                yield return brep;
            }
        }

        private static IEnumerable<Brep> CreatePlanarBreps(IEnumerable<Curve> curves, double tolerance)
        {
            var res = Brep.CreatePlanarBreps(curves, tolerance);
            if (res == null)
                yield break;
            foreach (var brep in res)
            {
                yield return brep;
            }
        }

        /// <summary>
        /// Builds one four-corner face per pair of consecutive points: four points P0..P3 give
        /// three faces. A face from the last point back to the first appears only if the list
        /// repeats its first point at the end.
        /// </summary>
        private static IEnumerable<Brep> SweepBrep(IReadOnlyList<Point3> profileStart, IReadOnlyList<Point3> profileEnd, double tolerance)
        {
            // Null lists or unequal counts cannot be paired corner to corner, so no faces are
            // produced.
            if (profileStart == null || profileEnd == null || profileStart.Count != profileEnd.Count)
                yield break;

            for (int i = 0; i < profileStart.Count-1; i++)
            {
                // Corners run start i, start i+1, end i+1, end i, tracing the quad's boundary in
                // order.
                yield return Brep.CreateFromCornerPoints	(profileStart[i].Convert(), profileStart[i + 1].Convert(), profileEnd[i + 1].Convert(), profileEnd[i].Convert(), tolerance);
            }
        }

    }
}
