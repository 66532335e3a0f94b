using Quadaria.Elements.States.Selectors;
using Quadaria.Supports;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Provides access to results of pointlike supports as found in an individual load-case under a
    /// load-case-combination.
    /// </summary>
    public class StateSupport0DSelectorIndex : StateSelectorIndex, IStateSupport0DSelector
    {
        /// <summary>
        /// Default constructor giving an empy class.
        /// </summary>
        public StateSupport0DSelectorIndex() { }

        /// <summary>
        /// Constructor for gives access to results from a single load-case in a load-case-combination.
        /// </summary>
        /// <param name="model">The carrier-model.</param>
        /// <param name="loadCaseCombination">A fully specified load-case-combination.</param>
        /// <param name="indexOffset">How far along the list is the specified load-case (starting at 0).</param>
        public StateSupport0DSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
        {
            // The offset wraps over the model's load-case count, so it can point outside the
            // combination.
            init(model, loadCaseCombination, indexOffset);
        }

        /// <summary>
        /// This is empty only when the selector comes from the default constructor.
        /// </summary>
        List<LoadCase> loadCases => _loadCase == null ? new List<LoadCase>() : new List<LoadCase> { _loadCase };

        /// <summary>
        /// Accesses the results of a specfic pointlike support in a specific load-case.
        /// </summary>
        /// <param name="support">The pointlike support of concern.</param>
        /// <param name="model">The carrier-model.</param>
        /// <param name="leadingLoadCase">If the Load-case from the load-case-combination upon which this was
        /// constructed doesn't exist, the final load-case is referenced here.</param>
        /// <param name="leadingLoadCaseInd">The index of the final-chosen load-case.</param>
        public IStateSupport0D GetState(Support support, Model model, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
        {
            leadingLoadCase = _loadCase;
            // This reports the offset within the combination, not the model-wide index.
            leadingLoadCaseInd = _lccLoadCaseIndex;
            // A single load case makes min and max the same, so both are requested.
            return new StateSupport0D(support, model, loadCases,
              hasMin: true, hasMax: true);
        }

        public List<IStateSupport0DSelector> splitToMinMaxSelector()
        {
            return new List<IStateSupport0DSelector> { this };
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
        {
            // The base class has already parsed the tag as this offset.
            selectorSet.StateSupport0DSelector = new StateSupport0DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
        }
    }
}
