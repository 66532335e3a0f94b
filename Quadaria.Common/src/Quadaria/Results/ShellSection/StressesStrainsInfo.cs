using Quadaria.Elements.States.Selectors;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public class StressesStrainsInfo : ResultsRetrieverInfo
    {
        public StressesStrainsInfo(ShellSectionGeometry shellSectionGeometry, IReadOnlyList<IStateSection2DSelector> stateSelectors, double tolerance, int layerInd, double zRel) : base(shellSectionGeometry, stateSelectors, tolerance)
        {
            LayerInd = layerInd;
            ZRel = zRel;
        }
        /// <summary>
        /// Specifies realtive z position, where exctraction of values will be done. Where -1 == bottom, 0 == mid, 1 == top.
        /// </summary>
        public double ZRel { get; }
        /// <summary>
        /// Specifies layer, where exctraction of values will be done. Zero based indexing. The layer coresponds
        /// to the layer from Shell cross section.
        /// </summary>
        public int LayerInd { get; }
        /// <summary>
        /// ZRel must be within [-1, 1] and the layer index must not be negative.
        /// </summary>
        public override bool IsValid => base.IsValid && ZRel <= 1 && ZRel >= -1 && LayerInd >= 0;
    }
}
