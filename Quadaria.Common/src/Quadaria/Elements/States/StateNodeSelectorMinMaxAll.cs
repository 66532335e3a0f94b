using Quadaria.Elements.States.Selectors;
using Quadaria.Nodes;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Obtains the end-states of the result provided for nodes.
    /// </summary>
    public class StateNodeSelectorMinMaxAll : StateSelectorMinMaxAll<StateNodeOption, StateNode>, IStateNodeSelector
    {
        /// <summary>
        /// This is set only when the combination has exactly one load case, and it is null
        /// otherwise.
        /// </summary>
        protected readonly int? _febLoadCaseInd;

        /// <summary>
        /// Constructor used to generate an empty selector.
        /// </summary>
        public StateNodeSelectorMinMaxAll() { }

        /// <summary>
        /// The main consructor to create the selector with all main feature sset in advance.
        /// </summary>
        /// <param name="model">The carrier-model.</param>
        /// <param name="leadingResultType">The type of results to leardby with in choosing a state.</param>
        /// <param name="loadCaseCombinationNameOrIndex>The name od the load-case-combination to search over</param>
        public StateNodeSelectorMinMaxAll(Model model, StateNodeOption leadingResultType, string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
          : base(model, leadingResultType, loadCaseCombinationNameOrIndex, minimize, maximize)
        {
            if (LoadCases.Count == 1)
                _febLoadCaseInd = model.lcActivation.FebLoadCaseInd(LoadCases[0]);
        }

        public int? febLoadCaseIndex { get => _febLoadCaseInd; }

        public LoadCase LoadCase { get => null; }

        public List<IStateNodeSelector> splitToMinMaxSelector()
        {
            var rc = new List<IStateNodeSelector>();
            if(Minimize && Maximize)
            {
                // The shallow copies share the model and combination, and only the flags differ,
                // giving one min-only and one max-only selector.
                var sM = (StateNodeSelectorMinMaxAll)MemberwiseClone();
                sM.Maximize = false;
                rc.Add(sM);
                var sMi = (StateNodeSelectorMinMaxAll)MemberwiseClone();
                sMi.Minimize = false;
                rc.Add(sMi);
            }
            else if(!Minimize && !Maximize)
                for(int i = 0; i < LoadCaseCombination.LoadCases.Count; i++)
                    rc.Add(new StateNodeSelectorIndex(Model, LoadCaseCombination, i));
            else
                rc.Add(this);
            return rc;
        }

        /// <summary>
        ///  Mainly obtains the end-state of a specified node in reference to this selector.
        /// </summary>
        /// <param name="model">The carrier-model containing the node.</param>
        /// <param name="node">The node searched for.</param>
        /// <param name="leadingLoadCase">The final load-case chosen (if more than one staes were under consideration).</param>
        /// <param name="leadingLoadCaseInd">The index of the final-chosen load-case.</param>

        public IStateNode GetState(Model model, Node node, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
        {
            var states = GetStates(node, model);
            // A single state arises either when there is no leading result type, which pools all
            // cases, or when the combination holds one case.
            if(states.Count == 1)
            {
                // ...well, this will happen at the end anyway, but we might as well save some time.
                leadingLoadCase = LoadCases.Count == 1 ? LoadCases[0] : null;
                // The leading index is known only when there is exactly one load case, and -1
                // marks it as unknown.
                leadingLoadCaseInd = LoadCases.Count == 1 ? 0 : -1;
                return states[0];
            }
            // Each state is weighted by the first value of its leading result.
            var weights = states
              .Select(i => i.GetResult(LeadingResultType, out _).First()).ToList();
            var optimalStates = StatesWithOptimumWeight(states, weights, 1e-10);
            if(optimalStates.Count == 1)
            {
                // The position in states equals the position in LoadCases, because GetStates
                // builds one state per load case in order.
                leadingLoadCaseInd = optimalStates[0];
                leadingLoadCase = LoadCases[optimalStates[0]];
                return states[optimalStates[0]];
            }
            // We won't be able to pinpoint the end-state, so at this point in time we properly
            // do not know what the "Leading Case" is?
            leadingLoadCaseInd = -1;
            leadingLoadCase = null;
            // On a tie, a pooled state is built over only the tied load cases.
            return new StateNode(node, model, optimalStates.Select(i => LoadCases[i]).ToList(), Minimize, Maximize);
        }

        public override void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
        {
            // The tag is matched against the node result-name patterns, and the first match
            // decides the leading result type.
            AddTo(StateNodeResults.resultNameOptions, selectorSet, model, loadCaseCombinationName, minimize, maximize, tag);
        }

        protected List<StateNode> GetStates(Node node, Model model)
        {
            // With no leading result, all load cases are pooled into one state instead of one
            // state each.
            if (LeadingResultType == StateNodeOption.None)
                return new List<StateNode> { new StateNode(node, model, LoadCases, Minimize, Maximize) };
            return LoadCases.Select(i => new StateNode(node, model, new List<LoadCase> { i }, Minimize, Maximize)).ToList();
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, StateNodeOption resultType, string loadCaseCombinationName, bool minimize, bool maximize)
        {
            // The constructor throws if the combination is not active.
            selectorSet.StateNodeSelector = new StateNodeSelectorMinMaxAll(model, resultType, loadCaseCombinationName, minimize, maximize);
        }
    }
}
