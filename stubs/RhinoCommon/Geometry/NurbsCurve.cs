// Stand-in of the CAD program's RhinoCommon: NURBS curves (rational B-splines, evaluated by de Boor).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  [Serializable]
  public struct ControlPoint
  {
    public ControlPoint(Point3d location) : this(location, 1) { }
    public ControlPoint(Point3d location, double weight) { Location = location; Weight = weight; }
    public Point3d Location { get; set; }
    public double Weight { get; set; }
  }

  [Serializable]
  public class NurbsCurve : Curve
  {
    internal List<ControlPoint> points = new List<ControlPoint>();
    // the full clamped knot vector (point count + order values)
    internal List<double> knots = new List<double>();

    public NurbsCurve(int degree, int pointCount) { Order = degree + 1; for (int i = 0; i < pointCount; i++) points.Add(new ControlPoint(Point3d.Origin)); knots.AddRange(UniformKnots(pointCount, Order)); }
    public NurbsCurve(NurbsCurve other) { Order = other.Order; points = new List<ControlPoint>(other.points); knots = new List<double>(other.knots); }
    NurbsCurve() { }

    public int Order { get; private set; }
    public override int Degree => Order - 1;
    public bool IsRational => points.Any(p => p.Weight != 1);
    public Collections.NurbsCurvePointList Points => new Collections.NurbsCurvePointList(this);
    public Collections.NurbsCurveKnotList Knots => new Collections.NurbsCurveKnotList(this);
    public override Interval Domain
    {
      get => new Interval(knots[Order - 1], knots[points.Count]);
      set
      {
        var d = Domain;
        for (int i = 0; i < knots.Count; i++) knots[i] = value.ParameterAt(d.NormalizedParameterAt(knots[i]));
      }
    }
    protected override double[] SpanBreaks() => knots.Skip(Order - 1).Take(points.Count - Order + 2).Distinct().ToArray();
    protected override bool SpansAreLinear => Degree == 1;

    static IEnumerable<double> UniformKnots(int count, int order)
    {
      int spans = count - order + 1;
      for (int i = 0; i < count + order; i++) yield return Math.Max(0, Math.Min(spans, i - order + 1));
    }

    public override Point3d PointAt(double t)
    {
      int p = Degree, n = points.Count;
      t = Math.Max(Domain.T0, Math.Min(Domain.T1, t));
      int k = p;
      while (k < n - 1 && t >= knots[k + 1]) k++;
      // de Boor on homogeneous coordinates
      var d = new double[p + 1, 4];
      for (int j = 0; j <= p; j++)
      {
        var cp = points[j + k - p];
        d[j, 0] = cp.Location.X * cp.Weight; d[j, 1] = cp.Location.Y * cp.Weight; d[j, 2] = cp.Location.Z * cp.Weight; d[j, 3] = cp.Weight;
      }
      for (int r = 1; r <= p; r++)
        for (int j = p; j >= r; j--)
        {
          double den = knots[j + 1 + k - r] - knots[j + k - p];
          double a = den == 0 ? 0 : (t - knots[j + k - p]) / den;
          for (int c = 0; c < 4; c++) d[j, c] = (1 - a) * d[j - 1, c] + a * d[j, c];
        }
      return new Point3d(d[p, 0] / d[p, 3], d[p, 1] / d[p, 3], d[p, 2] / d[p, 3]);
    }

    public override bool IsPolyline() => Degree == 1;
    public override bool TryGetPolyline(out Polyline polyline)
    {
      polyline = Degree == 1 ? new Polyline(points.Select(p => p.Location)) : null;
      return polyline != null;
    }
    public override GeometryBase Duplicate() => new NurbsCurve(this);
    public override bool Transform(Transform xform)
    {
      for (int i = 0; i < points.Count; i++) points[i] = new ControlPoint(xform * points[i].Location, points[i].Weight);
      return true;
    }
    public override bool Reverse()
    {
      points.Reverse();
      double a = knots[0], b = knots[knots.Count - 1];
      knots = knots.Select(k => a + b - k).Reverse().ToList();
      return true;
    }
    public override NurbsCurve ToNurbsCurve() => new NurbsCurve(this);

    /// <summary>
    /// The periodic argument is ignored in this stub, so the result is always the clamped
    /// control-point curve that CreateControlPointCurve builds, with the degree reduced to at most
    /// the point count minus one. RhinoCommon builds a periodic (closed, smooth) curve when
    /// periodic is true.
    /// </summary>
    public static NurbsCurve Create(bool periodic, int degree, IEnumerable<Point3d> points) => CreateControlPointCurve(points, degree);
    public static NurbsCurve CreateFromLine(Line line)
    {
      var c = new NurbsCurve { Order = 2 };
      c.points.Add(new ControlPoint(line.From)); c.points.Add(new ControlPoint(line.To));
      c.knots.AddRange(new[] { 0, 0, line.Length, line.Length });
      return c;
    }

    /// <summary>A degree-1 curve through the points; with parameters given, they become its knots.</summary>
    internal static NurbsCurve CreatePolyline(IList<Point3d> pts, IList<double> parameters)
    {
      var c = new NurbsCurve { Order = 2 };
      c.points.AddRange(pts.Select(p => new ControlPoint(p)));
      var t = parameters ?? Enumerable.Range(0, pts.Count).Select(i => (double)i).ToList();
      c.knots.Add(t[0]); c.knots.AddRange(t); c.knots.Add(t[t.Count - 1]);
      return c;
    }

    public static NurbsCurve CreateControlPointCurve(IEnumerable<Point3d> points, int degree)
    {
      var pts = points.ToList();
      if (pts.Count < 2) return null;
      degree = Math.Max(1, Math.Min(degree, pts.Count - 1));
      var c = new NurbsCurve { Order = degree + 1 };
      c.points.AddRange(pts.Select(p => new ControlPoint(p)));
      c.knots.AddRange(UniformKnots(pts.Count, degree + 1));
      return c;
    }

    /// <summary>Global interpolation through the points (chord-length parameters, averaged knots).</summary>
    internal static NurbsCurve CreateInterpolated(IList<Point3d> pts, int degree)
    {
      int n = pts.Count;
      if (n < 2) return null;
      degree = Math.Max(1, Math.Min(degree, n - 1));
      if (degree == 1) return CreateControlPointCurve(pts, 1);
      var u = new double[n];
      for (int i = 1; i < n; i++) u[i] = u[i - 1] + pts[i].DistanceTo(pts[i - 1]);
      double total = u[n - 1];
      for (int i = 1; i < n; i++) u[i] /= total;
      int order = degree + 1;
      var kn = new double[n + order];
      for (int i = n; i < n + order; i++) kn[i] = 1;
      for (int j = 1; j < n - degree; j++) { double s = 0; for (int i = j; i < j + degree; i++) s += u[i]; kn[j + degree] = s / degree; }
      var c = new NurbsCurve { Order = order };
      c.knots.AddRange(kn);
      c.points.AddRange(pts.Select(p => new ControlPoint(p)));
      // solve N * P = Q, N[i,j] = basis j at u_i
      var a = new double[n, n];
      for (int i = 0; i < n; i++)
        for (int j = 0; j < n; j++) a[i, j] = c.Basis(j, u[i]);
      var q = new double[n, 3];
      for (int i = 0; i < n; i++) { q[i, 0] = pts[i].X; q[i, 1] = pts[i].Y; q[i, 2] = pts[i].Z; }
      Solve(a, q, n);
      for (int i = 0; i < n; i++) c.points[i] = new ControlPoint(new Point3d(q[i, 0], q[i, 1], q[i, 2]));
      return c;
    }

    double Basis(int j, double t)
    {
      // a point at t with control point j set to 1 and the others 0 (weights 1)
      var saved = points;
      points = Enumerable.Range(0, saved.Count).Select(i => new ControlPoint(new Point3d(i == j ? 1 : 0, 0, 0))).ToList();
      double v = PointAt(t).X;
      points = saved;
      return v;
    }

    static void Solve(double[,] a, double[,] b, int n)
    {
      for (int c = 0; c < n; c++)
      {
        int p = c;
        for (int r = c + 1; r < n; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
        for (int j = 0; j < n; j++) { var t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
        for (int j = 0; j < 3; j++) { var t = b[c, j]; b[c, j] = b[p, j]; b[p, j] = t; }
        for (int r = 0; r < n; r++)
        {
          if (r == c || a[c, c] == 0) continue;
          double f = a[r, c] / a[c, c];
          for (int j = 0; j < n; j++) a[r, j] -= f * a[c, j];
          for (int j = 0; j < 3; j++) b[r, j] -= f * b[c, j];
        }
      }
      for (int r = 0; r < n; r++) for (int j = 0; j < 3; j++) b[r, j] /= a[r, r];
    }
  }
}

namespace Rhino.Geometry.Collections
{
  public class NurbsCurvePointList : IEnumerable<ControlPoint>
  {
    readonly NurbsCurve curve;
    internal NurbsCurvePointList(NurbsCurve curve) { this.curve = curve; }
    public int Count => curve.points.Count;
    public ControlPoint this[int index] { get => curve.points[index]; set => curve.points[index] = value; }
    public bool SetPoint(int index, Point3d point) { curve.points[index] = new ControlPoint(point, curve.points[index].Weight); return true; }
    public bool SetPoint(int index, Point3d point, double weight) { curve.points[index] = new ControlPoint(point, weight); return true; }
    public IEnumerator<ControlPoint> GetEnumerator() => curve.points.GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
  }

  /// <summary>The knots, without the first and last of the full clamped vector.</summary>
  public class NurbsCurveKnotList : IEnumerable<double>
  {
    readonly NurbsCurve curve;
    internal NurbsCurveKnotList(NurbsCurve curve) { this.curve = curve; }
    public int Count => curve.knots.Count - 2;
    public double this[int index] { get => curve.knots[index + 1]; set => curve.knots[index + 1] = value; }
    public IEnumerator<double> GetEnumerator() => curve.knots.Skip(1).Take(Count).GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
