namespace Quadaria.Geometry {

  /// <summary>
  /// Interface for all simple 3D geometry elements that define
  /// their own axis-aligned bounding boxes.
  /// </summary>
  public interface IHasBoundingBox {
    /// <summary>
    /// Returns an axis-aligned box enclosing the element.
    /// </summary>
    BoundingBox3 GetBoundingBox();
  }
}
