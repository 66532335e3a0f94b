using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// This provides functionality to bypass specifying any result and simply extract all FEM results.
    /// It's the equativalen of returning all zeros.
    /// </summary>
    public class StateSection2DSelectorNone : StateSelectorIndex, IStateSection2DSelector
    {
        /// <summary>
        /// Default constructor to generate an empty class.
        /// </summary>
        public StateSection2DSelectorNone() { }
        /// <summary>
        /// There is nothing to split.
        /// </summary>
        public List<IStateSection2DSelector> SplitToMinMaxSelector()
        {
            return new List<IStateSection2DSelector> { this };
        }

        /// <summary>
        /// An empty list means no load case is selected.
        /// </summary>
        public IReadOnlyList<int> FebLoadCaseSelectionIndexes => new List<int>();        

        /// <summary>
        /// An empty input returns 0, and otherwise the first value is returned.
        /// </summary>
        public double GetState(IEnumerable<double> states)
        {
            return states.FirstOrDefault();
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
        {
            // The combination and the index are ignored.
            selectorSet.StateSection2DSelector = new StateSection2DSelectorNone();
        }
    }
}
