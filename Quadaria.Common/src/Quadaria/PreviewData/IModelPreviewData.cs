using System.Collections.Generic;
using System.Drawing;
using Quadaria.Geometry;

namespace Quadaria.PreviewData
{
    /// <summary>
    /// Horizontal placement of an annotation's text at its position.
    /// </summary>
    public enum TextAlignment
    {
        Default,
        MiddleJustified,

        MIDDLE = MiddleJustified
    }

    /// <summary>
    /// Collects the preview geometry the renderers produce for a model; the host's preview draws
    /// what was added.
    /// </summary>
    public interface IModelPreviewData
    {
        void AddAnnotation(Point3 position, string text, Color color, int textHeight, TextAlignment textAlignment,
            double offsetY = 0, double offsetX = 0);
        void AddAnnotation(Plane3 plane, string text, Color color, double textHeight, double radius);
        void AddLine(Point3 startPoint, Point3 endPoint, Color color, int thickness = 1);
        void AddSphere(Point3 origin, double radius, Color color);
        void AddCylinderWired(Plane3 basePlane, double radius, double height, Color color);
        void AddCylinderShaded(Plane3 basePlane, double radius, double height, Color color);
        void AddMesh(Mesh3 mesh, Color color);
        void AddArrow(Point3 startPoint, Point3 endPoint, Color color);
        void AddPolyline(IEnumerable<Point3> points, Color color, int thickness = 1);
        void AddArc(Arc3 arc, Color color);
        void AddCircle(Plane3 plane, double radius, Color color, int thickness);
        void AddVector(Point3 point, Vector3 vector, Color color, int width);
    }
}
