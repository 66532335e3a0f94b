/*
 * Selects the state of a 1D element for one load case of a combination, chosen by index. GetState
 * wraps that single load case in a StateElement1D with both min and max flags set, and reports it
 * as the leading load case. AddTo stores a new index selector in the selector set.
 */
using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors {
	public class StateElement1DSelectorIndex : StateSelectorIndex, IStateElement1DSelector {

		public StateElement1DSelectorIndex() {
		}

		public StateElement1DSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0) {
			init(model, loadCaseCombination, indexOffset);
		}

		/// <summary>
		/// A single-load-case selector has nothing to split, so it returns itself in a one-element
		/// list.
		/// </summary>
		public List<IStateElement1DSelector> splitToMinMaxSelector() {
			return [this];
		}

		public IStateElement1D GetState(double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized,
			out LoadCase leadingLoadCase, out int leadingLoadCaseInd) {
			leadingLoadCase = _loadCase;
			leadingLoadCaseInd = _lccLoadCaseIndex;
			return new StateElement1D(model, [_loadCase], element1D, position, isCurveReparametrized, true, true);
		}

		protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination,
			int loadCaseIndex) {
			selectorSet.StateElement1DSelector = new StateElement1DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
		}
	}
}
