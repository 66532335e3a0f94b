// Stand-in of the CAD program's RhinoCommon: an axis-aligned box.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
  [Serializable]
  public struct BoundingBox
  {
    Point3d min, max;
    public BoundingBox(Point3d min, Point3d max) { this.min = min; this.max = max; }
    public BoundingBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ) : this(new Point3d(minX, minY, minZ), new Point3d(maxX, maxY, maxZ)) { }
    public BoundingBox(IEnumerable<Point3d> points)
    {
      this = Empty;
      foreach (var p in points) Union(p);
    }

    public BoundingBox(IEnumerable<Point3d> points, Transform xform) : this(System.Linq.Enumerable.Select(points, p => xform * p)) { }

    public static BoundingBox Empty => new BoundingBox(new Point3d(1, 0, 0), new Point3d(-1, 0, 0));
    public static BoundingBox Unset => new BoundingBox(Point3d.Unset, Point3d.Unset);
    public Point3d Min { get => min; set => min = value; }
    public Point3d Max { get => max; set => max = value; }
    public bool IsValid => min.X <= max.X && min.Y <= max.Y && min.Z <= max.Z && min.IsValid && max.IsValid;
    public Point3d Center => 0.5 * (min + max);
    public Vector3d Diagonal => max - min;
    public double Volume => IsValid ? Diagonal.X * Diagonal.Y * Diagonal.Z : 0;
    public double Area { get { var d = Diagonal; return IsValid ? 2 * (d.X * d.Y + d.Y * d.Z + d.Z * d.X) : 0; } }

    public void Union(Point3d p)
    {
      if (!IsValid) { min = max = p; return; }
      min = new Point3d(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
      max = new Point3d(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
    }
    public void Union(BoundingBox b)
    {
      if (!b.IsValid) return;
      Union(b.min); Union(b.max);
    }
    public static BoundingBox Union(BoundingBox a, BoundingBox b) { a.Union(b); return a; }
    public static BoundingBox Union(BoundingBox a, Point3d p) { a.Union(p); return a; }
    public static BoundingBox Intersection(BoundingBox a, BoundingBox b)
    {
      var r = new BoundingBox(new Point3d(Math.Max(a.min.X, b.min.X), Math.Max(a.min.Y, b.min.Y), Math.Max(a.min.Z, b.min.Z)),
                              new Point3d(Math.Min(a.max.X, b.max.X), Math.Min(a.max.Y, b.max.Y), Math.Min(a.max.Z, b.max.Z)));
      return r.IsValid ? r : Empty;
    }
    public bool Contains(Point3d p) => Contains(p, false);
    public bool Contains(Point3d p, bool strict) => strict
      ? p.X > min.X && p.X < max.X && p.Y > min.Y && p.Y < max.Y && p.Z > min.Z && p.Z < max.Z
      : p.X >= min.X && p.X <= max.X && p.Y >= min.Y && p.Y <= max.Y && p.Z >= min.Z && p.Z <= max.Z;
    public bool Contains(BoundingBox b) => Contains(b.min) && Contains(b.max);
    public Point3d ClosestPoint(Point3d p) => new Point3d(Math.Max(min.X, Math.Min(max.X, p.X)), Math.Max(min.Y, Math.Min(max.Y, p.Y)), Math.Max(min.Z, Math.Min(max.Z, p.Z)));
    public void Inflate(double amount) => Inflate(amount, amount, amount);
    public void Inflate(double x, double y, double z) { min -= new Vector3d(x, y, z); max += new Vector3d(x, y, z); }
    public Point3d Corner(bool minX, bool minY, bool minZ) => new Point3d(minX ? min.X : max.X, minY ? min.Y : max.Y, minZ ? min.Z : max.Z);
    public Point3d[] GetCorners()
    {
      var c = new Point3d[8];
      c[0] = Corner(true, true, true); c[1] = Corner(false, true, true); c[2] = Corner(false, false, true); c[3] = Corner(true, false, true);
      c[4] = Corner(true, true, false); c[5] = Corner(false, true, false); c[6] = Corner(false, false, false); c[7] = Corner(true, false, false);
      return c;
    }
    public Line[] GetEdges()
    {
      var c = GetCorners();
      return new[] { new Line(c[0], c[1]), new Line(c[1], c[2]), new Line(c[2], c[3]), new Line(c[3], c[0]),
                     new Line(c[4], c[5]), new Line(c[5], c[6]), new Line(c[6], c[7]), new Line(c[7], c[4]),
                     new Line(c[0], c[4]), new Line(c[1], c[5]), new Line(c[2], c[6]), new Line(c[3], c[7]) };
    }
    /// <summary>
    /// Reports success whatever the transform, whereas Rhino returns false when the box cannot be
    /// transformed.
    /// </summary>
    public bool Transform(Transform xf) { this = new BoundingBox(Array.ConvertAll(GetCorners(), p => xf * p)); return true; }
    public Brep ToBrep() => Brep.CreateFromBox(this);
    public override string ToString() => $"{min} - {max}";
  }
}
