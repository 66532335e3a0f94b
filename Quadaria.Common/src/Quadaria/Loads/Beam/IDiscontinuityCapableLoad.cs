using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Elements.States;

namespace Quadaria.Loads.Beam
{
  /// <summary>
  /// An element load whose result of the given kind jumps or kinks at certain points along the
  /// element; result sampling adds these points.
  /// </summary>
  public interface IDiscontinuityCapableLoad
  {
    IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type);
  }
}
