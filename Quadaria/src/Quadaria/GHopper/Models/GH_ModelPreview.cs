/*
 * Collects preview geometry in concurrent collections and draws it in Grasshopper viewports. Each
 * Add method converts the library's own point, plane, vector, arc and mesh types to RhinoCommon
 * geometry and stores one record per item. Lines and arrows are different: they are grouped into
 * bags keyed by colour, and by thickness for lines, so each group goes to the pipeline in one
 * call. DrawWires replays every wire collection in a fixed order, and DrawMeshes draws the shaded
 * meshes. The two Boundingbox overloads fold the stored geometry into boxes and cache them on the
 * first call, so items should be added before either is asked for.
 */
using Grasshopper.Kernel;
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.PreviewData;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models
{
  public class GH_ModelPreview : IModelPreviewData
  {
    /// <summary>
    /// Converts the stored label heights into world-space sizes for Draw3dText; for example, a text
    /// height of 12 becomes 12 * 0.006 = 0.072 model units.
    /// </summary>
    const double TEXT3D_SCALING_FACTOR = 0.006;

    /// <summary>
    /// Stores a camera-facing label at a point. Only MIDDLE alignment survives, as a flag, and
    /// every other alignment is recorded as not middle-justified. The offsets are stored but are
    /// read only by DrawAnnotationDefault_Deprecated.
    /// </summary>
    public void AddAnnotation(Point3 position, string text, Color color, int textHeight, TextAlignment textAlignment,
      double offsetY = 0, double offsetX = 0)
    {
      Annotations.Add(new GH_AnnotationDefaultPreviewData(text, color, position.Convert(), offsetX, offsetY, textHeight,
        textAlignment == TextAlignment.MIDDLE));
    }
    /// <summary>
    /// Stores a label tied to a plane. At draw time it is placed beside a ring of the given radius
    /// around the plane origin, on the side facing the camera.
    /// </summary>
    public void AddAnnotation(Plane3 plane, string text, Color color, double textHeight, double radius)
    {
      Annotations.Add(new GH_AnnotationAlignedPreviewData(text, color, plane.Convert(), radius, textHeight));
    }

    /// <summary>
    /// Lines are grouped by (colour, thickness) so that DrawLines sends each group in a single
    /// pipeline call. Tuple compares by value, so equal colour and thickness reuse one bag.
    /// </summary>
    public void AddLine(Point3 startPoint, Point3 endPoint, Color color, int thickness = 1)
    {
      var key = new Tuple<Color, int>(color, thickness);
      // The lock makes the lookup-then-insert of a new bag atomic, so two threads adding the first
      // line of a style cannot each create a bag and lose one of them.
      lock (_addLineLock)
      {
        ConcurrentBag<Line> lines;
        if (!_lines.TryGetValue(key, out lines))
        {
          lines = new ConcurrentBag<Line>();
          _lines[key] = lines;
        }
        
        var line = new Line(startPoint.Convert(), endPoint.Convert());
        lines.Add(line);
      }
    }

    public void AddSphere(Point3 origin, double radius, Color color)
    {
      Spheres.Add(new GH_SpherePreviewData(new Sphere(origin.Convert(), radius), color));
    }

    /// <summary>
    /// Cylinders with zero height or zero radius are dropped before storing.
    /// </summary>
    public void AddCylinderWired(Plane3 basePlane, double radius, double height, Color color)
    {
      if (height == 0 || radius == 0) return;
      Cylinders.Add(new GH_CylinderPreviewData(new Cylinder(new Circle(basePlane.Convert(), radius), height), color));
    }

    /// <summary>
    /// Returns one cached material per colour, with transparency derived from the alpha channel.
    /// Alpha 255 gives (255 - 255) / 255 = 0, which is opaque; alpha 0 gives 1, which is fully
    /// transparent; alpha 128 gives about 0.5.
    /// </summary>
    protected Rhino.Display.DisplayMaterial GetDisplayMaterial(Color color)
    {
      DisplayMaterial displayMaterial;
      if (_displayMaterials.TryGetValue(color, out displayMaterial)) return displayMaterial;
      displayMaterial = new Rhino.Display.DisplayMaterial(color, (255.0 - color.A) / 255);
      _displayMaterials[color] = displayMaterial;
      return displayMaterial;
    }

    /// <summary>
    /// The cylinder is meshed with one vertical segment and _nAroundFaces segments around it,
    /// without caps. It is then shaded with the colour's cached material and stored with the other
    /// meshes.
    /// </summary>
    public void AddCylinderShaded(Plane3 basePlane, double radius, double height, Color color)
    {
      if (height == 0 || radius == 0) return;
      DisplayMaterial material = GetDisplayMaterial(color);
      var mesh = Mesh.CreateFromCylinder(new Cylinder(new Circle(basePlane.Convert(), radius), height), 1, _nAroundFaces, false, false);
      Meshes.Add(new GH_MeshPreviewData(mesh, material));
    }

    public void AddMesh(Mesh3 mesh, Color color)
    {
      // A new material is created on every call, rather than taken from the per-colour cache used
      // by AddCylinderShaded.
      DisplayMaterial material = new DisplayMaterial(color);
      Meshes.Add(new GH_MeshPreviewData(mesh.Convert(), material));
    }

    /// <summary>
    /// Uses the same grouping and locking as AddLine, but keyed by colour only, because DrawArrows
    /// takes no thickness.
    /// </summary>
    public void AddArrow(Point3 startPoint, Point3 endPoint, Color color)
    {
      lock (_addArrowLock)
      {
        ConcurrentBag<Line> arrows;
        if (!_arrows.TryGetValue(color, out arrows))
        {
          arrows = new ConcurrentBag<Line>();
          _arrows[color] = arrows;
        }
        var line = new Line(startPoint.Convert(), endPoint.Convert());
        arrows.Add(line);
      }
    }

    public void AddPolyline(IEnumerable<Point3> points, Color color, int thickness = 1)
    {
      // The points are converted and copied into a new list when they are added.
      Polylines.Add(new GH_PolylinePreviewData(points.Select(i=>i.Convert()).ToList(), color, thickness));
    }

    public void AddArc(Arc3 arc, Color color)
    {
      // The full angle domain T0 to T1 is passed, measured from the plane's X axis.
      Arcs.Add(new GH_ArcPreviewData(new Arc(new Circle(arc.Plane.Convert(), arc.Radius),
        new Interval(arc.AngleDomain.T0, arc.AngleDomain.T1)), color));
    }

    public void AddCircle(Plane3 plane, double radius, Color color, int thickness)
    {
      Circles.Add(new GH_CirclePreviewData(new Circle(plane.Convert(), radius), color, thickness));
    }

    /// <summary>
    /// The vector is drawn so that it ends at the point rather than starting there; see
    /// DrawVectors.
    /// </summary>
    public void AddVector(Point3 point, Vector3 vector, Color color, int width)
    {
      Vectors.Add(new GH_VectorPreviewData(point.Convert(), vector.Convert(), color, width));
    }

    /// <summary>
    /// Wire-mode entry point. Annotations are drawn first and vectors last, each group through its
    /// own helper.
    /// </summary>
    public void DrawWires(GH_PreviewWireArgs args)
    {
      DrawAnnotation(args);
      DrawLines(args);
      DrawArrows(args);
      DrawSphere(args);
      DrawCylinders(args);
      DrawArcs(args);
      DrawCircles(args);
      DrawPolyline(args);
      DrawVectors(args);
    }

    /// <summary>
    /// Shaded-mode entry point. Only mesh records are drawn here, and these include the shaded
    /// cylinders, which AddCylinderShaded stored as meshes.
    /// </summary>
    public void DrawMeshes(GH_PreviewMeshArgs args)
    {
      foreach (GH_MeshPreviewData item in Meshes)
        args.Pipeline.DrawMeshShaded(item.Mesh, item.Material);
    }

    /// <summary>
    /// The box is computed once and cached. Items added afterwards are not reflected. Wired
    /// cylinders, vectors and annotations do not contribute.
    /// </summary>
    public BoundingBox Boundingbox()
    {
      if (_boundingBox.HasValue) return _boundingBox.Value;
      // Starting from Empty lets Union take the first box as it is. If nothing is stored, the
      // result stays Empty, and that Empty box is cached too.
      BoundingBox boundigBox = BoundingBox.Empty;

      foreach (var bag in _lines.Values)
      foreach (Line line in bag)
        boundigBox.Union(line.BoundingBox);

      foreach (var bag in _arrows.Values)
      foreach (Line line in bag)
        boundigBox.Union(line.BoundingBox);

      foreach (var item in Spheres) boundigBox.Union(item.Sphere.BoundingBox);
      foreach (var item in Polylines) boundigBox.Union(new BoundingBox(item.Points));
      foreach (var item in Arcs) boundigBox.Union(item.Arc.BoundingBox());
      foreach (var item in Circles) boundigBox.Union(item.Circle.BoundingBox);
      // GetBoundingBox(true) asks for an accurate box rather than a fast estimate.
      foreach (var item in Meshes) boundigBox.Union(item.Mesh.GetBoundingBox(true));

      _boundingBox = boundigBox;
      return boundigBox;
    }

    /// <summary>
    /// Walks the same collections as Boundingbox(), but transforms each item first. The cached
    /// result does not depend on xform, so later calls with another transform return the first box.
    /// </summary>
    public BoundingBox Boundingbox(Transform xform)
    {
      if (_boundingBoxTransformed.HasValue) return _boundingBoxTransformed.Value;
      BoundingBox boundigBox = BoundingBox.Empty;
      foreach (var bag in _lines.Values)
      foreach (Line value in bag)
      {
        // Line, Sphere, Point3d, Arc and Circle are structs, so transforming the local copy leaves
        // the stored geometry unchanged.
        Line line = value;
        line.Transform(xform);
        boundigBox.Union(line.BoundingBox);
      }

      foreach (var bag in _arrows.Values)
      foreach (Line value in bag)
      {
        Line line = value;
        line.Transform(xform);
        boundigBox.Union(line.BoundingBox);
      }

      foreach (GH_SpherePreviewData sphereData in Spheres)
      {
        Sphere sphere = sphereData.Sphere;
        sphere.Transform(xform);
        boundigBox.Union(sphere.BoundingBox);
      }

      foreach (GH_PolylinePreviewData polylineData in Polylines)
      {
        // The stored point list is a reference type, so it is copied before its points are
        // transformed; this keeps the stored polyline unchanged.
        var points = new List<Point3d>(polylineData.Points);
        for (int i = 0; i < points.Count; i++)
        {
          Point3d point = points[i];
          point.Transform(xform);
          points[i] = point;
        }

        boundigBox.Union(new BoundingBox(points));
      }

      foreach (GH_ArcPreviewData arcData in Arcs)
      {
        Arc arc = arcData.Arc;
        arc.Transform(xform);
        boundigBox.Union(arc.BoundingBox());
      }

      foreach (GH_CirclePreviewData circleData in Circles)
      {
        Circle circle = circleData.Circle;
        circle.Transform(xform);
        boundigBox.Union(circle.BoundingBox);
      }

      foreach (GH_MeshPreviewData meshData in Meshes)
        boundigBox.Union(meshData.Mesh.GetBoundingBox(xform));

      _boundingBoxTransformed = boundigBox;
      return boundigBox;
    }

    #region declarations

    /// <summary>
    /// Per-colour material cache filled by GetDisplayMaterial.
    /// </summary>
    protected readonly ConcurrentDictionary<Color, DisplayMaterial> _displayMaterials
      = new ConcurrentDictionary<Color, DisplayMaterial>();
    
    /// <summary>
    /// Cached results of the two Boundingbox overloads, null until each is first computed.
    /// </summary>
    BoundingBox? _boundingBox;
    BoundingBox? _boundingBoxTransformed;
    ConcurrentBag<GH_AnnotationPreviewData> Annotations { get; set; } =
      new ConcurrentBag<GH_AnnotationPreviewData>();

    ConcurrentBag<GH_SpherePreviewData> Spheres { get; set; } = new ConcurrentBag<GH_SpherePreviewData>();
    ConcurrentBag<GH_CylinderPreviewData> Cylinders { get; set; } = new ConcurrentBag<GH_CylinderPreviewData>();
    protected ConcurrentBag<GH_PolylinePreviewData> Polylines { get; set; } = new ConcurrentBag<GH_PolylinePreviewData>();
    ConcurrentBag<GH_ArcPreviewData> Arcs { get; set; } = new ConcurrentBag<GH_ArcPreviewData>();
    ConcurrentBag<GH_CirclePreviewData> Circles { get; set; } = new ConcurrentBag<GH_CirclePreviewData>();
    ConcurrentBag<GH_MeshPreviewData> Meshes { get; set; } = new ConcurrentBag<GH_MeshPreviewData>();

    protected ConcurrentBag<GH_VectorPreviewData> Vectors { get; set; } = new ConcurrentBag<GH_VectorPreviewData>();


    /// <summary>
    /// Arrow store keyed by colour; _addArrowLock guards the creation of new bags.
    /// </summary>
    protected readonly ConcurrentDictionary<Color, ConcurrentBag<Line>> _arrows =
      new ConcurrentDictionary<Color, ConcurrentBag<Line>>();
    /// <summary>
    /// Line store keyed by (colour, thickness); _addLineLock guards the creation of new bags.
    /// </summary>
    readonly ConcurrentDictionary<Tuple<Color, int>, ConcurrentBag<Line>> _lines =
      new ConcurrentDictionary<Tuple<Color, int>, ConcurrentBag<Line>>();
    readonly object _addLineLock = new object();
    readonly object _addArrowLock = new object();
    /// <summary>
    /// Sets the number of faces around a shaded cylinder: a full turn divided by the default
    /// meshing grid angle, capped at 50. For example, a grid angle of 0.35 rad would give
    /// (int)(6.283 / 0.35) = 17.
    /// </summary>
    int _nAroundFaces = Math.Min(50, (int)(2 * Math.PI / Rhino.Geometry.MeshingParameters.Default.GridAngle));
    #endregion

    internal class GH_CirclePreviewData
    {
      public GH_CirclePreviewData(Circle circle, Color color, int thickness)
      {
        this.Circle = circle;
        this.Color = color;
        this.Thickness = thickness;
      }

      internal Circle Circle { get; set; }
      internal Color Color { get; set; }
      internal int Thickness { get; set; }
    }

    internal class GH_ArcPreviewData
    {
      public GH_ArcPreviewData(Rhino.Geometry.Arc arc, Color color)
      {
        Arc = arc;
        Color = color;
      }

      internal Rhino.Geometry.Arc Arc { get; set; }
      internal Color Color { get; set; }
    }

    protected class GH_PolylinePreviewData
    {
      public GH_PolylinePreviewData(List<Point3d> points, Color color, int thickness = 1)
      {
        Points = points;
        Color = color;
        Thickness = thickness;
      }

      internal List<Point3d> Points
      {
        get;
        set;
      }
      internal Color Color
      {
        get;
        set;
      }
      internal int Thickness
      {
        get;
        set;
      }
    }



    internal class GH_SpherePreviewData
    {
      public GH_SpherePreviewData(Sphere sphere, Color color)
      {
        Sphere = sphere;
        Color = color;
      }

      internal Sphere Sphere { get; set; }
      internal Color Color { get; set; }
    }

    internal class GH_MeshPreviewData
    {
      public GH_MeshPreviewData(Mesh mesh, DisplayMaterial material)
      {
        Mesh = mesh;
        Material = material;
      }

      internal Mesh Mesh { get; set; }
      internal DisplayMaterial Material { get; set; }
    }

    internal class GH_CylinderPreviewData
    {
      public GH_CylinderPreviewData(Cylinder cylinder, Color color)
      {
        Cylinder = cylinder;
        Color = color;
      }

      internal Cylinder Cylinder { get; set; }
      internal Color Color { get; set; }

    }

    /// <summary>
    /// Common base of the two label kinds; DrawAnnotation switches on the concrete type.
    /// </summary>
    internal abstract class GH_AnnotationPreviewData
    {
      public Color Color { get; set; }

      public string Text { get; set; }

      public int TextHeight { get; set; }
    }

    internal class GH_AnnotationDefaultPreviewData : GH_AnnotationPreviewData
    {
      public GH_AnnotationDefaultPreviewData(string text, Color color, Point3d position, double offsetX, double offsetY,
        int textHeight, bool middleJustified)
      {
        Text = text;
        Color = color;
        Position = position;
        OffsetX = offsetX;
        OffsetY = offsetY;
        TextHeight = textHeight;
        MiddleJustified = middleJustified;
      }

      public Point3d Position { get; set; }

      public double OffsetX { get; set; }
      public double OffsetY { get; set; }

      public bool MiddleJustified { get; set; }
    }

    internal class GH_AnnotationAlignedPreviewData : GH_AnnotationPreviewData
    {
      /// <summary>
      /// The constructor replaces this 0.1 default with its radius argument.
      /// </summary>
      public double Radius { get; set; } = 0.1;

      public GH_AnnotationAlignedPreviewData(string text, Color color, Plane plane, double radius, double textHeight)
      {
        Text = text;
        Color = color;
        TextHeight = textHeight;
        Plane = plane;
        Radius = radius;
      }

      public Plane Plane { get; set; }
      /// <summary>
      /// Hides the inherited integer TextHeight with a double. The constructor and
      /// DrawAnnotationAligned both use the derived type, so fractional heights are kept, and the
      /// base integer is left at zero.
      /// </summary>
      public new double TextHeight { get; set; }
    }

    protected class GH_VectorPreviewData
    {
      public GH_VectorPreviewData(Point3d point, Vector3d vector, Color color, int width)
      {
        Point = point;
        Vector = vector;
        Color = color;
        Width = width;
      }

      internal Point3d Point
      {
        get;
        set;
      }
      internal Vector3d Vector
      {
        get;
        set;
      }
      internal Color Color
      {
        get;
        set;
      }
      public int Width { get; set; }
    }



    #region preview

    /// <summary>
    /// Dispatches each stored label to the drawing method for its concrete type. Records of any
    /// other type are skipped.
    /// </summary>
    private void DrawAnnotation(GH_PreviewWireArgs args)
    {
      foreach (var item in Annotations)
      {
        switch (item)
        {
          case GH_AnnotationDefaultPreviewData _:
            DrawAnnotationDefault((GH_AnnotationDefaultPreviewData)item, args);
            continue;
          case GH_AnnotationAlignedPreviewData _:
            DrawAnnotationAligned((GH_AnnotationAlignedPreviewData)item, args);
            break;
        }
      }
    }

    /// <summary>
    /// Places the label beside a ring around the plane origin. The camera-minus-origin vector loses
    /// its component along the plane normal, which leaves the in-plane direction toward the viewer.
    /// That direction is then rotated 90 degrees about the normal to give a sideways offset.
    /// </summary>
    private void DrawAnnotationAligned(GH_AnnotationAlignedPreviewData annotation, GH_PreviewWireArgs args)
    {
      var pt = annotation.Plane.Origin;
      double r = annotation.Radius;
      var cameraLocation = args.Viewport.CameraLocation;

      var originProximUnit = cameraLocation - pt;
      //vector from origin to nearest point
      Vector3d ptVectOrigin = originProximUnit - originProximUnit * annotation.Plane.Normal * annotation.Plane.Normal;
      ptVectOrigin.Unitize();

      var rotVectOrigin = ptVectOrigin;
      rotVectOrigin.Rotate(Math.PI / 2, annotation.Plane.Normal);
      rotVectOrigin.Unitize();

      // The text point lies r along the direction toward the viewer, plus a quarter of r sideways.
      // Example: origin (0,0,0), normal Z, camera at (10,0,5), r = 2. The projection gives
      // (1,0,0), the rotation gives (0,1,0), and the text sits at (2,0.5,0).
      var ptText = pt + r * ptVectOrigin + r * .25 * rotVectOrigin;

      // Building the text plane from the camera's X and Y axes keeps the label facing the viewer.
      var tplane = new Plane(ptText, args.Viewport.CameraX, args.Viewport.CameraY);

      args.Pipeline.Draw3dText(annotation.Text, annotation.Color, tplane, annotation.TextHeight * TEXT3D_SCALING_FACTOR,
        "Arial", false, false, TextHorizontalAlignment.Left, TextVerticalAlignment.Middle);
    }
    private void DrawAnnotationDefault(GH_AnnotationDefaultPreviewData annotation, GH_PreviewWireArgs args)
    {
      var pt = annotation.Position;

      // The label is drawn in a camera-aligned plane at the stored position, with no offset
      // applied.
      var plane = new Plane(pt, args.Viewport.CameraX, args.Viewport.CameraY);
      args.Pipeline.Draw3dText(annotation.Text, annotation.Color, plane, annotation.TextHeight * TEXT3D_SCALING_FACTOR,
        "Arial", false, false, TextHorizontalAlignment.Left, TextVerticalAlignment.Middle);
    }

    /// <summary>
    /// Screen-space variant. It transforms the position, adds the stored X and Y offsets, and draws
    /// 2D text with the middle-justified flag.
    /// </summary>
    [Obsolete]
    private void DrawAnnotationDefault_Deprecated(GH_AnnotationDefaultPreviewData annotation, Transform transform,
      GH_PreviewWireArgs args)
    {
      var pt = annotation.Position;
      pt.Transform(transform);
      var pt2 = new Point2d(pt.X + annotation.OffsetX, pt.Y + annotation.OffsetY);
      args.Pipeline.Draw2dText(annotation.Text, annotation.Color, pt2, annotation.MiddleJustified, annotation.TextHeight);
    }

    /// <summary>
    /// Sends one pipeline call per (colour, thickness) group.
    /// </summary>
    void DrawLines(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (KeyValuePair<Tuple<Color, int>, ConcurrentBag<Line>> pair in _lines)
        ghPreviewArgs.Pipeline.DrawLines(pair.Value, pair.Key.Item1, pair.Key.Item2);
    }

    void DrawArrows(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (KeyValuePair<Color, ConcurrentBag<Line>> pair in _arrows)
        ghPreviewArgs.Pipeline.DrawArrows(pair.Value, pair.Key);
    }

    /// <summary>
    /// Spheres are drawn as wireframes with line thickness 1.
    /// </summary>
    void DrawSphere(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (GH_SpherePreviewData sphereData in Spheres)
        ghPreviewArgs.Pipeline.DrawSphere(sphereData.Sphere, sphereData.Color, 1);
    }

    void DrawCylinders(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (GH_CylinderPreviewData cylinderData in Cylinders)
        ghPreviewArgs.Pipeline.DrawCylinder(cylinderData.Cylinder, cylinderData.Color,1);
    }

    void DrawCylinders(GH_PreviewMeshArgs ghPreviewArgs)
    {
      foreach (GH_CylinderPreviewData cylinderData in Cylinders)
        ghPreviewArgs.Pipeline.DrawCylinder(cylinderData.Cylinder, cylinderData.Color,1);
    }

    void DrawArcs(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (GH_ArcPreviewData arcData in Arcs)
        ghPreviewArgs.Pipeline.DrawArc(arcData.Arc, arcData.Color);
    }

    void DrawCircles(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (GH_CirclePreviewData circleData in Circles)
        ghPreviewArgs.Pipeline.DrawCircle(circleData.Circle, circleData.Color, circleData.Thickness);
    }

    void DrawPolyline(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (GH_PolylinePreviewData polylineData in Polylines)
        ghPreviewArgs.Pipeline.DrawPolyline(polylineData.Points, polylineData.Color, polylineData.Thickness);
    }

    /// <summary>
    /// Each arrow runs from Point - Vector to Point, so the head lands on the stored point. The
    /// head size is 20% of the vector length; for example, a vector of length 5 gets a head of size
    /// 1.
    /// </summary>
    void DrawVectors(GH_PreviewWireArgs ghPreviewArgs)
    {
      foreach (GH_VectorPreviewData vectorData in Vectors)
        ghPreviewArgs.Pipeline.DrawLineArrow(new Line(vectorData.Point - vectorData.Vector, vectorData.Point),
          vectorData.Color, vectorData.Width,
          vectorData.Vector.Length * 0.2);
    }

    #endregion
  }
}
