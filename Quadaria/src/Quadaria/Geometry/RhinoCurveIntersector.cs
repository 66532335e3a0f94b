/*
 * Adapts Rhino geometry for a CurveIntersector. Target curves enter through AddCurve and cutters
 * through AddCutterGeometry; each is converted with ToSynoRo into Quadaria types, or wrapped as
 * RhinoCurve, RhinoSurfaceWrapper or RhinoBrep. Multi-part curves are split into pieces whose
 * intervals map back onto the whole curve's 0 to 1 domain through SegmentedCurve. During
 * intersection the two dispatch overrides send pairs involving Rhino wrappers to RhinoIntersect
 * and hand every other pair back to the base class.
 */
using System;
using System.Collections.Generic;
using Quadaria.GHopper.Geometry;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;

namespace Quadaria.Geometry
{
    /// <summary>
    /// Converts Rhino geometry to Quadaria types for the base intersector. Only the overrides below
    /// handle RhinoCurve, RhinoSurfaceWrapper and RhinoBrep.
    /// </summary>
    public class RhinoCurveIntersector : CurveIntersector
    {
        public RhinoCurveIntersector() { }

        public void AddCurve(Rhino.Geometry.Line line)
        {
            base.AddCurve(ToSynoRo.Convert(line));
        }

        public void AddCurve(Rhino.Geometry.Curve curve)
        {
            // Overwrites the caller's curve domain, so every parameter below, including the
            // segment boundaries, lies between 0 and 1.
            curve.Domain = new Rhino.Geometry.Interval(0, 1);

            if (curve.TryGetPolyline(out Rhino.Geometry.Polyline polyline))
            {
                // A two-point polyline is one segment, so it goes through the Polyline overload
                // and ends up as a single Line3 rather than a SegmentedCurve.
                if (polyline.Count == 2)
                {
                    AddCurve(polyline);
                    return;
                }

                PolyLine3 pline = ToSynoRo.Convert(polyline);
                IList<Line3> lines = pline.GetSegments();
                int numSegments = lines.Count;
                IIntersectableCurve[] curves = new IIntersectableCurve[numSegments];
                Interval3[] domains = new Interval3[numSegments];
                double length = 0;
                double previousU = 0;

                // Each segment's domain runs from the previous boundary to the curve parameter at
                // the running arc length. For segment lengths 3 and 1 the domains are [0,u] and
                // [u,1], where u is the parameter at length 3. The last segment always ends at
                // exactly 1.0, so no gap is left at the end.
                for (int i = 0; i < numSegments; i++)
                {
                    curves[i] = lines[i];
                    length += lines[i].Length;
                    double newU = 1.0;
                    double u;
                    // If LengthParameter fails, the boundary falls back to 1.0. Because of the
                    // clamp below, any later boundary that comes out smaller is then raised to 1.0
                    // as well.
                    if (i < numSegments - 1 && curve.LengthParameter(length, out u))
                        newU = u;
                    // Keeps the boundaries non-decreasing, so no segment domain is reversed.
                    if (newU < previousU)
                        newU = previousU;
                    domains[i] = new Interval3(previousU, newU);
                    previousU = newU;
                }

                base.AddCurve(new SegmentedCurve(pline, curves, domains));
            }
            else
            {
                // A single-span curve needs no splitting and is intersected as one RhinoCurve.
                if (curve.SpanCount == 1)
                {
                    base.AddCurve(new RhinoCurve(curve));
                    return;
                }

                RhinoCurve rhinoCurve = new RhinoCurve(curve);
                // The cast in the loop throws InvalidCastException for any exploded piece that
                // does not also implement IIntersectableCurve.
                List<ICurve> segments = rhinoCurve.Explode();
                IIntersectableCurve[] curves = new IIntersectableCurve[segments.Count];
                Interval3[] domains = new Interval3[segments.Count];
                double length = 0;
                double previousU = 0;

                // Uses the same boundary rule as the polyline branch, but the lengths come from
                // the exploded pieces and the parent passed on is the RhinoCurve.
                for (int i = 0; i < segments.Count; i++)
                {
                    curves[i] = (IIntersectableCurve)segments[i];
                    length += curves[i].Length;
                    double newU = 1.0;
                    double u;
                    if (i < segments.Count - 1 && curve.LengthParameter(length, out u))
                        newU = u;
                    if (newU < previousU)
                        newU = previousU;
                    domains[i] = new Interval3(previousU, newU);
                    previousU = newU;
                }

                base.AddCurve(new SegmentedCurve(rhinoCurve, curves, domains));
            }
        }

        public void AddCurve(Rhino.Geometry.Polyline polyline)
        {
            if (polyline.Count == 2)
            {
                base.AddCurve(new Line3(ToSynoRo.Convert(polyline[0]), ToSynoRo.Convert(polyline[1])));
                return;
            }

            base.AddCurve(ToSynoRo.Convert(polyline));
        }

        public void AddCutterGeometry(Rhino.Geometry.Point3d point)
        {
            base.AddCutterGeometry(ToSynoRo.Convert(point));
        }

        public void AddCutterGeometry(Rhino.Geometry.Plane plane)
        {
            base.AddCutterGeometry(ToSynoRo.Convert(plane));
        }

        public void AddCutterGeometry(Rhino.Geometry.Line line)
        {
            base.AddCutterGeometry(ToSynoRo.Convert(line));
        }

        public void AddCutterGeometry(Rhino.Geometry.Curve curve)
        {
            // Normalizes the domain as AddCurve does, which also changes the caller's curve.
            curve.Domain = new Rhino.Geometry.Interval(0, 1);

            if (curve.TryGetPolyline(out Rhino.Geometry.Polyline polyline))
            {
                if (polyline.Count == 2)
                {
                    base.AddCutterGeometry(new Line3(ToSynoRo.Convert(polyline[0]), ToSynoRo.Convert(polyline[1])));
                    return;
                }

                AddCutterGeometry(polyline);
                return;
            }

            RhinoCurve rhinoCurve = new RhinoCurve(curve);
            // Each exploded span becomes its own cutter, wrapped in a CurveComponent that keeps
            // the whole rhinoCurve as its parent. Straight spans are turned into Line3. The
            // foreach cast throws if Explode yields anything that is not a RhinoCurve.
            foreach (RhinoCurve segment in rhinoCurve.Explode())
            {
                if (segment.Curve is Rhino.Geometry.LineCurve segmentLineCurve)
                {
                    base.AddCutterGeometry(new CurveComponent(rhinoCurve, new Line3(ToSynoRo.Convert(segmentLineCurve.PointAtStart), ToSynoRo.Convert(segmentLineCurve.PointAtEnd))));
                    continue;
                }

                base.AddCutterGeometry(new CurveComponent(rhinoCurve, segment));
            }
        }

        public void AddCutterGeometry(Rhino.Geometry.Polyline polyline)
        {
            base.AddCutterGeometry(ToSynoRo.Convert(polyline));
        }

        public void AddCutterGeometry(Rhino.Geometry.Mesh mesh)
        {
            // Each face adds triangle A-B-C. A quad face also adds C-D-A, which splits it along
            // the A-C diagonal.
            for (int i = 0; i < mesh.Faces.Count; i++)
            {
                Point3 a = ToSynoRo.Convert(mesh.Vertices[mesh.Faces[i].A]);
                Point3 b = ToSynoRo.Convert(mesh.Vertices[mesh.Faces[i].B]);
                Point3 c = ToSynoRo.Convert(mesh.Vertices[mesh.Faces[i].C]);
                base.AddCutterGeometry(new Triangle3(a, b, c));

                if (mesh.Faces[i].IsQuad)
                {
                    Point3 d = ToSynoRo.Convert(mesh.Vertices[mesh.Faces[i].D]);
                    base.AddCutterGeometry(new Triangle3(c, d, a));
                }
            }
        }

        public void AddCutterGeometry(Rhino.Geometry.Surface surface)
        {
            base.AddCutterGeometry(new RhinoSurfaceWrapper(surface));
        }

        public void AddCutterGeometry(Rhino.Geometry.Brep brep)
        {
            base.AddCutterGeometry(new RhinoBrep(brep));
        }

        protected override IEnumerable<CurveIntersectionResult> DispatchExtended(IIntersectableCurve target, ICurveCutter cutter, double limitDistance)
        {
            // Only RhinoCurve targets get the Rhino-specific routing in Intersect; all other
            // targets keep the base behaviour.
            if (target is RhinoCurve rc)
                foreach (var result in Intersect(rc, cutter, limitDistance))
                    yield return result;
            else
                foreach (var result in base.DispatchExtended(target, cutter, limitDistance))
                    yield return result;
        }

        protected override IEnumerable<CurveIntersectionResult> DispatchLineExtended(Line3 line, ICurveCutter cutter, double tolerance)
        {
            if (cutter is RhinoCurve cc)
            {
                // CurveLine takes the curve first, so FlipAB puts the line on the A side, matching
                // the other branches. A null result stays null. The last argument here is fixed at
                // 0.001 instead of the passed tolerance.
                foreach (var result in RhinoIntersect.CurveLine(cc, line, tolerance, 0.001))
                    yield return result?.FlipAB();
            }
            else if (cutter is RhinoSurfaceWrapper cs)
            {
                // The line is rebuilt as a Rhino LineCurve so the curve-surface routine can be
                // used. Because the line goes in first, no flip is needed.
                foreach (var result in RhinoIntersect.CurveSurface(new RhinoCurve(new Rhino.Geometry.LineCurve(ToRhino.Convert(line))), cs, tolerance, 0.001))
                    yield return result;
            }
            else if (cutter is RhinoBrep cb)
            {
                foreach (var result in RhinoIntersect.CurveBrep(new RhinoCurve(new Rhino.Geometry.LineCurve(ToRhino.Convert(line))), cb, tolerance, 0.001))
                    yield return result;
            }
            else
            {
                foreach (var result in base.DispatchLineExtended(line, cutter, tolerance))
                    yield return result;
            }
        }

        IEnumerable<CurveIntersectionResult> Intersect(RhinoCurve targetCrv, ICurveCutter cutter, double tolerance)
        {
            // Each cutter type picks its RhinoIntersect routine, always with the target curve as
            // the first argument. The limit distance from DispatchExtended arrives here as
            // tolerance and is passed to every routine, twice where two are taken. The exception
            // is breps, whose last argument is fixed at 0.001.
            if (cutter is Point3 p)
            {
                yield return RhinoIntersect.CurvePoint(targetCrv, p, tolerance);
            }
            else if (cutter is Line3 l)
            {
                foreach (var result in RhinoIntersect.CurveLine(targetCrv, l, tolerance, tolerance))
                    yield return result;
            }
            else if (cutter is Triangle3 t)
            {
                foreach (var result in RhinoIntersect.CurveTriangle(targetCrv, t, tolerance, tolerance))
                    yield return result;
            }
            else if (cutter is RhinoCurve cc)
            {
                foreach (var result in RhinoIntersect.CurveCurve(targetCrv, cc, tolerance, tolerance))
                    yield return result;
            }
            else if (cutter is RhinoSurfaceWrapper cs)
            {
                foreach (var result in RhinoIntersect.CurveSurface(targetCrv, cs, tolerance, tolerance))
                    yield return result;
            }
            else if (cutter is RhinoBrep cb)
            {
                foreach (var result in RhinoIntersect.CurveBrep(targetCrv, cb, tolerance, 0.001))
                    yield return result;
            }
            else
            {
                // Cutters with no Rhino-specific routine fall back to the base dispatch.
                foreach (var result in base.DispatchExtended(targetCrv, cutter, tolerance))
                    yield return result;
            }
        }
    }
}
