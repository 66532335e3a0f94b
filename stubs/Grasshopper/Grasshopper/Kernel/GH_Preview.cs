// Stand-in of the visual-scripting host: viewport preview and bake interfaces; drawing does nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Display;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
  public interface IGH_PreviewObject
  {
    bool Hidden { get; set; }
    bool IsPreviewCapable { get; }
    BoundingBox ClippingBox { get; }
    void DrawViewportWires(IGH_PreviewArgs args);
    void DrawViewportMeshes(IGH_PreviewArgs args);
  }

  public interface IGH_PreviewArgs
  {
    RhinoViewport Viewport { get; }
    DisplayPipeline Display { get; }
    Color WireColour { get; }
    Color WireColour_Selected { get; }
    DisplayMaterial ShadeMaterial { get; }
    DisplayMaterial ShadeMaterial_Selected { get; }
    int DefaultCurveThickness { get; }
    /// <summary>
    /// This stub types the property as a double and gives a fixed 0. In Grasshopper it returns a
    /// Rhino MeshingParameters object, which is used to mesh geometry for shaded preview.
    /// </summary>
    double MeshingParameters { get; }
    GH_Document Document { get; }
  }

  public class GH_PreviewArgs : IGH_PreviewArgs
  {
    public GH_PreviewArgs(GH_Document document, DisplayPipeline display, RhinoViewport viewport) { Document = document; Display = display; Viewport = viewport; }
    public RhinoViewport Viewport { get; }
    public DisplayPipeline Display { get; }
    public Color WireColour => Color.FromArgb(150, 0, 0);
    public Color WireColour_Selected => Color.FromArgb(0, 150, 0);
    public DisplayMaterial ShadeMaterial => new DisplayMaterial(WireColour);
    public DisplayMaterial ShadeMaterial_Selected => new DisplayMaterial(WireColour_Selected);
    public int DefaultCurveThickness => 1;
    public double MeshingParameters => 0;
    public GH_Document Document { get; }
  }

  public class GH_PreviewWireArgs
  {
    public GH_PreviewWireArgs(RhinoViewport viewport, DisplayPipeline pipeline, Color colour, int thickness) { Viewport = viewport; Pipeline = pipeline; Color = colour; Thickness = thickness; }
    public RhinoViewport Viewport { get; }
    public DisplayPipeline Pipeline { get; }
    public Color Color { get; }
    public int Thickness { get; }
  }

  public class GH_PreviewMeshArgs
  {
    public GH_PreviewMeshArgs(RhinoViewport viewport, DisplayPipeline pipeline, DisplayMaterial material, MeshingParameters meshParameters) { Viewport = viewport; Pipeline = pipeline; Material = material; MeshingParameters = meshParameters; }
    public RhinoViewport Viewport { get; }
    public DisplayPipeline Pipeline { get; }
    public DisplayMaterial Material { get; }
    public MeshingParameters MeshingParameters { get; }
  }

  public interface IGH_PreviewData
  {
    BoundingBox ClippingBox { get; }
    void DrawViewportWires(GH_PreviewWireArgs args);
    void DrawViewportMeshes(GH_PreviewMeshArgs args);
  }

  public interface IGH_BakeAwareObject
  {
    bool IsBakeCapable { get; }
    void BakeGeometry(Rhino.RhinoDoc doc, List<Guid> obj_ids);
    void BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, List<Guid> obj_ids);
  }

  public interface IGH_BakeAwareData
  {
    bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, out Guid obj_guid);
  }
}
