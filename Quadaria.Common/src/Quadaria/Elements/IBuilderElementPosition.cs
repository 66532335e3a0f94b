/*
 * Describes where a builder element lies and resolves it into node indexes or points. It can do
 * this directly or against a duplicate-point kd-tree, a node list or a point list with a logger.
 * UniqueEndpoints returns a bool, and Clone returns another instance.
 */
using System.Collections.Generic;

using Quadaria.Nodes;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Elements {
  public interface IBuilderElementPosition {
    IBuilderElementPosition Clone();

    bool UniqueEndpoints();
    IReadOnlyList<int>/*!*/ Indexes();
    IReadOnlyList<int>/*!*/ Indexes(feb.NKDTreeDupli kdtree, MessageLogger logger);
    IReadOnlyList<Point3>/*!*/ Points();
    IReadOnlyList<Point3>/*!*/ Points(IReadOnlyList<Node> nodes, MessageLogger logger);
    IReadOnlyList<Point3>/*!*/ Points(IReadOnlyList<Point3> points, MessageLogger logger);

    string ToString();
  }
}
