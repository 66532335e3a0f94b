using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;


namespace Quadaria.Elements.States
{
    /// <summary>
    /// Access the results from an individual node-state as provided by an individual load-case
    /// as first inidexed in a unique load-case-combination.
    /// </summary>
    public class StateNodeSelectorIndex : StateSelectorIndex, IStateNodeSelector
    {
        /// <summary>
        /// Default constructor used to generate an empty class.
        /// </summary>
        public StateNodeSelectorIndex() { }

        /// <summary>
        /// Constructor selects a specified load-case from a load-case-combination.
        /// </summary>
        /// <param name="model">The carrier-model.</param>
        /// <param name="loadCaseCombination">A fully specified load-case-combinations with all weight factors.</param>
        /// <param name="indexOffset">How far along the list of load-cases is the specified load-case (starting at 0).</param>
        public StateNodeSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
        {
            // init wraps the offset by the model's load-case count, so an offset past the
            // combination's end can land on a load case outside the combination.
            init(model, loadCaseCombination, indexOffset);
        }

        /// <summary>
        /// This holds at most one load case, and it is empty only when the selector was built with
        /// the default constructor.
        /// </summary>
        List<LoadCase> loadCases => _loadCase == null ? new List<LoadCase>() : new List<LoadCase> { _loadCase };

        public List<IStateNodeSelector> splitToMinMaxSelector()
        {
            // A single load case has no min/max split, so the selector returns itself.
            return new List<IStateNodeSelector> { this };
        }

        /// <summary>
        /// Mainly obtains the end-state of a specified node in reference to this selector.
        /// </summary>
        /// <param name="model">The carrier-model containing the node.</param>
        /// <param name="node">The spcific node whose states are sought.</param>
        /// <param name="leadingLoadCase">The final load-case chosen (if more than one staes were under consideration).</param>
        /// <param name="leadingLoadCaseInd">The index of the final-chosen load-case.</param>
        public IStateNode GetState(Model model, Node node, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
        {
            leadingLoadCase = _loadCase;
            // This reports the offset within the combination, not the wrapped model-wide index.
            leadingLoadCaseInd = _lccLoadCaseIndex;
            // With a single load case, min and max coincide, so both are requested.
            return new StateNode(node, model, loadCases,
              hasMin: true, hasMax: true);
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
        {           
            // The tag has already been parsed as an integer by the base class, and it is used as
            // the offset.
            selectorSet.StateNodeSelector = new StateNodeSelectorIndex(model, loadCaseCombination, loadCaseIndex);
        }
    }
}
