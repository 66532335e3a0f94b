/*
 * Settings for DisplacementRetriever; it adds nothing to ResultsRetrieverInfo but gives
 * displacement retrieval its own settings type.
 */
using Quadaria.Elements.States.Selectors;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public class DisplacementsInfo : ResultsRetrieverInfo
    {
        public DisplacementsInfo(ShellSectionGeometry shellSectionGeometry, IReadOnlyList<IStateSection2DSelector> stateSelectors, double tolerance) : base(shellSectionGeometry, stateSelectors, tolerance)
        {
        }
    }
}
