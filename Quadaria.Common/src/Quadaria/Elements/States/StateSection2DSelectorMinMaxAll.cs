/*
 * Selects 2D-section end-states over all load cases of one combination and reduces a sequence of
 * values to its minimum or maximum. SplitToMinMaxSelector breaks a selector into simpler ones. A
 * selector with both flags becomes a min-only copy and a max-only copy. A selector with neither
 * flag becomes one StateSection2DSelectorIndex per load case.
 */
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// This provides access to the end-states of sections (2D) using the results from all load-cases is a
    /// provided load-case-combination.
    /// </summary>
    public class StateSection2DSelectorMinMaxAll : StateSelectorMinMaxAll<bool, List<List<double>>>, IStateSection2DSelector
    {
        /// <summary>
        /// Default constructor to generate an empty class
        /// </summary>
        public StateSection2DSelectorMinMaxAll() { }

        public StateSection2DSelectorMinMaxAll(Model model, string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
          : base(model, true, loadCaseCombinationNameOrIndex, minimize, maximize)
        {
        }

        public IReadOnlyList<int> FebLoadCaseSelectionIndexes
        {
            get => LoadCaseCombination.LoadCases
              .Select(i => Model.lcActivation.FebLoadCaseInd(i)).ToList();
        }

        public List<IStateSection2DSelector> SplitToMinMaxSelector()
        {
            var rc = new List<IStateSection2DSelector>();
            if (Minimize && Maximize)
            {
                // MemberwiseClone is shallow, so both copies share the model and combination
                // references and differ only in their flags. The min-only copy is added first.
                var sM = (StateSection2DSelectorMinMaxAll)MemberwiseClone();
                sM.Maximize = false;
                rc.Add(sM);
                var sMi = (StateSection2DSelectorMinMaxAll)MemberwiseClone();
                sMi.Minimize = false;
                rc.Add(sMi);
            }
            else if (!Minimize && !Maximize)
                for (int i = 0; i < LoadCaseCombination.LoadCases.Count; i++)
                    rc.Add(new StateSection2DSelectorIndex(Model, LoadCaseCombination, i));
            else
                rc.Add(this);
            return rc;
        }
        
        /// <summary>
        /// With both flags set the maximum wins, and with neither flag the minimum wins. LINQ Min
        /// and Max throw on an empty sequence.
        /// </summary>
        public double GetState(IEnumerable<double> states)
        {
            if(!Maximize)
                return states.Min();
            return states.Max();
        }

        /// <summary>
        /// The boolean result type is ignored. The base constructor throws if the combination is
        /// not active.
        /// </summary>
        protected override void AddTo(StateSelectorSet selectorSet, Model model, bool resultType, string loadCaseCombinationName, bool minimize, bool maximize)
        {
            selectorSet.StateSection2DSelector = new StateSection2DSelectorMinMaxAll(model, loadCaseCombinationName, minimize, maximize);
        }
    }
}
