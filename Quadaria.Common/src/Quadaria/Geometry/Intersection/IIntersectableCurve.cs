using System.Collections.Generic;

namespace Quadaria.Geometry.Intersection {

  /// <summary>
  /// Interface for parametric arc length curves.
  /// </summary>
  public interface IIntersectableCurve: IHasBoundingBox {
    /// <summary>
    /// Split takes parameters; tolerance merges nearly equal split points.
    /// </summary>
    double Length { get; }
    IIntersectableCurve Split(IEnumerable<double> parameter, double tolerance = 0.000001);
  }
}
