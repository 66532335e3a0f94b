/*
 * Curve span kinds with fixed codes 2, 3, 4 and 7; no member has 0, 1, 5 or 6.
 */
namespace Quadaria.Exporters {
  public enum CurveSpanType {
    Line = 2,
    Arc = 3,
    Bezier = 4,
    Circle = 7
  }
}
