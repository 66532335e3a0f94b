using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Accesses the state from an individual load case as indexed in a load-case-combination.
    /// </summary>
    public class StateLoadCaseSelector : IStateLoadCaseSelector
    {
        private readonly int? _uniqueLoadCaseFebInd;
        private readonly IEnumerable<LoadCase> _loadCases;

        /// <summary>
        /// Default constructor for generating empty class.
        /// </summary>
        public StateLoadCaseSelector()
        {

        }

        /// <summary>
        /// Constructor for selecting an individualload-case.
        /// </summary>
        /// <param name="model">The carrier-model to explore.</param>
        /// <param name="loadCaseCombination">A fully specified load-case include all weight factors.</param>
        /// <param name="indexOffset">How far along the list is the specific load-case (starting at 0).</param>
        public StateLoadCaseSelector(Model model, LoadCaseCombination loadCaseCombination, int indexOffset)
        {
            var loadCases = model.lcActivation.LoadCases.ToList();
            // The index is the first model-wide position of the combination's load cases plus the
            // offset, wrapped by the model's load-case count. For example, a start of 4, an offset
            // of 3 and 6 load cases give 7 % 6 = 1.
            _uniqueLoadCaseFebInd = (model.lcActivation.FebLoadCaseInds(loadCaseCombination.Name)[0] + indexOffset) % loadCases.Count ; 
            // Only the wrapped index is kept, so the list always holds exactly one load case,
            // taken from the model rather than from the combination.
            _loadCases = new List<LoadCase>() { loadCases[_uniqueLoadCaseFebInd.Value] };
        }

        /// <summary>
        /// Constructor for selecting a whole load-case-combination.
        /// </summary>
        /// <param name="model">The carrier-model to explore.</param>
        /// <param name="loadCaseCombination">A fully specified load-case include all weight factors.</param>
        public StateLoadCaseSelector(Model model, LoadCaseCombination loadCaseCombination)
        {
            // The whole combination is selected, so no unique index is set and
            // uniqueLoadCaseFebIndex stays null.
            _loadCases = loadCaseCombination.LoadCases;
        }

        public IEnumerable<LoadCase> LoadCases { get => _loadCases; }

        public int? uniqueLoadCaseFebIndex { get => _uniqueLoadCaseFebInd; }

        public virtual void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
        {
            if (model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationName, out LoadCaseCombination loadCaseCombination))
            {
                // A numeric tag selects a single load case by offset, and it replaces any existing
                // selector.
                if (int.TryParse(tag, out int index))
                    selectorSet.StateLoadCaseSelector = new StateLoadCaseSelector(model, loadCaseCombination, index);
                else
                {
                    // A non-numeric tag only fills the slot while it still holds the None
                    // selector, so an earlier specific choice is never overwritten.
                    if (selectorSet.StateLoadCaseSelector is not StateLoadCaseSelectorNone) return;
                    selectorSet.StateLoadCaseSelector = new StateLoadCaseSelector(model, loadCaseCombination);
                }
            }
        }
    }
}
