// Stand-in of the CAD program's RhinoCommon: the base of reference-type geometry.
using System;
using System.Collections.Generic;
using Rhino.Collections;

namespace Rhino.Geometry
{
  public enum ObjectType { None = 0, Point = 1, PointSet = 2, Curve = 4, Surface = 8, Brep = 16, Mesh = 32, Annotation = 512, TextDot = 8192, Extrusion = 1073741824 }

  [Serializable]
  public abstract class CommonObject : IDisposable
  {
    /// <summary>
    /// IsValid is fixed at true in this stub, while RhinoCommon checks the geometry and can report
    /// false.
    /// </summary>
    public virtual bool IsValid => true;
    public ArchivableDictionary UserDictionary { get; } = new ArchivableDictionary();
    /// <summary>
    /// Dispose does nothing here, whereas in RhinoCommon it frees the native object behind the
    /// managed wrapper.
    /// </summary>
    public void Dispose() { }
  }

  [Serializable]
  public abstract class GeometryBase : CommonObject
  {
    readonly Dictionary<string, string> userStrings = new Dictionary<string, string>();
    public abstract ObjectType ObjectType { get; }
    public abstract GeometryBase Duplicate();
    public abstract BoundingBox GetBoundingBox(bool accurate);
    public abstract bool Transform(Transform xform);
    public BoundingBox GetBoundingBox(Transform xform)
    {
      var d = Duplicate();
      d.Transform(xform);
      return d.GetBoundingBox(true);
    }
    public BoundingBox GetBoundingBox(Plane plane)
    {
      var d = Duplicate();
      d.Transform(Geometry.Transform.ChangeBasis(Plane.WorldXY, plane));
      return d.GetBoundingBox(true);
    }
    public bool Translate(Vector3d v) => Transform(Geometry.Transform.Translation(v));
    public bool Translate(double x, double y, double z) => Translate(new Vector3d(x, y, z));
    public bool Rotate(double angle, Vector3d axis, Point3d center) => Transform(Geometry.Transform.Rotation(angle, axis, center));
    public bool Scale(double factor) => Transform(Geometry.Transform.Scale(Point3d.Origin, factor));
    /// <summary>
    /// A null value is stored as it is in this stub, whereas RhinoCommon removes the key when given
    /// null.
    /// </summary>
    public bool SetUserString(string key, string value) { userStrings[key] = value; return true; }
    public string GetUserString(string key) => userStrings.TryGetValue(key, out var v) ? v : null;
    public System.Collections.Specialized.NameValueCollection GetUserStrings()
    {
      var r = new System.Collections.Specialized.NameValueCollection();
      foreach (var kv in userStrings) r.Add(kv.Key, kv.Value);
      return r;
    }
    /// <summary>Custom data objects attached to the geometry.</summary>
    public List<object> UserData { get; } = new List<object>();
  }

  /// <summary>A point as geometry (a point object).</summary>
  [Serializable]
  public class Point : GeometryBase
  {
    public Point(Point3d location) { Location = location; }
    public Point3d Location { get; set; }
    public override ObjectType ObjectType => ObjectType.Point;
    public override GeometryBase Duplicate() => new Point(Location);
    public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(new[] { Location });
    public override bool Transform(Transform xform) { Location = xform * Location; return true; }
  }

  [Serializable]
  public class PointCloud : GeometryBase
  {
    readonly List<Point3d> points = new List<Point3d>();
    public PointCloud() { }
    public PointCloud(IEnumerable<Point3d> points) { this.points.AddRange(points); }
    public int Count => points.Count;
    public void Add(Point3d p) => points.Add(p);
    public Point3d[] GetPoints() => points.ToArray();
    public int ClosestPoint(Point3d p) => Point3dList.ClosestIndexInList(points, p);
    public override ObjectType ObjectType => ObjectType.PointSet;
    public override GeometryBase Duplicate() => new PointCloud(points);
    public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(points);
    public override bool Transform(Transform xform) { for (int i = 0; i < points.Count; i++) points[i] = xform * points[i]; return true; }
  }

  /// <summary>A non-linear deformation of space.</summary>
  public abstract class SpaceMorph
  {
    public abstract Point3d MorphPoint(Point3d point);
    public double Tolerance { get; set; }
    public bool Morph(GeometryBase geometry)
    {
      switch (geometry)
      {
        case Mesh m: for (int i = 0; i < m.Vertices.Count; i++) m.Vertices.SetVertex(i, MorphPoint(m.Vertices[i])); return true;
        case PolylineCurve pc: for (int i = 0; i < pc.PointCount; i++) pc.SetPoint(i, MorphPoint(pc.Point(i))); return true;
        case LineCurve lc: lc.Line = new Line(MorphPoint(lc.Line.From), MorphPoint(lc.Line.To)); return true;
        case NurbsCurve nc: for (int i = 0; i < nc.Points.Count; i++) nc.Points.SetPoint(i, MorphPoint(nc.Points[i].Location), nc.Points[i].Weight); return true;
        case Point p: p.Location = MorphPoint(p.Location); return true;
        // Surfaces, breps, extrusions and all other geometry give false and stay unchanged here,
        // while RhinoCommon morphs them as well; Tolerance is never read in this stub.
        default: return false;
      }
    }
  }
}

namespace Rhino.Collections
{
  /// <summary>User data attached to geometry.</summary>
  [Serializable]
  public class ArchivableDictionary : Dictionary<string, object>
  {
    public void Set(string key, object value) => this[key] = value;
    public bool TryGetString(string key, out string value) { value = TryGetValue(key, out var v) ? v as string : null; return value != null; }
    public bool TryGetDouble(string key, out double value) { value = 0; if (TryGetValue(key, out var v) && v is double d) { value = d; return true; } return false; }
    public string GetString(string key) => TryGetValue(key, out var v) ? v as string : null;
  }
}
