// Stand-in of the CAD program's RhinoCommon: viewport drawing; every draw call does nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display
{
  public enum PointStyle { Simple = 0, ControlPoint = 1, ActivePoint = 2, X = 3, RoundSimple = 4, RoundControlPoint = 5, RoundActivePoint = 6, Square = 7, Circle = 8, Triangle = 9, Heart = 10, Chevron = 11, Clover = 12, Tag = 13, Asterisk = 14, Pin = 15, ArrowTail = 16, ArrowTip = 17 }

  public class DisplayMaterial
  {
    public DisplayMaterial() { }
    public DisplayMaterial(Color diffuse) { Diffuse = diffuse; }
    public DisplayMaterial(Color diffuse, double transparency) { Diffuse = diffuse; Transparency = transparency; }
    public DisplayMaterial(DisplayMaterial other) { Diffuse = other.Diffuse; Transparency = other.Transparency; }
    public Color Diffuse { get; set; }
    public double Transparency { get; set; }
  }

  public class RhinoViewport
  {
    public string Name { get; set; } = "Perspective";
    /// <summary>
    /// The camera position and its X and Y directions are fixed in this stub, whereas Rhino reports
    /// the viewport's actual camera frame.
    /// </summary>
    public Point3d CameraLocation => new Point3d(0, 0, 100);
    public Vector3d CameraX => Vector3d.XAxis;
    public Vector3d CameraY => Vector3d.YAxis;
    /// <summary>
    /// Ignores both coordinate systems and gives the identity, whereas Rhino returns the real
    /// mapping between them, such as world to screen.
    /// </summary>
    public Transform GetTransform(DocObjects.CoordinateSystem sourceSystem, DocObjects.CoordinateSystem destinationSystem) => Transform.Identity;
    /// <summary>
    /// A fixed 800 by 600 rectangle here; Rhino gives the viewport's current size in pixels.
    /// </summary>
    public Rectangle Bounds => new Rectangle(0, 0, 800, 600);
  }

  public class DisplayPipeline
  {
    public RhinoViewport Viewport { get; } = new RhinoViewport();
    public int DefaultCurveThickness => 1;
    public void DrawLine(Line line, Color color) { }
    public void DrawLine(Line line, Color color, int thickness) { }
    public void DrawLine(Point3d from, Point3d to, Color color) { }
    public void DrawLine(Point3d from, Point3d to, Color color, int thickness) { }
    public void DrawLines(IEnumerable<Line> lines, Color color) { }
    public void DrawLines(IEnumerable<Line> lines, Color color, int thickness) { }
    public void DrawPolyline(IEnumerable<Point3d> polyline, Color color) { }
    public void DrawPolyline(IEnumerable<Point3d> polyline, Color color, int thickness) { }
    public void DrawCircle(Circle circle, Color color) { }
    public void DrawCircle(Circle circle, Color color, int thickness) { }
    public void DrawArc(Arc arc, Color color) { }
    public void DrawArc(Arc arc, Color color, int thickness) { }
    public void DrawArrow(Line line, Color color) { }
    public void DrawArrow(Line line, Color color, double screenSize, double relativeSize) { }
    public void DrawArrows(IEnumerable<Line> lines, Color color) { }
    public void DrawArrows(Line[] lines, Color color) { }
    public void DrawLineArrow(Line line, Color color, int thickness, double size) { }
    public void DrawSphere(Sphere sphere, Color color) { }
    public void DrawSphere(Sphere sphere, Color color, int thickness) { }
    public void DrawCylinder(Cylinder cylinder, Color color) { }
    public void DrawCylinder(Cylinder cylinder, Color color, int thickness) { }
    public void DrawPoint(Point3d point) { }
    public void DrawPoint(Point3d point, Color color) { }
    public void DrawPoint(Point3d point, PointStyle style, int radius, Color color) { }
    public void DrawPoint(Point3d point, PointStyle style, Color strokeColor, Color fillColor, float radius, float strokeWidth, float secondarySize, float rotationRadians, bool diameterIsInPixels, bool autoScaleForDpi) { }
    public void DrawMeshShaded(Mesh mesh, DisplayMaterial material) { }
    public void DrawMeshShaded(Mesh mesh, DisplayMaterial material, int[] faceIndices) { }
    public void DrawMeshWires(Mesh mesh, Color color) { }
    public void DrawMeshWires(Mesh mesh, Color color, int thickness) { }
    public void DrawBrepWires(Brep brep, Color color) { }
    public void DrawBrepWires(Brep brep, Color color, int wireDensity) { }
    public void DrawCurve(Curve curve, Color color) { }
    public void DrawCurve(Curve curve, Color color, int thickness) { }
    public void Draw2dText(string text, Color color, Point2d screenCoordinate, bool middleJustified) { }
    public void Draw2dText(string text, Color color, Point2d screenCoordinate, bool middleJustified, int height) { }
    public void Draw2dText(string text, Color color, Point3d worldCoordinate, bool middleJustified, int height) { }
    public void Draw2dText(string text, Color color, Point3d worldCoordinate, bool middleJustified, int height, string fontface) { }
    public void Draw3dText(string text, Color color, Plane textPlane, double height, string fontface) { }
    public void Draw3dText(string text, Color color, Plane textPlane, double height, string fontface, bool bold, bool italic) { }
    public void Draw3dText(string text, Color color, Plane textPlane, double height, string fontface, bool bold, bool italic, Rhino.DocObjects.TextHorizontalAlignment horizontalAlignment, Rhino.DocObjects.TextVerticalAlignment verticalAlignment) { }
    public void DrawDot(Point3d worldPosition, string text) { }
    public void DrawDot(Point3d worldPosition, string text, Color dotColor, Color textColor) { }
    public void Draw2dRectangle(Rectangle rectangle, Color strokeColor, int thickness, Color fillColor) { }
    public void Draw2dLine(PointF from, PointF to, Color color, float thickness) { }
    /// <summary>
    /// Gives an empty rectangle for any text, whereas Rhino measures the screen area the text would
    /// cover.
    /// </summary>
    public Rectangle Measure2dText(string text, Point2d definitionPoint, bool middleJustified, double rotationRadians, int height, string fontFace) => Rectangle.Empty;
  }

  public class DrawEventArgs : EventArgs
  {
    public DrawEventArgs(DisplayPipeline display) { Display = display; }
    public DisplayPipeline Display { get; }
    public RhinoViewport Viewport => Display.Viewport;
    /// <summary>
    /// The active document here, rather than the document of the view being drawn as in Rhino.
    /// </summary>
    public RhinoDoc RhinoDoc => RhinoDoc.ActiveDoc;
  }

  public class CalculateBoundingBoxEventArgs : DrawEventArgs
  {
    public CalculateBoundingBoxEventArgs(DisplayPipeline display) : base(display) { }
  }

  /// <summary>A drawing hook into the viewports; enabling it only records the state.</summary>
  public abstract class DisplayConduit
  {
    public bool Enabled { get; set; }
    protected virtual void CalculateBoundingBox(CalculateBoundingBoxEventArgs e) { }
    protected virtual void PreDrawObjects(DrawEventArgs e) { }
    protected virtual void PostDrawObjects(DrawEventArgs e) { }
    protected virtual void DrawForeground(DrawEventArgs e) { }
    protected virtual void DrawOverlay(DrawEventArgs e) { }
  }
}
