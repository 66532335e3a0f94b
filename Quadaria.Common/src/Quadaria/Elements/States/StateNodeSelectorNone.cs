using Quadaria.Elements.States.Selectors;
using Quadaria.Nodes;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Does not specify any Node results at all, but is used as a flag to extract all.
    /// </summary>
    public class StateNodeSelectorNone : StateSelectorIndex, IStateNodeSelector
    {
        /// <summary>
        /// Default constructor ot generate an empty class.
        /// </summary>
        public StateNodeSelectorNone() { }

        /// <summary>
        /// This always gives an empty StateNodeNone and an unknown leading case, acting as a flag
        /// to extract everything.
        /// </summary>
        public IStateNode GetState(Model model, Node node, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
        {
            leadingLoadCase = null; 
            leadingLoadCaseInd = -1;
            return new StateNodeNone(node);
        }

        public List<IStateNodeSelector> splitToMinMaxSelector()
        {
            // There is nothing to split, so the selector returns itself.
            return new List<IStateNodeSelector> { this };
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
        {
            // The parsed index and the combination are ignored.
            selectorSet.StateNodeSelector = new StateNodeSelectorNone();
        }
    }
}
