/*
 * Wraps a Rhino Curve behind the library's ICurve family of interfaces, converting Rhino values to
 * the library's own types through ToSynoRo and back through ToRhino. Most members forward straight
 * to the wrapped curve. Explode breaks a curve into simple pieces by recursing through poly curves
 * and by cutting general curves at their non-smooth parameters. The wrapped curve is held by
 * reference and never copied on construction, so the Domain setter and Reverse change it for every
 * holder, while DuplicateCurve gives an independent copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

namespace Quadaria.GHopper.Geometry {
  public class RhinoCurve : ICurve, IEquatable<ICurve>, IIntersectableCurve, IHasBoundingBox, ICurveCutter {
    /// <summary>
    /// Kept out of serialization; the constructor rejects null, so the other members dereference it
    /// without checks.
    /// </summary>
    [NonSerialized, JsonIgnore]
    private readonly Curve curve;

    public RhinoCurve(Curve curve) {
      this.curve = curve ?? throw new ArgumentNullException(nameof(curve));
    }

    // properties
    public Curve Curve => curve;

    public IInterval Domain {
      get { return ToSynoRo.Convert(curve.Domain); }
      // Reparameterizes the wrapped Rhino curve in place, which anything else sharing that curve
      // also sees.
      set { curve.Domain = new Interval(value.T0, value.T1); }
    }
    public bool IsClosed { get { return curve.IsClosed; } }
    /// <summary>
    /// Computed on every access, with no caching.
    /// </summary>
    public double Length { get { return curve.GetLength(); } }
    public Point3 PointAtEnd { get { return ToSynoRo.Convert(curve.PointAtEnd); } }
    public Point3 PointAtStart { get { return ToSynoRo.Convert(curve.PointAtStart); } }

    // methods
    public Vector3 CurvatureAt(double t) {
      return ToSynoRo.Convert(curve.CurvatureAt(t));
    }

    public bool DoDirectionsMatch(ICurve curveB) {
      // curveB must be a RhinoCurve, because any other ICurve makes this cast throw.
      var B = (RhinoCurve)curveB;
      return Curve.DoDirectionsMatch(Curve, B.Curve);
    }

    public bool Equals(ICurve other) {
      var c = other as RhinoCurve;
      if (c == null)
        return false;
      return curve.Equals(c.curve);
    }

    public override bool Equals(object obj) {
      var tmp = obj as RhinoCurve;
      if (tmp == null)
        return false;
      // Forwards to Equals(ICurve) after the type check, so both overloads give the same answer.
      return Equals(tmp);
    }

    /// <summary>
    /// Returns null when a poly curve explodes to nothing or a NURBS conversion fails, and
    /// otherwise a list of simpler curves.
    /// </summary>
    public List<ICurve> Explode() {
      if (curve == null)
        return null;
      List<ICurve> res = new List<ICurve>();
      switch (curve) {
        // polycurve
        case PolyCurve plc:
          // Nested poly curves are flattened first, and each segment is then exploded again, so a
          // polyline segment inside a poly curve still ends up as separate lines.
          plc.RemoveNesting();
          Curve[] cs = plc.Explode();
          if (cs == null || cs.Length == 0)
            return null;

          foreach (RhinoCurve rc in cs.ToList().ConvertAll(
                                                     c => new RhinoCurve(c))) {
            ICurve[] subList = rc.Explode().ToArray();
            foreach (ICurve sub in subList)
              res.Add(sub);
          }
          return res;

        // polylinecurve
        case PolylineCurve plc:
          // A polyline with n points gives n-1 lines, so 4 points give 3 lines and a single point
          // gives an empty list.
          for (int i = 0; i < plc.PointCount - 1; i++)
            res.Add(new RhinoCurve(new LineCurve(plc.Point(i), plc.Point(i + 1))));

          return res;

        // line
        case LineCurve lc:
          // Duplicated so the returned piece does not share its Rhino object with this wrapper.
          res.Add(new RhinoCurve(lc.DuplicateCurve()));

          return res;

        // arc
        case ArcCurve arc:
          res.Add(new RhinoCurve(arc.DuplicateCurve()));

          return res;

        // general
        default:
          // A general curve that is really a polyline, such as a degree-1 NURBS, is split into
          // straight lines.
          if (curve.TryGetPolyline(out Polyline pl)) {
            for (int i = 0; i < pl.Count - 1; i++)
              res.Add(new RhinoCurve(new LineCurve(pl[i], pl[i + 1])));

            return res;
          }

          NurbsCurve nurbs = curve.ToNurbsCurve();
          if (nurbs == null)
            return null;

          double t0 = nurbs.Domain.Min;
          double t1 = nurbs.Domain.Max;
          Interval interval;
          // Each discontinuity t found after t0 closes the piece [t0, t] and becomes the next
          // start, so a domain [0,3] with kinks at 1 and 2 gives [0,1] and [1,2] here and [2,3]
          // after the loop; intervals shorter than 1e-16 are skipped.
          while (nurbs.GetNextDiscontinuity(Continuity.Cinfinity_continuous,
                 t0, t1, out double t)) {
            interval = new Interval(t0, t);
            t0 = t;
            if (interval.Length >= 1e-16) {
              Curve curve = nurbs.Trim(interval);
              if (curve.IsValid)
                res.Add(new RhinoCurve(curve));
            }
          }

          // The last piece runs from the final discontinuity, or from the domain start if there
          // was none, to the domain end.
          interval = new Interval(t0, t1);
          if (interval.Length > 1e-16) {
            Curve curve = nurbs.Trim(interval);
            if (curve.IsValid)
              res.Add(new RhinoCurve(curve));
          }
          // When no valid piece was trimmed, the whole NURBS curve is returned as the only
          // element.
          if (res.Count == 0)
            res.Add(new RhinoCurve(nurbs));

          return res;
      }
    }

    public BoundingBox3 GetBoundingBox() {
      // Defaults to the accurate box, which is tighter but slower to compute than the estimated
      // one.
      return GetBoundingBox(true);
    }

    public BoundingBox3 GetBoundingBox(bool accurate) {
      return ToSynoRo.Convert(curve.GetBoundingBox(accurate));
    }

    /// <summary>
    /// Control points, knots and weights each come from a fresh NURBS conversion and are null when
    /// that conversion fails.
    /// </summary>
    public List<Point3> GetControlPoints() {
      var nc = curve.ToNurbsCurve();
      if (nc == null)
        return null;
      return nc.Points.Select(p => ToSynoRo.Convert(p.Location)).ToList();
    }

    public int GetDegree() {
      return curve.Degree;
    }

    public List<double> GetKnots() {
      var nc = curve.ToNurbsCurve();
      if (nc == null)
        return null;
      return nc.Knots.ToList();
    }

    public bool GetNextDiscontinuity(Continuity3 continuityType, double t0, double t1, out double t) {
      // The cast relies on Continuity3 having the same numeric values as Rhino's Continuity.
      return curve.GetNextDiscontinuity((Rhino.Geometry.Continuity)continuityType, t0, t1, out t);
    }

    public List<double> GetWeights() {
      var nc = curve.ToNurbsCurve();
      if (nc == null)
        return null;
      // Weights follow control-point order, so their indices match GetControlPoints.
      return nc.Points.Select(ctp => ctp.Weight).ToList();
    }

    public bool IncludesParameter(double t) {
      return curve.Domain.IncludesParameter(t);
    }

    public bool IsArc() {
      return curve.IsArc();
    }

    public bool IsCircle() {
      return curve.IsCircle();
    }

    public bool IsEllipse() {
      return curve.IsEllipse();
    }

    public bool IsLinear() {
      return curve.IsLinear();
    }

    public IList<ICurve> JoinCurves(IEnumerable<ICurve> curves, double tolerance, bool preserveDirection) {
      // Only RhinoCurve items from the list are joined and other ICurve types are dropped; this
      // instance's own curve is not part of the join.
      return Curve.JoinCurves(curves.OfType<RhinoCurve>()
                              .Select(crv => crv.Curve).ToArray(),
                              tolerance, preserveDirection)
                  .Select(c => new RhinoCurve(c))
                  .Cast<ICurve>().ToArray();
    }

    public Point3 PointAt(double t) {
      return ToSynoRo.Convert(curve.PointAt(t));
    }

    public IIntersectableCurve Split(IEnumerable<double> parameter, double tolerance = 1E-06) {
      // The curve is returned unchanged when there are no parameters or the split fails; a single
      // piece is returned on its own, and several pieces are appended into one flattened
      // PolyCurve.
      if (parameter == null || !parameter.Any())
        return this;

      Curve[] subcurves = curve.Split(parameter);
      if (subcurves == null || subcurves.Length == 0)
        return this;
      if (subcurves.Length == 1)
        return new RhinoCurve(subcurves[0]);

      PolyCurve plc = new PolyCurve();
      foreach (Curve c in subcurves)
        plc.Append(c);
      plc.RemoveNesting();
      return new RhinoCurve(plc);
    }

    public Vector3 TangentAt(double t) {
      return ToSynoRo.Convert(curve.TangentAt(t));
    }

    public bool TryCastArc(out Arc3 arc) {
      arc = null;
      bool res = curve.TryGetArc(out Arc rhinoArc);
      if (!res)
        return res;
      arc = new Arc3(
        ToSynoRo.Convert(rhinoArc.Plane),
        ToSynoRo.Convert(rhinoArc.Center),
        rhinoArc.Radius,
        rhinoArc.Angle);
      return true;
    }

    public bool TryGetPolyline(out List<Point3> points) {
      if (!curve.TryGetPolyline(out Polyline pl)) {
        points = null;
        return false;
      }
      // The polyline's points are copied as is, so a closed polyline repeats its first point at
      // the end.
      List<Point3d>  pts = new List<Point3d>(pl);
      points = pts.ConvertAll(pt => ToSynoRo.Convert(pt));
      return true;
    }

    public PointContainment3 Contains(Point3 testPoint, Plane3 plane, double tolerance) {
      // The cast assumes PointContainment3 has the same numeric values as Rhino's
      // PointContainment.
      return (PointContainment3)curve.Contains(ToRhino.Convert(testPoint), ToRhino.Convert(plane), tolerance);
    }

    public double[] DivideByLength(double segmentLength, bool includeEnds) {
      return curve.DivideByLength(segmentLength, includeEnds);
    }

    public ICurve DuplicateCurve() {
      return new RhinoCurve(curve.DuplicateCurve());
    }

    public override int GetHashCode() {
      // Overflow wraps around here. Each step is hash = 32*hash + x, so starting from 17 with
      // degree 3 gives 17 + 31*17 + 3 = 547.
      unchecked {
        int hash = 17;

        hash += 31 * hash + curve.Degree;
        hash += 31 * hash + curve.Dimension;
        hash += 31 * hash + curve.SpanCount;
        hash += 31 * hash + curve.PointAtStart.GetHashCode();
        hash += 31 * hash + curve.PointAtEnd.GetHashCode();

        return hash;
      }
    }

    /// <summary>
    /// True when the end points match within tolerance in either direction, so a reversed copy
    /// counts as similar; the shape between the ends is not compared.
    /// </summary>
    public bool IsSimilar(ICurve other, double tolerance) {
      if (PointAtEnd.DistanceTo(other.PointAtEnd) < tolerance
          && PointAtStart.DistanceTo(other.PointAtStart) < tolerance)
        return true;

      return PointAtEnd.DistanceTo(other.PointAtStart) < tolerance
             && PointAtStart.DistanceTo(other.PointAtEnd) < tolerance;
    }

    public bool Reverse() {
      // Reverses the shared Rhino curve in place.
      return curve.Reverse();
    }
  }
}
