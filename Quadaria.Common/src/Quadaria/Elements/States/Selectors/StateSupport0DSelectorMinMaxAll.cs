/*
 * Selects support result states over the load cases of a combination, either as a min/max envelope
 * or per load case, and places itself into a selector set. GetStates builds one state over all
 * load cases when there is no leading result type, and one state per load case otherwise. GetState
 * returns a lone state directly. Otherwise it picks the load cases whose leading result value is
 * selected within the support tolerance, and merges ties into a new state. splitToMinMaxSelector
 * breaks a selection into atomic selectors.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Elements.States.Selectors
{
    /// <summary>
    /// Sweeps any state with respect to results
    /// </summary>
    public class StateSupport0DSelectorMinMaxAll
        : StateSelectorMinMaxAll<StateSupportOption, StateSupport0D>
        , IStateSupport0DSelector
    {
        #region ** constructors **

        public StateSupport0DSelectorMinMaxAll()
        {

        }

        /// <summary>
        /// minimum and maximum sweep
        /// </summary>
        public StateSupport0DSelectorMinMaxAll(Model model, StateSupportOption leadingResultType
            , string loadCaseCombinationNameOrIndex, bool minimize, bool maximize) :
            base(model, leadingResultType, loadCaseCombinationNameOrIndex, minimize, maximize )
        { }

        #endregion


        #region ** interface implementation of IStateSupport0DSelector **

        /// <summary>
        /// A list of all atomic state result selectors that add up to this selector.
        /// </summary>
        public List<IStateSupport0DSelector> splitToMinMaxSelector()
        {
            var list = new List<IStateSupport0DSelector>();

            if (Minimize)
            {
                if (Maximize)
                {
                    // MemberwiseClone makes shallow copies, so both clones share the model and
                    // load case objects and differ only in their flags; min plus max therefore
                    // gives two selectors, min-only then max-only.
                    StateSupport0DSelectorMinMaxAll selClone = (StateSupport0DSelectorMinMaxAll)MemberwiseClone();
                    selClone.Maximize = false;
                    list.Add(selClone);

                    selClone = (StateSupport0DSelectorMinMaxAll)MemberwiseClone();
                    selClone.Minimize = false;
                    list.Add(selClone);
                }
                else
                    list.Add(this);
            }
            else
            {
                if (!Maximize)
                {
                    // With neither flag set, every load case becomes its own index selector; a
                    // combination with 3 load cases yields selectors for indices 0, 1 and 2.
                    for (int i = 0; i < LoadCaseCombination.LoadCases.Count; i++)
                        list.Add(new StateSupport0DSelectorIndex(Model, LoadCaseCombination, i));
                }
                else
                    list.Add(this);
            }
            return list;
        }



        /// <summary>
        /// returns the calculated state for a support.
        /// </summary>
        public IStateSupport0D GetState(Support support, Model model,
            out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
        {
            List<StateSupport0D> states = GetStates(support, model);
            if (states.Count == 1)
            {
                // With a single state, a leading load case is reported only when there is exactly
                // one load case; a combined state over several cases reports null and -1.
                leadingLoadCase = LoadCases.Count == 1 ? LoadCases[0] : null;
                leadingLoadCaseInd = LoadCases.Count == 1 ? 0 : -1;
                return states[0];
            }
            // Each state's leading value is the first entry of its result for LeadingResultType;
            // StatesWithOptimumWeight returns the indices it selects from these values using
            // StateSupport0D.Tolerance.
            var values = states.Select(i => i.GetResult(LeadingResultType, out var indices).First()).ToList();
            var extremeStateIndices = StatesWithOptimumWeight(states, values, StateSupport0D.Tolerance);
            if (extremeStateIndices.Count == 1)
            {
                // A state index equals a load case index here, because GetStates builds one state
                // per entry of LoadCases, in order, whenever a leading result type is set.
                leadingLoadCaseInd = extremeStateIndices[0];
                leadingLoadCase = LoadCases[extremeStateIndices[0]];
                return states[extremeStateIndices[0]];
            }

            leadingLoadCaseInd = -1;
            leadingLoadCase = null;
            // Several states qualify, so a new state is built over just those load cases, and no
            // single leading case is reported.
            return new StateSupport0D(support, model,
                extremeStateIndices.Select(i => LoadCases[i]).ToList(), Minimize, Maximize);
        }

        public override void AddTo
            (StateSelectorSet selectorSet, Model model, 
             string loadCaseCombinationName, bool minimize, bool maximize,
             string tag)
        {
            AddTo
                ( StateSupportResults.resultNameOptions, selectorSet, model,
                  loadCaseCombinationName, minimize, maximize, tag);
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model,
                          StateSupportOption resultType, string loadCaseCombinationName, 
                          bool minimize, bool maximize)
        {
            // Replaces only the support slot of the set; other slots keep whatever they held.
            selectorSet.StateSupport0DSelector = new StateSupport0DSelectorMinMaxAll
                                                    (model, resultType, loadCaseCombinationName, minimize, maximize);
        }

        protected List<StateSupport0D> GetStates(Support support, Model model)
        {
            if (LeadingResultType == StateSupportOption.None)
                return new List<StateSupport0D>
                    { new StateSupport0D(support, model, LoadCases, Minimize, Maximize) };
            return LoadCases.Select
                  (i => new StateSupport0D(support, model, new List<LoadCase>(){i}, Minimize, Maximize)).ToList();
        }
        #endregion
    }
}
