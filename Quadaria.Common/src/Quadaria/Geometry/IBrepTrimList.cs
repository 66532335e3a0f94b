/*
 * Counted, indexed trims; its GetEnumerator suffices for foreach.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface IBrepTrimList {
    int Count { get; }
    IBrepTrim this[int index] { get; }
    IEnumerator<IBrepTrim> GetEnumerator();

  }
}
