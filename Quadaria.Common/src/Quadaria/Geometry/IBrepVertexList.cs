/*
 * Enumerable brep vertices with count and indexer; GetEnumerator redeclares the inherited generic
 * one.
 */
using System.Collections;
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IBrepVertexList : IEnumerable<IBrepVertex> {
    int Count { get; }
    IBrepVertex this[int index] { get; }
    IEnumerator<IBrepVertex> GetEnumerator();
  }
}
