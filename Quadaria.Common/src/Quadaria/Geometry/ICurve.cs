/*
 * Curve contract covering domain, closedness, end points, and evaluation of points, tangents and
 * curvature. It also gives division by length, control points, degree, knots and weights, and
 * shape tests for line, arc, circle and ellipse. Further members handle discontinuity search,
 * duplication, reversal, explosion and joining, and tries to cast to an arc or polyline. Equality
 * comes from IEquatable<ICurve>.
 */
using System;
using System.Collections.Generic;

namespace Quadaria.Geometry {
  /// <summary>
  /// Simple inexact implementation of the appertaining Rhino interface.
  /// </summary>
  public interface ICurve: IEquatable<ICurve> {
    /// <summary>
    /// Domain has a setter, so callers may change a curve's parameter range in place.
    /// </summary>
    IInterval Domain { get; set; }
    bool IsClosed { get; }
    Point3 PointAtStart { get; }
    Point3 PointAtEnd { get; }

    PointContainment3 Contains(Point3 testPoint, Plane3 plane, double tolerance);
    Vector3 CurvatureAt(double t);
    double[] DivideByLength(double segmentLength, bool includeEnds);
    bool DoDirectionsMatch(ICurve curve);
    ICurve DuplicateCurve();
    List<ICurve> Explode();
    BoundingBox3 GetBoundingBox(bool accurate);
    List<Point3> GetControlPoints();
    int GetDegree();
    List<double> GetKnots();
    /// <summary>
    /// Searches between t0 and t1 for the given Continuity3 kind, returning a bool and the
    /// parameter through t.
    /// </summary>
    bool GetNextDiscontinuity(
      Continuity3 continuityType,
      double t0,
      double t1,
      out double t);
    List<double> GetWeights();
    bool IncludesParameter(double t);
    bool IsArc();
    bool IsCircle();
    bool IsEllipse();
    bool IsLinear();
    bool IsSimilar(ICurve other, double tolerance);
    IList<ICurve> JoinCurves(
      IEnumerable<ICurve> inputCurves,
      double tolerance,
      bool preserveDirections);
    Point3 PointAt(double t);
    bool Reverse();
    Vector3 TangentAt(double t);
    /// <summary>
    /// TryCastArc and TryGetPolyline follow the bool-plus-out pattern, yielding the arc or point
    /// list through out.
    /// </summary>
    bool TryCastArc(out Arc3 arc);
    bool TryGetPolyline(out List<Point3> points);
  }
}
