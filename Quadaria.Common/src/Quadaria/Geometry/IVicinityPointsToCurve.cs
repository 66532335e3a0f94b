/*
 * Holds curves and turns points with a distance limit into grouped point sequences.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IVicinityPointsToCurve {
    IEnumerable<IEnumerable<Point3>> Pull(IEnumerable<Point3> points, double limit_dist);
    IEnumerable<ICurve> Curves { get; }
  }
}
