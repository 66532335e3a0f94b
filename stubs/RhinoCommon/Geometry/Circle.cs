// Stand-in of the CAD program's RhinoCommon: circles, arcs, spheres, cylinders, cones, boxes, rectangles.
using System;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Circle
  {
    public Plane Plane;
    public double Radius;
    public Circle(double radius) : this(Plane.WorldXY, radius) { }
    public Circle(Plane plane, double radius) { Plane = plane; Radius = radius; }
    public Circle(Point3d center, double radius) : this(new Plane(center, Vector3d.ZAxis), radius) { }
    public Circle(Plane plane, Point3d center, double radius) { plane.Origin = center; Plane = plane; Radius = radius; }
    public Circle(Point3d a, Point3d b, Point3d c)
    {
      // circumcircle of three points
      var ab = b - a; var ac = c - a;
      var n = Vector3d.CrossProduct(ab, ac);
      double d = 2 * n.SquareLength;
      var center = a + (Vector3d.CrossProduct(n, ab) * ac.SquareLength + Vector3d.CrossProduct(ac, n) * ab.SquareLength) / d;
      Plane = new Plane(center, a - center, Vector3d.CrossProduct(n, a - center));
      Radius = center.DistanceTo(a);
    }
    public Point3d Center { get => Plane.Origin; set => Plane.Origin = value; }
    public Vector3d Normal => Plane.ZAxis;
    public double Diameter => 2 * Radius;
    public bool IsValid => Radius > 0 && Plane.IsValid;
    public BoundingBox BoundingBox
    {
      get
      {
        var bb = BoundingBox.Empty;
        // The box is built from 64 sampled points, so it can fall slightly short of the circle's
        // true extent, unlike RhinoCommon, which returns the exact bounding box.
        for (int i = 0; i < 64; i++) bb.Union(PointAt(2 * Math.PI * i / 64));
        return bb;
      }
    }
    public Point3d PointAt(double t) => Plane.PointAt(Radius * Math.Cos(t), Radius * Math.Sin(t));
    public Vector3d TangentAt(double t) { var v = Plane.XAxis * -Math.Sin(t) + Plane.YAxis * Math.Cos(t); v.Unitize(); return v; }
    public bool ClosestParameter(Point3d p, out double t)
    {
      Plane.ClosestParameter(p, out double u, out double v);
      t = Math.Atan2(v, u); if (t < 0) t += 2 * Math.PI;
      return true;
    }
    public Point3d ClosestPoint(Point3d p) { ClosestParameter(p, out double t); return PointAt(t); }
    /// <summary>
    /// Only the plane is transformed and the radius is left as it was, so a scaling transform does
    /// not resize the circle here, unlike RhinoCommon, where scaling changes the radius.
    /// </summary>
    public bool Transform(Transform xf) { Plane.Transform(xf); return true; }
    public NurbsCurve ToNurbsCurve() => new ArcCurve(this).ToNurbsCurve();
  }

  [Serializable]
  public struct Arc
  {
    public Plane Plane;
    public double Radius;
    Interval angle;
    public Arc(Plane plane, double radius, double angleRadians) { Plane = plane; Radius = radius; angle = new Interval(0, angleRadians); }
    public Arc(Circle circle, double angleRadians) : this(circle.Plane, circle.Radius, angleRadians) { }
    public Arc(Circle circle, Interval angleIntervalRadians) { Plane = circle.Plane; Radius = circle.Radius; angle = angleIntervalRadians; }
    public Arc(Plane plane, Point3d center, double radius, double angleRadians) : this(plane, radius, angleRadians) { Plane.Origin = center; }
    public Arc(Point3d start, Point3d interior, Point3d end)
    {
      var c = new Circle(start, interior, end);
      Plane = c.Plane; Radius = c.Radius;
      c.ClosestParameter(interior, out double ti); c.ClosestParameter(end, out double te);
      if (ti > te) { Plane.Flip(); c = new Circle(Plane, Radius); c.ClosestParameter(end, out te); }
      angle = new Interval(0, te);
    }
    public Point3d Center { get => Plane.Origin; set => Plane.Origin = value; }
    public Interval AngleDomain { get => angle; set => angle = value; }
    public double Angle => angle.Length;
    public double EndAngle => angle.T1;
    public double Length => Radius * Math.Abs(Angle);
    public bool IsValid => Radius > 0 && Angle != 0;
    public Point3d StartPoint => PointAt(angle.T0);
    public Point3d EndPoint => PointAt(angle.T1);
    public Point3d MidPoint => PointAt(angle.Mid);
    public Point3d PointAt(double t) => new Circle(Plane, Radius).PointAt(t);
    public Vector3d TangentAt(double t) => new Circle(Plane, Radius).TangentAt(t);
    public BoundingBox BoundingBox() { var bb = Geometry.BoundingBox.Empty; for (int i = 0; i <= 32; i++) bb.Union(PointAt(angle.ParameterAt(i / 32.0))); return bb; }
    /// <summary>
    /// As with Circle, only the plane is transformed, so scaling leaves the radius unchanged,
    /// unlike RhinoCommon.
    /// </summary>
    public bool Transform(Transform xf) { Plane.Transform(xf); return true; }
    /// <summary>Same arc, run from its end to its start.</summary>
    public void Reverse()
    {
      double end = EndAngle, span = Angle;
      Plane.Rotate(end, Plane.ZAxis);
      Plane.YAxis = -Plane.YAxis; Plane.ZAxis = -Plane.ZAxis;
      angle = new Interval(0, span);
    }
    public NurbsCurve ToNurbsCurve() => new ArcCurve(this).ToNurbsCurve();
  }

  [Serializable]
  public struct Sphere
  {
    public Plane EquatorialPlane;
    public double Radius;
    public Sphere(Point3d center, double radius) { EquatorialPlane = new Plane(center, Vector3d.ZAxis); Radius = radius; }
    public Sphere(Plane equatorialPlane, double radius) { EquatorialPlane = equatorialPlane; Radius = radius; }
    public Point3d Center { get => EquatorialPlane.Origin; set => EquatorialPlane.Origin = value; }
    public double Diameter => 2 * Radius;
    public bool IsValid => Radius > 0;
    public BoundingBox BoundingBox => new BoundingBox(Center - new Vector3d(Radius, Radius, Radius), Center + new Vector3d(Radius, Radius, Radius));
    public Point3d ClosestPoint(Point3d p) { var d = p - Center; d.Unitize(); return Center + d * Radius; }
    /// <summary>
    /// The brep is made from a 16 by 8 faceted mesh, unlike RhinoCommon, which returns an exact
    /// spherical surface.
    /// </summary>
    public Brep ToBrep() => Brep.CreateFromMesh(Mesh.CreateFromSphere(this, 16, 8), false);
    public bool Transform(Transform xf) { var c = xf * Center; var r = xf * (Center + EquatorialPlane.XAxis * Radius); EquatorialPlane.Transform(xf); Radius = c.DistanceTo(r); return true; }
  }

  [Serializable]
  public struct Cylinder
  {
    public Circle BasePlaneCircle;
    public double Height1, Height2;
    public Cylinder(Circle baseCircle) { BasePlaneCircle = baseCircle; Height1 = 0; Height2 = 0; }
    public Cylinder(Circle baseCircle, double height) { BasePlaneCircle = baseCircle; Height1 = 0; Height2 = height; }
    public Plane BasePlane => BasePlaneCircle.Plane;
    public Vector3d Axis => BasePlaneCircle.Normal;
    public double Radius => BasePlaneCircle.Radius;
    public double TotalHeight => Height2 - Height1;
    public bool IsValid => BasePlaneCircle.IsValid;
    public Point3d Center => BasePlaneCircle.Center;
    public Circle CircleAt(double height) { var c = BasePlaneCircle; c.Center = c.Center + Axis * height; return c; }
    /// <summary>
    /// The brep comes from a 16-segment faceted mesh rather than an exact cylindrical surface as in
    /// RhinoCommon.
    /// </summary>
    public Brep ToBrep(bool capBottom, bool capTop) => Brep.CreateFromMesh(Mesh.CreateFromCylinder(this, 1, 16, capBottom, capTop), false);
  }

  [Serializable]
  public struct Cone
  {
    public Plane Plane;
    public double Height, Radius;
    public Cone(Plane plane, double height, double radius) { Plane = plane; Height = height; Radius = radius; }
    public Point3d BasePoint => Plane.Origin + Plane.ZAxis * Height;
    public Vector3d Axis => Plane.ZAxis;
    public bool IsValid => Radius > 0 && Height != 0;
    /// <summary>
    /// The brep comes from a 16-segment faceted mesh rather than an exact conical surface as in
    /// RhinoCommon.
    /// </summary>
    public Brep ToBrep(bool capBottom) => Brep.CreateFromMesh(Mesh.CreateFromCone(this, 1, 16, capBottom), false);
  }

  [Serializable]
  public struct Box
  {
    public Plane Plane;
    public Interval X, Y, Z;
    public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize) { Plane = basePlane; X = xSize; Y = ySize; Z = zSize; }
    public Box(BoundingBox bbox) : this(Plane.WorldXY, new Interval(bbox.Min.X, bbox.Max.X), new Interval(bbox.Min.Y, bbox.Max.Y), new Interval(bbox.Min.Z, bbox.Max.Z)) { }
    public Box(Plane basePlane, BoundingBox bbox) : this(basePlane, new Interval(bbox.Min.X, bbox.Max.X), new Interval(bbox.Min.Y, bbox.Max.Y), new Interval(bbox.Min.Z, bbox.Max.Z)) { }
    public bool IsValid => X.Length != 0 && Y.Length != 0 && Z.Length != 0;
    public Point3d Center => Plane.PointAt(X.Mid, Y.Mid, Z.Mid);
    public double Volume => Math.Abs(X.Length * Y.Length * Z.Length);
    public Point3d PointAt(double x, double y, double z) => Plane.PointAt(X.ParameterAt(x), Y.ParameterAt(y), Z.ParameterAt(z));
    public Point3d[] GetCorners()
    {
      var c = new Point3d[8]; int k = 0;
      foreach (var z in new[] { 0.0, 1.0 })
        foreach (var (x, y) in new[] { (0.0, 0.0), (1.0, 0.0), (1.0, 1.0), (0.0, 1.0) }) c[k++] = PointAt(x, y, z);
      return c;
    }
    public BoundingBox BoundingBox => new BoundingBox(GetCorners());
    public bool Transform(Transform xf) { Plane.Transform(xf); return true; }
    public Brep ToBrep() => Brep.CreateFromBox(GetCorners());
  }

  [Serializable]
  public struct Rectangle3d
  {
    public Plane Plane;
    public Interval X, Y;
    public Rectangle3d(Plane plane, double width, double height) : this(plane, new Interval(0, width), new Interval(0, height)) { }
    public Rectangle3d(Plane plane, Interval width, Interval height) { Plane = plane; X = width; Y = height; }
    public Rectangle3d(Plane plane, Point3d cornerA, Point3d cornerB)
    {
      Plane = plane;
      plane.ClosestParameter(cornerA, out double a0, out double a1);
      plane.ClosestParameter(cornerB, out double b0, out double b1);
      X = new Interval(a0, b0); Y = new Interval(a1, b1);
    }
    public double Width => Math.Abs(X.Length);
    public double Height => Math.Abs(Y.Length);
    public double Area => Width * Height;
    public Point3d Center => Plane.PointAt(X.Mid, Y.Mid);
    public Point3d Corner(int index) => index == 0 ? Plane.PointAt(X.T0, Y.T0) : index == 1 ? Plane.PointAt(X.T1, Y.T0) : index == 2 ? Plane.PointAt(X.T1, Y.T1) : Plane.PointAt(X.T0, Y.T1);
    public Polyline ToPolyline() => new Polyline(new[] { Corner(0), Corner(1), Corner(2), Corner(3), Corner(0) });
    public NurbsCurve ToNurbsCurve() => ToPolyline().ToNurbsCurve();
  }
}
