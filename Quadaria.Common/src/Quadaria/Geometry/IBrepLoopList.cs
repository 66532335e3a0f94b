/*
 * Counted, indexed loops; its GetEnumerator suffices for foreach.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IBrepLoopList {
    int Count { get; }
    IBrepLoop this[int index] { get; }
    IEnumerator<IBrepLoop> GetEnumerator();

  }
}
