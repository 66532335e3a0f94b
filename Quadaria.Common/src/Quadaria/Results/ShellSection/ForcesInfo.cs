/*
 * Settings for ForceRetriever, identical to ResultsRetrieverInfo but typed separately so the force
 * retriever only accepts force settings.
 */
using Quadaria.Elements.States.Selectors;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public class ForcesInfo : ResultsRetrieverInfo
    {
        public ForcesInfo(ShellSectionGeometry shellSectionGeometry, IReadOnlyList<IStateSection2DSelector> stateSelectors, double tolerance) : base(shellSectionGeometry, stateSelectors, tolerance)
        {
        }
    }
}
