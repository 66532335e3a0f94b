using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States.Selectors
{
    /// <summary>
    /// Factory for state selectors.
    /// </summary>
    public class StateSelectorFactory
    {
        #region ** instance **
        /// <summary>
        /// Created lazily without locking, so simultaneous first calls from several threads may
        /// each build an instance.
        /// </summary>
        private static StateSelectorFactory _instance;
        #endregion

        #region ** fields and properties **

        private List<IStateSelector> _selectors = new List<IStateSelector>();
        #endregion

        #region ** methods **

        // methods concerning instance

        private StateSelectorFactory()
        {
            //constructors for all state selector classes
            _selectors.Add(new StateElement1DSelectorMinMaxAll());
            _selectors.Add(new StateElement1DSelectorIndex());
            _selectors.Add(new StateElement2DSelectorMinMaxAll());
            _selectors.Add(new StateElement2DSelectorIndex());
            _selectors.Add(new StateSupport0DSelectorMinMaxAll());
            _selectors.Add(new StateSupport0DSelectorIndex());
            _selectors.Add(new StateNodeSelectorMinMaxAll());
            _selectors.Add(new StateNodeSelectorIndex());
            _selectors.Add(new StateSection2DSelectorMinMaxAll());
            _selectors.Add(new StateSection2DSelectorIndex());


            // Every registered selector gets a chance to claim each selection token in Selectors,
            // so registration order decides which assignment to a slot of the set is made last.
            _selectors.Add(new StateLoadCaseSelector());
        }

        public static StateSelectorFactory Instance()
        {
            if (_instance == null)
                _instance = new StateSelectorFactory();
            return _instance;
        }

        /// <summary>
        /// returns a state selector for 1D elements with results,
        /// that can be found for the active load case combination
        /// The load combination name can be set as load case combination
        /// and load cases can be set like "LC-1"
        /// </summary>
        public static IStateElement1DSelector GetSelectorElement1D
                (Model model, string resultSelection)
        {
            var selector = Instance().Selectors(resultSelection, model).StateElement1DSelector;
            // A None selector means no registered selector claimed the selection, so this is
            // reported as an error instead of silently showing nothing.
            if (selector is StateElement1DSelectorNone)
                throw new Exception("Could not select result '" + resultSelection + "'.");
            return selector;
        }

        /// <summary>
        /// returns a state selector for 2D elements with results,
        /// that can be found for the active load case combination
        /// The load combination name can be set as load case combination
        /// and load cases can be set like "LC-1"
        /// </summary>
        public static IStateElement2DSelector GetSelectorElement2D
                    (Model model, string resultSelection)
        {
            var selector = Instance().Selectors(resultSelection, model).StateElement2DSelector;
            if (selector is StateElement2DSelectorNone)
                throw new Exception("Could not select result '" + resultSelection + "'.");
            return selector;
        }


        public void AddSelector(IStateSelector selector)
        {
            _selectors.Add(selector);
        }

        public static List<string> DecomposeSelectionString
            (string lCSelection, Model model, out bool minimize, out bool maximize)
        {
            var selections = new List<string>();
            minimize = false;
            maximize = false;
            // Fallback order: explicit string, then the model's stored state selection, then the
            // first combination's name, or empty when no combinations exist.
            if (lCSelection == null)
                lCSelection = model.dp.StateSelection;
            if (lCSelection == null)
                lCSelection = model.lcActivation.LoadCaseCombinations.Count == 0 ?
                    string.Empty :
                    model.lcActivation.LoadCaseCombinations[0].Name;

            // Tokens are split on '/', trimmed and matched case-insensitively; "min" and "max"
            // only set flags and are removed, and a load case token loses its "LC-" prefix, e.g.
            // "Comb1/LC-1/max" yields ["Comb1", "1"] with maximize true.
            foreach (string ls in lCSelection.Split('/').Select(p => p.Trim()).ToList())
            {
                switch (ls.ToLower())
                {
                    case "min": minimize = true; break;
                    case "max": maximize = true; break;
                    default: selections.Add(selections.Count > 0 && ls.StartsWith("LC-", StringComparison.OrdinalIgnoreCase) ? ls.Substring(3) : ls); break;
                }
            }

            return selections;
        }

        /// <summary>
        /// Returns the matched load cases by index.
        /// Therefore result selection state string like "comb_name/LC-0" can be used.
        /// </summary>
        public static (LoadCaseCombination, IEnumerable<int>) SelectLoadCases
                    (string lccSelection, Model model)
        {
            List<string> selections = DecomposeSelectionString
                                                (lccSelection, model, out var _, out var _);

            string loadCaseCombiName;
            var loadCaseIndices = new List<int>();
            // No selection at all falls back to the first combination; this throws when the model
            // has no combinations.
            if (selections.Count == 0)
                loadCaseCombiName = model.lcActivation.LoadCaseCombinations[0].Name;
            else
            {
                loadCaseCombiName = selections[0];
                for (int i = 1; i < selections.Count; ++i)
                {
                    // Only purely numeric tokens count as load case indices; any other token is
                    // skipped.
                    if (int.TryParse(selections[i], out var caseNum))
                        loadCaseIndices.Add(caseNum);
                }
            }

            if (!model.lcActivation.TryGetLoadCaseCombination
                                        (loadCaseCombiName, out var loadCaseCombi))
                throw new Exception
                    ("For the load case combination '"+ loadCaseCombiName +"' no results exist to work on.");

            // With no index given, all load cases of the combination are selected.
            if (!loadCaseIndices.Any())
                loadCaseIndices = Enumerable.Range(0, loadCaseCombi.LoadCases.Count).ToList();
            return (loadCaseCombi, loadCaseIndices);
        }

        /// <summary>
        /// returns a state selector set for the result, selected by the name of the result
        /// it will select the proper state selector. 
        /// </summary>
        public StateSelectorSet Selectors(string lCSelection, Model model)
        {
            List<string> selections = DecomposeSelectionString(lCSelection, model, out bool minimize, out bool maximize);

            // An empty selection gives a set whose selectors are all None.
            if (selections.Count == 0)
                return new StateSelectorSet();

            string loadCaseCombiName = selections[0];
            StateSelectorSet result = new StateSelectorSet
                                (model, loadCaseCombiName, minimize, maximize);

            // The first token names the combination; each later token is offered to every
            // selector, which may overwrite a slot of the set.
            foreach (IStateSelector selector in _selectors)
                for (int i = 1; i < selections.Count; ++i)
                    selector.AddTo
                        (result, model, loadCaseCombiName, minimize, maximize, 
                         selections[i]);                 

            return result;
        }
        #endregion
    }
}
