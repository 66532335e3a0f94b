/*
 * Axis directions numbered 0, 1 and 2 in x, y, z order.
 */
namespace Quadaria.Exporters {
  public enum LoadDirection {
    X = 0,
    Y = 1,
    Z = 2
  }
}
