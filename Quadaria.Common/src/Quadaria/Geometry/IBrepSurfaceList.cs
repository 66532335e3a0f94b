/*
 * Brep surfaces as an enumerable sequence with count and indexer.
 */
using System.Collections;
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IBrepSurfaceList : IEnumerable<ISurface> {
    int Count { get; }
    ISurface this[int index] { get; }

  }
}
