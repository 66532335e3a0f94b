// Stand-in of the visual-scripting host: goo for points, vectors, lines, planes, curves, meshes, breps...
using System;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
  /// <summary>Goo of a value type that transforms point by point.</summary>
  public abstract class GH_ValueGeometry<T> : GH_GeometricGoo<T> where T : struct
  {
    protected GH_ValueGeometry() { }
    protected GH_ValueGeometry(T value) : base(value) { }
    protected abstract T Transformed(T value, Transform xform);
    protected abstract GH_ValueGeometry<T> Make(T value);
    public override bool IsValid => true;
    public override BoundingBox Boundingbox => GetBoundingBox(Rhino.Geometry.Transform.Identity);
    public override IGH_GeometricGoo DuplicateGeometry() => Make(m_value);
    public override IGH_GeometricGoo Transform(Transform xform) => Make(Transformed(m_value, xform));
    /// <summary>
    /// Every value type returns null here. Grasshopper's value goo, such as its point goo, applies
    /// the space morph and returns the morphed geometry.
    /// </summary>
    public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => null;
    public override bool CastFrom(object source) => Convert(source, ref m_value);
    protected abstract bool Convert(object source, ref T value);
  }

  public class GH_Point : GH_ValueGeometry<Point3d>
  {
    public GH_Point() { }
    public GH_Point(Point3d value) : base(value) { }
    public GH_Point(GH_Point other) : base(other.Value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Point";
    public override string TypeDescription => "A 3D point";
    public override string ToString() => "{" + m_value + "}";
    public override BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(new[] { xform * m_value });
    protected override Point3d Transformed(Point3d v, Transform x) => x * v;
    protected override GH_ValueGeometry<Point3d> Make(Point3d v) => new GH_Point(v);
    protected override bool Convert(object source, ref Point3d value) => GH_Convert.ToPoint3d(source, ref value, GH_Conversion.Both);
    public override bool CastTo<Q>(ref Q target)
    {
      if (typeof(Q) == typeof(GH_Vector)) { target = (Q)(object)new GH_Vector(new Vector3d(m_value)); return true; }
      if (typeof(Q) == typeof(Vector3d)) { target = (Q)(object)new Vector3d(m_value); return true; }
      if (typeof(Q) == typeof(GH_Plane)) { target = (Q)(object)new GH_Plane(new Plane(m_value, Vector3d.ZAxis)); return true; }
      return base.CastTo(ref target);
    }
    public override bool Write(GH_IWriter writer) { writer.SetDoubleArray("point", new[] { m_value.X, m_value.Y, m_value.Z }); return true; }
    public override bool Read(GH_IReader reader) { var a = reader.GetDoubleArray("point"); m_value = new Point3d(a[0], a[1], a[2]); return true; }
  }

  public class GH_Vector : GH_ValueGeometry<Vector3d>
  {
    public GH_Vector() { }
    public GH_Vector(Vector3d value) : base(value) { }
    public GH_Vector(GH_Vector other) : base(other.Value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Vector";
    public override string TypeDescription => "A 3D vector";
    public override string ToString() => "{" + m_value + "}";
    public override BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(new[] { Point3d.Origin, xform * new Point3d(m_value) });
    protected override Vector3d Transformed(Vector3d v, Transform x) => x * v;
    protected override GH_ValueGeometry<Vector3d> Make(Vector3d v) => new GH_Vector(v);
    protected override bool Convert(object source, ref Vector3d value) => GH_Convert.ToVector3d(source, ref value, GH_Conversion.Both);
    public override bool CastTo<Q>(ref Q target)
    {
      if (typeof(Q) == typeof(GH_Point)) { target = (Q)(object)new GH_Point(new Point3d(m_value)); return true; }
      if (typeof(Q) == typeof(Point3d)) { target = (Q)(object)new Point3d(m_value); return true; }
      return base.CastTo(ref target);
    }
    public override bool Write(GH_IWriter writer) { writer.SetDoubleArray("vector", new[] { m_value.X, m_value.Y, m_value.Z }); return true; }
    public override bool Read(GH_IReader reader) { var a = reader.GetDoubleArray("vector"); m_value = new Vector3d(a[0], a[1], a[2]); return true; }
  }

  public class GH_Line : GH_ValueGeometry<Line>
  {
    public GH_Line() { }
    public GH_Line(Line value) : base(value) { }
    public GH_Line(GH_Line other) : base(other.Value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Line";
    public override string TypeDescription => "A line segment";
    public override string ToString() => $"Line (L:{m_value.Length})";
    public override BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(new[] { xform * m_value.From, xform * m_value.To });
    protected override Line Transformed(Line v, Transform x) { v.Transform(x); return v; }
    protected override GH_ValueGeometry<Line> Make(Line v) => new GH_Line(v);
    protected override bool Convert(object source, ref Line value) => GH_Convert.ToLine(source, ref value, GH_Conversion.Both);
    public override bool CastTo<Q>(ref Q target)
    {
      if (typeof(Q) == typeof(GH_Curve) || typeof(Q) == typeof(Curve)) { var c = new LineCurve(m_value); target = typeof(Q) == typeof(Curve) ? (Q)(object)c : (Q)(object)new GH_Curve(c); return true; }
      if (typeof(Q) == typeof(GH_Vector)) { target = (Q)(object)new GH_Vector(m_value.Direction); return true; }
      return base.CastTo(ref target);
    }
    public override bool Write(GH_IWriter writer) { writer.SetDoubleArray("line", new[] { m_value.FromX, m_value.FromY, m_value.FromZ, m_value.ToX, m_value.ToY, m_value.ToZ }); return true; }
    public override bool Read(GH_IReader reader) { var a = reader.GetDoubleArray("line"); m_value = new Line(a[0], a[1], a[2], a[3], a[4], a[5]); return true; }
  }

  public class GH_Plane : GH_ValueGeometry<Plane>
  {
    public GH_Plane() { m_value = Plane.WorldXY; }
    public GH_Plane(Plane value) : base(value) { }
    public GH_Plane(GH_Plane other) : base(other.Value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Plane";
    public override string TypeDescription => "A 3D plane";
    public override string ToString() => $"O({m_value.Origin}) Z({m_value.ZAxis})";
    public override BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(new[] { xform * m_value.Origin });
    protected override Plane Transformed(Plane v, Transform x) { v.Transform(x); return v; }
    protected override GH_ValueGeometry<Plane> Make(Plane v) => new GH_Plane(v);
    protected override bool Convert(object source, ref Plane value) => GH_Convert.ToPlane(source, ref value, GH_Conversion.Both);
  }

  public class GH_Circle : GH_ValueGeometry<Circle>
  {
    public GH_Circle() { }
    public GH_Circle(Circle value) : base(value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Circle";
    public override string TypeDescription => "A circle";
    public override string ToString() => $"Circle (R:{m_value.Radius})";
    public override BoundingBox GetBoundingBox(Transform xform) { var c = m_value; c.Transform(xform); return c.BoundingBox; }
    protected override Circle Transformed(Circle v, Transform x) { v.Transform(x); return v; }
    protected override GH_ValueGeometry<Circle> Make(Circle v) => new GH_Circle(v);
    /// <summary>
    /// Only a Circle converts here, whether given directly or wrapped in goo, so a curve that
    /// happens to be circular fails. Grasshopper's circle goo also accepts circular curves.
    /// </summary>
    protected override bool Convert(object source, ref Circle value)
    {
      var v = source is IGH_Goo g ? g.ScriptVariable() : source;
      if (v is Circle c) { value = c; return true; }
      return false;
    }
    public override bool CastTo<Q>(ref Q target)
    {
      if (typeof(Q) == typeof(GH_Curve) || typeof(Q) == typeof(Curve)) { var c = new ArcCurve(m_value); target = typeof(Q) == typeof(Curve) ? (Q)(object)c : (Q)(object)new GH_Curve(c); return true; }
      return base.CastTo(ref target);
    }
  }

  public class GH_Arc : GH_ValueGeometry<Arc>
  {
    public GH_Arc() { }
    public GH_Arc(Arc value) : base(value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Arc";
    public override string TypeDescription => "An arc";
    public override string ToString() => $"Arc (L:{m_value.Length})";
    public override BoundingBox GetBoundingBox(Transform xform) { var c = m_value; c.Transform(xform); return c.BoundingBox(); }
    protected override Arc Transformed(Arc v, Transform x) { v.Transform(x); return v; }
    protected override GH_ValueGeometry<Arc> Make(Arc v) => new GH_Arc(v);
    /// <summary>
    /// Only an Arc converts here, whether given directly or wrapped in goo. Grasshopper's arc goo
    /// also accepts curves that are arcs.
    /// </summary>
    protected override bool Convert(object source, ref Arc value)
    {
      var v = source is IGH_Goo g ? g.ScriptVariable() : source;
      if (v is Arc a) { value = a; return true; }
      return false;
    }
  }

  public class GH_Rectangle : GH_ValueGeometry<Rectangle3d>
  {
    public GH_Rectangle() { }
    public GH_Rectangle(Rectangle3d value) : base(value) { }
    public override bool IsValid => m_value.Width > 0 && m_value.Height > 0;
    public override string TypeName => "Rectangle";
    public override string TypeDescription => "A rectangle";
    public override string ToString() => $"Rectangle (W:{m_value.Width} H:{m_value.Height})";
    public override BoundingBox GetBoundingBox(Transform xform) { var p = m_value.ToPolyline(); p.Transform(xform); return p.BoundingBox; }
    protected override Rectangle3d Transformed(Rectangle3d v, Transform x) { v.Plane.Transform(x); return v; }
    protected override GH_ValueGeometry<Rectangle3d> Make(Rectangle3d v) => new GH_Rectangle(v);
    protected override bool Convert(object source, ref Rectangle3d value)
    {
      var v = source is IGH_Goo g ? g.ScriptVariable() : source;
      if (v is Rectangle3d r) { value = r; return true; }
      return false;
    }
    public override bool CastTo<Q>(ref Q target)
    {
      if (typeof(Q) == typeof(GH_Curve) || typeof(Q) == typeof(Curve)) { var c = m_value.ToPolyline().ToPolylineCurve(); target = typeof(Q) == typeof(Curve) ? (Q)(object)c : (Q)(object)new GH_Curve(c); return true; }
      return base.CastTo(ref target);
    }
  }

  public class GH_Box : GH_ValueGeometry<Box>
  {
    public GH_Box() { }
    public GH_Box(Box value) : base(value) { }
    public GH_Box(BoundingBox value) : base(new Box(value)) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Box";
    public override string TypeDescription => "A box";
    public override string ToString() => $"Box (V:{m_value.Volume})";
    public override BoundingBox GetBoundingBox(Transform xform) { var b = m_value; b.Transform(xform); return b.BoundingBox; }
    protected override Box Transformed(Box v, Transform x) { v.Transform(x); return v; }
    protected override GH_ValueGeometry<Box> Make(Box v) => new GH_Box(v);
    protected override bool Convert(object source, ref Box value)
    {
      var v = source is IGH_Goo g ? g.ScriptVariable() : source;
      if (v is Box b) { value = b; return true; }
      if (v is BoundingBox bb) { value = new Box(bb); return true; }
      return false;
    }
  }

  public class GH_Transform : GH_Goo<Transform>
  {
    public GH_Transform() { m_value = Rhino.Geometry.Transform.Identity; }
    public GH_Transform(Transform value) : base(value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Transform";
    public override string TypeDescription => "A transformation matrix";
    public override IGH_Goo Duplicate() => new GH_Transform(m_value);
    public override string ToString() => "Transform";
  }

  /// <summary>Goo of reference-type geometry (curves, meshes, breps...).</summary>
  public abstract class GH_GeometryBaseGoo<T> : GH_GeometricGoo<T> where T : GeometryBase
  {
    protected GH_GeometryBaseGoo() { }
    protected GH_GeometryBaseGoo(T value) : base(value) { }
    protected abstract GH_GeometryBaseGoo<T> Make(T value);
    public override bool IsValid => m_value != null && m_value.IsValid;
    public override BoundingBox Boundingbox => m_value?.GetBoundingBox(true) ?? BoundingBox.Empty;
    public override BoundingBox GetBoundingBox(Transform xform) => m_value?.GetBoundingBox(xform) ?? BoundingBox.Empty;
    public override IGH_GeometricGoo DuplicateGeometry() => Make((T)m_value?.Duplicate());
    public override IGH_GeometricGoo Transform(Transform xform)
    {
      if (m_value == null) return null;
      var d = (T)m_value.Duplicate();
      d.Transform(xform);
      return Make(d);
    }
    public override IGH_GeometricGoo Morph(SpaceMorph xmorph)
    {
      if (m_value == null) return null;
      var d = (T)m_value.Duplicate();
      xmorph.Morph(d);
      return Make(d);
    }
  }

  public class GH_Curve : GH_GeometryBaseGoo<Curve>
  {
    public GH_Curve() { }
    public GH_Curve(Curve value) : base(value) { }
    public GH_Curve(GH_Curve other) : base(other.Value) { }
    public override string TypeName => "Curve";
    public override string TypeDescription => "A curve";
    public override string ToString() => m_value == null ? "Null Curve" : $"{m_value.GetType().Name}";
    protected override GH_GeometryBaseGoo<Curve> Make(Curve v) => new GH_Curve(v);
    public override bool CastFrom(object source) { Curve c = null; if (GH_Convert.ToCurve(source, ref c, GH_Conversion.Both)) { m_value = c; return true; } return false; }
    public override bool CastTo<Q>(ref Q target)
    {
      if (m_value != null && (typeof(Q) == typeof(Line) || typeof(Q) == typeof(GH_Line)) && m_value.IsLinear())
      {
        var l = new Line(m_value.PointAtStart, m_value.PointAtEnd);
        target = typeof(Q) == typeof(Line) ? (Q)(object)l : (Q)(object)new GH_Line(l);
        return true;
      }
      if (m_value != null && typeof(Q) == typeof(Polyline) && m_value.TryGetPolyline(out Polyline pl)) { target = (Q)(object)pl; return true; }
      return base.CastTo(ref target);
    }
  }

  public class GH_Mesh : GH_GeometryBaseGoo<Mesh>
  {
    public GH_Mesh() { }
    public GH_Mesh(Mesh value) : base(value) { }
    public GH_Mesh(GH_Mesh other) : base(other.Value) { }
    public override string TypeName => "Mesh";
    public override string TypeDescription => "A polygon mesh";
    public override string ToString() => m_value == null ? "Null Mesh" : $"Mesh (V:{m_value.Vertices.Count} F:{m_value.Faces.Count})";
    protected override GH_GeometryBaseGoo<Mesh> Make(Mesh v) => new GH_Mesh(v);
    public override bool CastFrom(object source) { Mesh m = null; if (GH_Convert.ToMesh(source, ref m, GH_Conversion.Both)) { m_value = m; return true; } return false; }
  }

  public class GH_Brep : GH_GeometryBaseGoo<Brep>
  {
    public GH_Brep() { }
    public GH_Brep(Brep brep) : base(brep) { }
    public GH_Brep(GH_Brep other) : base(other.Value) { }
    public override string TypeName => "Brep";
    public override string TypeDescription => "A boundary representation";
    public override string ToString() => m_value == null ? "Null Brep" : $"Brep ({m_value.Faces.Count} faces)";
    protected override GH_GeometryBaseGoo<Brep> Make(Brep v) => new GH_Brep(v);
    public override bool CastFrom(object source) { Brep b = null; if (GH_Convert.ToBrep(source, ref b, GH_Conversion.Both)) { m_value = b; return true; } return false; }
    public override bool CastTo<Q>(ref Q target)
    {
      if (m_value != null && m_value.Faces.Count == 1 && (typeof(Q) == typeof(Surface) || typeof(Q) == typeof(GH_Surface)))
      {
        target = typeof(Q) == typeof(Surface) ? (Q)(object)m_value.Faces[0].UnderlyingSurface() : (Q)(object)new GH_Surface(m_value);
        return true;
      }
      if (m_value != null && (typeof(Q) == typeof(Mesh) || typeof(Q) == typeof(GH_Mesh)))
      {
        Mesh m = null;
        if (!GH_Convert.ToMesh(m_value, ref m, GH_Conversion.Both)) return false;
        target = typeof(Q) == typeof(Mesh) ? (Q)(object)m : (Q)(object)new GH_Mesh(m);
        return true;
      }
      return base.CastTo(ref target);
    }
  }

  /// <summary>Goo of a single-face brep (what the host calls a surface).</summary>
  public class GH_Surface : GH_GeometryBaseGoo<Brep>
  {
    public GH_Surface() { }
    public GH_Surface(Brep value) : base(value) { }
    public GH_Surface(Surface value) : base(value?.ToBrep()) { }
    public override bool IsValid => m_value != null && m_value.IsValid && m_value.IsSurface;
    public override string TypeName => "Surface";
    public override string TypeDescription => "A surface";
    public override string ToString() => m_value == null ? "Null Surface" : "Surface";
    protected override GH_GeometryBaseGoo<Brep> Make(Brep v) => new GH_Surface(v);
    public override bool CastFrom(object source) { Surface s = null; if (GH_Convert.ToSurface(source, ref s, GH_Conversion.Both)) { m_value = s.ToBrep(); return true; } return false; }
    public override bool CastTo<Q>(ref Q target)
    {
      if (m_value != null && (typeof(Q) == typeof(Surface)) && m_value.Faces.Count == 1) { target = (Q)(object)m_value.Faces[0].UnderlyingSurface(); return true; }
      if (m_value != null && typeof(Q) == typeof(GH_Brep)) { target = (Q)(object)new GH_Brep(m_value); return true; }
      return base.CastTo(ref target);
    }
  }

}
