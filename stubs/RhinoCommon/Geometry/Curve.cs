// Stand-in of the CAD program's RhinoCommon: curves, evaluated by parameter, with length, division and closest point.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public enum CurveEnd { None = 0, Start = 1, End = 2, Both = 3 }
  public enum CurveExtensionStyle { Line = 0, Arc = 1, Smooth = 2 }
  public enum CurveOffsetCornerStyle { None = 0, Sharp = 1, Round = 2, Smooth = 3, Chamfer = 4 }
  public enum CurveKnotStyle { Uniform = 0, Chord = 1, ChordSquareRoot = 2 }
  public enum CurveOrientation { Undefined = 0, Clockwise = -1, CounterClockwise = 1 }
  public enum PointContainment { Unset, Inside, Outside, Coincident }
  public enum RegionContainment { Disjoint = 0, MutualIntersection = 1, AInsideB = 2, BInsideA = 3 }

  [Serializable]
  public abstract class Curve : GeometryBase
  {
    public override ObjectType ObjectType => ObjectType.Curve;
    public abstract Interval Domain { get; set; }
    public abstract Point3d PointAt(double t);
    public virtual int Dimension => 3;
    public virtual int Degree => 3;
    public virtual int SpanCount => SpanBreaks().Length - 1;

    /// <summary>Parameters between which the curve is smooth (polyline corners, for instance).</summary>
    protected virtual double[] SpanBreaks() => new[] { Domain.T0, Domain.T1 };
    /// <summary>Whether every span is straight, so a span is measured exactly by its ends.</summary>
    protected virtual bool SpansAreLinear => false;
    const int SamplesPerSpan = 64;

    public Point3d PointAtStart => PointAt(Domain.T0);
    public Point3d PointAtEnd => PointAt(Domain.T1);
    public Point3d PointAtMid => PointAt(Domain.Mid);
    public bool IsClosed => PointAtStart.DistanceTo(PointAtEnd) <= RhinoMath.SqrtEpsilon && GetLength() > 0;
    public override bool IsValid => Domain.IsValid && Domain.Length != 0;

    public virtual Vector3d TangentAt(double t)
    {
      double h = Math.Max(1e-9, Math.Abs(Domain.Length) * 1e-6);
      double a = Math.Max(Domain.Min, t - h), b = Math.Min(Domain.Max, t + h);
      var v = PointAt(b) - PointAt(a);
      v.Unitize();
      return v;
    }
    public Vector3d TangentAtStart => TangentAt(Domain.T0);
    public Vector3d TangentAtEnd => TangentAt(Domain.T1);
    public Vector3d CurvatureAt(double t)
    {
      double h = Math.Max(1e-6, Math.Abs(Domain.Length) * 1e-4);
      var t0 = TangentAt(Math.Max(Domain.Min, t - h)); var t1 = TangentAt(Math.Min(Domain.Max, t + h));
      double ds = PointAt(Math.Max(Domain.Min, t - h)).DistanceTo(PointAt(Math.Min(Domain.Max, t + h)));
      return ds > 0 ? (t1 - t0) / ds : Vector3d.Zero;
    }
    public bool FrameAt(double t, out Plane plane)
    {
      var tan = TangentAt(t);
      var k = CurvatureAt(t);
      plane = k.IsTiny(1e-9) ? new Plane(PointAt(t), tan, PerpendicularTo(tan)) : new Plane(PointAt(t), tan, k);
      return true;
    }
    public bool PerpendicularFrameAt(double t, out Plane plane)
    {
      var tan = TangentAt(t);
      var x = PerpendicularTo(tan);
      plane = new Plane(PointAt(t), x, Vector3d.CrossProduct(tan, x));
      return true;
    }
    static Vector3d PerpendicularTo(Vector3d v) { var p = new Vector3d(); p.PerpendicularTo(v); p.Unitize(); return p; }

    /// <summary>Parameters and accumulated lengths along the curve, fine enough for measuring.</summary>
    internal virtual (double[] t, double[] s) LengthTableOverride() => (null, null);
    internal (double[] t, double[] s) LengthTable()
    {
      var own = LengthTableOverride();
      if (own.t != null) return own;
      var br = SpanBreaks();
      var ts = new List<double> { br[0] };
      for (int i = 1; i < br.Length; i++)
      {
        int n = SpansAreLinear ? 1 : SamplesPerSpan;
        for (int k = 1; k <= n; k++) ts.Add(br[i - 1] + (br[i] - br[i - 1]) * k / n);
      }
      return Measure(ts.ToArray());
    }
    internal (double[] t, double[] s) Measure(double[] ts)
    {
      var s = new double[ts.Length];
      var prev = PointAt(ts[0]);
      for (int i = 1; i < ts.Length; i++) { var p = PointAt(ts[i]); s[i] = s[i - 1] + p.DistanceTo(prev); prev = p; }
      return (ts, s);
    }

    public virtual double GetLength() { var (_, s) = LengthTable(); return s[s.Length - 1]; }
    /// <summary>
    /// The tolerance is ignored; the length comes from the sampled table, 64 samples per span on
    /// curved spans, so lengths of curved curves are approximate.
    /// </summary>
    public double GetLength(double fractionalTolerance) => GetLength();
    public double GetLength(Interval subdomain) => Trim(subdomain)?.GetLength() ?? 0;

    public bool LengthParameter(double segmentLength, out double t)
    {
      var (ts, s) = LengthTable();
      t = Domain.T0;
      double total = s[s.Length - 1];
      if (segmentLength < -RhinoMath.SqrtEpsilon || segmentLength > total + RhinoMath.SqrtEpsilon) return false;
      segmentLength = Math.Max(0, Math.Min(total, segmentLength));
      int i = Array.BinarySearch(s, segmentLength);
      if (i >= 0) { t = ts[i]; return true; }
      i = ~i;
      if (i >= s.Length) { t = ts[ts.Length - 1]; return true; }
      double f = (segmentLength - s[i - 1]) / (s[i] - s[i - 1]);
      t = ts[i - 1] + f * (ts[i] - ts[i - 1]);
      return true;
    }
    public bool NormalizedLengthParameter(double s, out double t) => LengthParameter(s * GetLength(), out t);
    public Point3d PointAtLength(double length) { LengthParameter(length, out double t); return PointAt(t); }
    public Point3d PointAtNormalizedLength(double length) { NormalizedLengthParameter(length, out double t); return PointAt(t); }

    public double[] DivideByCount(int segmentCount, bool includeEnds)
    {
      if (segmentCount < 1) return null;
      var r = new List<double>();
      double total = GetLength();
      for (int i = includeEnds ? 0 : 1; i <= (includeEnds ? segmentCount : segmentCount - 1); i++)
      {
        if (IsClosed && i == segmentCount && includeEnds) break;
        LengthParameter(total * i / segmentCount, out double t);
        r.Add(t);
      }
      return r.ToArray();
    }
    public double[] DivideByCount(int segmentCount, bool includeEnds, out Point3d[] points)
    {
      var t = DivideByCount(segmentCount, includeEnds);
      points = t?.Select(PointAt).ToArray();
      return t;
    }
    public double[] DivideByLength(double segmentLength, bool includeEnds)
    {
      if (segmentLength <= 0) return null;
      double total = GetLength();
      int n = (int)Math.Floor(total / segmentLength + 1e-9);
      var r = new List<double>();
      for (int i = includeEnds ? 0 : 1; i <= n; i++)
      {
        LengthParameter(Math.Min(total, i * segmentLength), out double t);
        r.Add(t);
      }
      if (includeEnds && total - n * segmentLength > RhinoMath.SqrtEpsilon) r.Add(Domain.T1);
      return r.Count == 0 ? null : r.ToArray();
    }
    public double[] DivideByLength(double segmentLength, bool includeEnds, out Point3d[] points)
    {
      var t = DivideByLength(segmentLength, includeEnds);
      points = t?.Select(PointAt).ToArray();
      return t;
    }

    public virtual bool ClosestPoint(Point3d testPoint, out double t)
    {
      var (ts, _) = LengthTable();
      int best = 0; double d = double.MaxValue;
      for (int i = 0; i < ts.Length; i++) { double di = PointAt(ts[i]).DistanceToSquared(testPoint); if (di < d) { d = di; best = i; } }
      // golden-section refinement between the neighbouring samples
      double a = ts[Math.Max(0, best - 1)], b = ts[Math.Min(ts.Length - 1, best + 1)];
      for (int k = 0; k < 60; k++)
      {
        double m1 = a + (b - a) * 0.381966, m2 = a + (b - a) * 0.618034;
        if (PointAt(m1).DistanceToSquared(testPoint) < PointAt(m2).DistanceToSquared(testPoint)) b = m2; else a = m1;
      }
      t = 0.5 * (a + b);
      if (PointAt(ts[best]).DistanceToSquared(testPoint) < PointAt(t).DistanceToSquared(testPoint)) t = ts[best];
      return true;
    }
    public bool ClosestPoint(Point3d testPoint, out double t, double maximumDistance)
    {
      ClosestPoint(testPoint, out t);
      return maximumDistance <= 0 || PointAt(t).DistanceTo(testPoint) <= maximumDistance;
    }

    public virtual bool IsLinear() => IsLinear(RhinoMath.ZeroTolerance * 1e4);
    public virtual bool IsLinear(double tolerance)
    {
      var l = new Line(PointAtStart, PointAtEnd);
      if (l.Length <= tolerance) return false;
      var (ts, _) = LengthTable();
      return ts.All(t => l.DistanceTo(PointAt(t), true) <= tolerance);
    }
    public bool IsPlanar() => TryGetPlane(out _);
    public bool IsPlanar(double tolerance) => TryGetPlane(out _, tolerance);
    public bool TryGetPlane(out Plane plane) => TryGetPlane(out plane, 1e-6);
    public bool TryGetPlane(out Plane plane, double tolerance)
    {
      var (ts, _) = LengthTable();
      var pts = ts.Select(PointAt).ToList();
      if (!Plane.FitPlaneToPoints(pts, out plane))
      {
        // a straight curve lies in many planes: pick one through it
        if (IsLinear()) { plane = new Plane(PointAtStart, TangentAtStart, PerpendicularTo(TangentAtStart)); return true; }
        return false;
      }
      var pl = plane;
      return pts.All(p => Math.Abs(pl.DistanceTo(p)) <= Math.Max(tolerance, 1e-9));
    }
    public virtual bool IsPolyline() => false;
    public virtual bool TryGetPolyline(out Polyline polyline) { polyline = null; return false; }
    public bool TryGetCircle(out Circle circle) => TryGetCircle(out circle, 1e-6);
    /// <summary>
    /// The base curve never reports a circle; only ArcCurve overrides this, whereas RhinoCommon
    /// also recognises circle-shaped NURBS and other curves.
    /// </summary>
    public virtual bool TryGetCircle(out Circle circle, double tolerance) { circle = new Circle(); return false; }
    public bool IsCircle() => TryGetCircle(out _);
    public bool TryGetArc(out Arc arc) => TryGetArc(out arc, 1e-6);
    /// <summary>
    /// The base curve never reports an arc; only ArcCurve overrides this.
    /// </summary>
    public virtual bool TryGetArc(out Arc arc, double tolerance) { arc = new Arc(); return false; }
    public bool IsArc() => TryGetArc(out _);
    public bool IsEllipse() => IsEllipse(1e-6);
    /// <summary>
    /// Only complete circles count as ellipses here; RhinoCommon also recognises true ellipses.
    /// </summary>
    public bool IsEllipse(double tolerance) => TryGetCircle(out _, tolerance);
    /// <summary>The curve pulled onto a face: its sample points moved to their closest points on the face.</summary>
    public Curve[] PullToBrepFace(BrepFace face, double tolerance)
    {
      var (ts, _) = LengthTable();
      var pts = ts.Select(t => face.UnderlyingSurface().ClosestPoint(PointAt(t))).ToList();
      return new Curve[] { pts.Count == 2 ? (Curve)new LineCurve(pts[0], pts[1]) : new PolylineCurve(pts) };
    }

    /// <summary>A polyline through the curve's sample points.</summary>
    public PolylineCurve ToPolyline(double tolerance, double angleTolerance, double minimumLength, double maximumLength)
    {
      if (TryGetPolyline(out Polyline pl)) return new PolylineCurve(pl);
      var (ts, _) = LengthTable();
      return new PolylineCurve(ts.Select(PointAt));
    }
    public PolylineCurve ToPolyline(int mainSegmentCount, int subSegmentCount, double maxAngleRadians, double maxChordLengthRatio, double maxAspectRatio, double tolerance, double minEdgeLength, double maxEdgeLength, bool keepStartPoint)
      => ToPolyline(tolerance, maxAngleRadians, minEdgeLength, maxEdgeLength);
    /// <summary>
    /// Gives a degree-1 curve through the sample points, not an exact NURBS form of the curve.
    /// </summary>
    public virtual NurbsCurve ToNurbsCurve()
    {
      var (ts, _) = LengthTable();
      return NurbsCurve.CreatePolyline(ts.Select(PointAt).ToList(), ts);
    }
    public Curve DuplicateCurve() => (Curve)Duplicate();
    public virtual Curve[] DuplicateSegments()
    {
      var br = SpanBreaks();
      if (!SpansAreLinear || br.Length <= 2) return new[] { DuplicateCurve() };
      var r = new Curve[br.Length - 1];
      for (int i = 0; i < r.Length; i++) r[i] = new LineCurve(PointAt(br[i]), PointAt(br[i + 1]));
      return r;
    }

    public abstract bool Reverse();
    public virtual Curve Trim(double t0, double t1) => Trim(new Interval(t0, t1));
    public virtual Curve Trim(Interval domain) => new SubCurve(this, domain);
    public Curve Trim(CurveEnd side, double length)
    {
      double total = GetLength();
      double a = 0, b = total;
      if ((side & CurveEnd.Start) != 0) a = length;
      if ((side & CurveEnd.End) != 0) b = total - length;
      if (b <= a) return null;
      LengthParameter(a, out double t0); LengthParameter(b, out double t1);
      return Trim(t0, t1);
    }
    public Curve[] Split(double t) => Split(new[] { t });
    public Curve[] Split(IEnumerable<double> t)
    {
      var ps = new List<double> { Domain.T0 };
      ps.AddRange(t.Where(x => x > Domain.T0 && x < Domain.T1).OrderBy(x => x));
      ps.Add(Domain.T1);
      var r = new List<Curve>();
      for (int i = 1; i < ps.Count; i++) if (ps[i] > ps[i - 1]) r.Add(Trim(ps[i - 1], ps[i]));
      return r.ToArray();
    }
    /// <summary>
    /// The style is ignored: each end is always extended straight along its tangent.
    /// </summary>
    public Curve Extend(CurveEnd side, double length, CurveExtensionStyle style)
    {
      var pts = new List<Point3d>();
      if ((side & CurveEnd.Start) != 0) pts.Add(PointAtStart - TangentAtStart * length);
      var (ts, _) = LengthTable();
      pts.AddRange(ts.Select(PointAt));
      if ((side & CurveEnd.End) != 0) pts.Add(PointAtEnd + TangentAtEnd * length);
      return SpansAreLinear || IsLinear() ? (Curve)new PolylineCurve(pts) : NurbsCurve.CreatePolyline(pts, null);
    }
    /// <summary>
    /// Both parameters are ignored; the result is the curve with zero-length extension.
    /// </summary>
    public Curve Extend(double t0, double t1) => Extend(CurveEnd.Both, 0, CurveExtensionStyle.Line);
    /// <summary>
    /// PreserveTangents is ignored.
    /// </summary>
    public Curve Rebuild(int pointCount, int degree, bool preserveTangents) =>
      NurbsCurve.CreateControlPointCurve(DivideByCount(pointCount - 1, true).Select(PointAt), degree);
    public CurveOrientation ClosedCurveOrientation() => ClosedCurveOrientation(Vector3d.ZAxis);
    public CurveOrientation ClosedCurveOrientation(Vector3d upDirection)
    {
      if (!IsClosed) return CurveOrientation.Undefined;
      var (ts, _) = LengthTable();
      var n = new Vector3d();
      var pts = ts.Select(PointAt).ToList();
      for (int i = 0; i + 1 < pts.Count; i++) n += Vector3d.CrossProduct(new Vector3d(pts[i]), new Vector3d(pts[i + 1]));
      double s = n * upDirection;
      return s > 0 ? CurveOrientation.CounterClockwise : s < 0 ? CurveOrientation.Clockwise : CurveOrientation.Undefined;
    }
    /// <summary>Whether a point lies inside this closed planar curve (ray crossing in the plane).</summary>
    public PointContainment Contains(Point3d testPoint, Plane plane, double tolerance)
    {
      if (!IsClosed) return PointContainment.Unset;
      ClosestPoint(testPoint, out double tc);
      if (PointAt(tc).DistanceTo(testPoint) <= tolerance) return PointContainment.Coincident;
      var (ts, _) = LengthTable();
      var pts = ts.Select(t => { plane.ClosestParameter(PointAt(t), out double u, out double v); return (u, v); }).ToList();
      plane.ClosestParameter(testPoint, out double x, out double y);
      bool inside = false;
      for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
        if ((pts[i].v > y) != (pts[j].v > y) && x < (pts[j].u - pts[i].u) * (y - pts[i].v) / (pts[j].v - pts[i].v) + pts[i].u) inside = !inside;
      return inside ? PointContainment.Inside : PointContainment.Outside;
    }
    public PointContainment Contains(Point3d testPoint) => TryGetPlane(out Plane p) ? Contains(testPoint, p, 1e-6) : PointContainment.Unset;
    /// <summary>
    /// Each sample is shifted sideways by the distance; the corner style and tolerance are ignored,
    /// and self-intersections are not removed.
    /// </summary>
    public Curve[] Offset(Plane plane, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle)
    {
      var (ts, _) = LengthTable();
      var pts = ts.Select(t => PointAt(t) + Vector3d.CrossProduct(TangentAt(t), plane.ZAxis) * distance).ToList();
      return new Curve[] { new PolylineCurve(pts) };
    }
    public override BoundingBox GetBoundingBox(bool accurate) { var (ts, _) = LengthTable(); return new BoundingBox(ts.Select(PointAt)); }
    /// <summary>
    /// The continuity type is ignored, and only curves with straight spans report their span
    /// breaks.
    /// </summary>
    public bool GetNextDiscontinuity(Continuity continuityType, double t0, double t1, out double t)
    {
      t = SpanBreaks().FirstOrDefault(b => b > t0 && b < t1);
      return SpansAreLinear && t > t0;
    }

    public static bool DoDirectionsMatch(Curve curveA, Curve curveB) => curveA.TangentAt(curveA.Domain.Mid) * curveB.TangentAt(curveB.Domain.Mid) >= 0;
    public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree) => NurbsCurve.CreateInterpolated(points.ToList(), degree);
    /// <summary>
    /// The knot style is ignored.
    /// </summary>
    public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree, CurveKnotStyle knots) => CreateInterpolatedCurve(points, degree);
    public static Curve CreateControlPointCurve(IEnumerable<Point3d> points, int degree) => NurbsCurve.CreateControlPointCurve(points, degree);
    public static Curve CreateControlPointCurve(IEnumerable<Point3d> points) => NurbsCurve.CreateControlPointCurve(points, 3);

    /// <summary>Joins curves end to start (reversing where needed) into polycurves of touching pieces.</summary>
    public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves) => JoinCurves(inputCurves, 1e-6);
    public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance) => JoinCurves(inputCurves, joinTolerance, false);
    public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance, bool preserveDirection)
    {
      var left = inputCurves.Where(c => c != null).Select(c => c.DuplicateCurve()).ToList();
      var result = new List<Curve>();
      while (left.Count > 0)
      {
        var chain = new PolyCurve();
        chain.Append(left[0]); left.RemoveAt(0);
        bool grown = true;
        while (grown)
        {
          grown = false;
          for (int i = 0; i < left.Count; i++)
          {
            var c = left[i];
            if (chain.PointAtEnd.DistanceTo(c.PointAtStart) <= joinTolerance) chain.Append(c);
            else if (!preserveDirection && chain.PointAtEnd.DistanceTo(c.PointAtEnd) <= joinTolerance) { c.Reverse(); chain.Append(c); }
            else if (chain.PointAtStart.DistanceTo(c.PointAtEnd) <= joinTolerance) chain.Prepend(c);
            else if (!preserveDirection && chain.PointAtStart.DistanceTo(c.PointAtStart) <= joinTolerance) { c.Reverse(); chain.Prepend(c); }
            else continue;
            left.RemoveAt(i); grown = true; break;
          }
        }
        result.Add(chain.SegmentCount == 1 ? chain.SegmentCurve(0) : chain.TryGetPolyline(out Polyline pl) ? (Curve)new PolylineCurve(pl) : chain);
      }
      return result.ToArray();
    }
  }

  public enum Continuity { None = 0, C0_continuous = 1, C1_continuous = 2, C2_continuous = 3, G1_continuous = 4, G2_continuous = 5, C0_locus_continuous = 6, C1_locus_continuous = 7, C2_locus_continuous = 8, G1_locus_continuous = 9, G2_locus_continuous = 10, Cinfinity_continuous = 11, Gsmooth_continuous = 12 }

  /// <summary>A part of another curve, over a sub-domain of its parameters.</summary>
  [Serializable]
  class SubCurve : Curve
  {
    readonly Curve baseCurve;
    Interval domain;
    bool reversed;
    public SubCurve(Curve baseCurve, Interval domain) { this.baseCurve = baseCurve.DuplicateCurve(); this.domain = domain; }
    public override Interval Domain { get => domain; set => domain = value; }
    public override Point3d PointAt(double t) => baseCurve.PointAt(reversed ? domain.T0 + domain.T1 - t : t);
    public override GeometryBase Duplicate() => new SubCurve(baseCurve, domain) { reversed = reversed };
    public override bool Transform(Transform xform) => baseCurve.Transform(xform);
    public override bool Reverse() { reversed = !reversed; return true; }
  }

  [Serializable]
  public class LineCurve : Curve
  {
    Interval domain;
    public LineCurve() : this(new Line(Point3d.Origin, new Point3d(1, 0, 0))) { }
    public LineCurve(Line line) : this(line, 0, line.Length) { }
    public LineCurve(Point3d from, Point3d to) : this(new Line(from, to)) { }
    public LineCurve(Line line, double t0, double t1) { Line = line; domain = new Interval(t0, t1 == t0 ? t0 + 1 : t1); }
    public LineCurve(LineCurve other) : this(other.Line, other.domain.T0, other.domain.T1) { }
    public Line Line { get; set; }
    public override int Degree => 1;
    public override Interval Domain { get => domain; set => domain = value; }
    protected override bool SpansAreLinear => true;
    public override Point3d PointAt(double t) => Line.PointAt(domain.NormalizedParameterAt(t));
    public override Vector3d TangentAt(double t) => Line.UnitTangent;
    public override double GetLength() => Line.Length;
    public override bool IsLinear(double tolerance) => Line.Length > tolerance;
    public override bool IsPolyline() => true;
    public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(new[] { Line.From, Line.To }); return true; }
    public override bool ClosestPoint(Point3d testPoint, out double t)
    {
      t = domain.ParameterAt(Math.Max(0, Math.Min(1, Line.ClosestParameter(testPoint))));
      return true;
    }
    public override GeometryBase Duplicate() => new LineCurve(this);
    public override bool Transform(Transform xform) { var l = Line; l.Transform(xform); Line = l; return true; }
    public override bool Reverse() { var l = Line; l.Flip(); Line = l; return true; }
    public override Curve Trim(Interval d) => new LineCurve(new Line(PointAt(d.T0), PointAt(d.T1)), d.T0, d.T1);
    public override NurbsCurve ToNurbsCurve() => NurbsCurve.CreateFromLine(Line);
  }

  [Serializable]
  public class PolylineCurve : Curve
  {
    Polyline points;
    Interval? domain;
    public PolylineCurve() { points = new Polyline(); }
    public PolylineCurve(IEnumerable<Point3d> points) { this.points = new Polyline(points); }
    public PolylineCurve(PolylineCurve other) : this(other.points) { domain = other.domain; }
    public override int Degree => 1;
    public int PointCount => points.Count;
    public Point3d Point(int index) => points[index];
    public void SetPoint(int index, Point3d point) => points[index] = point;
    /// <summary>Vertex i sits at parameter i until a domain is set, which scales the parameters linearly.</summary>
    Interval Natural => new Interval(0, Math.Max(1, points.Count - 1));
    public override Interval Domain { get => domain ?? Natural; set => domain = value; }
    double Local(double t) => domain == null ? t : Natural.ParameterAt(domain.Value.NormalizedParameterAt(t));
    double Global(double u) => domain == null ? u : domain.Value.ParameterAt(Natural.NormalizedParameterAt(u));
    protected override double[] SpanBreaks() => Enumerable.Range(0, Math.Max(2, points.Count)).Select(i => Global(i)).ToArray();
    protected override bool SpansAreLinear => true;
    public override bool IsValid => points.Count >= 2;
    public override Point3d PointAt(double t) => points.PointAt(Local(t));
    public override Vector3d TangentAt(double t) => points.TangentAt(Math.Min(Local(t), points.Count - 1.5));
    public override double GetLength() => points.Length;
    public override bool IsPolyline() => true;
    public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(points); return true; }
    public Polyline ToPolyline() => new Polyline(points);
    public override bool ClosestPoint(Point3d testPoint, out double t) { t = Global(points.ClosestParameter(testPoint)); return true; }
    public override GeometryBase Duplicate() => new PolylineCurve(this);
    public override bool Transform(Transform xform) { points.Transform(xform); return true; }
    public override bool Reverse() { points.Reverse(); return true; }
    public override Curve Trim(Interval d)
    {
      var pts = new List<Point3d> { PointAt(d.T0) };
      for (int i = (int)Math.Floor(Local(d.T0)) + 1; i < Local(d.T1); i++) pts.Add(points[i]);
      pts.Add(PointAt(d.T1));
      return new PolylineCurve(pts);
    }
    public override NurbsCurve ToNurbsCurve() => NurbsCurve.CreatePolyline(points, null);
  }

  [Serializable]
  public class ArcCurve : Curve
  {
    Interval domain;
    public ArcCurve(Arc arc) { Arc = arc; domain = arc.AngleDomain; }
    public ArcCurve(Circle circle) : this(new Arc(circle, 2 * Math.PI)) { }
    public ArcCurve(ArcCurve other) { Arc = other.Arc; domain = other.domain; }
    public Arc Arc { get; private set; }
    public double Radius => Arc.Radius;
    public bool IsCompleteCircle => Math.Abs(Math.Abs(Arc.Angle) - 2 * Math.PI) < 1e-9;
    public override int Degree => 2;
    public override Interval Domain { get => domain; set => domain = value; }
    public override Point3d PointAt(double t) => Arc.PointAt(Arc.AngleDomain.ParameterAt(domain.NormalizedParameterAt(t)));
    public override double GetLength() => Arc.Length;
    public override bool TryGetCircle(out Circle circle, double tolerance) { circle = new Circle(Arc.Plane, Arc.Radius); return IsCompleteCircle; }
    public override bool TryGetArc(out Arc arc, double tolerance) { arc = Arc; return true; }
    public override GeometryBase Duplicate() => new ArcCurve(this);
    public override bool Transform(Transform xform) { var a = Arc; a.Transform(xform); Arc = a; return true; }
    public override bool Reverse() { var a = Arc; a.Reverse(); Arc = a; return true; }
  }

  /// <summary>A full circle as a curve.</summary>
  [Serializable]
  public class CircleCurve : ArcCurve
  {
    public CircleCurve(Circle circle) : base(circle) { }
  }

  /// <summary>Curves joined end to start.</summary>
  [Serializable]
  public class PolyCurve : Curve
  {
    readonly List<Curve> segments = new List<Curve>();
    Interval? domain;
    public PolyCurve() { }
    public int SegmentCount => segments.Count;
    public Curve SegmentCurve(int index) => segments[index];
    public bool Append(Curve curve) { segments.Add(curve); return true; }
    public bool Append(Line line) => Append(new LineCurve(line));
    public bool Append(Arc arc) => Append(new ArcCurve(arc));
    internal void Prepend(Curve curve) => segments.Insert(0, curve);
    public Curve[] Explode() => segments.Select(s => s.DuplicateCurve()).ToArray();
    /// <summary>Replaces nested polycurves by their segments.</summary>
    public bool RemoveNesting()
    {
      var flat = segments.SelectMany(s => s is PolyCurve p ? p.Explode() : new[] { s }).ToList();
      bool changed = flat.Count != segments.Count;
      segments.Clear(); segments.AddRange(flat);
      return changed;
    }
    /// <summary>Segment i spans the parameters i to i + 1 until a domain is set, which scales them linearly.</summary>
    Interval Natural => new Interval(0, Math.Max(1, segments.Count));
    public override Interval Domain { get => domain ?? Natural; set => domain = value; }
    double Local(double t) => domain == null ? t : Natural.ParameterAt(domain.Value.NormalizedParameterAt(t));
    protected override double[] SpanBreaks() => Enumerable.Range(0, segments.Count + 1).Select(i => domain == null ? i : domain.Value.ParameterAt(Natural.NormalizedParameterAt(i))).ToArray();
    protected override bool SpansAreLinear => segments.All(s => s is LineCurve || (s is PolylineCurve p && p.PointCount == 2));
    public override Point3d PointAt(double t)
    {
      if (segments.Count == 0) return Point3d.Unset;
      t = Local(t);
      int i = Math.Max(0, Math.Min(segments.Count - 1, (int)Math.Floor(t)));
      var s = segments[i];
      // Each segment takes one unit of the natural domain whatever its own domain is, unlike
      // RhinoCommon, where segment domains are laid end to end. For example, with two segments, t
      // = 1.5 maps to the middle of the second segment's domain.
      return s.PointAt(s.Domain.ParameterAt(t - i));
    }
    public override double GetLength() => segments.Sum(s => s.GetLength());
    public override bool TryGetPolyline(out Polyline polyline)
    {
      polyline = new Polyline();
      foreach (var s in segments)
      {
        if (!s.TryGetPolyline(out Polyline p)) { polyline = null; return false; }
        polyline.AddRange(polyline.Count > 0 ? p.Skip(1) : p);
      }
      return true;
    }
    public override bool IsPolyline() => TryGetPolyline(out _);
    public override Curve[] DuplicateSegments() => Explode();
    public override GeometryBase Duplicate() { var p = new PolyCurve { domain = domain }; foreach (var s in segments) p.Append(s.DuplicateCurve()); return p; }
    public override bool Transform(Transform xform) { foreach (var s in segments) s.Transform(xform); return true; }
    public override bool Reverse() { segments.Reverse(); foreach (var s in segments) s.Reverse(); return true; }
  }
}
