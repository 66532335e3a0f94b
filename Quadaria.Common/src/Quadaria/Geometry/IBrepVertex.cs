/*
 * Brep vertex with its location and index.
 */
namespace Quadaria.Geometry {
  public interface IBrepVertex {
    Point3 Location { get; }
    int VertexIndex { get; }

  }
}
