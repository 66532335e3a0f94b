/*
 * Selects 2D membrane states over all load cases of a combination, minimizing or maximizing a
 * leading result. Unlike the 1D selector, it builds one nodal or elemental state over all load
 * cases with this selector's flags, and the state itself picks the leading load case for
 * LeadingResultType. The leading Feb indices are then made relative to the combination's first Feb
 * index, and any entry with more than one leader becomes [-1]. Splitting follows the same three
 * cases as the 1D selector.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States.Selectors {
	public class StateElement2DSelectorMinMaxAll : StateSelectorMinMaxAll<Element2DResultOption, StateElement2DNodal>,
		IStateElement2DSelector {
		private readonly LoadCase _uniqueLoadCase;
		private readonly int? _uniqueLoadCaseFebInd;

		public StateElement2DSelectorMinMaxAll() {
		}

		public StateElement2DSelectorMinMaxAll(Model model, Element2DResultOption leadingResult,
			string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
			: base(model, leadingResult, loadCaseCombinationNameOrIndex, minimize, maximize) {
			// Only a single-load-case combination fills LoadCase and febLoadCaseIndex; otherwise
			// both stay null.
			if (LoadCases.Count == 1) {
				_uniqueLoadCase = LoadCases[0];
				_uniqueLoadCaseFebInd = model.lcActivation.FebLoadCaseInd(_uniqueLoadCase);
			}
		}

		public LoadCase LoadCase => _uniqueLoadCase;

		public int? febLoadCaseIndex => _uniqueLoadCaseFebInd;

		public List<IStateElement2DSelector> splitToMinMaxSelector() {
			var res = new List<IStateElement2DSelector>();
			if (Minimize && Maximize) {
				// min selector
				var selector = (StateElement2DSelectorMinMaxAll)MemberwiseClone();
				// The shallow clones share the combination and load case list; only the direction
				// flag differs.
				selector.Maximize = false;
				res.Add(selector);
				// max selector
				selector = (StateElement2DSelectorMinMaxAll)MemberwiseClone();
				selector.Minimize = false;
				res.Add(selector);
			} else if (!Minimize && !Maximize) {
				for (int lcInd = 0; lcInd < LoadCaseCombination.LoadCases.Count; ++lcInd) {
					res.Add(new StateElement2DSelectorIndex(Model, LoadCaseCombination, lcInd));
				}
			} else {
				res.Add(this);
			}

			return res;
		}


		public IStateElement2D GetStateNodal(ModelMembrane element2D, Model model,
			out List<List<int>> leadingLoadCaseInds,
			feb.ValueDistributionType valueDistTyp = feb.ValueDistributionType.average) {
			// Unlike the index selector, the valueDistTyp argument is passed through to the state
			// here.
			var sts = new List<StateElement2DNodal> {
				new(model, LoadCases, element2D, valueDistTyp, Minimize, Maximize)
			};

			// 2) Set leading Loadcase to the one from MinMax selector
			sts[0].SetLeadingLoadCase(LeadingResultType);

			// 3) Get leading load case inds from state -> leadingLoadCaseInds
			int _lccFebIndexStart = model.lcActivation.FebLoadCaseInds(LoadCaseCombination.Name)[0];
			// For example, with combination start 10, leading indices [[12],[11,13]] become
			// [[2],[-1]], where -1 marks a point without a unique leading load case.
			leadingLoadCaseInds = sts[0].febLeadingLoadCaseInds.Select(items =>
				items.Count > 1 ? new List<int>{-1} : items.Select(i => i - _lccFebIndexStart).ToList())
				.ToList();
			return sts[0];
		}

		public IStateElement2D GetStateElemental(ModelMembrane element2D, Model model,
			out List<List<int>> leadingLoadCaseInds) {
			var sts = new List<StateElement2DElemental> {
				new(model, LoadCases, element2D, Minimize, Maximize)
			};

			// 2) Set leading Loadcase to the one from MinMax selector
			sts[0].SetLeadingLoadCase(LeadingResultType);

			// 3) Get leading load case inds from state -> leadingLoadCaseInds
			int _lccFebIndexStart = model.lcActivation.FebLoadCaseInds(LoadCaseCombination.Name)[0];
			leadingLoadCaseInds = sts[0].febLeadingLoadCaseInds.Select(items =>
				items.Count > 1 ? new List<int>{-1} : items.Select(i => i - _lccFebIndexStart).ToList())
				.ToList();
			return sts[0];
		}

		/// <summary>
		/// Passes the 2D result-name table to the shared base registration.
		/// </summary>
		public override void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName,
			bool minimize, bool maximize, string tag) {
			AddTo(StateElement2DResults.resultNameOptions, selectorSet, model, loadCaseCombinationName, minimize,
				maximize, tag);
		}

		protected override void AddTo(StateSelectorSet selectorSet, Model model,
			Element2DResultOption resultResultOption,
			string loadCaseCombinationName, bool minimize, bool maximize) {
			selectorSet.StateElement2DSelector =
				new StateElement2DSelectorMinMaxAll(model, resultResultOption, loadCaseCombinationName, minimize,
					maximize);
		}
	}
}
