// Stand-in of the CAD program's RhinoCommon: a polyline (list of points) with real math.
using System;
using System.Collections.Generic;
using Rhino.Collections;

namespace Rhino.Geometry
{
  [Serializable]
  public class Polyline : Point3dList
  {
    public Polyline() { }
    public Polyline(int capacity) : base(capacity) { }
    public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

    /// <summary>
    /// Only the point count is checked; RhinoCommon also calls a polyline invalid when it holds an
    /// invalid point or a zero-length segment.
    /// </summary>
    public bool IsValid => Count >= 2;
    public bool IsClosed => Count > 2 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.ZeroTolerance;
    public int SegmentCount => Math.Max(0, Count - 1);
    public double Length { get { double l = 0; for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]); return l; } }
    public Line SegmentAt(int i) => new Line(this[i], this[i + 1]);
    public Line[] GetSegments() { var s = new Line[SegmentCount]; for (int i = 0; i < s.Length; i++) s[i] = SegmentAt(i); return s; }
    public Point3d PointAt(double t)
    {
      if (Count == 0) return Point3d.Unset;
      int i = (int)Math.Floor(t);
      if (i < 0) return this[0];
      if (i >= SegmentCount) return this[Count - 1];
      return SegmentAt(i).PointAt(t - i);
    }
    public Vector3d TangentAt(double t)
    {
      int i = Math.Max(0, Math.Min(SegmentCount - 1, (int)Math.Floor(t)));
      return SegmentAt(i).UnitTangent;
    }
    public double ClosestParameter(Point3d p)
    {
      double best = 0, d = double.MaxValue;
      for (int i = 0; i < SegmentCount; i++)
      {
        var s = SegmentAt(i);
        double t = Math.Max(0, Math.Min(1, s.ClosestParameter(p)));
        double di = s.PointAt(t).DistanceTo(p);
        if (di < d) { d = di; best = i + t; }
      }
      return best;
    }
    public Point3d ClosestPoint(Point3d p) => PointAt(ClosestParameter(p));
    public PolylineCurve ToPolylineCurve() => new PolylineCurve(this);
    public NurbsCurve ToNurbsCurve() => new PolylineCurve(this).ToNurbsCurve();
    public Polyline Duplicate() => new Polyline(this);
  }
}
