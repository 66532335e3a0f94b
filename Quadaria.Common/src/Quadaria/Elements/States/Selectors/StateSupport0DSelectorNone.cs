/*
 * Null-object selector for supports. It yields an empty support state with no leading load case
 * and splits into just itself. When added to a set, it puts a new None selector into the support
 * slot.
 */
using System.Collections.Generic;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Elements.States.Selectors
{
    /// <summary>
    /// Selects no state for supports.
    /// </summary>
    public class StateSupport0DSelectorNone
        : StateSelectorIndex
        , IStateSupport0DSelector
    {
        /// <summary>
        /// Builds a new list on each read: empty when _loadCase is null, otherwise holding that
        /// single case.
        /// </summary>
        private List<LoadCase> loadCases { get { return this._loadCase == null ? new List<LoadCase>() : new List<LoadCase> { this._loadCase }; } }

        #region ** construction **
        /// <summary>
        /// default constructor
        /// </summary>
        public StateSupport0DSelectorNone()
        {
        }
        #endregion

       #region ** interface implementation of IStateSupport0DSelector **

        // returns an empty support state
        public IStateSupport0D GetState
                    (Support support, Model model, 
                    out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
        {
            // Null and -1 mark that no load case leads, the same convention the min/max selector
            // uses for combined states.
            leadingLoadCase = null;
            leadingLoadCaseInd = -1;
            return new StateSupport0DNone();
        }

        public List<IStateSupport0DSelector> splitToMinMaxSelector()
        {
            return new List<IStateSupport0DSelector>() {this};
        }

        protected override void AddTo(StateSelectorSet selectorSet, Model model, 
                                      LoadCaseCombination loadCaseCombination, int loadCaseIndex)
        {
            selectorSet.StateSupport0DSelector = new StateSupport0DSelectorNone();
        }

        #endregion
    }
}
