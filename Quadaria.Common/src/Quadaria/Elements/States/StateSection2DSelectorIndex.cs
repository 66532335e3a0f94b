using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Provides access to a specified result of 2D-section element as provided by an individual load-case
    /// as first indexed in a load-case-combination. 
    /// </summary>
    public class StateSection2DSelectorIndex : StateSelectorIndex, IStateSection2DSelector
    {
        /// <summary>
        /// Default contructor to generate an empty class.
        /// </summary>
        public StateSection2DSelectorIndex() { }

        /// <summary>
        /// Contructs the object by specifying a load-case in a load-case-combination.
        /// </summary>
        /// <param name="model">The carrier-model.</param>
        /// <param name="loadCaseCombination">A fully specified load-case-combination with all weight factors.</param>
        /// <param name="indexOffset">How far along the list is the specific load-case (starting at 0).</param>
        public StateSection2DSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
        {
            // Both the index and the combination come from init, and a wrapped offset may point
            // outside the combination.
            init(model, loadCaseCombination, indexOffset);
        }

        public List<IStateSection2DSelector> SplitToMinMaxSelector()
        {
            // A single load case needs no min/max split.
            return new List<IStateSection2DSelector> { this };
        }

        public IReadOnlyList<int> FebLoadCaseSelectionIndexes
        {
            // This holds one model-wide index, and it is empty only for a default-constructed
            // selector.
            get => _febLoadCaseInd == null ? new List<int>() : new List<int> { _febLoadCaseInd.Value };
        }

        public double GetState(IEnumerable<double> states)
        {
            // Only the first value counts, and an empty input gives 0.
            return states.FirstOrDefault();
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
        {
            selectorSet.StateSection2DSelector = new StateSection2DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
        }
    }
}
