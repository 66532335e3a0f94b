/*
 * Two values: cutting = 0, the default, and cut = 1.
 */
namespace Quadaria.Geometry {
  public enum LineIntersectionType {
    cutting = 0,
    cut = 1,
  }
}
