using System.Collections.Generic;
using Quadaria.Elements.States;
using Quadaria.Geometry;

namespace Quadaria.Loads.Beam
{
  /// <summary>
  /// A beam load that makes a result jump or kink at its positions, so result curves are sampled there.
  /// </summary>
  public interface IDiscontinuityCapableLoad
  {
    IEnumerable<DiscontinuityEnhancedPoint1D> GetDiscontinuityPoints(Element1DOption type);
  }
}
