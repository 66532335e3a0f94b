/*
 * Minimal curve with closedness, length, end points, point at a parameter, and a bounding box.
 */
namespace Quadaria.Geometry {
  public interface ICurveGeometry: IHasBoundingBox {
    bool IsClosed { get; }
    double Length { get; }
    Point3 PointAtStart { get; }
    Point3 PointAtEnd { get; }
    Point3 PointAt(double param);
  }
}
