using Quadaria.Elements.States.Selectors;
using Quadaria.Supports;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Used to obtain the end-states of pointlike-suports whilst considering all load-cases in a load-case-combinations.
    /// </summary>
    public class StateSupport0DSelectorMinMaxAll : StateSelectorMinMaxAll<StateSupportOption, StateSupport0D>,
      IStateSupport0DSelector
    {
        /// <summary>
        /// Default constructor to generate an empty class.
        /// </summary>
        public StateSupport0DSelectorMinMaxAll() { }
        public StateSupport0DSelectorMinMaxAll(Model model, StateSupportOption leadingResultType,
          string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
          : base(model, leadingResultType, loadCaseCombinationNameOrIndex, minimize, maximize)
        {

        }

        public List<IStateSupport0DSelector> splitToMinMaxSelector()
        {
            var rc = new List<IStateSupport0DSelector>();
            // Both flags give a min-only and a max-only shallow copy. Exactly one flag keeps this
            // selector as it is.
            if(Minimize)
            {
                if(Maximize)
                {
                    var sM = (StateSupport0DSelectorMinMaxAll)MemberwiseClone();
                    sM.Maximize = false;
                    rc.Add(sM);
                    var sMi = (StateSupport0DSelectorMinMaxAll)MemberwiseClone();
                    sMi.Minimize = false;
                    rc.Add(sMi);
                }
                else
                    rc.Add(this);
            }
            else if(!Maximize)
                for(int i = 0; i < LoadCaseCombination.LoadCases.Count; i++)
                    rc.Add(new StateSupport0DSelectorIndex(Model, LoadCaseCombination, i));
            else
                rc.Add(this);
            return rc;
        }

        /// <summary>
        ///  The main aspect of this means accessing the end results for each load-case in a load-case-combination.
        /// </summary>
        /// <param name="support">The particular support of relevance.</param>
        /// <param name="model">The carrier-model.</param>
        /// <param name="leadingLoadCase">If the load-case index specified for this could not be found the load-case
        ///  used for end-results is provided.</param>
        /// <param name="leadingLoadCaseInd">The index of the load-case provided</param>
        public IStateSupport0D GetState(Support support, Model model, out LoadCase leadingLoadCase,
          out int leadingLoadCaseInd)
        {
            var states = GetStates(support, model);
            // A single state comes either from pooling with StateSupportOption.None or from a
            // combination with one load case.
            if(states.Count == 1)
            {
                leadingLoadCase = LoadCases.Count == 1 ? LoadCases[0] : null;
                // The leading index is known only when there is one load case, and -1 means
                // unknown.
                leadingLoadCaseInd = LoadCases.Count == 1 ? 0 : -1;
                return states[0];
            }
            // The weight of each state is the first value of its leading result.
            var weights = states
              .Select(i => i.GetResult(LeadingResultType, out _).First()).ToList();
            var optimalStates = StatesWithOptimumWeight(states, weights, 1e-10);
            if(optimalStates.Count == 1)
            {
                // States are listed in LoadCases order, so this index maps straight onto
                // LoadCases.
                leadingLoadCaseInd = optimalStates[0];
                leadingLoadCase = LoadCases[optimalStates[0]];
                return states[optimalStates[0]];
            }
            // We won't be able to pinpoint the end-state, so at this point in time we properly
            // do not know what the "Leading Case" is?

            leadingLoadCaseInd = -1;
            leadingLoadCase = null;
            // On a tie, a pooled state is built over only the tied load cases.
            return new StateSupport0D(support, model, optimalStates.Select(i => LoadCases[i]).ToList(),
              Minimize, Maximize);
        }

        public override void AddTo(StateSelectorSet selectorSet, Model model,
           string loadCaseCombinationName, bool minimize, bool maximize, string tag)
        {
            // The tag is matched against the support result-name patterns, and nothing is added if
            // none match.
            AddTo(StateSupportResults.resultNameOptions, selectorSet, model, loadCaseCombinationName,
              minimize, maximize, tag);
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model,
          StateSupportOption resultType, string loadCaseCombinationName, bool minimize, bool maximize)
        {
            // This throws when the combination is inactive.
            selectorSet.StateSupport0DSelector = new StateSupport0DSelectorMinMaxAll(model, resultType, loadCaseCombinationName, minimize, maximize);
        }

        protected List<StateSupport0D> GetStates(Support support, Model model)
        {
            // With no leading result, all load cases are pooled into a single state.
            if(LeadingResultType == StateSupportOption.None)
                return new List<StateSupport0D> { new StateSupport0D(support, model, LoadCases, Minimize, Maximize) };
            return LoadCases.Select(i => new StateSupport0D(support, model, 
              new List<LoadCase> {i}, Minimize, Maximize)).ToList();
        }
    }
}
