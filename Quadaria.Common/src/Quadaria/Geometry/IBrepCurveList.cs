/*
 * Counted, indexed curves; its GetEnumerator alone still lets foreach iterate it.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IBrepCurveList {
    int Count { get; }
    ICurve this[int index] { get; }
    IEnumerator<ICurve> GetEnumerator();
  }
}
