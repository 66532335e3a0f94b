/*
 * Base for selectors that pin one load case of a combination. AddTo acts only when the tag parses
 * as an integer and the combination is active. It then passes that index to the derived AddTo,
 * whose constructors call init.
 */
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    public abstract class StateSelectorIndex
    {
        protected LoadCase _loadCase;
        protected LoadCaseCombination _loadCaseCombination;
        protected int? _febLoadCaseInd;
        protected int _lccLoadCaseIndex;
        protected int _lccFebIndexStart;

        public LoadCase LoadCase => _loadCase;
        public LoadCaseCombination LoadCaseCombination => _loadCaseCombination;
        public int? febLoadCaseIndex => _febLoadCaseInd;

        public void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
        {
            if (!int.TryParse(tag, out int index))
                return;
            if (model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationName, out LoadCaseCombination loadCaseCombination))
                AddTo(selectorSet, model, loadCaseCombination, index);
        }

        protected void init(Model model, LoadCaseCombination loadCaseCombination, int indexOffset)
        {
            var febInds = model.lcActivation.FebLoadCaseInds(loadCaseCombination.Name).ToList();
            _lccFebIndexStart = febInds[0];
            // The offset wraps over the combination's indices, and the result then wraps over the
            // model's load cases. For example, indices [4,5,6] with offset 4 give entry 1, which
            // is index 5; with five model load cases, 5 % 5 = 0. Offsets must be non-negative,
            // since % keeps the sign.
            _febLoadCaseInd = febInds[indexOffset % febInds.Count];
            List<LoadCase> loadCases = model.lcActivation.LoadCases.ToList();
            _febLoadCaseInd = _febLoadCaseInd % loadCases.Count;
            _loadCase = loadCases[_febLoadCaseInd.Value];
            _loadCaseCombination = loadCaseCombination;
            // Kept unwrapped, so it can exceed the combination's count.
            _lccLoadCaseIndex = indexOffset;
        }

        protected abstract void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex);
    }
}
