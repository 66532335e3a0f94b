// Stand-in of the CAD program's RhinoCommon: document object attributes and coordinate systems.
using System;
using System.Drawing;

namespace Rhino.DocObjects
{
  public enum CoordinateSystem { World = 0, Camera = 1, Clip = 2, Screen = 3 }
  public enum ObjectColorSource { ColorFromLayer = 0, ColorFromObject = 1, ColorFromMaterial = 2, ColorFromParent = 3 }

  public class ObjectAttributes
  {
    public string Name { get; set; }
    public int LayerIndex { get; set; }
    public Color ObjectColor { get; set; }
    public ObjectColorSource ColorSource { get; set; }
    /// <summary>
    /// The copy shares its user string collection with the original, so a user string set on one
    /// shows on both, unlike Rhino, whose duplicate is independent.
    /// </summary>
    public ObjectAttributes Duplicate() { var a = (ObjectAttributes)MemberwiseClone(); return a; }
    readonly System.Collections.Specialized.NameValueCollection userStrings = new System.Collections.Specialized.NameValueCollection();
    public bool SetUserString(string key, string value) { userStrings[key] = value; return true; }
    public string GetUserString(string key) => userStrings[key];
    public System.Collections.Specialized.NameValueCollection GetUserStrings() => new System.Collections.Specialized.NameValueCollection(userStrings);
  }

  /// <summary>An object baked into the document.</summary>
  public class RhinoObject
  {
    internal RhinoObject(Guid id, Rhino.Geometry.GeometryBase geometry) { Id = id; Geometry = geometry; }
    public Guid Id { get; }
    public Rhino.Geometry.GeometryBase Geometry { get; }
    public ObjectAttributes Attributes { get; set; } = new ObjectAttributes();
  }

  public class Layer
  {
    public string Name { get; set; }
    public Color Color { get; set; }
    public int Index { get; internal set; }
  }

  public enum TextHorizontalAlignment { Left, Center, Right, Auto }
  public enum TextVerticalAlignment { Top, MiddleOfTop, BottomOfTop, Middle, MiddleOfBottom, Bottom, BottomOfBoundingBox }
}

namespace Rhino.DocObjects.Tables
{
  public class LayerTable : System.Collections.Generic.List<Layer>
  {
    public int Add(Layer layer) { layer.Index = Count; base.Add(layer); return layer.Index; }
    public int Find(string layerName, bool ignoreDeletedLayers) => FindIndex(l => l.Name == layerName);
  }

  /// <summary>The objects baked into a document (kept in a list).</summary>
  public class ObjectTable : System.Collections.Generic.List<(Guid id, Rhino.Geometry.GeometryBase geometry)>
  {
    Guid Store(Rhino.Geometry.GeometryBase g) { var id = Guid.NewGuid(); base.Add((id, g)); return id; }
    public Guid Add(Rhino.Geometry.GeometryBase geometry) => Store(geometry);
    /// <summary>
    /// Attributes passed to any Add method are dropped here, and Find builds a fresh object with
    /// default attributes, whereas Rhino keeps the given attributes with the baked object.
    /// </summary>
    public Guid Add(Rhino.Geometry.GeometryBase geometry, ObjectAttributes attributes) => Store(geometry);
    public Guid AddMesh(Rhino.Geometry.Mesh mesh) => Store(mesh);
    public Guid AddMesh(Rhino.Geometry.Mesh mesh, ObjectAttributes attributes) => Store(mesh);
    public Guid AddCurve(Rhino.Geometry.Curve curve) => Store(curve);
    public Guid AddCurve(Rhino.Geometry.Curve curve, ObjectAttributes attributes) => Store(curve);
    public Guid AddLine(Rhino.Geometry.Line line) => Store(new Rhino.Geometry.LineCurve(line));
    public Guid AddLine(Rhino.Geometry.Line line, ObjectAttributes attributes) => Store(new Rhino.Geometry.LineCurve(line));
    public Guid AddLine(Rhino.Geometry.Point3d from, Rhino.Geometry.Point3d to, ObjectAttributes attributes) => AddLine(new Rhino.Geometry.Line(from, to), attributes);
    public Guid AddPoint(Rhino.Geometry.Point3d point) => Store(new Rhino.Geometry.Point(point));
    public Guid AddPoint(Rhino.Geometry.Point3d point, ObjectAttributes attributes) => Store(new Rhino.Geometry.Point(point));
    public Guid AddBrep(Rhino.Geometry.Brep brep) => Store(brep);
    public Guid AddBrep(Rhino.Geometry.Brep brep, ObjectAttributes attributes) => Store(brep);
    public RhinoObject Find(Guid id) { int i = FindIndex(o => o.id == id); return i < 0 ? null : new RhinoObject(id, this[i].geometry); }
  }
}

namespace Rhino
{
  /// <summary>The CAD program's document: its tables of baked objects and layers.</summary>
  public class RhinoDoc
  {
    public static RhinoDoc ActiveDoc { get; set; } = new RhinoDoc();
    public DocObjects.Tables.ObjectTable Objects { get; } = new DocObjects.Tables.ObjectTable();
    public DocObjects.Tables.LayerTable Layers { get; } = new DocObjects.Tables.LayerTable();
    public Display.RhinoViews Views { get; } = new Display.RhinoViews();
    public double ModelAbsoluteTolerance { get; set; } = 0.001;
    public double ModelAngleToleranceRadians { get; set; } = RhinoMath.ToRadians(1);
    public UnitSystem ModelUnitSystem { get; set; } = UnitSystem.Meters;
    public string Name { get; set; }
    public string Path { get; set; }
    public DocObjects.ObjectAttributes CreateDefaultAttributes() => new DocObjects.ObjectAttributes();
    /// <summary>
    /// These events are declared but never raised in this stub, while Rhino raises them as
    /// documents open, are created or close.
    /// </summary>
    public static event EventHandler<DocumentEventArgs> EndOpenDocument;
    public static event EventHandler<DocumentEventArgs> NewDocument;
    public static event EventHandler<DocumentEventArgs> CloseDocument;
  }

  public class DocumentEventArgs : EventArgs
  {
    public RhinoDoc Document => RhinoDoc.ActiveDoc;
  }
}

namespace Rhino.Display
{
  public class RhinoViews
  {
    /// <summary>
    /// Does nothing here; Rhino redraws the document's views.
    /// </summary>
    public void Redraw() { }
  }
}
