/*
 * Selects the state of a 2D membrane element for one load case of a combination, chosen by index.
 * GetStateNodal and GetStateElemental build a state from that single load case with both flags
 * set, and let it set its leading load case with option None. They then turn the Feb leading
 * indices into positions relative to the combination by subtracting _lccFebIndexStart.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States.Selectors {
	public class StateElement2DSelectorIndex : StateSelectorIndex, IStateElement2DSelector {
		private readonly feb.ValueDistributionType _valueDistTyp;

		public StateElement2DSelectorIndex() {
		}

		public StateElement2DSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0) {
			init(model, loadCaseCombination, indexOffset);
			// The value distribution type is read once from the ini configuration; the
			// parameterless constructor leaves it at its default.
			_valueDistTyp = Utils.valueDistributionType(IniConfigData.IniConfig.NodalMeshResultsFromElements);
		}

		private List<LoadCase> loadCases {
			get {
				// With no load case set, the states receive an empty load case list.
				if (_loadCase != null) {
					return [_loadCase];
				}
				return [];
			}
		}

		public List<IStateElement2DSelector> splitToMinMaxSelector() {
			return [this];
		}

		public IStateElement2D GetStateNodal(ModelMembrane element2D, Model model, out List<List<int>> leadingLoadCaseInds, feb.ValueDistributionType valueDistTyp = feb.ValueDistributionType.average) {
			var elem2DState = new StateElement2DNodal(model, loadCases, element2D, _valueDistTyp, true, true);
			elem2DState.SetLeadingLoadCase(Element2DResultOption.None);
			// Converts absolute Feb indices to combination-relative ones; for example, with the
			// combination starting at 10, Feb index 12 becomes 2.
			leadingLoadCaseInds = elem2DState.febLeadingLoadCaseInds.Select(items => items.Select(i => i - _lccFebIndexStart).ToList()).ToList();
			return elem2DState;
		}

		public IStateElement2D GetStateElemental(ModelMembrane element2D, Model model, out List<List<int>> leadingLoadCaseInds) {
			var elem2DState = new StateElement2DElemental(model, loadCases, element2D, true, true);
			elem2DState.SetLeadingLoadCase(Element2DResultOption.None);
			leadingLoadCaseInds = elem2DState.febLeadingLoadCaseInds.Select(items => items.Select(i => i - _lccFebIndexStart).ToList()).ToList();
			return elem2DState;
		}
		
		protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination,
			int loadCaseIndex) {
			selectorSet.StateElement2DSelector = new StateElement2DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
		}
	}
}
