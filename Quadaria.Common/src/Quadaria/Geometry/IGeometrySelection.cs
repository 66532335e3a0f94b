/*
 * Selection test for node index lists, model elements and straight-line elements.
 */
using System.Collections.Generic;

using Quadaria.Elements;

namespace Quadaria.Geometry {
  public interface IGeometrySelection {
    bool IsSelected(IReadOnlyList<int> node_inds);
    bool IsSelected(ModelElement elem);
    bool IsSelected(ModelElementStraightLine elem);
  }
}
