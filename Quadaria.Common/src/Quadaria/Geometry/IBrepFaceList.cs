/*
 * Brep faces as an enumerable sequence with count and indexer.
 */
using System.Collections;
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IBrepFaceList : IEnumerable<IBrepFace> {
    int Count { get; }
    IBrepFace this[int index] { get; }

  }
}
