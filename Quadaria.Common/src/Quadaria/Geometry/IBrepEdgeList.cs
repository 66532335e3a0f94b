/*
 * Counted, indexed brep edges; no enumerator is declared.
 */
namespace Quadaria.Geometry {
  public interface IBrepEdgeList {
    int Count { get; }
    IBrepEdge this[int index] { get; }

  }
}
