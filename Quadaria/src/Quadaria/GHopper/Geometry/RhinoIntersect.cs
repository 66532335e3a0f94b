/*
 * Intersects a wrapped Rhino curve with breps, curves, lines, points, surfaces and triangles by
 * calling Rhino's Intersection routines and turning each hit into a CurveIntersectionResult. Every
 * method first sets the target's domain to [0,1], so the returned parameters are normalized.
 * CurveCurve, CurveLine and CurveTriangle do this on duplicates, but CurveBrep, CurvePoint and
 * CurveSurface change the caller's curve. No hit is reported as a single null element, or as a
 * null return from CurvePoint, so callers must filter out nulls.
 */
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using CurveIntersections = Rhino.Geometry.Intersect.CurveIntersections;

namespace Quadaria.GHopper.Geometry {
  /// <summary>
  /// Provides methods to intersect geometric primitives.
  /// </summary>
  public static class RhinoIntersect {
    /// <summary>
    /// This is an iterator, so the domain change and the Rhino call run only when the sequence is
    /// enumerated.
    /// </summary>
    public static IEnumerable<CurveIntersectionResult> CurveBrep(RhinoCurve target, RhinoBrep cutter, double tolerance, double angleTolerance) {
      target.Curve.Domain = new Interval(0, 1);
      if (Rhino.Geometry.Intersect.Intersection.CurveBrep(target.Curve, cutter.Brep, tolerance, angleTolerance, out double[] par)) {
        foreach (double p in par) {
          Point3d pt = target.Curve.PointAt(p);
          // Brep hits carry only a curve parameter, so the second parameter is 0 and all four
          // points are the same location.
          yield return new CurveIntersectionResult(false, true, null, null, p, 0, ToSynoRo.Convert(pt), ToSynoRo.Convert(pt), ToSynoRo.Convert(pt), ToSynoRo.Convert(pt));
        }
      } else
        yield return null;
    }

    public static IEnumerable<CurveIntersectionResult> CurveCurve(RhinoCurve target, RhinoCurve cutter, double tolerance, double overlapTolerance) {
      // Both curves are duplicated so that normalizing their domains leaves the callers' curves
      // untouched.
      Curve targetCurve = target.Curve.DuplicateCurve();
      targetCurve.Domain = new Interval(0, 1);
      Curve cutterCurve = cutter.Curve.DuplicateCurve();
      cutterCurve.Domain = new Interval(0, 1);

      return ConvertIntersectionResult(Rhino.Geometry.Intersect.Intersection.CurveCurve(targetCurve, cutterCurve, tolerance, overlapTolerance));
    }

    public static IEnumerable<CurveIntersectionResult> CurveLine(RhinoCurve target, Line3 cutter, double tolerance, double overlapTolerance) {
      Curve targetCurve = target.Curve.DuplicateCurve();
      targetCurve.Domain = new Interval(0, 1);
      // With its domain set to [0,1], the line's parameter is the fraction of the way from its
      // start.
      LineCurve cutterCurve = new LineCurve(ToRhino.Convert(cutter));
      cutterCurve.Domain = new Interval(0, 1);

      return ConvertIntersectionResult(Rhino.Geometry.Intersect.Intersection.CurveCurve(targetCurve, cutterCurve, tolerance, overlapTolerance));
    }

    public static CurveIntersectionResult CurvePoint(RhinoCurve target, Point3 cutter, double tolerance) {
      target.Curve.Domain = new Interval(0, 1);
      // With a positive tolerance, a point farther than that from the curve gives no hit and null
      // is returned.
      if (target.Curve.ClosestPoint(ToRhino.Convert(cutter), out double t, tolerance)) {
        Point3 pt = ToSynoRo.Convert(target.Curve.PointAt(t));
        // The result holds the curve's closest point rather than the cutter itself.
        return new CurveIntersectionResult(false, true, null, null, t, 0, pt, pt, pt, pt);
      }

      return null;
    }

    public static IEnumerable<CurveIntersectionResult> CurveSurface(RhinoCurve target, RhinoSurfaceWrapper cutter, double tolerance, double overlapTolerance) {
      target.Curve.Domain = new Interval(0, 1);
      return ConvertIntersectionResult(Rhino.Geometry.Intersect.Intersection.CurveSurface(target.Curve, cutter.Surface, tolerance, overlapTolerance));
    }

    public static IEnumerable<CurveIntersectionResult> CurveTriangle(RhinoCurve target, Triangle3 cutter, double tolerance, double overlapTolerance) {
      Curve targetCurve = target.Curve.DuplicateCurve();
      targetCurve.Domain = new Interval(0, 1);
      // The triangle becomes a three-corner NURBS surface so that the curve-surface routine can
      // cut it.
      NurbsSurface cutterSurface = NurbsSurface.CreateFromCorners(ToRhino.Convert(cutter.A), ToRhino.Convert(cutter.B), ToRhino.Convert(cutter.C));

      CurveIntersections intersections = Rhino.Geometry.Intersect.Intersection.CurveSurface(targetCurve, cutterSurface, tolerance, overlapTolerance);

      foreach (CurveIntersectionResult intersection in ConvertIntersectionResult(intersections)) {
        yield return intersection;
      }
    }

    private static IEnumerable<CurveIntersectionResult> ConvertIntersectionResult(CurveIntersections intersections) {
      // A null or empty intersection yields one null element instead of an empty sequence.
      if (!IsIntersectionValid(intersections)) {
        yield return null;
        yield break;
      }

      foreach (IntersectionEvent evento in intersections) {
        // Each event's overlap ranges, parameters and point pairs are copied for both curves, with
        // parameters in the [0,1] domains set by the caller.
        yield return new CurveIntersectionResult(evento.IsOverlap, evento.IsPoint,
                 ToSynoRo.Convert(evento.OverlapA), ToSynoRo.Convert(evento.OverlapB),
                 evento.ParameterA, evento.ParameterB,
                 ToSynoRo.Convert(evento.PointA), ToSynoRo.Convert(evento.PointA2),
                 ToSynoRo.Convert(evento.PointB), ToSynoRo.Convert(evento.PointB2));
      }
    }

    private static bool IsIntersectionValid(CurveIntersections intersection) {
      return intersection != null && intersection.Count > 0;
    }
  }
}
